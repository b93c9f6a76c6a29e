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
        return GetPlatform() == 0;
    }

    // 0: the game's own accounts; this build has no third-party platform SDK.
    public static byte GetPlatform()
    {
        return 0;
    }

    public static byte GetChannel()
    {
        return 0;
    }

    // The last login that the server reports, for the platform SDK.
    public static void SetSDKLoginInfo(string loginInfo)
    {
        ShowDebug("SDKManager", "LastLogin", loginInfo);
    }

    // Every channel's build holds the voice SDK (UNITY_YUNVAVIDEO in SDKConst's defines), so it starts
    // with the program: its host object, then the SDK init; the voice login takes a room later.
    public static void StartVoice()
    {
        YunVaVedio.GetInstance();
        YunVaVedio.InitVideoAndroid("YOUR_VOICE_APP_ID", false);
    }

    public static void ShowDebug(string tag, string key, string value)
    {
        Debug.Log(tag + " " + key + ": " + value);
    }
}
