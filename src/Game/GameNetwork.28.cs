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

        // @4 result byte: 0 feedback received, else refused.
        private void HandleHallFeedback()
        {
            byte result = netMessage.GetInt8(4);
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(result == 0 ? 3305 : 3306), null);
        }

        // @4 i32 mask: bit n is set while hall feature n is closed.
        private void HandleCloseFlag()
        {
            UIGlobal.HallCloseFlag = netMessage.GetInt32(4);
            UIGlobal.UpdateHallCloseFlag();
        }
        #endregion
    }
}
