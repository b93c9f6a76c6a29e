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
        #region Scores and game end

        // @4 camp-1 score, @6 camp-2 score (u16); odd seats are camp 1, as in the member scores.
        private void HandleCopyCampScore()
        {
            int camp1 = (ushort)netMessage.GetInt16(4);
            int camp2 = (ushort)netMessage.GetInt16(6);
            UIGlobal.MyScore = GameGloble.RoomSeatID % 2 == 1 ? camp1 : camp2;
            UIGlobal.OtherScore = GameGloble.RoomSeatID % 2 == 1 ? camp2 : camp1;
            UIGlobal.GameRefreshScoreInfo();
        }

        // @4 the camp that has downed every hero of the other: a line in the kill list.
        private void HandleCopyCampAce()
        {
            KillInfo killInfo = new KillInfo();
            killInfo.HeroSide = netMessage.GetInt8(GameCommon.commMsgSize) == GameGloble.ActorData.Camp ? 0 : 1;
            killInfo.KillInfoType = FightKillInfoType.Fight_CampAceInfo;
            String ace = String.Format(UIGlobal.GetMessageStr(3120), killInfo.HeroSide == 0 ? "[08E103]" : "[F23530]",
                UIGlobal.GetMessageStr(killInfo.HeroSide == 0 ? 2403 : 2404));
            killInfo.InfoDescribe = UIService.TxtAddChannel(ace, SCType.SC_Map);
            UIGlobal.FightingKillInfoTempList.Add(killInfo);
        }

        // @4 the notice, UTF-8 text to the end of the packet: a line in the fight chat.
        private void HandleCopyNotifyMessage()
        {
            UIGlobal.UIRoomGlobal.ChatInfo.Add(UIService.TxtAddChannel(netMessage.GetString(GameCommon.commMsgSize, netMessage.msgSize() - GameCommon.commMsgSize), SCType.SC_Map));
            UIGlobal.GameRefreshFightingChatInfo();
        }

        // @4 count, 13-byte records: player id (1-based), damage dealt, damage taken, healing (i32).
        private void HandleFightInfo()
        {
            int count = netMessage.GetInt8(4);
            for (int offset = 5; offset < 5 + count * 13; offset += 13)
            {
                AllPlayersInfo info = UIGlobal.GetAllPlayersInfo(netMessage.GetInt8(offset));
                if (info != null)
                {
                    info.Damage = netMessage.GetInt32(offset + 1);
                    info.TakenDamage = netMessage.GetInt32(offset + 5);
                    info.Heal = netMessage.GetInt32(offset + 9);
                }
            }
            UIGlobal.GameRefreshFightingStatistics();
        }

        // @4 gold, @8 exp (i32) the own player has earned in the battle.
        private void HandleCopyEndValues()
        {
            UIGlobal.EndGold = netMessage.GetInt32(4);
            UIGlobal.EndExp = netMessage.GetInt32(8);
            UIGlobal.GameRefreshFightEnd();
        }

        // @4 count, 5-byte records: player id (1-based), score of the battle (i32).
        private void HandleCopyEndPlayerValues()
        {
            int count = netMessage.GetInt8(4);
            for (int offset = 5; offset < 5 + count * 5; offset += 5)
            {
                AllPlayersInfo info = UIGlobal.GetAllPlayersInfo(netMessage.GetInt8(offset));
                if (info != null)
                {
                    info.Score = netMessage.GetInt32(offset + 1);
                }
            }
            UIGlobal.GameRefreshFightEnd();
        }

        // @4 count, 6-byte records: player id (1-based), score (i32), 1 for the best of the battle.
        private void HandleCopyEndPlayerValuesEx()
        {
            int count = netMessage.GetInt8(4);
            for (int offset = 5; offset < 5 + count * 6; offset += 6)
            {
                AllPlayersInfo info = UIGlobal.GetAllPlayersInfo(netMessage.GetInt8(offset));
                if (info != null)
                {
                    info.Score = netMessage.GetInt32(offset + 1);
                    info.IsMVP = netMessage.GetInt8(offset + 5) != 0;
                }
            }
            UIGlobal.GameRefreshFightEnd();
        }
        #endregion
    }
}
