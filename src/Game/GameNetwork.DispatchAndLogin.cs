/*
 * Drains one receive buffer per call, either the view buffer or the base buffer. Each call handles
 * at most PingServer.PackPerFrame complete messages and dispatches each by its 16-bit ID to a
 * Handle… method that reads fields from netMessage at fixed offsets. Each message is removed in a
 * finally block, so a throwing handler still gets its message dropped. Time sync runs between
 * MSG_SERVER_SYC and the frame count at the top of ProcessMessage, which share lastSyncKey and
 * lastSyncBeginTime under SyncTimeLocker. The login handlers below set GameGloble and
 * UILoginGlobal state and report to screens through UIGlobal and UIService.
 */
using System;
using UnityEngine;
using GUIGlobal;
using GameUI;
using TabAssets;
using TabAssets.ReadTab;
namespace Game
{
	public partial class GameNetwork
	{		
		/// <summary>
		/// true drains viewMessageBuf and false drains baseMessageBuf; only base calls take part in
		/// the sync frame count.
		/// </summary>
		private void ProcessMessage(bool isViewMsg)
		{
			// Once AlreadySync is set, each base call counts a frame. While the count is 1 to 3,
			// it restamps the sync start time. A keyed MSG_SERVER_SYC resets the count to 0, which
			// opens the window again.
			if(!isViewMsg && AlreadySync)
			{
				SyncFrameCnt++;
				if(SyncFrameCnt<=3)
				{
					lock (SyncTimeLocker)
					{
						//如果开始测试，则记录时间
						lastSyncBeginTime = ((UInt32)Mathf.RoundToInt(Time.time*1000))^lastSyncKey;
					}
				}
			}

			// netMessage is a field rather than a parameter, so every handler called below reads
			// the buffer chosen here.
			if(isViewMsg)
				netMessage = this.viewMessageBuf;
			else
				netMessage = this.baseMessageBuf;

			// 处理接收到的消息
			int i = 0;
            // Messages past the limit stay in the buffer for the next call.
            while (i < PingServer.PackPerFrame) // 每帧限量处理消息
			{
				// The || short-circuits, so msgSize is only consulted once at least
				// GameCommon.commMsgSize bytes are buffered. The loop also stops while the rest of
				// the current message has not arrived.
				if (netMessage.Length < GameCommon.commMsgSize || netMessage.Length < netMessage.msgSize())
					break;
				try
				{
					// Handlers read at offsets from the start of this message, which stays at the
					// front of netMessage until the finally block removes it.
					UInt16 msgID = netMessage.msgID();
		            if (GameRecorder.Recording)
                    {
						// While recording, a message is added only if RecordMessage is true, its
						// ID is not one of the five listed, and it lies strictly between 1000 and
						// 40000 or is 181 or 182.
						if ((msgID != 1032) && (msgID != 1052) && (msgID != 1012) && (msgID != 1451) && (msgID != 15052))
						{
							if (((msgID > 1000) && (msgID < 40000)) || (msgID == 181) || (msgID == 182))
							{
								if (RecordMessage == true)
									GameRecorder.Add(netMessage.mBuffer);
							}
						}
                    }
					switch (msgID)
                	{							
						// Needs no handling, but matching it keeps heartbeats out of the
						// unknown-type warning.
						case (UInt16)CS.CSMessageType.MSG_HEART_BEAT_ACTION_S:
							break;
						case (UInt16)CS.CSMessageType.MSG_SERVER_NOTIFY_CLIENT_TCPVERIFYKEY:
							// The key is read only when the message is longer than 10 bytes. It is
							// the 16-bit value at offset 10 XORed with the low 16 bits of
							// GameGloble.MainActorID, so the result depends on the ID stored at
							// that moment.
							if (netMessage.Length > 10)
							{
								DynamicKey = (UInt16)((UInt16)netMessage.GetInt16(10) ^ (UInt16)GameGloble.MainActorID);
							}
							break;
						// Carries a tick at offset 4 and a key at offset 8. A nonzero key opens a
						// round: the key and start time are stored, and MSG_CT_T_SYC is sent back.
						// A zero key closes it, sets AlreadySync, and derives GameGloble.GameTime.
						case (UInt16)CS.CSMessageType.MSG_SERVER_SYC:
							UInt32 NowTick = (UInt32)netMessage.GetInt32(4);
							UInt32 key = (UInt32)netMessage.GetInt32(8);
							if(key==0)
							{
								AlreadySync = true;
								// XORing with lastSyncKey recovers the start time in milliseconds,
								// and half the elapsed time stands for the one-way trip. For
								// example, a start of 10000 and a reply at 10080 give EstTime 40.
								UInt32 EstTime = (UInt32)((Time.time*1000 - (UInt32)(lastSyncBeginTime^lastSyncKey))/2);
								// lastSyncKey holds key^MainActorID^46, so XORing it with 46 again
								// leaves key^MainActorID from the opening round, and that unmasks
								// NowTick. The opening round and this one must use the same
								// MainActorID.
								GameGloble.GameTime = (NowTick^(lastSyncKey^46)) + EstTime;
							}
							else
							{
								//设置校正值
								lock (SyncTimeLocker)
								{
									SyncFrameCnt = 0;
									lastSyncKey = 0;
									lastSyncKey = key^(UInt32)GameGloble.MainActorID^46;
									lastSyncBeginTime = (UInt32)(Time.time*1000)^lastSyncKey;
									lastSyncBeginTick = 0;
									lastSyncBeginTick = NowTick;
									//反馈Sysc消息
									SendBasePacket((UInt16)CS.CSMessageType.MSG_CT_T_SYC);
								}
							}
							break;
						case (UInt16)CS.CSMessageType.MSG_CHANGE_GATE: // 更改网关服务器 IP，端口
							HandleChangeGate();
							break;
						case (UInt16)CS.CSMessageType.MSG_HANDSHAKE: // 握手
							HandleHandsShake();
							break;
						case (UInt16)CS.CSMessageType.MSG_LOGIN_VERIFY: // 登录验证
							HandleLoginVerify();
							break;
						case (UInt16)CS.CSMessageType.MSG_PLAYERUSERID:
							HandlePlayerUserID();
							break;
						case (UInt16)CS.CSMessageType.MSG_QUEUE_ORDER:
							HandlePlayerQueueOrder();
							break;
						case (UInt16)CS.CSMessageType.MSG_REGIST_RESULT:
							HandleRegistResult();
							break;
						case (UInt16)CS.CSMessageType.MSG_CHANGE_PASSWORD_RESULT:
							HandleChangePasswordResult();
							break;
						case (UInt16)CS.CSMessageType.MSG_USER_CREATE_ACTOR: // 请求创建角色
							HandleUserCreateActor();
							break;
						case (UInt16)CS.CSMessageType.MSG_CREATE_ACTOR_RESULT: // 创建角色结果
							HandleCreateActorResult();
							break;
						case (UInt16)CS.CSMessageType.MSG_PLAYER_INFO:
							HandlePlayerInfo();
							break;
						case (UInt16)CS.CSMessageType.MSG_INIT_BIND_PHONE:
							HandleBindPhone();
							break;
						case (UInt16)CS.CSMessageType.MSG_CHANGEPSW_USEBINDPHONE:
							HandleUseBindPhoneChangePSW();
							break;
						case (UInt16)CS.CSMessageType.MSG_DELBIND_PHONE:
							HandleDeletePhone();
							break;
						case (UInt16)CS.CSMessageType.MSG_SMS_COUNT:
							HandleVerifyCodeCount();
							break;
						case (UInt16)CS.CSMessageType.MSG_PLAYER_ID: // 玩家 ID
							HandlePlayerID();
							break;
						case (UInt16)CS.CSMessageType.MSG_MAIL_LIST: // 邮件列表
							HandleMailList();
							break;
						case (UInt16)CS.CSMessageType.MSG_MAIL_TAKE_ATTACH:
							HandleGetMailReward();
							break;
						case (UInt16)CS.CSMessageType.MSG_MAIL_NEW:
							HandleNewMail();
							break;
						case (UInt16)CS.CSMessageType.MSG_S2C_REMOVE_EMAIL:
							HandleDeleteMail();
							break;
						case (UInt16)CS.CSMessageType.MSG_MAIL_MAIL: // 发送邮件
							HandleReceiveMail();
							break;
						case (UInt16)CS.CSMessageType.MSG_RANK_VALUE: // 排行榜
							HandleTopRank();
							break;
						case (UInt16)CS.CSMessageType.MSG_MAP_HISTORY: // 地图历史
							HandleMapHistory();
							break;
						case (UInt16)CS.CSMessageType.MSG_FRIEND_FACE: // 好友域名列表
							HandleFriendFace();
							break;
						case (UInt16)CS.CSMessageType.MSG_MAKE_FRIED: // 请求加好友
							HandleMakeFriend();
							break;
						case (UInt16)CS.CSMessageType.MSG_ACCEPT_FRIEND: // 同意加好友
							HandleAcceptFriend();
							break;
						case (UInt16)CS.CSMessageType.MSG_REFUSE_FRIEND: // 拒绝加好友
							HandleRefuseFriend();
							break;
						case (UInt16)CS.CSMessageType.MSG_DELETE_FRIEND: // 删除好友
							HandleDeleteFriend();
							break;
						case (UInt16)CS.CSMessageType.MSG_MAKE_FRIEND_FAIL: // 添加好友失败
							HandleMakeFriendFail();
							break;
						case (UInt16)CS.CSMessageType.MSG_FRIEND_LIST: // 好友列表
							HandleFriendsList();
							break;
						case (UInt16)CS.CSMessageType.MSG_LEISURE_FRIENDS: // 空闲好友列表
							HandleLeisureFriends();
							break;
						case (UInt16)CS.CSMessageType.MSG_UNFANILIAR_LIST: // 陌生人列表
							HandleUnfaniliarList();
							break;
						case (UInt16)CS.CSMessageType.MSG_SCOIETY_CHAT: // 社交聊天信息
							HandleSocietyPrivateChat();
							break;
						case (UInt16)CS.CSMessageType.MSG_FRIEND_STATE: // 好友状态信息
							HandleFriendState();
							break;
						case (UInt16)CS.CSMessageType.MSG_TEAM_RESULT: // 组队结果
							HandleTeamApplyResult();
							break;
						case (UInt16)CS.CSMessageType.MSG_TEAM_INFO: // 队伍信息
							HandleTeamInfo();
							break;
						case (UInt16)CS.CSMessageType.MSG_INVITE_TEAM: // 玩家邀请加入队伍
							HandleInviteTeam();
							break;
						case (UInt16)CS.CSMessageType.MSG_REFUSE_TEAM: // 玩家拒绝组队邀请
							HandleRefuseTeam();
							break;
						case (UInt16)CS.CSMessageType.MSG_DISMISS_TEAM: // 队伍解散消息
							HandleDismissTeam();
							break;
						case (UInt16)CS.CSMessageType.MSG_CREATE_GUILD_RESULT: // 创建工会结果
							HandleCreateGuildResult();
							break;
						case (UInt16)CS.CSMessageType.MSG_RENAME_GUILD: // 工会名修改
							HandleChangeName();
							break;
						case (UInt16)CS.CSMessageType.MSG_CHANGE_GUILD_ICON: // 修改工会图标
							HandleChangeIcon();
							break;
						case (UInt16)CS.CSMessageType.MSG_DEC_CASH: // 扣除现金
							HandleDecCash();
							break;
						case (UInt16)CS.CSMessageType.MSG_GUILD_LIST: // 工会列表
							HandleGuildList();
							break;
						case (UInt16)CS.CSMessageType.MSG_GUILD_INFO: // 工会信息
							HandleGuildInfo();
							break;
						case (UInt16)CS.CSMessageType.MSG_GUILD_MEMBERS: // 会员列表
							HandleGuildMembers();
							break;
						case (UInt16)CS.CSMessageType.MSG_GUILD_APPLYS: // 工会申请列表
							HandleGuildApplyList();
							break;
						case (UInt16)CS.CSMessageType.MSG_APPLY_GUILD: // 申请 会信
							HandleApplyGuild();
							break;
						case (UInt16)CS.CSMessageType.MSG_REPLY_GUILD_APPLY: // 回复加入工会
							HandleReplyApplyGuild();
							break;
						case (UInt16)CS.CSMessageType.MSG_JOIN_GUILD: // 加入工会
							HandleJoinGuild();
							break;
						case (UInt16)CS.CSMessageType.MSG_INVITE_GUILD: // 邀请加入工会
							HandleInviteGuild();
							break;
						case (UInt16)CS.CSMessageType.MSG_KICK_MEMBER_RESULT: // 踢出会员结果
							HandleKickGuildMemberResult();
							break;
						case (UInt16)CS.CSMessageType.MSG_KICK_FROM_GUILD: // 被踢出结果
							HandleKickFromGuild();
							break;
						case (UInt16)CS.CSMessageType.MSG_LEAVE_GUILD: // 退出工会
							HandleLeaveGuild();
							break;
						case (UInt16)CS.CSMessageType.MSG_NOTE_GUILD_MEMBER: // 工会记名成员
							HandleGuildNote();
							break;
						case (UInt16)CS.CSMessageType.MSG_EMPLOY_GUILD_MEMBER: // 工会雇佣成功消息
							HandleGuildEmploy();
							break;
						case (UInt16)CS.CSMessageType.MSG_EMPLOY_GUILD_MEMBER_RESULT: // 工会雇佣结果
							HandleGuildEmployResult();
							break;
						case (UInt16)CS.CSMessageType.MSG_GUILD_MEMBER_CONTRIBUTION: // 工会会员贡献
							HandleGuildContribution();
							break;
						case (UInt16)CS.CSMessageType.MSG_LEARN_GUILD_SKILL: // 学习工会技能
							HandleLearnGuildSkill();
							break;
						case (UInt16)CS.CSMessageType.MSG_GUILD_EXP: // 工会经验
							HandleGuildExp();
							break;
						case (UInt16)CS.CSMessageType.MSG_GUILD_LEVEL: // 工会等级
							HandleGuildLevel();
							break;
						case (UInt16)CS.CSMessageType.MSG_GUILD_CHAT: // 工会消息
							HandleGuildChat();
							break;
						case (UInt16)CS.CSMessageType.MSG_SEACH_GUILD: // 查找工会
							HandleSearchGuild();
							break;
						case (UInt16)CS.CSMessageType.MSG_DISMISS_GUIDE: // 解散工会
							HandleDismissGuild();
							break;
						case (UInt16)CS.CSMessageType.MSG_LOCK_GUILD: // 锁定工会
							HandleLockGuild();
							break;
						case (UInt16)CS.CSMessageType.MSG_UNLOCK_GUILD: // 工会解锁
							HandleUnLockGuild();
							break;
						case (UInt16)CS.CSMessageType.MSG_UNLOCK_REMAIN: // 工会剩余解锁钱数
							HandleUnLockRemain();
							break;
						case (UInt16)CS.CSMessageType.MSG_UNLOCK_TIME: // 工会解锁倒计时
							HandleUnLockTime();
							break;
						case (UInt16)CS.CSMessageType.MSG_GUILD_SHOP_ITEM: // 工会货物信息
							HandleGuildShopItem();
							break;
						case (UInt16)CS.CSMessageType.MSG_EXCHANGE_GUILD_SHOP_ITEM: // 兑换工会物品结果
							HandleExcGuildShopItem();
							break;
						case (UInt16)CS.CSMessageType.MSG_ACT_GUILD_ITEM: // 激活工会物品结果
							HandleActGuildItem();
							break;
						case (UInt16)CS.CSMessageType.MSG_CHANGE_EXC_DUTY: // 更改兑换职位结果
							HandleChangeExcDuty();
							break;
						case (UInt16)CS.CSMessageType.MSG_FRIEND_NAME: // 朋友名字更改
							HandleFriendName();
							break;
						case (UInt16)CS.CSMessageType.MSG_PLAYER_GUILD_INFO: // 玩家工会消息
							HandlePlayerGuildInfo();
							break;
						case (UInt16)CS.CSMessageType.MSG_PLAYER_GUILD_NEWS: // 工会新闻
							HandleGuildNews();
							break;
						case (UInt16)CS.CSMessageType.MSG_MATCHING_REQUEST: // 请求匹配玩家
							HandleRequestMatching();
							break;
						case (UInt16)CS.CSMessageType.MSG_MATCHING_CANCEL_REQUEST: // 取消匹配玩家
							HandleCancelMatching();
							break;
						case (UInt16)CS.CSMessageType.MSG_MATCHING_ENTER_ROOM: // 进入匹配房间
							HandleEnterMatchingRoom();
							break;
						case (UInt16)CS.CSMessageType.MSG_MATCHING_COUNT: // 匹配房间人数
							HandleMatchingCount();
							break;
						case (UInt16)CS.CSMessageType.MSG_HALL_CREATE_ROOM: // 创建房间
							HandleCreateRoom();
							break;
						case (UInt16)CS.CSMessageType.MSG_INVITE_ROOM: // 邀请加入房间
							HandleInviteRoom();
							break;
						case (UInt16)CS.CSMessageType.MSG_APPLY_ENTER_ROOM: // 申请进入房间
							HandleApplyEnterRoom();
							break;
						case (UInt16)CS.CSMessageType.MSG_ENTER_FRIEND_ROOM: // 进入朋友房间
							HandleEnterFriendRoom();
							break;
						case (UInt16)CS.CSMessageType.MSG_S2C_WEAPON_54: // 大厅选择地图
							HandleHallSelectSkill();
							break;
						case (UInt16)CS.CSMessageType.MSG_TASK_LIST: // 任务列表
							HandleTaskList();
							break;
						case (UInt16)CS.CSMessageType.MSG_TASK_REWARD: // 任务奖励
							HandleTaskReward();
							break;
						case (UInt16)CS.CSMessageType.MSG_TASK_LOCK: // 任务锁定
							HandleTaskLock();
							break;
						case (UInt16)CS.CSMessageType.MSG_TASK_CANCEL_LOCK: // 取消任务锁定
							HandleCancelTaskLock();
							break;
						case (UInt16)CS.CSMessageType.MSG_TALENTS: // 玩家天赋列表
							HandlePlayerTalents();
							break;
						case (UInt16)CS.CSMessageType.MSG_TALENT_UPDATE: // 玩家天赋更新
							HandlePlayerTalentUpdate();
							break;
						case (UInt16)CS.CSMessageType.MSG_TALENT_SELECTED: // 玩家天赋装备
							HandlePlayerTalentSelected();
							break;
						case (UInt16)CS.CSMessageType.MSG_TALENT_PAGE_COUNT: // 玩家天赋页数
							HandlePlayerTalentPageCount();
							break;
						case (UInt16)CS.CSMessageType.MSG_GM_ADD_GOLD: // 玩家增加金币
							HandlePlayerAddGold();
							break;
						case (UInt16)CS.CSMessageType.MSG_GM_DEC_GOLD: // 玩家消费金币
							HandlePlayerDecGold();
							break;
						case (UInt16)CS.CSMessageType.MSG_GM_ADD_HERO: // 玩家增加英雄
							HandlePlayerAddHero();
							break;
						case (UInt16)CS.CSMessageType.MSG_GM_ADD_WEAPON: // 玩家增加武器
							HandlePlayerAddWeapon();
							break;
						case (UInt16)CS.CSMessageType.MSG_ROOM_NEED_PASSWORD: // 进入房间需要密码
							HandleRoomNeedPassword();
							break;
						case (UInt16)CS.CSMessageType.MSG_AWARD_LEVEL_FLAG: // 节日充值次数
							HandleAwardLevelFlag();
							break;
						case (UInt16)CS.CSMessageType.MSG_GET_HOLIDAY_GIFT_DATE: // 更新节日充值日期
							HandleGetHolidayGiftDate();
							break;
						case (UInt16)CS.CSMessageType.MSG_AWARD_MONTHS_VALUE: // 月礼金
							HandlePlayerAwardMonthsValue();
							break;
						case (UInt16)CS.CSMessageType.MSG_USE_GIFT_CODE: // 兑换序列号
							HandlePlayerUseGiftCode();
							break;
						case (UInt16)CS.CSMessageType.MSG_AWARD_PAY_VALUE: // 充值总量
							HandlePlayerPayAwardValue();
							break;
						case (UInt16)CS.CSMessageType.MSG_DOUBLE_GOLD_TIME: // 金币双倍剩余时间
							HandlePlayerDoubleGoldTime();
							break;
						case (UInt16)CS.CSMessageType.MSG_DOUBLE_GOLD_COUNT: // 金币双倍剩余次数
							HandlePlayerDoubleGoldCount();
							break;
						case (UInt16)CS.CSMessageType.MSG_DOUBLE_EXP_TIME: // 经验双倍剩余时间
							HandlePlayerDoubleExpTime();
							break;
						case (UInt16)CS.CSMessageType.MSG_DOUBLE_EXP_COUNT: // 经验双倍剩余次数
							HandlePlayerDoubleExpCount();
							break;
						case (UInt16)CS.CSMessageType.MSG_GM_GET_FIRST_WIN: // 首胜剩余分钟
							HandlePlayerFirstWinMinute();
							break;
						case (UInt16)CS.CSMessageType.MSG_MONTH_CARD_VALUE: // 月卡剩余天数
							HandlePlayerMonthCardValue();
							break;
						case (UInt16)CS.CSMessageType.MSG_CHANGE_VIP_LEVEL: // 玩家的vip等级
							HandlePlayerVIPLevel();
							break;
						case (UInt16)CS.CSMessageType.MSG_GM_LOADTIME: // 玩家惩罚
							HandlePlayerPunishInfo();
							break;
						case (UInt16)CS.CSMessageType.MSG_GM_QUERY_PLAYER_BASEINFO: // 玩家英雄等级经验
							HandlePlayerLevelAndExp();
							break;
						case (UInt16)CS.CSMessageType.MSG_R2C_RANDOM_HERO_FEE: // 随机英雄费用
							HandleRandomHeroFee();
							break;
						case (UInt16)CS.CSMessageType.MSG_R2C_READY_TIME: // 选英雄选地图
							HandleReadyTime();
							break;
						case (UInt16)CS.CSMessageType.MSG_R2C_HEROS: // 房间英雄列表
							HandleRoomHeros();
							break;
						case (UInt16)CS.CSMessageType.MSG_PLAYER_CANNT_JOIN_TEAM: // 玩家不能加入队伍
							HandlePlayerCannotJoinTeam();
							break;
						case (UInt16)CS.CSMessageType.MSG_GM_QUERY_BAG: // 玩家背包物品列表
							HandlePlayerBagItems();
							break;
						case (UInt16)CS.CSMessageType.MSG_S2C_BAG_ADD: // 玩家增加物品
							HandlePlayerItemAdd();
							break;
						case (UInt16)CS.CSMessageType.MSG_S2C_BAG_DEL: 	// 玩家减少物品
							HandlePlayerItemDec();
							break;
						case (UInt16)CS.CSMessageType.MSG_S2C_BAG_UPDATE: // 玩家物品个数更新
							HandlePlayerItemUpdate();
							break;
						case (UInt16)CS.CSMessageType.MSG_S2C_BAG_ADD_MULTI: // 玩家同时增加多个物品
							HandlePlayerItemAddMulti();
							break;
						case (UInt16)CS.CSMessageType.MSG_S2C_MS_BAG: // 玩家魔法石背包(工具背包)
							HandlePlayerMagicStoneBag();
							break;
						case (UInt16)CS.CSMessageType.MSG_S2C_MS_SVOT: // 玩家魔法板插槽列表
							HandlePlayerMagicSlates();
							break;
						case (UInt16)CS.CSMessageType.MSG_REQ_S2C_MS_COMPOUND: // 玩家魔法石合成结果
							HandlePlayerComposeMagicStone();
							break;
						case (UInt16)CS.CSMessageType.MSG_REQ_S2C_MS_ADD: // 玩家增加魔法石
							HandlePlayerAddMagicStone();
							break;
						case (UInt16)CS.CSMessageType.MSG_REQ_S2C_MS_SET: // 玩家向魔法板插入魔法石
							HandlePlayerSetMagicSlate();
							break;
						case (UInt16)CS.CSMessageType.MSG_REQ_S2C_MS_SELECTED: // 玩家选择魔法板
							HandlePlayerSelectedMagicSlate();
							break;
						case (UInt16)CS.CSMessageType.MSG_REQ_S2C_MS_SLOT_ADD: // 玩家增加魔法板插槽
							HandlePlayerAddMagicSlate();
							break;
						case (UInt16)CS.CSMessageType.MSG_REQ_S2C_MS_SLOT_LABEL: // 玩家设置魔法板名称
							HandlePlayerMagicSlateLabel();
							break;
						case (UInt16)CS.CSMessageType.MSG_REQ_S2C_ONCE_ITEM_OPERATED: // 玩家一次性道具/功能开启状态
							HandlePlayerOnceItemFlags();
							break;
						case (UInt16)CS.CSMessageType.MSG_GM_SET_ONCE_ITEM_FLAG: // 玩家一次性道具/功能开关
							HandlePlayerOnceItemFlag();
							break;
						case (UInt16)CS.CSMessageType.MSG_HOLIDAY_EXCHANGE: // 节日兑换列表
							HandleHolidayExchanges();
							break;
						case (UInt16)CS.CSMessageType.MSG_HOLIDAY_EXCHANGE_NUM: // 节日兑换列表可兑换次数
							HandleHolidayExchangeNum();
							break;
						case (UInt16)CS.CSMessageType.MSG_S2C_QUERY_ACTIVELY: // 玩家活动开关标志
							HandlePlayerActivelyFlag();
							break;
						case (UInt16)CS.CSMessageType.MSG_S2C_QUERY_ACTIVELY_INFO: // 玩家活动信息
							HandlePlayerActivelyInfo();
							break;
						case (UInt16)CS.CSMessageType.MSG_REQ_S2C_ACTIVELY_AWARD: // 玩家领取活动奖励
							HandlePlayerTakeActivelyAward();
							break;
						case (UInt16)CS.CSMessageType.MSG_GM_QUERY_SHARE: // 玩家分享信息
							HandlePlayerShareInfo();
							break;
						case (UInt16)CS.CSMessageType.MSG_GM_LOTTERY: // 玩家抽奖奖励物品
							HandlePlayerLotteryAward();
							break;
						case (UInt16)CS.CSMessageType.MSG_GM_LOTTERY_TYPES: // 玩家抽奖物品信息
							HandlePlayerLotteryAwards();
							break;
						case (UInt16)CS.CSMessageType.MSG_GM_UPDATE_LOTTERY_COUNT: // 玩家更新抽奖物品个数
							HandleUpdateLotteryCount();
							break;
						case (UInt16)CS.CSMessageType.MSG_GM_QUERY_ACHIEVEMENT: // 玩家成就列表
							HandlePlayerAchievements();
							break;
						case (UInt16)CS.CSMessageType.MSG_GM_GET_ACHIEVEMENT: // 玩家获得成就
							HandlePlayerGetAchievement();
							break;
						case (UInt16)CS.CSMessageType.MSG_GM_ACHIEVEMENT_VALUE: // 玩家成就值
							HandlePlayerAchievementValue();
							break;
						case (UInt16)CS.CSMessageType.MSG_GM_GET_TITLE: // 玩家获得称号
							HandlePlayerGetTitle();
							break;
						case (UInt16)CS.CSMessageType.MSG_GM_USE_TITLE: // 玩家使用称号
							HandlePlayerUsedTitle();
							break;
						case (UInt16)CS.CSMessageType.MSG_GM_LEAGUEINFOS: // 游戏联赛信息
							HandleLeagueInfos();
							break;
						case (UInt16)CS.CSMessageType.MSG_UPDATE_INVITER_INFO: // 玩家邀请人列表
							HandlePlayerInviteInfo();
							break;
						case (UInt16)CS.CSMessageType.MSG_SET_INVITER_RESULT: // 玩家设置邀请人
							HandlePlayerSetInviterResult();
							break;
						case (UInt16)CS.CSMessageType.MSG_TAKE_INVITE_AWARD: // 玩家请求奖励
							HandlePlayerTakeInviteAward();
							break;
						case (UInt16)CS.CSMessageType.MSG_C2S_AWARD_INVITE_MONEY: // 玩家邀请金额
							HandlePlayerInviteMoney();
							break;
						case (UInt16)CS.CSMessageType.MSG_ENTER_COMPETITION_ROOM: // 进入房间(赛事)
							HandleEnterCompetitionRoom();
							break;
						case (UInt16)CS.CSMessageType.MSG_BAN_HERO_INFO: // 禁止/封锁的英雄列表
							HandleBanHeroInfo();
							break;
						case (UInt16)CS.CSMessageType.MSG_ORDER_POSITION_COMPETITION: // 玩家顺序位置
							HandleCompetitionSelectOrder();
							break;
						case (UInt16)CS.CSMessageType.MSG_READY_COMPETITION: // 玩家准备状态
							HandleCompetitionReady();
							break;
						case (UInt16)CS.CSMessageType.MSG_QUERY_CHANGE_HERO: // 玩家换英雄
							HandleQueryChangeHero();
							break;
						case (UInt16)CS.CSMessageType.MSG_REQUEST_CHANGE_HERO: // 交换英雄请求
							HandleRequestChangeHero();
							break;
						case (UInt16)CS.CSMessageType.MSG_REPLY_CHANGE_HERO: // 交换英雄回复
							HandleReplyChangeHero();
							break;
						// This ID is matched as a literal rather than as a CSMessageType member.
						case (UInt16)19998: // 测试服务器延迟
							HandleTestServerDelay();
							break;
						case (UInt16)CS.CSMessageType.MSG_START_GAME: // 多人游戏开始
							HandleStartGame();
							break;
						case (UInt16)CS.CSMessageType.MSG_CHAT_ADVICE_TO_SERVER: // 客户端建议
							HandleHallFeedback();
							break;
						case (UInt16)CS.CSMessageType.MSG_REQUEST_ACTIVITY_INFO: // 显示官方活动
							HnadleHallActivityInfo();
							break;
						case (UInt16)CS.CSMessageType.MSG_REQUEST_HOLIDAY_GIFTS: // 节日礼包
							HnadleHolidayGifts();
							break;
						case (UInt16)CS.CSMessageType.MSG_OPEN_CLOSE: // 大厅开关
							HandleCloseFlag();
							break;
						case (UInt16)CS.CSMessageType.MSG_GM_QUERY_HEROS: // 英雄免费列表 英雄未购买列表
							HandleFreeAndBuyHeros();
							break;
						case (UInt16)CS.CSMessageType.MSG_GM_QUERY_THEMES: // 主题列表
							HandleSkins();
							break;
						case (UInt16)CS.CSMessageType.MSG_GM_QUERY_HERO_LIFES: // 英雄生命
							HandleHerosLife();
							break;
						case (UInt16)CS.CSMessageType.MSG_GM_QUERY_THEME_LIFES: // 主题道具生命
							HandleSkinsLife();
							break;
						case (UInt16)CS.CSMessageType.MSG_C2S_QUERY_WEAPON: // 武器信息
							HandleWeapons();
							break;
						case (UInt16)CS.CSMessageType.MSG_GM_BUY_HERO_RESULT: // 金币购买英雄结果
							HandleGoldBuyHero();
							break;
						case (UInt16)CS.CSMessageType.MSG_BUY_HERO_RESULT: // 购买英雄结果
							HandleCashBuyHero();
							break;
						case (UInt16)CS.CSMessageType.MSG_ROOM_LIST: // 游戏房间列表
							HandleRoomList();
							break;
						case (UInt16)CS.CSMessageType.MSG_ROOM_DATA: // 玩家房间数据
							HandleRoomData();
							break;
						case (UInt16)CS.CSMessageType.MSG_PLAYER_ENTER_ROOM: // 玩家进入房间
							HandlePlayerEnterRoom();
							break;
						case (UInt16)CS.CSMessageType.MSG_LEAVE_ROOM: // 玩家离开房间
							HandleLeaveRoom();
							break;
						case (UInt16)CS.CSMessageType.MSG_PLAYER_LEAVE_ROOM: // 玩家退出房间(通知)
							HandlePlayerLeaveRoom();
							break;
						case (UInt16)CS.CSMessageType.MSG_ROOM_OWNER_CHANGE: // 游戏房间玩家变更
							HandleRoomOwnerChange();
							break;
						case (UInt16)CS.CSMessageType.MSG_USER_ADD_AI: // 请求增加AI玩家
							HandleAddAI();
							break;
						case (UInt16)CS.CSMessageType.MSG_USER_SELECT_HERO: // 请求选择英雄
							HandlePlayerSelectHero();
							break;
						case (UInt16)CS.CSMessageType.MSG_USER_CHANGE_SEAT: // 请求变更座位
							HandlePlayerChangeSeat();
							break;
						case (UInt16)CS.CSMessageType.MSG_PLAYER_READY: // 请求准备开始游戏
							HandlePlayerReady();
							break;
						case (UInt16)CS.CSMessageType.MSG_CANCEL_READY: // 取消准备游戏
							HandlePlayerCancelReady();
							break;
						case (UInt16)CS.CSMessageType.MSG_ROOM_TALK: // 房间聊天
							HandleRoomPlayerTalk();
							break;
						case (UInt16)CS.CSMessageType.MSG_ROOM_PASSWORD_WRONG: // 房间密码错误
							HandleRoomPasswordWrong();
							break;
						case (UInt16)CS.CSMessageType.MSG_COPY_RESULT: // 拷贝结果
							HandleCopyEndPlayerValues();
							break;
						case (UInt16)CS.CSMessageType.MSG_COPY_RESULT_EX: // 扩展拷贝结果
							HandleCopyEndPlayerValuesEx();
							break;
						case (UInt16)CS.CSMessageType.MSG_S2C_ACTOR_GAMEDAT: // 玩家的世界数据
							HandleActorData();
							break;
						// Handled inline: the actor ID at offset 4 and a string at offset 8 are
						// stored directly. The TCP verify key and the sync tick both depend on the
						// MainActorID stored here.
						case (UInt16)CS.CSMessageType.MSG_S2C_ACTOR_ME1501: // 玩家的ID
							GameGloble.MainActorID = netMessage.GetInt32(4);
							GameGloble.RoomCopyCamp = netMessage.GetDelphiString(8);
							break;
						case (UInt16)CS.CSMessageType.MSG_START_GAME_COPY: // 开始拷贝游戏
							HandleCopyStartGame();
							break;
						case (UInt16)CS.CSMessageType.MSG_SERVERPROGRESS: // 服务器进度
							HandleServerProgress();
							break;
						case (UInt16)CS.CSMessageType.MSG_S2C_ACTOR_ME1504: // 玩家是否是裁判
							HandlePlayerIsJudge();
							break;
						case (UInt16)CS.CSMessageType.MSG_SHOW_RESOURCE: // 显示资源
							HandleObjectShow();
							break;
						case (UInt16)CS.CSMessageType.MSG_SHOW_CONTROLOBJECT: // 显示游戏控制器
							HandleActorShow();
							break;
						case (UInt16)CS.CSMessageType.MSG_SHOW_MAGIC: //　显示魔法效果
							HandleMagicShow();
							break;
						case (UInt16)CS.CSMessageType.MSG_SHOW_VIEWER: // 显示视野
							HandleViewerShow();
							break;
						case (UInt16)CS.CSMessageType.MSG_CREATE_EFFECT:
							HandleCreateEffect();
							break;
						case (UInt16)CS.CSMessageType.MSG_HIDE_RESOURCE:
							HandleObjectHide();
							break;
						case (UInt16)CS.CSMessageType.MSG_HIDE_VIEWER:
							HandleViewerHide();
							break;
						// Logged and otherwise ignored, though still removed from the buffer.
						case (UInt16)CS.CSMessageType.MSG_ADD_EFFECT: //　添加状态效果
							UnityEngine.Debug.LogWarning("This Message is useless");
							break;
						case (UInt16)CS.CSMessageType.MSG_CHANGE_EFFECT: // 更改状态效果
							HandleChangeEffect();
							break;
						case (UInt16)CS.CSMessageType.MSG_ACTORS_EFFECT:
							HandleActorEffect();
							break;
						case (UInt16)CS.CSMessageType.MSG_ACTORS_GOHOME: // 角色回家
							HandleActorBackHome();
							break;
						case (UInt16)CS.CSMessageType.MSG_MAGIC_POINT: // 角色位置
							HandleObjectPos();
							break;
						case (UInt16)CS.CSMessageType.MSG_MOVE_TO: // 角色移动
							HandleObjectChangePos();
							break;
						case (UInt16)CS.CSMessageType.MSG_MOVETO_ANGLE: // 角色新移动方向
							HandleObjectMoveNew();
							break;
						case (UInt16)CS.CSMessageType.MSG_MOVETO_ANGLE_LG: // 角色新移动方向长 
							HandleObjectMove();
							break;
						case (UInt16)CS.CSMessageType.MSG_CATCH_TARGET: // 角色捕获目标
							HandleObjectCatchTarget();
							break;
						case (UInt16)CS.CSMessageType.MSG_CHASE_TARGET: // 角色追逐目标
							HandleObjectChaseTarget();
							break;
						case (UInt16)CS.CSMessageType.MSG_CANCEL_CATCHING: // 取消追逐或捕获目标
							HandleObjectCancelTarget();
							break;
						case (UInt16)CS.CSMessageType.MSG_CANCEL_CASTING: // 取消动作
							HandleObjectCancelAction();
							break;
						case (UInt16)CS.CSMessageType.MSG_READYTO_ATTACK: // 准备攻击
							HandleObjectPrepareAttack();
							break;
						case (UInt16)CS.CSMessageType.MSG_ATTACK: // 攻击
							HandleObjectAttack();
							break;
						case (UInt16)CS.CSMessageType.MSG_MOVETO_ATTACK: // 攻击一位置
							HandleObjectMoveAttack();
							break;
						case (UInt16)CS.CSMessageType.MSG_CASTTO_MAGIC: // 施放魔法
							HandleObjectDoSkill();
							break;
						case (UInt16)CS.CSMessageType.MSG_READYTO_TARGET: // 改变目标
							HandleObjectChangeTarget();
							break;
						case (UInt16)CS.CSMessageType.MSG_DAMAGE: // 魔法伤害
							HandleObjectDamage();
							break;
						case (UInt16)CS.CSMessageType.MSG_DIED: // 死亡
							HandleObjectDead();
							break;
						case (UInt16)CS.CSMessageType.MSG_HEAL: // 治疗
							HandleObjectHeal();
							break;
						case (UInt16)CS.CSMessageType.MSG_SPEED_CHANGED: // 速度变更
							HandleObjectSpeed();
							break;
						case (UInt16)CS.CSMessageType.MSG_HEALTH_CHANGED: // 生命值变更
							HandleObjectHealth();
							break;
						case (UInt16)CS.CSMessageType.MSG_ATTACKSPEED_CHANGED: // 攻速攻击范围变更
							HandleObjectAttackSpeed();
							break;
						case (UInt16)CS.CSMessageType.MSG_ATTACK_RANGE: // 间接攻击范围变更
							HandleObjectAttackRange();
							break;
						case (UInt16)CS.CSMessageType.MSG_SKILL_ACTIVED: // 被动技增加
							HandleObjectActiveSkill();
							break;
						case (UInt16)CS.CSMessageType.MSG_SKILL_DEACTIVED: // 被动技减少
							HandleObjectDeactiveSkill();
							break;
						case (UInt16)CS.CSMessageType.MSG_SKILL_READIED: // 技能准备
							HandleObjectReadySkill();
							break;
						case (UInt16)CS.CSMessageType.MSG_SKILL_CANCELREADIED: // 技能取消准备
							HandleObjectCancelReadySkill();
							break;
						case (UInt16)CS.CSMessageType.MSG_SKILL_READIED_COUNTDOWN: // 技能准备倒计时
							// Logged and otherwise ignored, though still removed from the buffer.
							UnityEngine.Debug.Log("This Message is useless!");
							break;
						case (UInt16)CS.CSMessageType.MSG_EFFECT_REMOVE: // 移除状态效果
							HandleObjectRemoveEffect();
							break;
						case (UInt16)CS.CSMessageType.MSG_SKILL_EFFECTS: // 技能状态效果
							HandleObjectEffects();
							break;
						case (UInt16)CS.CSMessageType.MSG_SKILL_KEEPING: // 技能维持变更
							HandleObjectKeepingSkill();
							break;
						case (UInt16)CS.CSMessageType.MSG_SKILL_CHANNELING: // 技能引导变更
							HandleObjectChannelSkill();
							break;
						case (UInt16)CS.CSMessageType.MSG_CASTTO_CANCEL: // 取消施放魔法
							// Shares its handler with MSG_SKILL_CANCELREADIED.
							HandleObjectCancelReadySkill();
							break;
						case (UInt16)CS.CSMessageType.MSG_MAGIC_FAIL: // 施放魔法失败
							HandleDoSkillFailed();
							break;
						case (UInt16)CS.CSMessageType.MSG_ATTACK_FAIL: // 攻击失
							HandleAttackFailed();
							break;
						case (UInt16)CS.CSMessageType.MSG_ATTACK_HITFLY: // 击飞
							HandleObjectHitFly();
							break;
						case (UInt16)CS.CSMessageType.MSG_ATTACK_BEATBACK: // 击退
							HandleObjectBeatBack();
							break;
						case (UInt16)CS.CSMessageType.MSG_SHILDVALUE_CHANGE: // 护盾值改变
							HandleObjectShieldValue();
							break;
						case (UInt16)CS.CSMessageType.MSG_SHILD_REMOVE: // 护盾移除
							handleObjectRemoveShield();
							break;
						case (UInt16)CS.CSMessageType.MSG_TRANSFORM: // 变身
							HandleObjectTransform();
							break;
						case (UInt16)CS.CSMessageType.MSG_CANCEL_CHANGETOFORM: // 解除变身
							HandleObjectCancelTransform();
							break;
						case (UInt16)CS.CSMessageType.MSG_CANCEL_CHANNELLING: // 取消channeling
							// Cancelling channelling goes to HandleObjectCanDoSkill, and starting
							// it goes to HandleObjectCantDoSkill.
							HandleObjectCanDoSkill();
							break;
						case (UInt16)CS.CSMessageType.MSG_START_CHANNELLING: // 有channeling
							HandleObjectCantDoSkill();
							break;
						case (UInt16)CS.CSMessageType.MSG_ACTOR_SCORE: // 角色积分
							HandleActorGold();
							break;
						case (UInt16)CS.CSMessageType.MSG_ACTOR_EXP: // 角色经验
							HandleActorExp();
							break;
						case (UInt16)CS.CSMessageType.MSG_ACTOR_LEVEL: // 角色等级
							HandleActorLevelUp();
							break;
						case (UInt16)CS.CSMessageType.MSG_MP_CHANGE: // 角色MP变更
							HandleActorMP();
							break;
						case (UInt16)CS.CSMessageType.MSG_ACTOR_REVIVE: // 角色复活
							HandleActorRevival();
							break;
						case (UInt16)CS.CSMessageType.MSG_ACTOR_REVIVETIME: // 角色倒计复活时间
							HandleActorRevivalTime();
							break;
						case (UInt16)CS.CSMessageType.MSG_ACTOR_REVIVING: // 玩家正在倒计复活
							HandleActorDeaded();
							break;
						case (UInt16)CS.CSMessageType.MSG_ACTOR_SKILLS: // 角色技能列表
							HandleActorSkills();
							break;
						case (UInt16)CS.CSMessageType.MSG_SKILL_COOLINGDOWN: // 技能冷却时间
							HandleSkillCDTime();
							break;
						case (UInt16)CS.CSMessageType.MSG_SKILL_UPGRADE: // 技能升级
							HandleSkillLevelUp();
							break;
						case (UInt16)CS.CSMessageType.MSG_ACTOR_SELECTEDSKILLS: //　角色可用的技能
							HandleSelectedSkills();
							break;
						case (UInt16)CS.CSMessageType.MSG_SKILL_UPDATE: // 技能效果值
							HandleMagicEffect();
							break;
						case (UInt16)CS.CSMessageType.MSG_CAMP_SCORE: // 拷贝队伍分数
							HandleCopyCampScore();
							break;
						case (UInt16)CS.CSMessageType.MSG_ITEMPACK_ADD: // 增加道具
							HandleAddItem();
							break;
						case (UInt16)CS.CSMessageType.MSG_ITEMPACK_TAKE: // 获得道具
							HandleTakeItem();
							break;
						case (UInt16)CS.CSMessageType.MSG_PICKUP_SCORE: // 获得金币
							HandleHitGold();
							break;
						case (UInt16)CS.CSMessageType.MSG_ACTOR_ABILITY: // 角色详细属性
							HandleActorAbility();
							break;
						case (UInt16)CS.CSMessageType.MSG_ACTOR_BAG: // 角色背包列表
							HandleActorBag();
							break;
						case (UInt16)CS.CSMessageType.MSG_ACTOR_BAG_ENABLE: // 角色背包开关
							HandleActorBuyFlag();
							break;
						case (UInt16)CS.CSMessageType.MSG_ACTOR_SKILLSYSTEM: // 角色技能替换系统
							HandleActorSkillChange();
							break;
						case (UInt16)CS.CSMessageType.MSG_CAMP_WIN: // 取得胜利
							HandleWinCamp();
							break;
						case (UInt16)CS.CSMessageType.MSG_LEVEL_CHANGED: // 角色升级
							HandleObjectLevelUp();
							break;
						case (UInt16)CS.CSMessageType.MSG_MAXHEALTH_CHANGE: // 角色最大生命值
							HandleObjectMaxHealth();
							break;
						case (UInt16)CS.CSMessageType.MSG_STATISTICS_RESULT: // 拷贝统计信息
							HandleFightInfo();
							break;
						case (UInt16)CS.CSMessageType.MSG_S2C_ACTOR_ME1510: // 角色魔法石
							HandleActorEquipments();
							break;
						case (UInt16)CS.CSMessageType.MSG_RESULT_RALLY_RESULT: // 拷贝结果
							HandleCopyEndValues();
							break;
						case (UInt16)CS.CSMessageType.MSG_COPY_SHOW_MESSAGE: // 队伍消息
							HandleCopyNotifyMessage();
							break;
						case (UInt16)CS.CSMessageType.MSG_COPY_CAMPACE: // 队伍王牌
							HandleCopyCampAce();
							break;
						case (UInt16)CS.CSMessageType.MSG_TEAM_MESSAGE: // 队伍ID
							HandleCopyActorsID();
							break;
						case (UInt16)CS.CSMessageType.MSG_MEMBER_SCORE: // 个人积分
							HandleCopyActorsScore();
							break;
						case (UInt16)CS.CSMessageType.MSG_MAGIC_SERIAL_KILLNUM: // 连杀
							HandleActorKillerLinkNum();
							break;
						case (UInt16)CS.CSMessageType.MSG_MSG_FIGHT_REVIVE: // 其他玩家复活时间
							HandleOtherActorRevivalTime();
							break;
						case (UInt16)CS.CSMessageType.MSG_ACTOR_EXIT: // 离开游戏
							HandleActorLeave();
							break;
						case (UInt16)CS.CSMessageType.MSG_ACTOR_REENTRY: // 重新进入游戏
							HandleActorReLogon();
							break;
						case (UInt16)CS.CSMessageType.MSG_SURRENDER_START: // 开始投票
							HandleCopySurrenderStart();
							break;
						case (UInt16)CS.CSMessageType.MSG_SURRENDER_YES: // 同意投票
							HandleCopySurrenderYes();
							break;
						case (UInt16)CS.CSMessageType.MSG_SURRENDER_NO: // 拒绝投票
							HandleCopySurrenderNo();
							break;
						case (UInt16)CS.CSMessageType.MSG_SURRENDER_RESULT: // 投票结果
							HandleCopySurrenderResult();
							break;
						case (UInt16)CS.CSMessageType.MSG_MAP_MESSAGE: // 地图提示
							HandleCopyMapHint();
							break;
						case (UInt16)CS.CSMessageType.MSG_S2C_TIME_CORRECT: // 拷贝时间矫正
							HandleCopyTimeCorrect();
							break;
						case (UInt16)CS.CSMessageType.MSG_HOOK_WARNING: // 钩子警告
							HandleCopyHookWarning();
							break;
						case (UInt16)CS.CSMessageType.MSG_S2C_GAME_PAUSE: // 拷贝暂停
							HandleCopyPause();
							break;
						case (UInt16)CS.CSMessageType.MSG_S2C_CANCEL_PAUSE: // 拷贝暂停取消
							HandleCopyCancelPause();
							break;
						case (UInt16)CS.CSMessageType.MSG_S2C_PAUSE_PREPARE: // 拷贝暂停准备
							HandleCopyPreparePause();
							break;
						case (UInt16)CS.CSMessageType.MSG_S2C_PREPARE_CANCEL_PAUSE: // 拷贝准备取消暂停
							HandleCopyPrepareCancelPause();
							break;
						case (UInt16)CS.CSMessageType.MSG_CHAT_MAP: // 地图聊天
							HandleActorMapChat();
							break;
						case (UInt16)CS.CSMessageType.MSG_SHORTCUT_CONTENT: // 快捷聊天
							HandleActorShortcatChat();
							break;
						case (UInt16)CS.CSMessageType.MSG_PLAYER_TALKING: // 玩家是否有话要说标志
							HandlePlayerTalking();
							break;
						case (UInt16)CS.CSMessageType.MSG_LEAGUE_CLOSE: // 游戏联赛关闭
							HandleLeagueClose();
							break;
						case (UInt16)CS.CSMessageType.MSG_LEAGUE_MATCH_TIME: // 游戏联赛比赛时间
							HandleLeagueTime();
							break;
						case (UInt16)CS.CSMessageType.MSG_LEAGUE_MATCH_EXPAND: // 游戏联赛扩展匹配
							HandleLeagueMatchExpand();
							break;
						case (UInt16)CS.CSMessageType.MSG_LEAGUE_VERIFY_RET: // 游戏联赛验证结果
							HandleLeagueVerifyRet();
							break;
						case (UInt16)CS.CSMessageType.MSG_LEAGUE_LEVEL_DOWN: // 游戏联赛降级
							HandleLeagueLevelDown();
							break;
						case (UInt16)CS.CSMessageType.MSG_LEAGUE_LEVEL_UP_START: // 游戏联赛开始升级
							HandleLeagueLevelUpStart();
							break;
						case (UInt16)CS.CSMessageType.MSG_LEAGUE_LEVEL_UP_SUCC: // 游戏联赛升级成功
							HandleLeagueLevelUpSucc();
							break;
						case (UInt16)CS.CSMessageType.MSG_LEAGUE_LEVEL_UP_FAIL: // 游戏联赛升级失败
							HandleLeagueLevelUpFail();
							break;
						case (UInt16)CS.CSMessageType.MSG_LEAGUE_LEVEL_LIMIT: // 游戏联赛连败限制
							HandleLeagueLevelLimit();
							break;
						case (UInt16)CS.CSMessageType.MSG_S2C_PURCHASE_REQUEST: // 腾讯请求结果
							HandlePurchaseRequestResult();
							break;
						case (UInt16)CS.CSMessageType.MSG_S2C_PURCHASE: // 腾讯充值结果
							HandlePurchaseResult();
							break;
						case (UInt16)CS.CSMessageType.MSG_VIEWER_REPLAY_END: // 视屏播放结束提示
							HandleViewEnd();
							break;
						case (UInt16)CS.CSMessageType.MSG_VIEWER_REPLAY_BEGIN_DELAY: // 视屏播放开始延迟
							HandleViewBeginDelay();
							break;
						case (UInt16)CS.CSMessageType.MSG_VIEWER_OPERATE_COLLECT: // 视屏播放下载
							HandleViewCollect();
							break;
						case (UInt16)CS.CSMessageType.MSG_VIEWER_OPERATE_SHOW_SEG: // 视屏播放展示
							HandleViewShowSeg();
							break;
						case (UInt16)CS.CSMessageType.MSG_VIEWER_OPERATE_ACT_SEG: // 视屏播放控制
							HandleViewActSeg();
							break;
						default: // 其它消息
							// Unknown IDs are only logged; the finally block still drops them by
							// their header size, so the stream stays aligned.
							UnityEngine.Debug.LogWarning("Unknow message type:" + msgID);
							break;
					}
				}
				finally // 移除已处理的消息
				{
					// Drops the handled message by its own size and counts it toward the per-call
					// limit. This runs even when a handler throws; the exception then leaves
					// ProcessMessage, but the buffer has already moved past the message.
					this.netMessage.RemoveBytes(this.netMessage.msgSize());
					++i;
				}
			}
		}

