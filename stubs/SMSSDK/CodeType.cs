// Stand-in for the SMS SDK: the kind of verification code to send.
public enum CodeType
{
    TextCode = 0
}
