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
        #region Magic stones and slates

        private void HandlePlayerMagicStoneBag()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerMagicSlates()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerComposeMagicStone()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerAddMagicStone()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerSetMagicSlate()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerSelectedMagicSlate()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerAddMagicSlate()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerMagicSlateLabel()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
