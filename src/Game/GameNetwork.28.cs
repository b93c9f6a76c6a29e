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
        #region Viewer stream

        private void HandleViewCollect()
        {
            throw new NotImplementedException();
        }
        #endregion

        #region Server delay test

        private void HandleTestServerDelay()
        {
            throw new NotImplementedException();
        }

        public void SendTestServerDelay(List<TestInfo> serverList)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region Hall misc: feedback and feature switches

        private void HandleHallFeedback()
        {
            throw new NotImplementedException();
        }

        private void HandleCloseFlag()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
