/*
 * Requests and submits SMS verification codes through an AndroidImpl. InitSDK creates one hidden
 * GameObject named SMSSdkObj carrying this component, builds the implementation around it and
 * initialises it; GetVerCode and SubmitVerCode forward to it afterwards. _callBack takes a JSON
 * string with status, action and res and hands it to onComplete or onError. Those map the action
 * to an integer for SDKManager.OnSMSSDKResult: 3 code sent, 1 code accepted, 2 sending failed, 0
 * commit failed, 4 for a nested status of 477.
 */
using UnityEngine;
using System.Collections;

public class SMSSDK : MonoBehaviour ,SMSSDKHandler
{
	private static SMSSDKInterface smssdkImpl = null;
	private static string result = null;
	private static GameObject SDKObj = null;
	// Use this for initialization
	static public void InitSDK () {
		// Only the first call creates the host object, but each call still builds a new
		// AndroidImpl and runs init again.
		if(SDKObj == null)
		{
			SDKObj = new GameObject();
			SDKObj.name = "SMSSdkObj";
			SDKObj.AddComponent<SMSSDK>();
		}
		smssdkImpl = new AndroidImpl ( SDKObj );

		if (smssdkImpl != null) {

			smssdkImpl.init ("YOUR_SMSSDK_APP_KEY", "YOUR_SMSSDK_APP_SECRET", true);

		}
	}

    /// <summary>
    /// 获取验证码
    /// </summary>
    /// <param name="phone">电话</param>
    /// <param name="zone">国际区号</param>
    public static void GetVerCode(string phone,string zone)
	{
		// Before InitSDK has run, smssdkImpl is null and the request is silently dropped, with no
		// result callback.
		if (smssdkImpl != null) {
			smssdkImpl.getCode (CodeType.TextCode, phone, zone);
		}
	}

    /// <summary>
    /// 提交验证码
    /// </summary>
    /// <param name="phone">电话</param>
    /// <param name="zone">国际区号</param>
    /// <param name="code">验证码</param>
    public static void SubmitVerCode(string phone,string zone,string code)
	{
		if (smssdkImpl != null) {
			smssdkImpl.commitCode (phone, zone, code);
		}
	}

	/// <summary>
	/// A null string returns before decoding; otherwise the text must decode to a JSON object with
	/// a "res" key, since the Hashtable cast and res.ToString() both depend on it.
	/// </summary>
	private void _callBack(string callBackData) {
		SDKManager.ShowDebug("_callBack", "callBackData", callBackData);

		if (callBackData == null) {
			return;
		}

		Hashtable ht = (Hashtable)SMSMiniJSON.jsonDecode(callBackData);
		if ( (ht != null) && (ht.Count > 0) ) {
			// Convert.ToInt32 returns 0 for a missing key, so an absent status or action reads as
			// 0.
			int status              = System.Convert.ToInt32(ht["status"]);
			int action              = System.Convert.ToInt32(ht["action"]);
			string res              = ht["res"].ToString();
			// A "res" longer than 50 characters may be nested JSON whose "msg" is itself JSON;
			// status 477 there reports code 4 and skips the normal status switch. Any other
			// "res" goes on to the switch.
			if ((res != "false") && (res.Length > 50))
			{
				Hashtable innerHt = SMSMiniJSON.jsonDecode(res) as Hashtable;

				// Each nested step tolerates a miss: a res that is not an object, or an empty msg,
				// leaves error_status at 0 and control falls through to the switch. For example,
				// res {"msg":"{\"status\":477}"} longer than 50 characters decodes to status 477
				// and reports 4.
				string msg = innerHt != null ? System.Convert.ToString(innerHt["msg"]) : string.Empty;
				Hashtable innerHt2 = msg.Length > 0 ? SMSMiniJSON.jsonDecode(msg) as Hashtable : null;
				int error_status = innerHt2 != null ? System.Convert.ToInt32(innerHt2["status"]) : 0;
				if (error_status == 477)
				{
					SDKManager.ShowDebug("onError", "GetCode", res.ToString());
					if (SDKManager.OnSMSSDKResult!=null)
					{
						SDKManager.OnSMSSDKResult(4);
					}
					return;
				}
			}

			// Statuses other than COMPLETE and ERROR are ignored without any callback.
			switch (status) {
			case (int) SMSCallBackType.COMPLETE:
				object resp = ht["res"];
				SDKManager.ShowDebug("status", "回调成功",ht["res"].ToString());
				onComplete(action, resp);
				break;
			case (int) SMSCallBackType.ERROR:
				object resp2 = ht["res"];
				SDKManager.ShowDebug("status", "回调失败", ht["res"].ToString());
				onError(action, resp2);
				break;
			default:
				break;
			}
		}
	}

