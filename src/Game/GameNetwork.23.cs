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
        #region Talents

        private void HandlePlayerTalents()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerTalentUpdate()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerTalentSelected()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerTalentPageCount()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
