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
        #region Lottery

        private void HandlePlayerLotteryAward()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerLotteryAwards()
        {
            throw new NotImplementedException();
        }

        private void HandleUpdateLotteryCount()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
