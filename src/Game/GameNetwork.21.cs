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
        #region Currency and item bag

        private void HandlePlayerAddGold()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerDecGold()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerBagItems()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerItemAdd()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerItemDec()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerItemUpdate()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerItemAddMulti()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerOnceItemFlags()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerOnceItemFlag()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
