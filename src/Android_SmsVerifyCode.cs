using UnityEngine;
using AnimationOrTween;
using ClientViewClasses;

/// <summary>
/// Numeric values are passed across the native SMS bridge as the action int in callbacks.
/// </summary>
public enum SMSActionType
{
	GetCode = 1, // 获取验证码
	CommitCode = 2, // 提交验证码
	GetSupportedCountries = 3, // 获取国家列表
	SubmitUserInfo = 4, // 提交用户信息
	GetFriends = 5, // 获取好友列表
	GetVersion = 6, // 获取SDK版本号
	ShowRegisterView = 7, // 调起UICallback api (显示发送短信界面）
	ShowContractFriendsView = 8 // 调起UICallback api (获取好友界面）
}

/// <summary>
/// Both callbacks receive the SMSActionType value as an int so the handler can tell which request
/// finished.
/// </summary>
public interface SMSSDKHandler
{
	// 动作/地区数据回调
	void onComplete(int action, object resp);
	// 动作异常回调 
	void onError(int action, object resp);
}
