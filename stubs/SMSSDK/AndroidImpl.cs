// Stand-in for the SMS SDK: the Android implementation. It "sends" a code to a phone and keeps it, and
// answers through _callBack on the given GameObject, as the native side does.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AndroidImpl : SMSSDKInterface
{
    // The last code sent to each phone ("zone phone"): what the phone received.
    public static Dictionary<string, string> SentCodes = new Dictionary<string, string>();

    // The action numbers of the callbacks: 1 get a code, 2 commit a code.
    private const int GetCode = 1;
    private const int CommitCode = 2;

    private GameObject receiver;
    private System.Random random = new System.Random();

    public AndroidImpl(GameObject go)
    {
        receiver = go;
    }

    public override void init(string appKey, string appSecret, bool isWarn)
    {
        Debug.Log("SMS SDK started for app " + appKey);
    }

    public override void getCode(CodeType type, string phoneNumber, string zone)
    {
        string code = random.Next(1000, 10000).ToString();
        SentCodes[zone + " " + phoneNumber] = code;
        Debug.Log("SMS to +" + zone + " " + phoneNumber + ": " + code);
        Answer(SMSCallBackType.COMPLETE, GetCode, "true");
    }

    public override void commitCode(string phoneNumber, string zone, string code)
    {
        string sent;
        if (SentCodes.TryGetValue(zone + " " + phoneNumber, out sent) && sent == code)
            Answer(SMSCallBackType.COMPLETE, CommitCode, phoneNumber);
        else
            Answer(SMSCallBackType.ERROR, CommitCode, "wrong verification code");
    }

    private void Answer(SMSCallBackType status, int action, string res)
    {
        Hashtable data = new Hashtable();
        data["status"] = (int)status;
        data["action"] = action;
        data["res"] = res;
        receiver.SendMessage("_callBack", SMSMiniJSON.jsonEncode(data));
    }
}
