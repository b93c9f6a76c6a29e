// Stand-in for the SMS SDK: the status of a callback.
public enum SMSCallBackType
{
    COMPLETE = 1,
    ERROR = 2
}
