/*
 * Decodes in-match server messages (actor IDs, scores, kill streaks, revival times, leaves and
 * relogons, surrender votes, map hints, pauses, chat) and writes the results into shared UI state
 * such as UIGlobal.allPlayerInfo, CDTimes and the chat lists, then calls the matching UI refresh.
 * Most handlers read netMessage from GameCommon.commMsgSize onward with a running offset, so
 * fields must be read in exactly the order they were sent. HandleCopyActorsID creates the
 * per-player records and DieTime timers that the later score and revival handlers update through
 * info.DieTime. The rest of the file handles league rank replies, hall chat, purchase and
 * third-party login packets, and spectator-view segments. Outgoing packets are built with
 * PacketBuffer (a two-byte length, a two-byte message code, then the body) and sent through
 * tcpClient.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Game;
using MyNetwork;
using GUIGlobal;
using Game.MessagePacket;
using GameUI;

namespace Game
{
    public partial class GameNetwork
    {
        /// <summary>
        /// Reads the game time, countdown and each player's level and object ID. Player IDs arrive
        /// 1-based and are stored at index ID-1, so 0 and values above PLAYERS_MAX_COUNT are ignored.
        /// </summary>
        void HandleCopyActorsID()
        {
            int offset = 0 + GameCommon.commMsgSize;

            // The packet's game time only ever moves the stored GameGloble.GameTime forward, never
            // back; an older packet leaves it unchanged.
            uint gameTime = (uint)netMessage.GetInt32(offset);
            offset += 4;
            if (GameGloble.GameTime < gameTime)
            {
                GameGloble.GameTime = gameTime;
            }

            ushort cdTime = (ushort)netMessage.GetInt16(offset);
            offset += 2;

            UIGlobal.GameTime = cdTime;
            // 评委模式遇到这个协议才加本地时间，防止快倍速时，游戏时间和cdtime 跳跃太大
            if (GameGloble.JudgMode)
            {
                UIGlobal.GameRefreshGameTime();
            }
            // Each player record that follows is 6 bytes: ID (1), hero level (1), object ID (4).
            int count = netMessage.GetInt8(offset++);
            for (int i = 0; i < count; ++i)
            {
                byte playerId = netMessage.GetInt8(offset++);
                byte lvl = netMessage.GetInt8(offset++);
                int objId = netMessage.GetInt32(offset);
                offset += 4;

                if (playerId > 0 && playerId <= UIGloble.PLAYERS_MAX_COUNT)
                {
                    // From here playerId is the zero-based slot, so the CDTimes key below is built
                    // from the slot. For example, wire ID 1 gives slot 0 and key "Player0".
                    playerId -= 1;
                    AllPlayersInfo info = UIGlobal.allPlayerInfo[playerId];
                    if (info == null)
                    {
                        info = new AllPlayersInfo();
                        UIGlobal.allPlayerInfo[playerId] = info;
                    }

                    CDTime dieTime;
                    string id = "Player" + playerId.ToString();
                    // One CDTime exists per slot and is shared between the CDTimes dictionary,
                    // CDTimeList and info.DieTime. A repeated message reattaches the existing
                    // timer instead of adding a duplicate.
                    if (!UIGlobal.CDTimes.TryGetValue(id, out dieTime))
                    {
                        dieTime = new CDTime();
                        info.DieTime = dieTime;
                        UIGlobal.CDTimes.Add(id, dieTime);
                        UIGlobal.CDTimeList.Add(dieTime);
                    }
                    else
                    {
                        info.DieTime = dieTime;
                    }

                    info.ObjID = objId;
                    info.HeroLv = lvl;
                }
            }

            UIService.ReadyStateColumn();
            UIGlobal.GameRefreshArmyStaticDate();
        }

        void HandleCopyActorsScore()
        {
            int offset = 0 + GameCommon.commMsgSize;

            // The stored GameGloble.GameTime is not updated here. It is only compared with the
            // packet time to measure how far the client is ahead.
            uint gameTime = (uint)netMessage.GetInt32(offset);
            offset += 4;
            int allDieTime = 0;
            // allDieTime is how far the local clock runs ahead of the packet's time. It stays 0
            // when the local clock is equal or behind, so the revival time is never lengthened.
            if (GameGloble.GameTime > gameTime)
            {
                allDieTime = (int)(GameGloble.GameTime - gameTime);
            }

            ushort cdTime = (ushort)netMessage.GetInt16(offset);
            offset += 2;

            UIGlobal.GameTime = cdTime;
            int activeKillNum = netMessage.GetInt8(offset++);
            int deadKillNum = netMessage.GetInt8(offset++);
            // Which team's kill count is "mine" depends on seat parity. For example, seat 3 takes
            // the active count as MyScore, while seat 4 takes the dead count.
            if (GameGloble.RoomSeatID % 2 == 1)
            {
                UIGlobal.MyScore = activeKillNum;
                UIGlobal.OtherScore = deadKillNum;
            }
            else
            {
                UIGlobal.MyScore = deadKillNum;
                UIGlobal.OtherScore = activeKillNum;
            }
            UIGlobal.GameRefreshScoreInfo();
            UIWatchGlobal.OnUpdateKill();

            // Each record is 19 bytes: ID, level, deaths, kills and assists (1 byte each), revival
            // time (2), then six 2-byte item IDs.
            int count = netMessage.GetInt8(offset++);
            for (int i = 0; i < count; ++i)
            {
                byte playerId = netMessage.GetInt8(offset++);
                byte lvl = netMessage.GetInt8(offset++);
                int die = netMessage.GetInt8(offset++);
                int kill = netMessage.GetInt8(offset++);
                int helpAtk = netMessage.GetInt8(offset++);
                int revivalTime = (ushort)netMessage.GetInt16(offset);
                offset += 2;

                AllPlayersInfo info = UIGlobal.GetAllPlayersInfo(playerId);
                if (info != null)
                {
                    info.HeroLv = lvl;
                    info.DieNum = die;
                    info.KillNum = kill;
                    info.HelpAttack = helpAtk;
                    if (revivalTime > 0)
                    {
                        // The remaining revival time is reduced by the local lead. For example, a
                        // local time of 105, a packet time of 100 and revivalTime 12 give
                        // MaxCDTime 7.
                        info.DieTime.MaxCDTime = revivalTime - allDieTime;
                    }
                    else
                    {
                        info.DieTime.MaxCDTime = 0;
                        // A zero revival time for the local seat also refreshes the player's own
                        // revive display.
                        if (playerId == GameGloble.RoomSeatID)
                        {
                            UIGlobal.GameRefreshPlayerReviveTime(false);
                        }
                    }
                    // Resetting CurrCDTime to MaxCDTime restarts the countdown from the value just
                    // received.
                    info.DieTime.CurrCDTime = info.DieTime.MaxCDTime;

                    // The six equipment slots are read in order and stored as icon and sort values
                    // at indexes 0 to 5.
                    for (int j = 0; j < 6; ++j)
                    {
                        ushort itemId = (ushort)netMessage.GetInt16(offset);
                        offset += 2;

                        info.Equips[j] = ItemList.GetItemIcon(itemId);
                        info.EquipSort[j] = ItemList.GetItemSort(itemId);
                    }
                }
                else
                {
                    // An unknown player's six equipment IDs are skipped as well, so later records stay aligned.
                    offset += 12;
                }
            }

            UIGlobal.GameRefreshFightingStatistics();
        }

        void HandleActorKillerLinkNum()
        {
            PktByte2 data;
            data = new MessagePacket.PktByte2();
            // The raw buffer is mapped onto a two-byte PktByte2 struct, whose fields this handler
            // reads as Byte1 and Byte2.
            data = (MessagePacket.PktByte2)MyCommon.BytesToStruct(netMessage.mBuffer, data.GetType());

            // Byte1 packs two values: the low nibble is the player and the high nibble is the
            // side. For example, 0x23 gives player 3 and side 2.
            int objId = data.Byte1 & 0x0F;
            int side = data.Byte1 >> 4;

            AllPlayersInfo info = UIGlobal.GetAllPlayersInfo(objId);
            if (info != null)
            {
                KillInfo killInfo = new KillInfo();
                killInfo.KillID = info.HeroID;

                // Judges compare the killer's side with the main actor's camp, while players
                // compare it with their own ActorData camp. A match gives HeroSide 0, otherwise 1.
                if (UIGlobal.IsJudge)
                {
                    if (side == GameGloble.MainActor.Camp)
                    {
                        killInfo.HeroSide = 0;
                    }
                    else
                    {
                        killInfo.HeroSide = 1;
                    }
                }
                else
                {
                    if (side == GameGloble.ActorData.Camp)
                    {
                        killInfo.HeroSide = 0;
                    }
                    else
                    {
                        killInfo.HeroSide = 1;
                    }
                }

                killInfo.KillInfoType = FightKillInfoType.Fight_SingleHeroKillInfo;
                // Kill counts up to 10 map onto consecutive FightKillNum values offset by 7, so a
                // count of 3 becomes value 10. Anything above 10 uses the single "more than ten"
                // value.
                if (data.Byte2 <= 10)
                {
                    killInfo.killNumType = (FightKillNum)(data.Byte2 + 7);
                }
                else
                {
                    killInfo.killNumType = FightKillNum.Fight_KillMoreTenPlayer;
                }
                String heroNameface = info.HeroName + "(" + info.FaceName + ")";
                // AI players show the face name first and the hero name in parentheses, the
                // reverse of human players.
                if (info.IsAI)
                {
                    heroNameface = info.FaceName + "(" + info.HeroName + ")";
                }
                killInfo.InfoDescribe = UIService.TxtAddChannel(UIService.GetTitleText(heroNameface, data.Byte2, side), SCType.SC_Map);

                UIGlobal.FightingKillInfoTempList.Add(killInfo);
            }
        }

        void HandleOtherActorRevivalTime()
        {
            PktByte2 data;
            data = new MessagePacket.PktByte2();
            data = (MessagePacket.PktByte2)MyCommon.BytesToStruct(netMessage.mBuffer, data.GetType());

            // Only the low nibble of Byte2 identifies the player. Byte1 supplies the new revival
            // countdown.
            int objId = data.Byte2 & 0x0F;

            AllPlayersInfo info = UIGlobal.GetAllPlayersInfo(objId);
            if (info != null)
            {
                // Setting the current countdown to the new maximum restarts it. The state column
                // is then marked by the player's object ID.
                info.DieTime.MaxCDTime = data.Byte1;
                info.DieTime.CurrCDTime = info.DieTime.MaxCDTime;

                UIGlobal.GameRefreshFightingStatistics();
                UIService.UpdateStateColumnDie(info.ObjID);
            }
        }

        void HandleActorLeave()
        {
            int playerId = netMessage.GetInt8(GameCommon.commMsgSize);
            // IDs of 0 or above PLAYERS_MAX_COUNT are ignored before any lookup.
            if (playerId > 0 && playerId <= UIGloble.PLAYERS_MAX_COUNT)
            {
                AllPlayersInfo info = UIGlobal.GetAllPlayersInfo(playerId);
                if (info != null)
                {
                    String heroNameface = info.HeroName + "(" + info.FaceName + ")";
                    String color;
                    AllPlayersInfo localInfo = UIGlobal.GetAllPlayersInfo(GameGloble.RoomSeatID);
                    // The name color depends on whether the leaving player is in the local
                    // player's camp. A fallback color is used when the local seat has no record.
                    if (localInfo != null)
                    {
                        if (localInfo.Camp == info.Camp)
                        {
                            color = "[08E103]";
                        }
                        else
                        {
                            color = "[F23530]";
                        }
                    }
                    else
                    {
                        color = "[FFFF00]";
                    }

                    // Message text 2411 is formatted with the color as argument 0 and "hero(face)"
                    // as argument 1, then added to the match chat on the map channel.
                    String leave = String.Format(UIGlobal.GetMessageStr(2411), color, heroNameface);
                    UIGlobal.UIRoomGlobal.ChatInfo.Add(UIService.TxtAddChannel(leave, SCType.SC_Map));

                    UIGlobal.GameRefreshFightingChatInfo();

                    // The player's state-column entry is marked offline by object ID.
                    UIService.UpdateStateColumnOnline(info.ObjID, false);
                }
            }
        }

        void HandleActorReLogon()
        {
            int playerId = netMessage.GetInt8(GameCommon.commMsgSize);
            if (playerId > 0 && playerId <= UIGloble.PLAYERS_MAX_COUNT)
            {
                AllPlayersInfo info = UIGlobal.GetAllPlayersInfo(playerId);
                if (info != null)
                {
                    String heroNameface = info.HeroName + "(" + info.FaceName + ")";
                    String color;

                    // Same camp coloring as HandleActorLeave, but with a different fallback color
                    // when the local seat has no record.
                    AllPlayersInfo localInfo = UIGlobal.GetAllPlayersInfo(GameGloble.RoomSeatID);
                    if (localInfo != null)
                    {
                        if (localInfo.Camp == info.Camp)
                        {
                            color = "[08E103]";
                        }
                        else
                        {
                            color = "[F23530]";
                        }
                    }
                    else
                    {
                        color = "[F8A301]";
                    }

                    String relogon = String.Format(UIGlobal.GetMessageStr(2412), color, heroNameface);
                    UIGlobal.UIRoomGlobal.ChatInfo.Add(UIService.TxtAddChannel(relogon, SCType.SC_Map));

                    UIGlobal.GameRefreshFightingChatInfo();

                    // The state-column entry is marked back online.
                    UIService.UpdateStateColumnOnline(info.ObjID, true);
                }
            }
        }

        void HandleCopySurrenderStart()
        {
            // The wire ID is 1-based. Subtracting 1 turns 0 into -1, which the range check below
            // rejects.
            int playerId = netMessage.GetInt8(GameCommon.commMsgSize) - 1;
            if (playerId >= 0 && playerId < UIGloble.PLAYERS_MAX_COUNT && UIGlobal.allPlayerInfo[playerId] != null)
            {
                String heroNameface = UIGlobal.allPlayerInfo[playerId].HeroName + "(" + UIGlobal.allPlayerInfo[playerId].FaceName + ")";
                String color;
                // Only the initiator's own camp gets the vote UI. The tally starts at one agree
                // vote (the initiator) and zero refusals.
                if (GameGloble.ActorData.Camp == UIGlobal.allPlayerInfo[playerId].Camp)
                {
                    color = "[08E103]";
                    UIGlobal.surrenderInfo.AgreeCount = 1;
                    UIGlobal.surrenderInfo.RefuseCount = 0;
                    // 自己发起挨投降,不要显示同意和拒绝
                    if (GameGloble.MainActor.ObjectID == UIGlobal.allPlayerInfo[playerId].ObjID)
                    {
                        UIGlobal.SetAgreeRefuseActive(false);
                    }
                    else{
                        UIGlobal.GameUpdateVoteInfo();
                        UIGlobal.SetAgreeRefuseActive(true);
                    }
                    UIGlobal.SetSurrenderActive(true);
                }
                else
                {
                    // A surrender started by the opposing camp only produces a chat line, with no
                    // vote UI.
                    color = "[F23530]";
                }

                String surrender = String.Format(UIGlobal.GetMessageStr(2413), color, heroNameface);
                UIGlobal.UIRoomGlobal.ChatInfo.Add(UIService.TxtAddChannel(surrender, SCType.SC_Map));

                UIGlobal.GameRefreshFightingChatInfo();
            }

            // The vote display is refreshed even when the player ID was out of range or unknown.
            UIGlobal.GameUpdateVoteInfo();
        }

        void HandleCopySurrenderYes()
        {
            // Each agree or refuse message adds one vote to the shared surrenderInfo counters that
            // HandleCopySurrenderStart reset.
            UIGlobal.surrenderInfo.AgreeCount++;
            UIGlobal.GameUpdateVoteInfo();
        }

        void HandleCopySurrenderNo()
        {
            UIGlobal.surrenderInfo.RefuseCount++;
            UIGlobal.GameUpdateVoteInfo();
        }

        void HandleCopySurrenderResult()
        {
            int result = netMessage.GetInt8(GameCommon.commMsgSize);
            // The result byte packs two values: the low nibble is the outcome type and the high
            // nibble is the camp it concerns. For example, 0x21 gives camp 2 and type 1.
            int resultType = result & 0x0F;
            result >>= 4;

            String side, color;
            if (GameGloble.ActorData.Camp == result)
            {
                side = UIGlobal.GetMessageStr(2403);
                color = "[08E103]";
            }
            else
            {
                side = UIGlobal.GetMessageStr(2404);
                color = "[F23530]";
            }

            String surrender;
            // Any nonzero type selects message 2414; a type of 0 selects 2415.
            if (resultType > 0)
            {
                surrender = String.Format(UIGlobal.GetMessageStr(2414), color, side);
            }
            else
            {
                surrender = String.Format(UIGlobal.GetMessageStr(2415), color, side);
            }

            UIGlobal.UIRoomGlobal.ChatInfo.Add(UIService.TxtAddChannel(surrender, SCType.SC_Map));

            UIGlobal.GameRefreshFightingChatInfo();

            // The surrender panel closes whatever the outcome.
            UIGlobal.SetSurrenderActive(false);
        }

        void HandleCopyMapHint()
        {
            int hintInfo = netMessage.GetInt8(GameCommon.commMsgSize);
            // The high nibble is the 1-based player and the low nibble is the hint kind. For
            // example, 0x32 gives player slot 2 and hint 2. A high nibble of 0 gives -1, which is
            // skipped.
            int objId = (hintInfo >> 4) - 1;
            hintInfo = hintInfo & 0x0F;
            
            // The hint's x and y coordinates follow as single bytes, so each ranges from 0 to 255.
            byte x = netMessage.GetInt8(GameCommon.commMsgSize + 1);
            byte y = netMessage.GetInt8(GameCommon.commMsgSize + 2);

            if (objId >= 0 && objId < UIGlobal.allPlayerInfo.Length && UIGlobal.allPlayerInfo[objId] != null)
            {
                UIService.MapHint(UIGlobal.allPlayerInfo[objId].HeroName + "(" + UIGlobal.allPlayerInfo[objId].FaceName + ")", (byte)hintInfo, x, y);
            }

            // The map label is updated even when the sender is unknown. The z value of -10 is
            // fixed for every label.
            Vector3 v3Pos = new Vector3();
            v3Pos.x = x;
            v3Pos.y = y;
            v3Pos.z = -10;
            UIGlobal.GameUpdateMapLab((MapLab)hintInfo, v3Pos);
        }

        void HandleCopyTimeCorrect()
        {
            // The first four payload bytes are skipped; only the two-byte countdown that follows
            // is used.
            ushort cdTime = (ushort)netMessage.GetInt16(GameCommon.commMsgSize + 4);

            UIGlobal.GameTime = cdTime;
            UIGlobal.GameRefreshGameTime();
        }

        void HandleCopyHookWarning()
        {
            // The warning is only acted on while the guider progress is at Begin. OnHookWarnReturn
            // undoes the flag and the map move when the notice is answered.
            if (UIGuiderGlobal.Progress == GuiderProgress.Begin)
            {
                UIGlobal.IsHookWarning = true;
                UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(1057), OnHookWarnReturn);

                if (UIGlobal.mapUI != null)
                {
                    UIGlobal.mapUI.MoveMap(true);
                }
            }
        }

        void HandleCopyPause()
        {
            // The main actor's current action is cancelled so that nothing keeps running while
            // paused.
            GameGloble.IsPause = true;
            if (GameGloble.MainActor != null)
            {
                GameGloble.MainActor.CancelAction(true);
            }
            UIGlobal.GameSetSuspendNotice(GameGloble.IsPause);
            UIWatchGlobal.UpdatePauseOrStartIcon(GameGloble.IsPause);
        }

        void HandleCopyCancelPause()
        {
            GameGloble.IsPause = false;
            UIGlobal.GameSetSuspendNotice(GameGloble.IsPause);
            UIWatchGlobal.UpdatePauseOrStartIcon(GameGloble.IsPause);
        }

        void HandleCopyPreparePause()
        {
            // Both prepare handlers call SuspendGame with true; the second argument is 0 for a
            // pending pause and 1 for a pending resume.
            UIGlobal.SuspendGame(true, 0);
        }

        void HandleCopyPrepareCancelPause()
        {
            UIGlobal.SuspendGame(true, 1);
        }

        void OnHookWarnReturn(bool notice)
        {
            UIGlobal.IsHookWarning = false;
            if (!Connected())// 还掉线然后回来,收到警告后把游戏界面露出来.
            {
                ReconnectServer();
            }

            if (UIGlobal.mapUI != null)
            {
                // If the fighting main menu is open, the map is left where it is and not moved
                // back.
                if (UIGlobal.fightingMainMenu != null && UIGlobal.fightingMainMenu.gameObject.activeSelf)
                {
                    return;
                }
                UIGlobal.mapUI.MoveMap(false);
            }
        }

        void HandleActorMapChat()
        {
            byte senderCamp = 0;
            int offset = 0 + GameCommon.commMsgSize;
            // The payload is a type byte, a 19-byte name field, then the message text through to
            // the end of the message.
            byte msgType = netMessage.GetInt8(offset++);
            string name = netMessage.GetDelphiStringByUTF8(offset);
            offset += 19;
            string msg = netMessage.GetString(offset, netMessage.msgSize() - offset);

            // A msgType matching none of the three branches adds no chat line, but the chat view
            // is still refreshed.
            if (msgType == (int)strType.mapTeam)
            {
                UIGlobal.UIRoomGlobal.ChatInfo.Add(UIService.TxtAddChannel(String.Format("[08E103]{0}[-]:", name) + String.Format("[FFFFFF]{0}[-]", msg), SCType.SC_MapTeam));
            }
            else if (msgType == (int)strType.mapWord)
            {
                senderCamp = 0;
                // The world-chat sender's camp is found by matching the hero name against the
                // player records; the first match wins. An unmatched name keeps camp 0, so its
                // color then depends on whether the local camp is 0.
                for (int i = 0; i < UIGlobal.allPlayerInfo.Length; ++i)
                {
                    if (UIGlobal.allPlayerInfo[i] != null && name == UIGlobal.allPlayerInfo[i].HeroName)
                    {
                        senderCamp = UIGlobal.allPlayerInfo[i].Camp;
                        break;
                    }
                }

                UIGlobal.UIRoomGlobal.ChatInfo.Add(UIService.TxtAddChannel(String.Format("{0}{1}:[-]",
                    senderCamp == GameGloble.ActorData.Camp ? "[08E103]" : "[F23530]", name) + String.Format("[FFFFFF]{0}[-]", msg), SCType.SC_MapWord));
            }
            else if (msgType == (int)strType.mapWatch)
            {
                UIGlobal.UIRoomGlobal.ChatInfo.Add(UIService.TxtAddChannel(String.Format("[FFFFFF]{0}[-]:", name) + String.Format("[FFFFFF]{0}[-]", msg), SCType.SC_View));
            }

            UIGlobal.GameRefreshFightingChatInfo();
        }

        void HandleActorShortcatChat()
        {
            // These offsets are absolute: the name starts at byte 4 and the chat type at byte 23,
            // 19 bytes after it, matching the name width used in HandleActorMapChat.
            string name = netMessage.GetDelphiStringByUTF8(4);
            byte chatType = netMessage.GetInt8(23);
            string yuyin = UIService.GetShortchatString(chatType);
            UIGlobal.UIRoomGlobal.ChatInfo.Add(UIService.TxtAddChannel(String.Format("[08E103]{0}[-]:", name) + String.Format("[FFFFFF]{0}[-]", yuyin), SCType.SC_MapTeam));
            UIGlobal.GameRefreshFightingChatInfo();
        }

        public void UpdatePlayerCanChooseHero()
        {
            // All five hero lists are cleared before the scan.
            GUIGlobal.UIRoomGlobal.TotalAllHeroList.Clear();
            GUIGlobal.UIRoomGlobal.AllHeroList.Clear();
            GUIGlobal.UIRoomGlobal.AllPHYHeroList.Clear();
            GUIGlobal.UIRoomGlobal.AllMAGHeroList.Clear();
            GUIGlobal.UIRoomGlobal.AllDEFHeroList.Clear();

            // Hero IDs 1 to 255 are scanned, so FreeHeros, BuyHeros and ShutHeros must be
            // indexable up to 255.
            for (ushort i = 1; i < 256; i++)
            {
                TyHero pData = HeroList.FindHero(i);
                if (pData == null)
                    continue;
                // Every defined hero goes into TotalAllHeroList. Only heroes that are free or
                // bought, and not shut, reach AllHeroList below.
                UIRoomGlobal.TotalAllHeroList.Add(i);
                if (UIRoomGlobal.FreeHeros[i] == 0 && UIRoomGlobal.BuyHeros[i] == 0)
                    continue;
                if (UIRoomGlobal.ShutHeros[i] == true)
                    continue;
                HeroBriefInfo info;
                HeroInfo heroinfo;
                // The free and owned flags are only updated when the hero exists in both
                // dictionaries. The hero is still added to AllHeroList when either lookup fails.
                if (UIPlayerGlobal.AllTYHeroList.TryGetValue(pData.ID, out info) && UIGlobal.AllTYHeroInfo.TryGetValue(pData.ID, out heroinfo))
                {
                    if (UIRoomGlobal.FreeHeros[i] != 0)
                    {
                        info.ISFree = true;
                    }

                    if (UIRoomGlobal.BuyHeros[i] != 0)
                    {
                        info.IsOwn = true;
                        heroinfo.IfHave = true;
                        // The ContainsKey check keeps repeated calls from adding the same hero to
                        // TheOwnHeroList twice.
                        if (!UIPlayerGlobal.TheOwnHeroList.ContainsKey(pData.ID))
                        {
                            UIPlayerGlobal.TheOwnHeroList.Add(info.HeroID, info);
                        }
                    }
                }
                UIRoomGlobal.AllHeroList.Add(pData.ID);
            }
        }

        public void SendPlayerTalking(byte Channel, String Chat)
        {
            Byte[] chatBytes = System.Text.Encoding.UTF8.GetBytes(Chat);
            int tmpLen = chatBytes.Length;
            // The text is cut to at most 200 UTF-8 bytes.
            if (tmpLen > 200)
            {
                tmpLen = 200;
            }
            PacketBuffer pktMessage = new PacketBuffer((ushort)(tmpLen + 10));
            // The length field counts 2 length bytes, 2 code bytes, 1 channel byte and the text.
            // For example, "hi" (2 bytes) gives 7.
            pktMessage.AddBytes(System.BitConverter.GetBytes((ushort)(tmpLen + 5)));
            pktMessage.AddBytes(System.BitConverter.GetBytes((ushort)20201));
            pktMessage.AddByte(Channel);
            pktMessage.AddBytes(chatBytes, tmpLen);
            tcpClient.Send(pktMessage);
        }

        void HandlePlayerTalking()
        {
            byte Channel = netMessage.GetInt8(GameCommon.commMsgSize);
            string strName = netMessage.GetDelphiStringByUTF8(GameCommon.commMsgSize + 1);
            // The channel byte at the header end is followed by the name at +1, and the text
            // starts at +20, so the name field is 19 bytes wide.
            int offset = 20 + GameCommon.commMsgSize;
            string strMessage = netMessage.GetString(offset, netMessage.msgSize() - offset);
            TalkInfo tmpTalk = new TalkInfo();
            tmpTalk.name = strName;
            tmpTalk.chattext = strMessage;
            if (Channel == 2)
            {
                // The guild history holds at most 100 entries; the oldest is removed before a new
                // one is added.
                if (UIChatGlobal.ChatGuildList.Count >= 100)
                {
                    UIChatGlobal.ChatGuildList.RemoveAt(0);
                }
                UIChatGlobal.ChatGuildList.Add(tmpTalk);
                UIChatGlobal.UPdateChatInfo(SocialType.Hall_Guild);

                if (UIChatGlobal.GuildChatIsOpen)
                {
                    // The red-point tip is only recalculated while guild chat is open, and the
                    // hall's message indicator is only switched on when the tip is due.
                    UIChatGlobal.isShowGuildChatTip = UIChatGlobal.IfShowRedPoint(SocialType.Hall_Guild);
                    if (UIChatGlobal.isShowGuildChatTip && UIGlobal.theHallControl != null)
                    {
                        UIGlobal.theHallControl.SetChatMessageActive(true);
                    }
                }

                if (UIGlobal.theHallControl != null)
                {
                    UIGlobal.theHallControl.UpdateHallShortCutChatInfo(Channel, tmpTalk);
                }
            }
            else if (Channel == 4)
            {
                // The world history uses the same 100-entry cap, dropping the oldest entry first.
                if (UIChatGlobal.ChatWorldList.Count >= 100)
                {
                    UIChatGlobal.ChatWorldList.RemoveAt(0);
                }
                UIChatGlobal.ChatWorldList.Add(tmpTalk);
                UIChatGlobal.UPdateChatInfo(SocialType.Hall_World);

                if (UIChatGlobal.WorldChatIsOpen)
                {
                    UIChatGlobal.isShowWorldChatTip = UIChatGlobal.IfShowRedPoint(SocialType.Hall_World);
                    if (UIChatGlobal.isShowWorldChatTip && UIGlobal.theHallControl != null)
                    {
                        UIGlobal.theHallControl.SetChatMessageActive(true);
                    }
                }

                if (UIGlobal.theHallControl != null)
                {
                    UIGlobal.theHallControl.UpdateHallShortCutChatInfo(Channel, tmpTalk);
                }
            }else if(Channel == 1)// 团队
            {
                UIMatchGlobal.GameUpdateTeamChat(strName, strMessage);
            }
            else
            {
                // Any other channel number is only logged.
                Debug.Log("[Unknow] " + strName + ":" + strMessage);
            }
        }


        #region 段位系统相关

        void HandleLeagueClose()
        {
            UIService.LeagueClose();
        }

        void HandleLeagueTime()
        {
            // The layout is one byte per LeagueLvLimite entry, one weekday bitmask byte, then two
            // bytes per LeagueTimeLimite entry. The array lengths decide how much is read.
            int offset = 0+ GameCommon.commMsgSize;
            for (int i = 0; i < UIGlobal.LeagueLvLimite.Length; ++i)
            {
                UIGlobal.LeagueLvLimite[i] = netMessage.GetInt8(offset);
                offset++;
            }

            byte tmpData = netMessage.GetInt8(offset);
            offset++;
            for (int i = 0; i < UIGlobal.LeagueTimeLimite.Length; ++i)
            {
                UIGlobal.LeagueTimeLimite[i] = netMessage.GetInt16(offset);
                offset += 2;
            }

            for (int i = 0; i < UIGlobal.LeagueWeekLimite.Length; i++)
            {
                // Index i takes bit 7 minus i of the mask, starting from the most significant bit.
                // For example, 0xA0 sets indexes 0 and 2 only.
                UIGlobal.LeagueWeekLimite[i] = ((tmpData << i) & 128) > 0;
            }
        }

        void HandleLeagueMatchExpand()
        {
            UIService.LeagueMatchExpand();
        }

        void HandleLeagueVerifyRet()
        {
            Byte level = netMessage.GetInt8(0 + GameCommon.commMsgSize);
            Byte subLevel = netMessage.GetInt8(1 + GameCommon.commMsgSize);

            // 更新数据
            GameGloble.PlayerInfo.LeagueLevel = level;
            // The rank verify, level-down, level-up start, success and fail handlers share one
            // pattern: two leading bytes (level and sub-level) are stored on PlayerInfo before the
            // matching UI call.
            GameGloble.PlayerInfo.LeagueSubLevel = subLevel;

            UIService.LeagueVerifyRet(level, subLevel);
        }

        void HandleLeagueLevelDown()
        {
            Byte level = netMessage.GetInt8(0 + GameCommon.commMsgSize);
            Byte subLevel = netMessage.GetInt8(1 + GameCommon.commMsgSize);

            // 更新数据
            GameGloble.PlayerInfo.LeagueLevel = level;
            GameGloble.PlayerInfo.LeagueSubLevel = subLevel;

            UIService.LeagueLevelDown(level, subLevel);
        }

        void HandleLeagueLevelUpStart()
        {
            Byte level = netMessage.GetInt8(0 + GameCommon.commMsgSize);
            Byte subLevel = netMessage.GetInt8(1 + GameCommon.commMsgSize);
            // The level-up start message adds a third byte that is passed on to the UI as
            // TailScore.
            Byte TailScore = netMessage.GetInt8(2 + GameCommon.commMsgSize);

            // 更新数据
            GameGloble.PlayerInfo.LeagueLevel = level;
            GameGloble.PlayerInfo.LeagueSubLevel = subLevel;

            UIService.LeagueLevelUpStart(level, subLevel, TailScore);
        }

        void HandleLeagueLevelUpSucc()
        {
            Byte level = netMessage.GetInt8(0 + GameCommon.commMsgSize);
            Byte subLevel = netMessage.GetInt8(1 + GameCommon.commMsgSize);

            // 更新数据
            GameGloble.PlayerInfo.LeagueLevel = level;
            GameGloble.PlayerInfo.LeagueSubLevel = subLevel;

            UIService.LeagueLevelUpSCC(level, subLevel);
        }

        void HandleLeagueLevelUpFail()
        {
            Byte level = netMessage.GetInt8(0 + GameCommon.commMsgSize);
            Byte subLevel = netMessage.GetInt8(1 + GameCommon.commMsgSize);

            // 更新数据
            GameGloble.PlayerInfo.LeagueLevel = level;
            GameGloble.PlayerInfo.LeagueSubLevel = subLevel;

            UIService.LeagueLevelUpFail(level, subLevel);
        }

        void HandleLeagueLevelLimit()
        {
            // A two-byte wait time, read as unsigned, is passed straight to the UI.
            ushort waitTime = (ushort)netMessage.GetInt16(0 + GameCommon.commMsgSize);

            UIService.LeagueLevelLimit(waitTime);
        }

        #endregion //段位系统相关


        public void SendPurchaseRequest(string ItemID)
        {
            PacketBuffer pktMessage = new PacketBuffer(32);
            // The length field is a constant, and the item ID is written into a fixed 20-wide
            // field, whatever its length.
            pktMessage.AddBytes(System.BitConverter.GetBytes((ushort)27));
            pktMessage.AddBytes(System.BitConverter.GetBytes((ushort)10206));
            pktMessage.AddByte(SDKManager.GetPlatform());
            pktMessage.AddByte(SDKManager.GetChannel());
            pktMessage.AddDelphiString(ItemID, 20);    //购买项目编号

            tcpClient.Send(pktMessage);
            //送第一次请求
            Debug.Log("GUIOnSendPurchaseRequest send successfully");
        }

        public void HandlePurchaseRequestResult()
        {
            int offset = 0 + GameCommon.commMsgSize;
            ushort len = (ushort)netMessage.GetInt16(offset);    //the length

            offset += 2;

            String RandomKey = String.Empty;
            String PublicKey = String.Empty;

            // A length of 0 leaves both keys as empty strings. These are still stored, and the UI
            // callback still runs.
            if (len > 0)
            {
                RandomKey = netMessage.GetDelphiString(offset);
                // After the random key, the offset moves a fixed 6 bytes, and the public key is
                // then read as len bytes.
                offset += 6;
                PublicKey = netMessage.GetString(offset, len);
            }

            UIPayGlobal.RandomKey = RandomKey;
            UIPayGlobal.PublickKey = PublicKey;

            //call UI methods to show the ui content;
            UIPayGlobal.GetRandomKeyAndPublicResoult();
        }

        public void SendPurchaseBill(string Bill)
        {
            // The bill is cut into chunks of 256 characters, and each chunk is sent as its own
            // packet with its index, a last flag and the size of a partial final chunk.
            ushort len = (ushort)Bill.Length;
            int identifyNum = (int)(len / 256);
            byte LastLen = 0;
            bool last = false;
            int thelen;
            // 0x0107 is 263, which is a 7-byte chunk header (length 2, code 2, index 1, last flag
            // 1, LastLen 1) plus 256 data bytes. A partial final chunk shrinks this to 7 plus its
            // size.
            ushort DataLen = 0x0107;
            bool otherTag = false;
            // When the length is an exact multiple of 256, the loop stops at the extra pass and
            // flags the chunk before it as last. For example, 512 characters send two full chunks,
            // the second marked last with LastLen 0, and an empty bill sends nothing.
            if (len % 256 == 0)
            {
                otherTag = true;
            }
            for (int i = 0; i <= identifyNum; i++)
            {
                if (i == identifyNum)
                {
                    // Example for 600 characters: chunks 0 and 1 carry 256 each, then chunk 2 gets
                    // LastLen 88, last set, and a length field of 263 - 256 + 88 = 95.
                    LastLen = (byte)(len % 256);
                    last = true;
                    if (otherTag)
                    {
                        break;
                    }
                }
                else
                {
                    last = false;
                }

                if (otherTag && i == identifyNum - 1)
                {
                    last = true;
                }

                if (LastLen > 0)
                {
                    thelen = LastLen;
                    DataLen = (ushort)(DataLen - 256 + thelen);
                }
                else
                {
                    thelen = 256;
                }

                PacketBuffer pktMessage = new PacketBuffer(264);
                pktMessage.AddBytes(System.BitConverter.GetBytes(DataLen));
                pktMessage.AddBytes(System.BitConverter.GetBytes((ushort)10207));
                pktMessage.AddByte((byte)i);
                pktMessage.AddBytes(System.BitConverter.GetBytes(last));
                pktMessage.AddByte(LastLen);
                char[] str = new char[thelen];
                // Each chunk starts at i * 256 characters, and the characters are encoded with
                // Encoding.Default before being added.
                Bill.CopyTo(i * 256, str, 0, thelen);

                byte[] temp = System.Text.Encoding.Default.GetBytes(str);
 
                pktMessage.AddBytes(temp);
                
                tcpClient.Send(pktMessage);
            }
            UnityEngine.Debug.Log(" send bill successfully");
        }

        public void HandlePurchaseResult()
        {
            int offset = 0 + GameCommon.commMsgSize;

            // The four-byte result code is shown inside message text 538 after the loading
            // indicator closes.
            uint ret = (uint)netMessage.GetInt32(offset);

            UIGlobal.CloseRoundLoad();
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, string.Format(UIGlobal.GetMessageStr(538), ret), null);
        }
        //三方登陆相关接口
        public void SendLoginThird(string At, string ClientToken)
        {
            PacketBuffer pktMessage = new PacketBuffer((ushort)600);
            // 552 is only a placeholder length. It is overwritten below with the real packet
            // length once the variable-length At token has been appended.
            pktMessage.AddBytes(System.BitConverter.GetBytes((ushort)552));
            pktMessage.AddBytes(System.BitConverter.GetBytes((ushort)30));
            pktMessage.AddByte(SDKManager.GetPlatform());
            pktMessage.AddByte(SDKManager.GetChannel());
            pktMessage.AddDelphiStringByUTF8(ClientToken, 32);
            //发送At
            byte[] token = System.Text.Encoding.UTF8.GetBytes(At);

            // The At token is sent as a two-byte UTF-8 byte count followed by those bytes.
            pktMessage.AddBytes(System.BitConverter.GetBytes((ushort)token.Length));
            pktMessage.AddBytes(token, token.Length);

            // The real length is patched into the first two buffer bytes. BitConverter always
            // returns 2 bytes for a ushort, so the check always passes.
            ushort reallen = (ushort)pktMessage.Length;
            byte[] strlen = System.BitConverter.GetBytes(reallen);
            if (strlen.Length == 2)
            {
                pktMessage.mBuffer[0] = strlen[0];
                pktMessage.mBuffer[1] = strlen[1];
            }
            tcpClient.Send(pktMessage);
        }

        //发送断线重连协议给服务器
        public void SendLoginThirdReconnect(string ClientToken, string ServerToken)
        {
            PacketBuffer pktMessage = new PacketBuffer((ushort)(32 + 32 + 16));
            // The length field is the constant 70, and both tokens go into fixed 32-wide fields.
            pktMessage.AddBytes(System.BitConverter.GetBytes((ushort)70));
            pktMessage.AddBytes(System.BitConverter.GetBytes((ushort)32));
            pktMessage.AddDelphiStringByUTF8(ClientToken, 32);
            pktMessage.AddDelphiStringByUTF8(ServerToken, 32);
            tcpClient.Send(pktMessage);
        }

        public void SendRegistThird(string At, string ClientToken)
        {
            PacketBuffer pktMessage = new PacketBuffer((ushort)600);
            // As in SendLoginThird, 552 is a placeholder replaced by the real length before
            // sending.
            pktMessage.AddBytes(System.BitConverter.GetBytes((ushort)552));
            pktMessage.AddBytes(System.BitConverter.GetBytes((ushort)31));
            pktMessage.AddByte(SDKManager.GetPlatform());
            pktMessage.AddByte(SDKManager.GetChannel());
            pktMessage.AddDelphiStringByUTF8(ClientToken, 32);
            // This length field and the field width below use At.Length in characters; only the
            // Delphi length byte before the token is cut to a byte.
            pktMessage.AddBytes(System.BitConverter.GetBytes((ushort)At.Length));

            byte[] token = System.Text.Encoding.UTF8.GetBytes(At);
            pktMessage.AddByte((byte)token.Length);
            pktMessage.AddBytes(token, At.Length);

            // The final length is written over the first two bytes, so the placeholder never
            // reaches the server.
            ushort reallen = (ushort)pktMessage.Length;
            byte[] strlen = System.BitConverter.GetBytes(reallen);
            if (strlen.Length == 2)
            {
                pktMessage.mBuffer[0] = strlen[0];
                pktMessage.mBuffer[1] = strlen[1];
            }
            tcpClient.Send(pktMessage);
        }
        #region ViewMessage

        public void HandleViewShowSeg()
        {
            // Show and act segments are passed whole to the view object, and are ignored when no
            // view exists.
            if ((GameGloble.myView != null))
            {
                GameGloble.myView.AddViewShowSeg(netMessage);
            }
        }

        public void HandleViewActSeg()
        {
            if ((GameGloble.myView != null))
            {
                GameGloble.myView.AddViewActSeg(netMessage);
            }
        }

        public void HandleViewEnd()
        {
            // viewStarted is cleared even when no view object exists to receive the end message.
            viewStarted = false;
            if ((GameGloble.myView != null))
            {
                GameGloble.myView.ViewEnd(netMessage);
            }
        }

        public void HandleViewBeginDelay()
        {
            if ((GameGloble.myView != null))
            {
                // The begin-delay value is the four bytes right after the common header.
                GameGloble.myView.BeginDelayTime = netMessage.GetInt32(GameCommon.commMsgSize);
            }
        }
        #endregion
    }
}