		private void HandleChangeGate()
		{
			// The host is a string at offset 4 and the port a 16-bit value at offset 21.
			string ip = netMessage.GetDelphiString(4);
			UInt16 port = (UInt16)netMessage.GetInt16(21);
			
			// On a valid IP, the current connection is dropped, the new host and port are stored
			// in MyConfig.Info, and login is sent again with the stored ID and password,
			// decrypted. Otherwise UI text 96 is shown and the stored host is left as it was.
			if (this.tcpClient.IsVailidIP(ip))
            {
                this.Disconnect(false);
                UIGlobal.UIEnable = true;
				MyConfig.Info.ServerHost = ip;
				MyConfig.Info.ServerPort = port;
                UIEvent.OnLogin(GameGloble.crypt.DecryptLocalString(UILoginGlobal.GUIID), GameGloble.crypt.DecryptLocalString(UILoginGlobal.GUIPWD), string.Empty);
			}
			else
			{
				UIService.ShowLocalMessage(theMessageType.Notice, UIService.GetUITxt(96));
			}			
		}

		private void HandleHandsShake()
		{
			// Created on the first handshake and kept for later connections.
			if(GameGloble.crypt==null)
			{
				GameGloble.crypt = new Crypt();
			}
			// Five bytes from offset 4 are decrypted. BitConverter then reads the first four in
			// the machine's byte order as EncryptKey.
			byte[] KeyData = netMessage.GetBytes(4, 5);
			KeyData = GameGloble.crypt.Decrypt(KeyData);
			this.EncryptKey = BitConverter.ToUInt32(KeyData, 0);
			GameMain.TimeError = (Int32)this.EncryptKey ^ 588;
			// At most one pending request is then sent, in this order: registration, password
			// change, phone verify-code count, phone password change, then login or reconnect.
			UILoginGlobal.CryptIsOk = true;
			if (UILoginGlobal.RequestedRegist == true)
			{
				// On a third platform, SendRegistThird is sent and the account registration below
				// is sent as well.
				if(SDKManager.NotThirdPlatform() == false)
				{
					this.SendRegistThird(SDKManager.LastToken, GameGloble.PlayerInfo.ClientToken);
				}
				// Outside the REAL area version, registration sends the channel key. In REAL it
				// sends the real name and ID card number instead.
				if (GameMain.gamemain.AreaVersion != TheAreaVersion.REAL)
				{
					this.SendRegistAccount(GameGloble.crypt.DecryptLocalString(UILoginGlobal.GUIID), GameGloble.crypt.DecryptLocalString(UILoginGlobal.GUIPWD), UILoginGlobal.GUIChanKey);
				}
				else
				{
					this.SendRegistAccountByReal(
						GameGloble.crypt.DecryptLocalString(UILoginGlobal.GUIID),
						GameGloble.crypt.DecryptLocalString(UILoginGlobal.GUIPWD),                        
						GameGloble.crypt.DecryptLocalString(UILoginGlobal.RealName),
						GameGloble.crypt.DecryptLocalString(UILoginGlobal.IDCardNum)
						);
				}
				// Cleared after sending, so a later handshake does not register again.
				UILoginGlobal.RequestedRegist = false;
			}
			else if (UILoginGlobal.RequestedChangePassword == true)
			{
				this.SendChangePassword(GameGloble.crypt.DecryptLocalString(UILoginGlobal.GUIID), GameGloble.crypt.DecryptLocalString(UILoginGlobal.GUIOldPWD), GameGloble.crypt.DecryptLocalString(UILoginGlobal.GUINewPWD));
				UILoginGlobal.RequestedChangePassword = false;
			}
            else if (UICache.BindPhoneCache.RequsetVerifyCodeCount && !UICache.BindPhoneCache.IsDoingBind)
            {
                UICache.BindPhoneCache.DoRequestVerifyCodeCount();
            }
            else if (UICache.BindPhoneCache.RequestChangePassword && !UICache.BindPhoneCache.IsDoingBind)
            {
                UICache.BindPhoneCache.DoRequestChangePassword();
            }
            else if (UILoginGlobal.RequestedLogin || (connectAgain && isLoaded))
			{                
				if (SDKManager.NotThirdPlatform() == false)
				{
                    if (connectAgain)
                    {
                        SendLoginThirdReconnect(GameGloble.PlayerInfo.ClientToken, GameGloble.PlayerInfo.ServerToken);
                    }
                    else
                    {
                        this.SendLoginThird(SDKManager.LastToken, GameGloble.PlayerInfo.ClientToken);
                    }
				}
				else
				{
					this.SendCryptLoginAccount(GameGloble.crypt.DecryptLocalString(UILoginGlobal.GUIID), GameGloble.crypt.DecryptLocalString(UILoginGlobal.GUIPWD));
				}
				UILoginGlobal.RequestedLogin = false;
				// The account is saved right after the login is sent, through capsTest when a test
				// is running.
				if(GameGloble.capsTest != null && GameGloble.capsTest.IsTest == true)
				{
					GameGloble.capsTest.SaveAccount();
				}
				else
				{					
					GameMain.shared.SaveAccount();
				}						
			}
            // Runs after whichever branch was taken, and ends a reconnect once the game state is
            // GAME_LOGIN.
            if (connectAgain && GameGloble.gameState == GameState.GAME_LOGIN)
            {
                EndConnectAgain();
            }
		}

