// Stand-in for the voice chat SDK: its real-time chat extension, the Java class that YunVaVedio calls.
// No audio: it keeps the login to a room and answers each call through the callback the native side
// uses, a SendMessage with JSON to the GameObject named at init.
using LitJson;
using UnityEngine;

public class YvChatManageUnity3dExtension
{
    // The error code of a mic request outside a room (0 is success).
    public const int NotLoggedIn = 1;

    private static YvChatManageUnity3dExtension instance = new YvChatManageUnity3dExtension();

    // The GameObject that receives the callbacks; the room logged into, or null.
    public string Receiver;
    public string RoomID;
    public bool Paused;

    public static YvChatManageUnity3dExtension getInstance()
    {
        return instance;
    }

    public void YvChatSDKInit(string appId, bool isTest, string gameObjectName)
    {
        Debug.Log("Voice SDK started for app " + appId);
        Receiver = gameObjectName;
        JsonData data = new JsonData();
        data["reason"] = 0;
        Answer("onSDKInitDidFinish", data);
    }

    public void loginWithSeq(string roomID)
    {
        RoomID = roomID;
        JsonData data = new JsonData();
        data["ret"] = 0;
        Answer("onLoginResp", data);
    }

    public void logout()
    {
        RoomID = null;
        JsonData data = new JsonData();
        data["ret"] = 0;
        Answer("onLogoutResp", data);
    }

    // The SDK closes: out of the room, and no more callbacks.
    public void releaseResource()
    {
        RoomID = null;
        Receiver = null;
    }

    // 0 the large mode, 1 the small one.
    public void micModeSettingReq(int mode)
    {
        JsonData data = new JsonData();
        data["result"] = 0;
        data["mode"] = mode;
        Answer("onMicModeSettingResp", data);
    }

    public void setPausePlayRealAudio(bool pause)
    {
        Paused = pause;
    }

    // onoff true asks for the mic, false gives it back; only in a room is it granted.
    public void chatMic(bool onoff, string expand)
    {
        JsonData data = new JsonData();
        data["result"] = RoomID != null ? 0 : NotLoggedIn;
        data["onoff"] = onoff;
        Answer("onChatMicResp", data);
    }

    private void Answer(string callback, JsonData data)
    {
        GameObject.Find(Receiver).SendMessage(callback, data.ToJson());
    }
}
