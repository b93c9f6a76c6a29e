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
        #region Account: register, password, bind phone

        private void HandleRegistResult()
        {
            throw new NotImplementedException();
        }

        private void HandleChangePasswordResult()
        {
            throw new NotImplementedException();
        }

        private void HandleBindPhone()
        {
            throw new NotImplementedException();
        }

        private void HandleUseBindPhoneChangePSW()
        {
            throw new NotImplementedException();
        }

        private void HandleDeletePhone()
        {
            throw new NotImplementedException();
        }

        private void HandleVerifyCodeCount()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
