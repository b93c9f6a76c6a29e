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
        #region Game start, loading and judge

        private void HandleActorData()
        {
            throw new NotImplementedException();
        }

        private void HandleCopyStartGame()
        {
            throw new NotImplementedException();
        }

        private void HandleServerProgress()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerIsJudge()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
