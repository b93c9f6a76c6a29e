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
        #region Friends

        private void HandleFriendFace()
        {
            throw new NotImplementedException();
        }

        private void HandleMakeFriend()
        {
            throw new NotImplementedException();
        }

        private void HandleAcceptFriend()
        {
            throw new NotImplementedException();
        }

        private void HandleRefuseFriend()
        {
            throw new NotImplementedException();
        }

        private void HandleDeleteFriend()
        {
            throw new NotImplementedException();
        }

        private void HandleMakeFriendFail()
        {
            throw new NotImplementedException();
        }

        private void HandleFriendsList()
        {
            throw new NotImplementedException();
        }

        private void HandleLeisureFriends()
        {
            throw new NotImplementedException();
        }

        private void HandleUnfaniliarList()
        {
            throw new NotImplementedException();
        }

        private void HandleFriendState()
        {
            throw new NotImplementedException();
        }

        private void HandleFriendName()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
