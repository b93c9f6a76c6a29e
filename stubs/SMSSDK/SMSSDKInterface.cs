// Stand-in for the SMS SDK: the calls a platform implementation offers.
public abstract class SMSSDKInterface
{
    public abstract void init(string appKey, string appSecret, bool isWarn);

    public abstract void getCode(CodeType type, string phoneNumber, string zone);

    public abstract void commitCode(string phoneNumber, string zone, string code);
}
