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
        #region VIP, recharge and boosts

        // @4 i32 monthly gift money.
        private void HandlePlayerAwardMonthsValue()
        {
            UIPayGlobal.AwardMonthsValue = netMessage.GetInt32(GameCommon.commMsgSize);
            UIPayGlobal.UpdateVipInfo();
        }

        // @4 i32 total recharged.
        private void HandlePlayerPayAwardValue()
        {
            UIPayGlobal.PayAwardValue = netMessage.GetInt32(GameCommon.commMsgSize);
            UIPayGlobal.UpdateVipInfo();
        }

        // @4 i32 seconds of double gold left.
        private void HandlePlayerDoubleGoldTime()
        {
            UIPlayerGlobal.DoubleGoldTime = netMessage.GetInt32(GameCommon.commMsgSize);
            UIPlayerGlobal.UpdateBoosts();
        }

        // @4 i32 games of double gold left.
        private void HandlePlayerDoubleGoldCount()
        {
            UIPlayerGlobal.DoubleGoldCount = netMessage.GetInt32(GameCommon.commMsgSize);
            UIPlayerGlobal.UpdateBoosts();
        }

        // @4 i32 seconds of double exp left.
        private void HandlePlayerDoubleExpTime()
        {
            UIPlayerGlobal.DoubleExpTime = netMessage.GetInt32(GameCommon.commMsgSize);
            UIPlayerGlobal.UpdateBoosts();
        }

        // @4 i32 games of double exp left.
        private void HandlePlayerDoubleExpCount()
        {
            UIPlayerGlobal.DoubleExpCount = netMessage.GetInt32(GameCommon.commMsgSize);
            UIPlayerGlobal.UpdateBoosts();
        }

        // @4 i32 minutes until the first-win bonus is back.
        private void HandlePlayerFirstWinMinute()
        {
            UIPlayerGlobal.FirstWinMinute = netMessage.GetInt32(GameCommon.commMsgSize);
            UIPlayerGlobal.UpdateBoosts();
        }

        // @4 i32 days left on the month card.
        private void HandlePlayerMonthCardValue()
        {
            UIPayGlobal.MonthCardValue = netMessage.GetInt32(GameCommon.commMsgSize);
            UIPayGlobal.UpdateVipInfo();
        }

        // @4 VIP level byte.
        private void HandlePlayerVIPLevel()
        {
            GameGloble.PlayerInfo.VIPLevel = netMessage.GetInt8(GameCommon.commMsgSize);
            UIPayGlobal.UpdateVipInfo();
        }
        #endregion
    }
}
