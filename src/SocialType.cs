/** Chat type enum */
public enum SocialType
{
	/// <summary>
	/// Values 1 to 8 are contiguous, but the fight comment type jumps to 20; compare by value, not
	/// by ordinal position.
	/// </summary>
	Login_Chat = 1,  	// 登陆页面聊天
	Hall_Horn = 2,  	// 大厅页面喇叭聊天
	Hall_World = 3,  	// 世界聊天
	Hall_Guild = 4,  	// 公会聊天
	Room_Army = 5,  	// 房间军团聊天
	Room_All = 6,  	// 房间全部聊天
	Fight_OurSide = 7,  	// 战斗中我方聊天
	Fight_AllSide = 8,  	// 战斗中全部聊天
	Fight_Judge = 20,  	// 战斗中评论
}
