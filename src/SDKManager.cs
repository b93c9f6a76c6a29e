using System;
using UnityEngine;

// The game's side of the platform, SMS and voice SDKs.
public static class SDKManager
{
    // SMS results: 0 commit failed, 1 commit ok, 2 get-code failed, 3 get-code ok, 4 status 477.
    public static Action<int> OnSMSSDKResult;
    public static Action OnVoiceRealNotify;
    public static Action<string> OnVoiceGetMic;
    public static Action OnVoiceLoginCallBack;

    public static string LastToken;

    public static bool NotThirdPlatform()
    {
        throw new NotImplementedException();
    }

    public static byte GetPlatform()
    {
        throw new NotImplementedException();
    }

    public static byte GetChannel()
    {
        throw new NotImplementedException();
    }

    public static void SetSDKLoginInfo(string loginInfo)
    {
        throw new NotImplementedException();
    }

    public static void ShowDebug(string tag, string key, string value)
    {
        Debug.Log(tag + " " + key + ": " + value);
    }
}
