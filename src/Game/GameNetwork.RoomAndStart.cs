/*
 * Turns server messages about titles, league standing, invitation rewards, competition ban and
 * pick, room lists, room seating, match start and match end into values on static UI globals, then
 * calls those globals' refresh methods. Each handler reads fields from `netMessage` at fixed byte
 * offsets, so every offset step must match the server layout exactly. `HandleEnterCompetitionRoom`
 * reuses `HandleRoomData`, and the competition handlers move `CompetitionStage` from 0 to 1 to 2.
 * Match start runs as a chain of load callbacks: `HandleStartGame`, `ReadyLoadFightUI`, an
 * optional texture reload through `UIReLoadFinish`, `LoadFightUI`, `LateLoadFightUI` and finally
 * `FightUILoadFinish`, which reports readiness to the server.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;
using Game.MessagePacket;
using GameEngine;
using GUIBase;
using MyNetwork;
using GameUI;
using GUIGlobal;

namespace Game
{
   public partial class GameNetwork
	{
        /// <summary>
        /// A title ID not found in `DBATitle` is ignored entirely. A title with no matching
        /// achievement still gets added, with last-step reward and score set to 0.
        /// </summary>
        private void HandlePlayerGetTitle()
        {
            byte titleID = netMessage.GetInt8(GameCommon.commMsgSize);
            TyTitle title = DBATitle.FindItem(titleID);
            AchievementInfo achieve = title != null ? DBAchievements.FindAchieveInfoByTitleID((byte)title.ID) : null;
            if (title != null)
            {
                GUIGlobal.TitleInfo playerTitle = new GUIGlobal.TitleInfo();
                playerTitle.ID = title.ID;
                playerTitle.TitleName = title.Title;
                playerTitle.AchievementName = title.SourceName;
                playerTitle.AchievementMinute = title.GetCondition;
                if (achieve != null)
                {
                    playerTitle.LastStepReward = achieve.AwardValue;
                    playerTitle.LastStepScore = achieve.Score;
                }
                else 
                { 
                    playerTitle.LastStepReward = 0;
                    playerTitle.LastStepScore = 0;
                }
                // The same `TitleInfo` object goes into three collections, and nothing checks for
                // an ID already present, so a repeated message adds it again.
                UIAchievementGlobal.PlayerOwnTitle.Add(playerTitle);
                UIPlayerGlobal.OwnTitleIDList.Add(playerTitle.ID);
                UIPlayerGlobal.GetTitle.Add(playerTitle);
                UIPlayerGlobal.GuiOnShowGetTitle();
            }
        }

        /// <summary>
        /// Stores the title byte as the current title before the refresh, so `UpdateUseTitle` reads
        /// the new value.
        /// </summary>
        private void HandlePlayerUsedTitle()
        {
            byte titleID = netMessage.GetInt8(GameCommon.commMsgSize);
            UIAchievementGlobal.CurUseTitle = titleID;
            UIPlayerGlobal.UpdateUseTitle();
        }

        public void SendUseTitle(byte TitleID)
        {
            PktByte packet;
            packet = new PktByte();
            // The size field comes from the marshalled struct size, so it equals the length of the
            // byte array `StructToBytesArray` produces from the same struct.
            packet.pktSize = (ushort)Marshal.SizeOf(packet);
            packet.pktType = (ushort)SocketCmd.PLAYER_USETITLE;
            packet.Byte = TitleID;

            byte[] buff = MyCommon.StructToBytesArray(packet);
            tcpClient.Send(buff);
        }

		/// <summary>
		/// The payload starts at offset 4: two int32 totals, two int16 last-period counters, then
		/// nine single bytes, ending at offset 25. The fields must stay in this order.
		/// </summary>
		public void HandleLeagueInfos()
        {
			int offset = 4;
            
			GameGloble.PlayerInfo.LeagueTotalCount = netMessage.GetInt32(offset);
            offset += 4;
            GameGloble.PlayerInfo.LeagueTotalWin = netMessage.GetInt32(offset);
			offset += 4;
			
			// `GetInt16` results are cast to ushort, so a raw 0xFFFF is stored as 65535 rather
			// than -1.
			GameGloble.PlayerInfo.LeagueLastCount = (ushort)netMessage.GetInt16(offset);
            offset += 2;
            GameGloble.PlayerInfo.LeagueLastWin = (ushort)netMessage.GetInt16(offset);
			offset += 2;
            
			GameGloble.PlayerInfo.LeagueLevel = netMessage.GetInt8(offset++);
            GameGloble.PlayerInfo.LeagueSubLevel = netMessage.GetInt8(offset++);
            // The honor byte is reinterpreted as signed, so 0xFF becomes -1.
            GameGloble.PlayerInfo.LeagueHonor = (sbyte)netMessage.GetInt8(offset++);
            GameGloble.PlayerInfo.VerifyFlag = netMessage.GetInt8(offset++) != 0;
			GameGloble.PlayerInfo.VerifyTotal = netMessage.GetInt8(offset++);
            GameGloble.PlayerInfo.VerifyWin = netMessage.GetInt8(offset++);
            GameGloble.PlayerInfo.LevelUpFlag = netMessage.GetInt8(offset++) != 0;
			GameGloble.PlayerInfo.LevelUpTotal = netMessage.GetInt8(offset++);
			GameGloble.PlayerInfo.LevelUpWin = netMessage.GetInt8(offset++);
			
			// Fills each `PromotedGames` slot from one series: the verify series if `VerifyFlag`
			// is set, otherwise the level-up series, otherwise all zeros. Indexes below the win
			// count get 1, other indexes below the total get 2, and the rest get 0. Example: total
			// 3, win 2 and an array of 5 gives [1,1,2,0,0].
			for(int i=0; i<GameGloble.PlayerInfo.PromotedGames.Length; i++)
			{
				if(GameGloble.PlayerInfo.VerifyFlag)
				{
					if(i < GameGloble.PlayerInfo.VerifyTotal)
					{
						if(i < GameGloble.PlayerInfo.VerifyWin)
						{
							GameGloble.PlayerInfo.PromotedGames[i] = 1;
						}
						else
						{
							GameGloble.PlayerInfo.PromotedGames[i] = 2;
						}
					}
					else
					{
						GameGloble.PlayerInfo.PromotedGames[i] = 0;
					}
				}
				else if(GameGloble.PlayerInfo.LevelUpFlag)
				{
					if(i < GameGloble.PlayerInfo.LevelUpTotal)
					{
						if(i < GameGloble.PlayerInfo.LevelUpWin)
						{
							GameGloble.PlayerInfo.PromotedGames[i] = 1;
						}
						else
						{
							GameGloble.PlayerInfo.PromotedGames[i] = 2;
						}
					}
					else
					{
						GameGloble.PlayerInfo.PromotedGames[i] = 0;
					}
				}
				else
				{
					GameGloble.PlayerInfo.PromotedGames[i] = 0;
				}
				
			}
			UIService.LeagueInfos();
		}

        /// <summary>
        /// Fixed-width fields: a 17-byte code read with `GetDelphiString`, then a 19-byte inviter
        /// name read as UTF-8. That puts gold at offset 40 and cash at 44, whatever the actual
        /// string lengths are.
        /// </summary>
        private void HandlePlayerInviteInfo()
        {
            int offset = 4;

            string myInviteCode = netMessage.GetDelphiString(offset);
            offset += 17;
            string inviter = netMessage.GetDelphiStringByUTF8(offset);
            offset += 19;
            int gold = netMessage.GetInt32(offset);
            offset += 4;
            int cash = netMessage.GetInt32(offset);

            UIPlayerGlobal.InviteCash = cash;
            UIPlayerGlobal.InviteCode = myInviteCode;
            UIPlayerGlobal.InviteGold = gold;
            UIPlayerGlobal.InviterName = inviter;
            UIPlayerGlobal.UpdateSpreadInfo();
        }

        private void HandlePlayerSetInviterResult()
        {
            byte result = netMessage.GetInt8(GameCommon.commMsgSize);
            // Results 0, 1 and 2 each show their own notice text. Any other value shows nothing.
            if (result == 0)
                UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(1080), null);
            else if (result == 1)
                UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(1081), null);
            else if (result == 2)
                UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(1082), null);
        }

        private void HandlePlayerTakeInviteAward()
        {
            byte type = netMessage.GetInt8(GameCommon.commMsgSize);
            // Type 1 zeroes the gold reward and type 2 the cash reward. Any other type only
            // refreshes the display with the values unchanged.
            if (type == 1)
                UIPlayerGlobal.InviteGold = 0;
            else if (type == 2)
                UIPlayerGlobal.InviteCash = 0;

            UIPlayerGlobal.UpdateSpreadInfo();
        }

        private void HandlePlayerInviteMoney()
        {
            // Gold and cash sit at fixed offsets 4 and 8, and both overwrite the stored values.
            UIPlayerGlobal.InviteGold = netMessage.GetInt32(4);
            UIPlayerGlobal.InviteCash = netMessage.GetInt32(8);

            UIPlayerGlobal.UpdateSpreadInfo();
        }

        private void HandleEnterCompetitionRoom()
        {
            // Room parsing runs first, then the competition flags are set. `CompetitionStage` 0
            // here is later moved to 1 by `HandleCompetitionSelectOrder` and to 2 by
            // `HandleCompetitionReady`.
            HandleRoomData();
            UIRoomGlobal.IsCompetition = true;
            UIRoomGlobal.CompetitionStage = 0;
        }

        private void HandleBanHeroInfo()
        {
            // Cleared first, so after the loop the list holds exactly the six bytes at offsets 6
            // to 11, zeros included.
            UIRoomGlobal.BanHeroList.Clear();
            byte nOperCamp = netMessage.GetInt8(4);
            byte nOperTime = netMessage.GetInt8(5);
            byte[] battleHero = new byte[6];
            for (int i = 0; i < 6; i++)
            {
                battleHero[i] = netMessage.GetInt8(6 + i);
                UIRoomGlobal.BanHeroList.Add(battleHero[i]);
            }
            
            UIRoomGlobal.IsCompetition = true;
            UIRoomGlobal.GameUpdateHeroPool();
            UIRoomGlobal.GameUpdateHeroPoolType(true);
            UIRoomGlobal.GameUpdateAlreadyBanHero();
            UIRoomGlobal.GameSetBanHeroCountDown(nOperTime);
            // `MyHeroPosition` is a 0-based seat index, so the player may ban only when that index
            // plus 1 equals the camp byte at offset 4. Example: index 0 with camp 1 allows it.
            UIRoomGlobal.IsCanBanHero = (UIRoomGlobal.MyHeroPosition + 1) == nOperCamp;
            UIRoomGlobal.GameSetBanButtonActive(UIRoomGlobal.IsCanBanHero);
            UIRoomGlobal.GameSetHeroListDrak();
        }

        private void HandleCompetitionSelectOrder()
        {
            byte order = netMessage.GetInt8(GameCommon.commMsgSize);
            UIRoomGlobal.CompetitionStage = 1;
            UIRoomGlobal.GameCloseBanHeroScene();
            // `order` is 1-based. Example: order 3 enables the start button only for position 2. A
            // negative `MyHeroPosition` never enables it here.
            UIRoomGlobal.GameSetStartButtonActive((UIRoomGlobal.MyHeroPosition >= 0) && (UIRoomGlobal.MyHeroPosition == (order - 1)));
            UIRoomGlobal.GameSetChooseHeroOrder(order);
        }

        private void HandleCompetitionReady()
        {
            UIRoomGlobal.CompetitionStage = 2;
            UIRoomGlobal.GameSetChooseHeroOrder(-1);
            // In the ready stage the start button is enabled only when `MyHeroPosition` is
            // negative, and disabled for any seated player.
            if (UIRoomGlobal.MyHeroPosition < 0)
                UIRoomGlobal.GameSetStartButtonActive(true);
            else
                UIRoomGlobal.GameSetStartButtonActive(false);
        }

        private void HandleQueryChangeHero()
        {
            // The side byte at offset 4 is read but not used. Only the result byte at offset 5
            // matters, and any nonzero value counts as true.
            byte targetSide = netMessage.GetInt8(4);
            bool result = (netMessage.GetInt8(5) > 0);
            UIRoomGlobal.QueryChangeHeroResult(result);
        }

        private void HandleRequestChangeHero()
        {
            byte nRequestButton = netMessage.GetInt8(GameCommon.commMsgSize);
            UIRoomGlobal.GameUpdateChangeHeroScene(0, 1, nRequestButton);
        }

        private void HandleReplyChangeHero()
        {
            bool agree = netMessage.GetInt8(GameCommon.commMsgSize) > 0;
            // Maps the reply to button code 1 for agree and 2 for refuse, then passes it as the
            // first argument.
            int replyButton = agree ? 1 : 2;

            UIRoomGlobal.GameUpdateChangeHeroScene((byte)replyButton, 0, 0);
        }

		/// <summary>
		/// Marks the game as started, rebuilds per-seat player info and the two-team UI ordering
		/// from the start message, handles a reconnect, and otherwise starts loading the fight UI.
		/// </summary>
		private void HandleStartGame()
		{
			UIRoomGlobal.IsStartGame = true;
			
			// Starts a fresh recording only when neither playing nor already recording, so the
			// recording includes this raw start message.
			if(!GameRecorder.Playing && !GameRecorder.Recording)
			{
				GameRecorder.StartRecord();
				GameRecorder.Add(netMessage.mBuffer);
			}
			
			// During replay playback the main player state is left as it was.
			if(!GameRecorder.Playing)
			{
				UIPlayerGlobal.MainPlayerState = PlayerState.Game;
			}
			
			// Clears every UI slot first, so slots with no actor in this message stay null.
			for(int i=0; i<UIGloble.PLAYERS_MAX_COUNT; i++)
			{
				UIGlobal.allPlayerInfoUI[i] = null;
			}
			
			byte nMapID = netMessage.GetInt8(4);
			UIGlobal.MapID = nMapID;
			byte actorNum = netMessage.GetInt8(5);
			int offset = 6;

            byte uiIndex = 0;    //ui显示顺序
            byte uiIndex2 = 5;

            bool IsFriend = false;

            // Each actor entry has a 19-byte name followed by the order, hero, skin, weapon, title
            // and two summon-skill bytes, 26 bytes in all. Replays with version 2 or below lack
            // the weapon byte. Version 1 also lacks title and skills, so its entries are 22 bytes
            // and version-2 entries are 25. A mismatch would shift every later entry.
            for (int i = 0; i < actorNum; i++)
            {
                string strPlayerName = netMessage.GetDelphiStringByUTF8(offset);
                offset += 19;
                byte order = netMessage.GetInt8(offset++);
                byte heroID = netMessage.GetInt8(offset++);
                byte skinID = netMessage.GetInt8(offset++);
                byte weaponID;
                if (GameRecorder.Playing && GameRecorder.NowVideoVersion <= 2)
                    weaponID = 0;
                else
                    weaponID = netMessage.GetInt8(offset++);
                byte titleID;
                byte summonSkill1;
                byte summonSkill2;
                if (GameRecorder.Playing && GameRecorder.NowVideoVersion == 1)
                {
                    titleID = 0;
                    summonSkill1 = 0;
                    summonSkill2 = 0;
                }
                else
                {
                    titleID = netMessage.GetInt8(offset++);
                    summonSkill1 = netMessage.GetInt8(offset++);
                    summonSkill2 = netMessage.GetInt8(offset++);
                }
					
				ushort faceID;
				// With a skin, the face comes from the skin lookup. Without one (skin 0), the hero
				// ID is used as the face ID.
				if(skinID > 0)
				{
					faceID = HeroList.GetHeroSkins(skinID, heroID);
				}
				else
				{
					faceID = heroID;
				}
				
				// In replay, the viewed seat is found by the recorded player's name. Live, it is
				// found by the player's own nickname. Both set the 1-based `RoomSeatID` and the
				// 0-based `MyHeroPosition`.
				if(GameRecorder.Playing)
				{
					if(strPlayerName == GameRecorder.VideoPlayerName)
					{
						UIRoomGlobal.MyHeroPosition = order - 1;
                        GameGloble.RoomSeatID = order;
					}
				}
				else
				{
					if(strPlayerName == GameGloble.PlayerInfo.NickName)
                    {
                        GameGloble.RoomSeatID = order;
						UIRoomGlobal.MyHeroPosition = order - 1;
                    }
				}
                IsFriend = UIFriendGlobal.IsFriends(strPlayerName);
                //Judger
                byte judgeType;
                bool isAI;
                // An empty name marks an AI or judge slot. The high nibble of `order` picks a
                // display string (types 1 to 3) and the low nibble is the seat. Example: 0x23
                // gives type 2 and seat 3. Other types keep the empty name, and every empty-name
                // entry is flagged as AI.
                if (strPlayerName.Length == 0)
                {
                    judgeType = (byte)(order >> 4);
                    order &= 0xF;
                    switch (judgeType)
                    {
                        case 1:
                            strPlayerName = UIGlobal.GetMessageStr(116);
                            break;
                        case 2:
                            strPlayerName = UIGlobal.GetMessageStr(117);
                            break;
                        case 3:
                            strPlayerName = UIGlobal.GetMessageStr(118);
                            break;
                    }
                    isAI = true;
                }
                else
                {
                    isAI = false;
                }

				// Seats from the server are 1-based; anything outside 1..PLAYERS_MAX_COUNT is logged
				// and skipped, so it never indexes the arrays.
				if(order > 0 && order <= UIGloble.PLAYERS_MAX_COUNT)
				{
					// From here on, `order` is the 0-based index into `allPlayerInfo`.
					order--;
					
					if(UIGlobal.allPlayerInfo[order] == null)
					{
						UIGlobal.allPlayerInfo[order] = new AllPlayersInfo();
					}

					CDTime dieTime;
					// One `CDTime` per seat is kept under "Player" plus the index and reused
					// across matches, so `CDTimeList` never gets a second timer for the same seat.
					// Its time is reset to 0 on every start.
					string playerKey = "Player" + order.ToString();
					if (!UIGlobal.CDTimes.TryGetValue(playerKey, out dieTime))
					{
						dieTime = new CDTime();
						UIGlobal.allPlayerInfo[order].DieTime = dieTime;
						UIGlobal.CDTimes.Add(playerKey, dieTime);
						UIGlobal.CDTimeList.Add(dieTime);
					}
					else
					{
						UIGlobal.allPlayerInfo[order].DieTime = dieTime;
					}
					UIGlobal.allPlayerInfo[order].DieTime.CurrCDTime = 0;
					UIGlobal.allPlayerInfo[order].SeatID = order;
					UIGlobal.allPlayerInfo[order].HeroName = strPlayerName;
					// Camp comes from index parity: even indexes are camp 1 and odd indexes camp
					// 2. Example: seat 1 is index 0, camp 1, and seat 2 is index 1, camp 2.
					UIGlobal.allPlayerInfo[order].Camp = (byte)((order % 2) + 1);
					UIGlobal.allPlayerInfo[order].HeroID = heroID;
					UIGlobal.allPlayerInfo[order].SkinID = skinID;
					UIGlobal.allPlayerInfo[order].WeaponID = weaponID;
                    UIGlobal.allPlayerInfo[order].FaceID = faceID;
                    UIGlobal.allPlayerInfo[order].IsAI = isAI;
                    UIGlobal.allPlayerInfo[order].IsFriend = IsFriend;
                    UIGlobal.allPlayerInfo[order].SummonSkill1 = summonSkill1;
                    UIGlobal.allPlayerInfo[order].SummonSkill2 = summonSkill2;
                    UIGlobal.allPlayerInfo[order].FaceName = HeroList.GetHeroName(heroID);
                    // AI slots always get title 0, whatever byte was read.
                    if(isAI)
                    	UIGlobal.allPlayerInfo[order].TitleID = 0;
                    else
                        UIGlobal.allPlayerInfo[order].TitleID = titleID;

                    // 为了控制ui显示顺序，蓝方为前5名，红方为后5名
                    if (order % 2 == 0)
                    {
                        // Slots fill in the order entries arrive in the message, not in seat
                        // order.
                        UIGlobal.allPlayerInfoUI[uiIndex] = UIGlobal.allPlayerInfo[order];
                        uiIndex++;
                    }
                    else
                    {
                        UIGlobal.allPlayerInfoUI[uiIndex2] = UIGlobal.allPlayerInfo[order];
                        uiIndex2++;
                    }
				}	
				else
				{
					Debug.LogWarning(string.Format("Error SeatOrder. Name:{0} Order:{1}", strPlayerName, order));
				}
			}
            // `RoomSeatID` is 1-based. When it is 0, the revive timer is a new `CDTime` not linked
            // to any seat.
            if (GameGloble.RoomSeatID > 0)
            {
                UIGlobal.MainActorReviveTime = UIGlobal.allPlayerInfo[GameGloble.RoomSeatID - 1].DieTime;
            }
            else
            {
                UIGlobal.MainActorReviveTime = new CDTime();
            }
            // When the player's own seat is even-numbered (camp 2), each slot i below half the
            // maximum count is swapped with slot i+5, so the player's own team occupies the first
            // five UI slots.
            if (GameGloble.RoomSeatID > 0 && GameGloble.RoomSeatID % 2 == 0) 
            {
                AllPlayersInfo tempPlayerInfo;
                for (int i = 0; i < UIGloble.PLAYERS_MAX_COUNT / 2; i++)
                {
                    tempPlayerInfo = UIGlobal.allPlayerInfoUI[i];
                    UIGlobal.allPlayerInfoUI[i] = UIGlobal.allPlayerInfoUI[i + 5];
                    UIGlobal.allPlayerInfoUI[i + 5] = tempPlayerInfo;
                }    
            }

            UIGlobal.IsMatching = false;

            // On reconnect during battle, actors are recovered. The match resumes and readiness is
            // sent only if actor data has already arrived; otherwise `receivedStartGame` records
            // that this message came first. The method returns early unless the state ends up as
            // `GAME_ROOM`, so the normal load path below runs only in that case.
            if (connectAgain)
            {
                if (GameGloble.gameState >= GameState.GAME_BATTLEING)
                {
                    GameGloble.RecoverActors();
                    if (receivedActorData)
                    {
                        GameGloble.StartGameAgain();
                        this.SendBasePacket((ushort)SocketCmd.PLAYER_READYGLOBAL);
                        receivedActorData = false;
                        receivedStartGame = false;
                    }
                    else
                    {
                        receivedStartGame = true;
                        if (GameGloble.JudgMode)
                            GameGloble.Initialize();
                    }
                }
                else
                {
                    EndConnectAgain();
                }

                if (GameGloble.gameState != GameState.GAME_ROOM)
                {
                    return;
                }
            }

			// Normal path: the state is set to `GAME_WAIT` before fight UI loading begins.
			UIService.InitializeSkillCD();
            AudioManager.StopAllAudio();
			UIService.ReadyAllPlayerLoadDate();
			UIGlobal.GameUpdateLoadMyBattleArrayInfo();
			UIGlobal.GameUpdateLoadOtherBattleArrayInfo();
			UIGlobal.GameTime = -1;
			
			GameGloble.gameState = GameState.GAME_WAIT;
			ReadyLoadFightUI();
            UIService.ReadyStateColumn();

            UIGlobal.GameRefreshArmyStaticDate();
        }

        /// <summary>
        /// Continues only when neither the GUI console nor the resource manager is loading, or when
        /// there is no local message loop. Otherwise it queues message 50011 on that loop with a
        /// 0.1-second delay.
        /// </summary>
        internal void ReadyLoadFightUI()
        {
            if ((!GUIConsole.Loading && !ResourceManager.sharedManager.IsLoading) || GameGloble.localMessageLoop == null)
            {
                if (GameGloble.capsTest != null)
                {
                    GameGloble.capsTest.StartRecord("FightReady");
                }

                // A changed texture quality forces the shared scenes to be destroyed and all GUI
                // resources cleared before Unity's `masterTextureLimit` is set: 0 is full
                // resolution, 1 half and 2 quarter. The same scenes are then reloaded, plus the
                // guider scene only if it was loaded before, and the chain resumes in
                // `UIReLoadFinish`.
                if ((int)PlayerConfig.TextureQuality != GameGloble.NowTextureQuality)
                {
                    GameGloble.NowTextureQuality = (int)PlayerConfig.TextureQuality;
                    GUIBase.GUIConsole.EnforceDestroyScene("MessageBar_Anchor", false);
                    GUIBase.GUIConsole.EnforceDestroyScene("OnLoadControl_Anchor", false);
                    GUIBase.GUIConsole.EnforceDestroyScene("UIFmScene", false);
                    
                    bool needReLoadGuider = false;
                    if (GUIBase.GUIConsole.SceneLoaded("UIGuiderScene"))
                    {
                        needReLoadGuider = true;
                        GUIBase.GUIConsole.EnforceDestroyScene("UIGuiderScene", false);
                    }

                    GUIBase.GUIConsole.ClearAllResouce();
                    if (PlayerConfig.TextureQuality == PlayerConfig.ThreeQualityLevel.High)
                        UnityEngine.QualitySettings.masterTextureLimit = 0;
                    else if (PlayerConfig.TextureQuality == PlayerConfig.ThreeQualityLevel.Middle)
                        UnityEngine.QualitySettings.masterTextureLimit = 1;
                    else if (PlayerConfig.TextureQuality == PlayerConfig.ThreeQualityLevel.Low)
                        UnityEngine.QualitySettings.masterTextureLimit = 2;

                    GUIBase.GUIConsole.PrepareLoadGUIScene("UIFmScene");
                    GUIBase.GUIConsole.PrepareLoadGUIScene("MessageBar_Anchor");
                    GUIBase.GUIConsole.PrepareLoadGUIScene("OnLoadControl_Anchor");
                    if (needReLoadGuider)
                    {
                        GUIBase.GUIConsole.PrepareLoadGUIScene("UIGuiderScene");
                    }
                    GUIBase.GUIConsole.BeginLoadScene(true, UIReLoadFinish);
                }
                else
                {
                    LoadFightUI();
                }
            }
            else
            {
                GameGloble.localMessageLoop.AddMessage(50011, 0.1f);
            }
        }

        private void UIReLoadFinish()
        {
            // Continues the chain after the reload, with a 0.1-second delay before `LoadFightUI`.
            GameMain.shared.DelayCall(LoadFightUI, 0.1f);
        }

        private void LoadFightUI()
        {
            UIGlobal.GameShowRoundLoad();

            // Raises the FM UI depth to 9 when it exists, then loads the wait scene and continues
            // in `LateLoadFightUI`.
            if (UIGlobal.uiFm != null)
            {
                UIGlobal.uiFm.SetUIFmDepth(9);
            }

            GUIBase.GUIConsole.PrepareLoadGUIScene("LoadWaitScene");
            GUIBase.GUIConsole.BeginLoadScene(true, LateLoadFightUI);
        }
        public void LateLoadFightUI()
        {
            // Starts the "Fight" capture when a `capsTest` is present, queues the fighting scene,
            // and fetches hero head resources before the load begins.
            if (GameGloble.capsTest != null)
            {
                GameGloble.capsTest.StartRecord("Fight");
            }
            GUIBase.GUIConsole.PrepareLoadGUIScene("UIFightingScene");
            UIGlobal.PublicUI.GetHeroHeadResource();
			if(UIGlobal.IsJudge)
			{
				GUIBase.GUIConsole.PrepareLoadGUIScene("WatchBattleView");
				// The watching screen plays the viewer stream through its view.
				new GameObject("View").AddComponent<View>();
			}
            GUIBase.GUIConsole.BeginLoadScene(false, FightUILoadFinish);
            UIGlobal.GameCloseRollMessage();
        }

        private void FightUILoadFinish()
        {
            // Ends the load display and enters the scene for `UIGlobal.MapID`, the value set in
            // `HandleStartGame` or `HandleRoomData`.
            UIGlobal.GameLoadEnd();
            UIGlobal.GameShowLoadRate(0f);
            GameGloble.EnterGameScene(UIGlobal.MapID);
            // Loaded: the server starts the battle once every client is. A replay or a single game has no server.
            if (this.Connected())
            {
                this.SendBasePacket((ushort)SocketCmd.PLAYER_READYGLOBAL);
            }
        }

		/// <summary>
		/// The packet byte is the winning camp. A player whose camp matches has won. In judge mode,
		/// camp 1 winning counts as a win regardless of the player's own camp.
		/// </summary>
		private void HandleWinCamp()
		{
			PktByte packet;
			packet = new PktByte();
			packet = (PktByte)MyCommon.BytesToStruct(netMessage.mBuffer, packet.GetType());
            if (GameGloble.ActorData.Camp == packet.Byte)
            {
                UIGlobal.IfOurWin = true;
            }
            else
            {
                UIGlobal.IfOurWin = false;
            }
            if (GameGloble.JudgMode)
            {
                if (packet.Byte == 1)
                {
                    UIGlobal.IfOurWin = true;
                }
                else
                {
                    UIGlobal.IfOurWin = false;
                }
            }

            // After the end event fires, input, finger tracking, actor actions and selection are
            // all cleared, and the fighting UI closes before the state becomes `GAME_ENDGAME`.
            if(GameNetwork.OnGameEnd != null)
            {
                GameNetwork.OnGameEnd();
            }

			UIGlobal.ForbiddenInput();
			GameGloble.mainCamera.ReleaseAllFinger();
			ActorManager.CanelAllActorAction();
			GameGloble.SelectedActor = null;
			
			UIGlobal.CloseFightingAllUI();

            GameGloble.gameState = GameState.GAME_ENDGAME;
			GameGloble.mainCamera.CancelFollow();

            ActorController targetActor = null;
            float gameEndSleepTime = 3f;
            // Map types 1 and 2 each pick a role ID per winning camp for the camera to move to.
            // Type 1 waits 5 seconds before the end screen and type 2 waits 3. Other maps, or a
            // missing map, keep 3 seconds and no target.
            TyMap map = MapList.FindMap(UIGlobal.MapID);
            if (map != null)
            {
                if (map.Type == 1)
                {
                    if (packet.Byte == 1)
                    {
                        targetActor = ActorManager.FindActorByRoleID(35);
                    }
                    else if (packet.Byte == 2)
                    {
                        targetActor = ActorManager.FindActorByRoleID(34);
                    }
                    gameEndSleepTime = 5f;
                }
                else if (map.Type == 2)
                {
                    if (packet.Byte == 1)
                    {
                        targetActor = ActorManager.FindActorByRoleID(39);
                    }
                    else if (packet.Byte == 2)
                    {
                        targetActor = ActorManager.FindActorByRoleID(37);
                    }
                    gameEndSleepTime = 3f;
                }
            }

			if(targetActor != null)
			{
				GameGloble.mainCamera.MoveToTargetAndKeep(targetActor.transform.position);
			}
			
			ActorController tempActorCtrl = null;
            float bestEndActorDelayTime = 0f;
			GameObject tempActor = null;
			for(int i=0; i<ActorManager.actorList.Count; i++)
			{
				tempActor = ActorManager.actorList[i];
                if (tempActor == null)
                {
                    continue;
                }
				tempActorCtrl = tempActor.GetComponent<ActorController>();
				// Only buildings not in the winning camp are removed from the minimap and given a
				// delayed death. The delay is the camera distance divided by the saved move speed,
				// minus 0.5 when that leaves a non-negative value. Example: distance 20 at speed
				// 10 gives 2.0, minus 0.5 is 1.5 seconds.
				if(tempActorCtrl != null && tempActorCtrl.Camp != packet.Byte && tempActorCtrl.Type == ActorController.ActorType.Building)
				{
					UIGlobal.GameRemoveMinMap(tempActorCtrl.ObjectID);
	                float actorEndDelayTime = (Vector3.Distance(GameGloble.mainCamera.viewTarget, tempActorCtrl.transform.position) / GameGloble.mainCamera.SavedMoveSpeed);
	                if ((actorEndDelayTime - 0.5f) >= 0)
	                {
	                    actorEndDelayTime -= 0.5f;
	                }
		            tempActorCtrl.DelayDead(actorEndDelayTime);
                    // Only the camera target's delay is kept, so with the example above and map
                    // type 1, message 50010 is queued after 5 + 1.5 = 6.5 seconds.
                    if (tempActorCtrl == targetActor)
                    {
                        bestEndActorDelayTime = actorEndDelayTime;
                    }
				}
			}

            if (GameGloble.localMessageLoop != null)
            {
                Debug.Log("FightEnd In LocalMessageLoopTime:" + (gameEndSleepTime + bestEndActorDelayTime));
                GameGloble.localMessageLoop.AddMessage(50010, gameEndSleepTime + bestEndActorDelayTime);
            }
            else
            {
                // With no local message loop, the end scene is loaded straight away.
                if (GameGloble.capsTest != null)
                {
                    GameGloble.capsTest.StartRecord("End");
                }
                UIGlobal.GameShowRoundLoad();
                Debug.Log("FightEnd");
                GUIConsole.PrepareLoadGUIScene("FightEnd_Anchor");
                GUIConsole.BeginLoadScene(false);
            }
			
			UIRoomGlobal.IsCompetition = false;
		}

        private void HandleRoomList()
        {
            // Byte 4 is the room count. Int32 values at 5 and 9 are stored as ushort, keeping only
            // their low 16 bits. Entries start at offset 13 and each is 49 bytes: ID, 25-byte
            // name, 19-byte owner, type, players and status.
            UIGlobal.roomList.Clear();
            int roomsCount = netMessage.GetInt8(4);
            int offset = 5;
            UIMatchGlobal.RoomListIndex = (ushort)netMessage.GetInt32(offset);
            offset += 4;
            UIMatchGlobal.RoomTotalCount = (ushort)netMessage.GetInt32(offset);
            offset += 4;
            for (int i = 0; i < roomsCount; i++)
            {
                RoomListNode roomData = new RoomListNode();
                roomData.RoomID = (ushort)netMessage.GetInt16(offset);
                offset += 2;
                string roomName = netMessage.GetDelphiStringByUTF8(offset);
                offset += 25;
                string owner = netMessage.GetDelphiStringByUTF8(offset);
                offset += 19;
                byte roomType = netMessage.GetInt8(offset++);
                int roomPlayerNum = netMessage.GetInt8(offset++);
                byte roomStatus = netMessage.GetInt8(offset++);
                roomData.RoomName = roomName;
                roomData.Owner = owner;
                string mapName;
                switch (roomType)
                {
                    case 1:
                        mapName = "5v5";
                        break;
                    case 2:
                        mapName = "3v3";
                        break;
                    default:
                        mapName = "Unknow";
                        break;
                }
                roomData.Map = mapName;
                // The low nibble of the players byte is the current count and the high nibble the
                // maximum. Example: 0xA3 means 3 of 10.
                roomData.PlayerCount = (byte)(roomPlayerNum & 0xF);
                roomData.PlayerMaxCount = (byte)(roomPlayerNum >> 4);
                // Status bit 0 means locked and bit 1 means competition. Both can be set at once.
                roomData.IsLock = (roomStatus & 0x1) > 0;
                roomData.IsCompetition = (roomStatus & 0x2) > 0;
                UIGlobal.roomList.Add(roomData);
            }
            UIGlobal.GameRefreshRoomListInfo();
        }

		private void HandleRoomData()
        {
			// Clears judge mode and every seat's hero and active flag first, so seats missing from
			// this message show as empty.
			GameGloble.JudgMode = false;
			for(int i=0; i<UIGloble.PLAYERS_MAX_COUNT; i++)
			{
				UIRoomGlobal.roomPlayers[i].HeroID = 0;
				UIRoomGlobal.roomPlayers[i].Active = false;
			}
			
			UIRoomGlobal.IsStartGame = false;
			
			UIGlobal.MapID = netMessage.GetInt8(4);
			// The high nibble of byte 5 is the room player count and the low nibble the number of
			// entries that follow. Example: 0xA6 gives 10 and 6 entries, each 25 bytes long.
			int numCamp = netMessage.GetInt8(5);
			UIRoomGlobal.roomPlayerNum = (byte)(numCamp >> 4);
			numCamp &= 0xF;

            int offset = 6;
            for (int i = 0; i < numCamp; i++)
            {
                string playerName = netMessage.GetDelphiStringByUTF8(offset);
                offset += 19;
                int sideSeat = netMessage.GetInt8(offset++) - 1;
                byte heroID = netMessage.GetInt8(offset++);
                byte heroSkinID = netMessage.GetInt8(offset++);
                byte heroState = netMessage.GetInt8(offset++);

                byte summSkill1 = netMessage.GetInt8(offset++);
                byte summSkill2 = netMessage.GetInt8(offset++);
                bool isAI;
                if (playerName.Length == 0)
                {	//Judger
                    // The judge nibble split is done after subtracting 1 from the raw byte.
                    // Example: raw 0x23 becomes 0x22, giving type 2 and seat 2.
                    byte judgeType = (byte)(sideSeat >> 4);
					sideSeat &= 0xF;
					switch(judgeType)
                    {
                        case 1:
                            playerName = UIGlobal.GetMessageStr(116);
                            break;
                        case 2:
                            playerName = UIGlobal.GetMessageStr(117);
                            break;
                        case 3:
                            playerName = UIGlobal.GetMessageStr(118);
                            break;
                    }
					isAI = true;
				}
				else
				{
					isAI = false;
				}
                // A seat outside the valid range is logged and skipped, which leaves the offset
                // already advanced past that entry.
                if (sideSeat < 0 || sideSeat >= UIGloble.PLAYERS_MAX_COUNT)
                {
                    Debug.LogWarning(string.Format("Error SeatOrder. Name:{0} Order:{1}", playerName, sideSeat));
                    continue;
                }
                UIRoomGlobal.roomPlayers[sideSeat].IsAI = isAI;
                UIRoomGlobal.roomPlayers[sideSeat].Active = true;
                UIRoomGlobal.roomPlayers[sideSeat].Name = playerName;
                UIRoomGlobal.roomPlayers[sideSeat].HeroID = heroID;
                UIRoomGlobal.roomPlayers[sideSeat].SkinID = heroSkinID;
                UIRoomGlobal.roomPlayers[sideSeat].State = heroState;
                UIRoomGlobal.roomPlayers[sideSeat].Skill1 = summSkill1;
                UIRoomGlobal.roomPlayers[sideSeat].Skill2 = summSkill2;
                UIRoomGlobal.RoomStartButtonTxt = UIService.GetUITxt(103);
                UIRoomGlobal.RoomButtonType = 1;
                // Matching the nickname records the player's own 0-based seat and applies that
                // entry's summon skills to the selection UI.
                if (playerName == GameGloble.PlayerInfo.NickName)
                {
					UIRoomGlobal.MyHeroPosition = sideSeat;
                    UIService.SelectRoomSummonSkills(summSkill1, summSkill2);
                }
            }
            UIRoomGlobal.roomMapinfo.mapName = MapList.GetMapName(UIGlobal.MapID);
            UIPlayerGlobal.MainPlayerState = PlayerState.Room;
            GameGloble.gameState = GameState.GAME_ROOM;
            // The mode text is refreshed only when not matchmaking. While matching, the previous
            // text stays.
            if (!UIGlobal.IsMatching)
            {
                UIRoomGlobal.roomMapinfo.mapType = UIService.GetGameModeTxt(0, UIGlobal.MapID);
            }
            UIRoomGlobal.RandomHeroMoney = 0;
            UIService.LoadRoom();
            UIRoomGlobal.GameRefreshRoomPlayersInfo();
        }

        private void HandlePlayerEnterRoom()
        {
            int offset = 4;
            
			string plName = netMessage.GetDelphiStringByUTF8(offset);
            offset += 19;
            // The seat byte is 1-based. An out-of-range seat is ignored and no refresh happens.
            int posIndex = netMessage.GetInt8(offset++) - 1;
            if (posIndex >= 0 && posIndex < UIGloble.PLAYERS_MAX_COUNT)
            {
                UIRoomGlobal.roomPlayers[posIndex].Active = true;
                UIRoomGlobal.roomPlayers[posIndex].Name = plName;
                UIRoomGlobal.roomPlayers[posIndex].HeroID = 0;
                UIRoomGlobal.roomPlayers[posIndex].SkinID = 0;
                UIRoomGlobal.roomPlayers[posIndex].State = 0;
                // Skill 1 is at offset 24 and skill 2 at 25, the last field, so the offset is not
                // advanced after it. Hero, skin and state are reset because a newly entered player
                // has chosen none yet.
                UIRoomGlobal.roomPlayers[posIndex].Skill1 = netMessage.GetInt8(offset++);
                UIRoomGlobal.roomPlayers[posIndex].Skill2 = netMessage.GetInt8(offset);
                UIRoomGlobal.GameRefreshRoomPlayersInfo();
            }
        }
	}
}
