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
        #region Matching

        private void HandleRequestMatching()
        {
            throw new NotImplementedException();
        }

        private void HandleCancelMatching()
        {
            throw new NotImplementedException();
        }

        private void HandleEnterMatchingRoom()
        {
            throw new NotImplementedException();
        }

        private void HandleMatchingCount()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