        private void OnUpdateVersion(bool value)
        {
            // Answer callback for the version Ask in HandleLoginVerify. A true answer opens
            // MyConfig.Info.DownloadHost, but only outside third platforms.
            if (value == true && SDKManager.NotThirdPlatform())          
            {
                Application.OpenURL(MyConfig.Info.DownloadHost);
            }
        }

		private void HandleLoginVerify()
		{
            // Set on every result, failures included; HandleHandsShake uses it to allow a
            // reconnect login.
            isLoaded = true;
            // Layout: result at 4, one skipped byte at 5, a 16-bit value at 6, bind flag at 8,
            // server token from 9 in a fixed 33-byte slot, token length at 42, and token bytes
            // from 44.
            Int32 iIndex = 4;
			byte rs = netMessage.GetInt8(iIndex++); // 1, verify result
			iIndex++; // result action
            UInt16 pass = (UInt16)netMessage.GetInt16(iIndex);
            iIndex += 2;
            bool hasBindPhone = netMessage.GetInt8(iIndex++) > 0;
			// The index then jumps a fixed 33 bytes, whatever the string's length.
			GameGloble.PlayerInfo.ServerToken = netMessage.GetDelphiStringByUTF8(iIndex); //33
            iIndex += 33; 
            UInt16 sLength = (UInt16)netMessage.GetInt16(iIndex);
            iIndex += 2;
            byte[] token = netMessage.GetBytes(iIndex, sLength);
			// When a caps test is running, a failed verify sends registration instead and returns
			// early. This skips the message bar, the disconnect and CloseRoundLoad.
			if(rs > 0)
			{
				UIGlobal.UIEnable = true;
				if(GameGloble.capsTest != null && GameGloble.capsTest.IsTest == true)
				{
					this.SendRegistAccount(GameGloble.crypt.DecryptLocalString(UILoginGlobal.GUIID),
										   GameGloble.crypt.DecryptLocalString(UILoginGlobal.GUIPWD), 
										   UILoginGlobal.GUIChanKey);
					return;
				}
			}
			switch (rs){
			case 0:
				// Only result 0 marks the login as passed and sends device info.
				this.loginPassed = true;
				this.SendDeviceInfo();
				// ASCIIEncoding.Default is the inherited Encoding.Default, so the token bytes are
				// decoded with the platform default encoding, not strictly ASCII.
				string lastlogin = System.Text.ASCIIEncoding.Default.GetString(token);
				SDKManager.SetSDKLoginInfo(lastlogin);
                if (SDKManager.NotThirdPlatform() && connectAgain == false)
                {
                    // The bind flag reaches BindPhoneCache only on a first login outside third
                    // platforms, never on a reconnect.
                    UICache.BindPhoneCache.HandleServerBindFlag(hasBindPhone);
                    
                }
                break;
            case 1://无此账户
					UIGlobal.GameShowmessageBarInfo(theMessageType.Notice,UIGlobal.GetMessageStr(2));
				break;
			case 2://密码不正确
					UIGlobal.GameShowmessageBarInfo(theMessageType.Notice,UIGlobal.GetMessageStr(5));
				break;
			case 3://已经在服务器列表中，请稍候登录或者与客服联系
					if(UILoginGlobal.myLogin != null)
					{
						// Tells the login screen the ID is in use when one is registered, then
						// shows text 16.
						UILoginGlobal.myLogin.IDisUsed();
					}
					UIGlobal.GameShowmessageBarInfo(theMessageType.Notice,UIGlobal.GetMessageStr(16));
				break;
			case 6://客户端版本过低，请更新客户端继续游戏
					// An Ask: the player's answer reaches OnUpdateVersion, but only if a
					// message-bar screen is listening.
					UIGlobal.GameShowmessageBarInfo(theMessageType.Ask, UIGlobal.GetMessageStr(99), OnUpdateVersion);
				break;
			case 7://维护中
					UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(25));
				break;
            case 8://无效帐户
					UIGlobal.GameShowmessageBarInfo(theMessageType.Notice,UIGlobal.GetMessageStr(46));
                break;
            case 101:
                    UIGlobal.GameShowmessageBarInfo(theMessageType.Notice,UIGlobal.GetMessageStr(23));
                    break;
            case 102:
                    string sStr = UIGlobal.GetMessageStr(24);
                    // For example, a value of 125 gives 2 and 5, which fill the two places of text
                    // 24.
                    int masTime = pass / 60;
                    int secondTime = pass % 60;
                    sStr = string.Format(sStr, masTime, secondTime);
                    UIGlobal.GameShowmessageBarInfo(theMessageType.Notice,sStr);
                    break;
            default:
                    UIGlobal.GameShowmessageBarInfo(theMessageType.Notice,UIGlobal.GetMessageStr(17));
				break;
			}
			// Every nonzero result closes the connection after its message.
			if (rs > 0)
			{
				this.Disconnect(false);
			}
			// Closes the loading screen on every path except the caps-test return.
			UIGlobal.CloseRoundLoad();
		}

		private void HandlePlayerUserID()
		{
			// The user ID string starts right after the common header.
			GameGloble.PlayerInfo.UserID = netMessage.GetDelphiString(GameCommon.commMsgSize);
		}

		private void HandlePlayerQueueOrder()
		{
			UInt16 order = (UInt16)netMessage.GetInt16(GameCommon.commMsgSize);
            // The queue place is formatted into text 30, and it is skipped while another message
            // bar is showing.
            if (UIGlobal.ShowingMessageBar == false)
            {
                UIGlobal.GameShowmessageBarInfo(theMessageType.LineUp, string.Format(UIGlobal.GetMessageStr(30), order));
            }
		}
	}
}
