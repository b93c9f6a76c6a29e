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

        private void HandlePlayerAwardMonthsValue()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerPayAwardValue()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerDoubleGoldTime()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerDoubleGoldCount()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerDoubleExpTime()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerDoubleExpCount()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerFirstWinMinute()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerMonthCardValue()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerVIPLevel()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