	/// <summary>
	/// Stores the latest non-null response text in the static result, which persists across
	/// callbacks and is what the SubmitUserInfo branch logs. Only GetCode (3) and CommitCode (1)
	/// raise OnSMSSDKResult; the other actions are just logged. The (string) casts need resp to be
	/// a string or null.
	/// </summary>
	public void onComplete(int action,object resp) {
		SMSActionType actionType = (SMSActionType)action;
		if (resp != null) {
			result = resp.ToString();
		}
		if (actionType == SMSActionType.GetCode) {
			SDKManager.ShowDebug("onComplete", "GetCode", result);
			if (SDKManager.OnSMSSDKResult!=null)
			{
				SDKManager.OnSMSSDKResult(3);
			}
		}
		else if(actionType == SMSActionType.GetVersion) {
			string version = (string)resp;
			SDKManager.ShowDebug("GetVersion", "version", version);
		}
		else if(actionType == SMSActionType.GetSupportedCountries) {
			string responseString = (string)resp;
			SDKManager.ShowDebug("GetSupportedCountries", "responseString",responseString);
		}
		else if(actionType == SMSActionType.GetFriends) {
			string responseString = (string)resp;
			SDKManager.ShowDebug("GetFriends" , "responseString", responseString);
		}
		else if (actionType == SMSActionType.CommitCode) {
			string commitCodeString = (string)resp;
			SDKManager.ShowDebug("CommitCode", "commitCodeString", commitCodeString);
			if(SDKManager.OnSMSSDKResult!=null)
			{
				SDKManager.OnSMSSDKResult(1);
			}
		}
		else if(actionType == SMSActionType.SubmitUserInfo) {
			string responseString = (string)resp;
			SDKManager.ShowDebug("SubmitUserInfo", "responseString", result);
		}
		else if (actionType == SMSActionType.ShowRegisterView) {
			string responseString = (string)resp;
			SDKManager.ShowDebug("ShowRegisterView", "responseString", responseString);
		}
		else if(actionType == SMSActionType.ShowContractFriendsView) {
			string responseString = (string)resp;
			SDKManager.ShowDebug("ShowContractFriendsView" , "responseString", responseString);
		}
	}

	/// <summary>
	/// Only GetCode (2) and CommitCode (0) errors are reported; failures of any other action
	/// produce no callback.
	/// </summary>
	public void onError(int action,object resp) {
		SMSActionType actionType = (SMSActionType)action;
		if (actionType == SMSActionType.GetCode) {
			string error = (string)resp;
			SDKManager.ShowDebug("onError", "GetCode", error);
			if(SDKManager.OnSMSSDKResult!=null)
			{
				SDKManager.OnSMSSDKResult(2);
			}
		} else if (actionType == SMSActionType.CommitCode) {
			string error = (string)resp;
			SDKManager.ShowDebug("onError", "CommitCode", error);
			if(SDKManager.OnSMSSDKResult!=null)
			{
				SDKManager.OnSMSSDKResult(0);
			}
		}
    }

}
