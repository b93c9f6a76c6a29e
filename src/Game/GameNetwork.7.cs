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
        #region Role creation and player profile

        private void HandleUserCreateActor()
        {
            throw new NotImplementedException();
        }

        private void HandleCreateActorResult()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerInfo()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerID()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerLevelAndExp()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerPunishInfo()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
