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
        #region Team

        private void HandleTeamApplyResult()
        {
            throw new NotImplementedException();
        }

        private void HandleTeamInfo()
        {
            throw new NotImplementedException();
        }

        private void HandleInviteTeam()
        {
            throw new NotImplementedException();
        }

        private void HandleRefuseTeam()
        {
            throw new NotImplementedException();
        }

        private void HandleDismissTeam()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerCannotJoinTeam()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
