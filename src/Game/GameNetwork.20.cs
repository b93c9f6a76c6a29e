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
        #region Achievements

        private void HandlePlayerAchievements()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerGetAchievement()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerAchievementValue()
        {
            throw new NotImplementedException();
        }
        #endregion

        #region Invite and share

        private void HandlePlayerShareInfo()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
