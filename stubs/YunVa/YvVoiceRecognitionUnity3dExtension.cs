// Stand-in for the voice chat SDK: its speech recognition extension, the Java class that YunVaVedio
// calls. No audio, so nothing is heard; a finished recognition answers through the callback the native
// side uses, a SendMessage with JSON to the GameObject named at init.
using LitJson;
using UnityEngine;

public class YvVoiceRecognitionUnity3dExtension
{
    // The error code of a finish with no recognition started (0 is success).
    public const int NotStarted = 1;

    private static YvVoiceRecognitionUnity3dExtension instance = new YvVoiceRecognitionUnity3dExtension();

    public string Receiver;
    public bool Recognizing;

    public static YvVoiceRecognitionUnity3dExtension getInstance()
    {
        return instance;
    }

    public void voiceRecognitionInit(int recognizeLanguage, int outputTextLanguageType, string gameObjectName)
    {
        Receiver = gameObjectName;
    }

    public void startRecognize()
    {
        Recognizing = true;
    }

    public void finishRecognize()
    {
        JsonData data = new JsonData();
        data["ret"] = Recognizing ? 0 : NotStarted;
        Recognizing = false;
        GameObject.Find(Receiver).SendMessage("onRecognizeFinishResp", data.ToJson());
    }

    public void releaseResource()
    {
        Recognizing = false;
        Receiver = null;
    }
}
