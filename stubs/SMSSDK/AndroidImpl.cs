// Stand-in for the SMS SDK: the Android implementation, answering the given GameObject.
using System;
using UnityEngine;

public class AndroidImpl : SMSSDKInterface
{
    public AndroidImpl(GameObject go)
    {
        throw new NotImplementedException();
    }

    public override void init(string appKey, string appSecret, bool isWarn)
    {
        throw new NotImplementedException();
    }

    public override void getCode(CodeType type, string phoneNumber, string zone)
    {
        throw new NotImplementedException();
    }

    public override void commitCode(string phoneNumber, string zone, string code)
    {
        throw new NotImplementedException();
    }
}
