/*
 * Bridges Unity to two Android Java singletons, one for real-time voice chat and one for voice
 * recognition, and turns the JSON strings handed to its public message methods into SDKManager
 * callbacks and debug logs. GetInstance must run first: it creates the YunVaVedioTool GameObject
 * with this component, and the init, login and recognition calls only log while g_inst is null.
 * The logout, release, mode, pause and mic calls skip that check. Every Java call goes through
 * CallJavaFromObject or CallJavaFromObjectRec, which fetch the class's getInstance() object and
 * invoke the named method.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;
using MiniJSON;


	public class YunVaVedio : MonoBehaviour, IYvVTDelegate
	{
	public delegate void cbFunc (object[] retarr);

	 /// <summary>
	 /// Set only by GetInstance; the null checks in the static calls test this field.
	 /// </summary>
	 private static YunVaVedio g_inst;

		// 开启语音工具
		static public GameObject YunVaVedioTool = null;

		public static void GetInstance()
		{
			// Later calls do nothing, so only one YunVaVedioTool object and component exist.
			if(g_inst==null)
			{
				YunVaVedioTool = new GameObject("YunVaVedioTool");
				g_inst = YunVaVedioTool.AddComponent<YunVaVedio>();
			}
		}



	#region 实时语音

	private static void CallJavaFromObject(string FunNamem, params object[] argarr)
	{
		// The using blocks release the Java class and instance references after each call, so
		// every call looks up getInstance() again.
		using (var ajc = new AndroidJavaClass("com.yaya.realtime.voice.u3d.api.YvChatManageUnity3dExtension"))  
		{
			
			using AndroidJavaObject yyvoice = ajc.CallStatic<AndroidJavaObject>("getInstance");
			
			// With no extra arguments params yields an empty array, so the overload without Java
			// arguments is used.
			if(argarr!=null&&argarr.Length>0)
			{
				yyvoice.Call(FunNamem,argarr);
			}
			else
			{
				yyvoice.Call(FunNamem);
			}
			
		}
	}
	public static void InitVideoAndroid(string appId, bool isTest)
	{
		if(g_inst!=null)
		{
			// Arguments go in the order appId, isTest, then the GameObject name YunVaVedioTool.
			CallJavaFromObject("YvChatSDKInit",appId,isTest,"YunVaVedioTool");
		}
		else
		{
			SDKManager.ShowDebug("YunVaVedio.InitVideoAndroid","g_inst","null");
		}
	}

		#endregion
		#region 语音识别

		public static void InitVideoRecAndroid(int recognizeLanguage,int outputTextLanguageType)
		{
		if(g_inst!=null)
		{
			// Same pattern as InitVideoAndroid: the two language settings, then the GameObject
			// name.
			CallJavaFromObjectRec("voiceRecognitionInit",recognizeLanguage, outputTextLanguageType,"YunVaVedioTool");
		}
		else
		{
			SDKManager.ShowDebug("YunVaVedio.InitVideoRecAndroid","g_inst","null");
		}

		}

		static public void StartRecAndroid()
		{
			Debug.Log("StartRec");
		if(g_inst!=null)
		{
			CallJavaFromObjectRec("startRecognize");

		}
		else
		{
			SDKManager.ShowDebug("YunVaVedio.StartRec","g_inst","null");
		}
		}

		static public void FinishRecAndroid()
		{
			Debug.Log("FinishRec");
		if(g_inst!=null)
		{
			CallJavaFromObjectRec("finishRecognize");

		}
		else
		{
			SDKManager.ShowDebug("YunVaVedio.FinishRec","g_inst","null");
		}
		}

		static public void QuitRecAndroid()
		{
		if(g_inst!=null)
		{
			CallJavaFromObjectRec("releaseResource");

		}
		else
		{
			SDKManager.ShowDebug("YunVaVedio.QuitRec","g_inst","null");
		}
		}

	private static void CallJavaFromObjectRec(string FunNamem, params object[] argarr)
	{
		using (var ajc = new AndroidJavaClass("com.yaya.realtime.voice.u3d.api.YvVoiceRecognitionUnity3dExtension"))  
		{
			
			using AndroidJavaObject yyvoice = ajc.CallStatic<AndroidJavaObject>("getInstance");
			
			if(argarr!=null&&argarr.Length>0)
			{
				yyvoice.Call(FunNamem,argarr);
			}
			else
			{
				yyvoice.Call(FunNamem);
			}
			
		}
	}
		#endregion


	#region  语音功能调整---参考视频语音调整

		/// <summary>
		/// 登录
		/// </summary>
		//sRoomID：频道ID
		public static void LoginVoiceAndroid(string roomID, bool hasVideo, byte position, int videoCount)
		{
		if(g_inst!=null)
		{
			CallJavaFromObject("loginWithSeq",roomID);
		}
		else
		{
			SDKManager.ShowDebug("YunVaVedio.LoginVoiceAndroid","g_inst","null");
		}
		}

		public static void QuitLoginAndroid()
		{
			// No g_inst check here, so this reaches Java even before GetInstance.
			CallJavaFromObject("logout");
		}


		public static void QuitAndroid()
		{
		CallJavaFromObject("releaseResource");
		}





		/// <summary>
		/// 发送消息广播对讲模式 0大 1小
		/// </summary>
		public static void SetModleAndroid(int ModleCode)
		{
		// Per the summary, 0 selects the large mode and 1 the small one; the value is passed
		// through unchecked.
		CallJavaFromObject("micModeSettingReq",ModleCode);
		}

		/// <summary>
		/// 暂停、播放力声音
		/// </summary>
		public static void PausePlayAudioAndroid(bool setpause)
		{
		CallJavaFromObject("setPausePlayRealAudio",setpause);
		}

/// <summary>
/// 申请麦状态
/// </summary>
	public static void GetMicrophoneAndroid( bool flag )
	{
		// chatMic always receives an empty string as its second argument after the flag.
		CallJavaFromObject("chatMic",flag,string.Empty);

	}
	#endregion

	#region 实时语音回调参考视频代码为了包兼容


	/// <summary>
	///  "FunctionName":
	///  1实时语音通知
	///  2获得麦状态
	///  3消息
	///  4语音状态
	/// </summary>
	public void GetJavaMessage(string msg)
	{
		// msg must decode to a JSON object; the as-cast gives null otherwise, and the TryGetValue
		// call below needs a dictionary.
		Dictionary<string,object> dic = (MiniJSON.Json.Deserialize(msg) as Dictionary<string, object>);


		// TryGetValue overwrites these initial values and sets null on a miss, which is why a
		// missing Argment is replaced with "Nothing" explicitly.
		object FunctionName = string.Empty;
		if (dic.TryGetValue("FunctionName", out FunctionName))
		{

			object Argment = string.Empty;
			if(!dic.TryGetValue("Argment",out Argment))
			{
				Argment = "Nothing";
			}

			// FunctionName must be a JSON string such as "1"; the cases compare text, and every
			// (string) cast below needs Argment to be a string too.
			switch ((string)FunctionName)
			{
				// 实时语音消息给唯自,进行扩音
			case "1":
					if(SDKManager.OnVoiceRealNotify!=null)
					{
						SDKManager.OnVoiceRealNotify();
					}

					SDKManager.ShowDebug("YunVaVedio", "GetJavaMessage OnVoiceRealNotify", (string)Argment);
				break;
				// 获得麦状态
			case "2":
					if(SDKManager.OnVoiceGetMic!=null)
					{
						SDKManager.OnVoiceGetMic((string)Argment);
					}

					SDKManager.ShowDebug("YunVaVedio", "GetJavaMessage GetMic", (string)Argment);
				break;
			case "3":
					SDKManager.ShowDebug("YunVaVedio", "GetJavaMessage", (string)Argment);
				break;
			case "4":
				// A missing IsLeader key sets isLeader to null, replacing false, so the log then
				// shows nothing after "IsLeader : ".
				object isLeader = false;
				dic.TryGetValue ("IsLeader", out isLeader);
				SDKManager.ShowDebug("YunVaVedio", "GetJavaMessage", (string)Argment+"IsLeader : "+isLeader);
				break;
			default:
				break;
			}
		}
	}




///unity3d消息监听器
public void onSDKInitDidFinish( string msg )
	{
	///{
	///    //参考错误返回错误码
	///    "reason":"0"
	///}
		SDKManager.ShowDebug("YunVaVedio", "onSDKInitDidFinish" ,msg);
	}
	/// <summary>
	/// OnVoiceLoginCallBack fires whatever "ret" holds; msg is only logged, not parsed.
	/// </summary>
	public void onLoginResp( string msg )
	{
	///{
	///    //错误代码，参看错误代码章节
	///    "ret":"0"
	///}

		SDKManager.ShowDebug("YunVaVedio", "onLoginResp" ,msg);

		if(SDKManager.OnVoiceLoginCallBack!=null)
		{
			SDKManager.OnVoiceLoginCallBack();
		}

	}
	public void onLogoutResp( string msg )
	{
	///{
	///    //错误代码，参看错误代码章节
	///    "ret":"0"
	///}
		SDKManager.ShowDebug("YunVaVedio", "onLogoutResp" ,msg);
	}

	public void onChatMicResp( string msg )
	{
	///{
	///    //参考错误码返回错误编码
	///    "result":"0",
	///    //1请求进入对讲，0进入请求取消
	///    "onoff":"0"
	///}
	SDKManager.ShowDebug("YunVaVedio", "onChatMicResp" ,msg);

	JsonData jd = JsonMapper.ToObject(msg);
	// The values come quoted, as documented above, or as plain JSON booleans and integers.
	bool onoff = jd["onoff"].IsBoolean ? (bool)jd["onoff"] : jd["onoff"].ToString() == "1";
	// Reading through ToString accepts "0" or 0 alike; text that is not a number throws
	// FormatException.
	int result = System.Convert.ToInt32(jd["result"].ToString());

	// onoff true with result 0 sends "1", onoff true with any other result sends "0", and onoff
	// false sends "2" whatever result holds.
	if(onoff) //结果获得麦
	{
		if(result == 0) //成功
		{

				if(SDKManager.OnVoiceGetMic!=null)
				{
					SDKManager.OnVoiceGetMic("1");
				}
		}
		else    //失败
		{
				if(SDKManager.OnVoiceGetMic!=null)
				{
					SDKManager.OnVoiceGetMic("0");
				}
		}
	}
	else      //放所有返回成功
	{
			if(SDKManager.OnVoiceGetMic!=null)
			{
				SDKManager.OnVoiceGetMic("2");
			}
	}

	}

	public void onMicModeSettingResp( string msg )
	{
	///{
	///    //参考错误码返回错误编码
	///    "result":"0",
	///    //0大，1小
	///    "mode":"0"
	///}
		SDKManager.ShowDebug("YunVaVedio", "onMicModeSettingResp" ,msg);
	}
	public void onMicModeChangeNotify( string msg )
	{
	///{
	///    //0大，1小
	///    "mode":"0"
	///}
		SDKManager.ShowDebug("YunVaVedio", "onMicModeChangeNotify" ,msg);
	}
	public void onSendRealTimeVoiceMessageError( string msg )
	{
	///{
	///    //参考错误代码
	///    "result":"0"
	///}
		SDKManager.ShowDebug("YunVaVedio", "onSendRealTimeVoiceMessageError" ,msg);
	}



	public void onRealTimeVoiceMessageNotify( string msg )
	{
	///{
	///    //精灵声音的mp3信息,供字符串转byte
	///    "data":"xxxxx"
	///}

		SDKManager.ShowDebug("YunVaVedio", "onRealTimeVoiceMessageNotify" ,msg);
	// The "data" payload is not parsed here; subscribers get a bare notification.
	if(SDKManager.OnVoiceRealNotify!=null)
	{
		SDKManager.OnVoiceRealNotify();
	}
	}


	/// <summary>
	/// The recognition result is only logged; no SDKManager callback is raised.
	/// </summary>
	public void onRecognizeFinishResp( string msg )
	{
	///{
	///    //语音识别错误代码
	///    "ret":"0"
	///}
		SDKManager.ShowDebug("YunVaVedio", "onRecognizeFinishResp" ,msg);
	}



	#endregion

	#region  原有代码
static Dictionary<string,int> ej ;
	#endregion
}
