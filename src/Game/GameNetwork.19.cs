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
        #region Scores and game end

        private void HandleCopyCampScore()
        {
            throw new NotImplementedException();
        }

        private void HandleCopyCampAce()
        {
            throw new NotImplementedException();
        }

        private void HandleCopyNotifyMessage()
        {
            throw new NotImplementedException();
        }

        private void HandleFightInfo()
        {
            throw new NotImplementedException();
        }

        private void HandleCopyEndValues()
        {
            throw new NotImplementedException();
        }

        private void HandleCopyEndPlayerValues()
        {
            throw new NotImplementedException();
        }

        private void HandleCopyEndPlayerValuesEx()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
