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
        #region Lobby rooms, seats and ready state

        private void HandleCreateRoom()
        {
            throw new NotImplementedException();
        }

        private void HandleInviteRoom()
        {
            throw new NotImplementedException();
        }

        private void HandleApplyEnterRoom()
        {
            throw new NotImplementedException();
        }

        private void HandleEnterFriendRoom()
        {
            throw new NotImplementedException();
        }

        private void HandleRoomNeedPassword()
        {
            throw new NotImplementedException();
        }

        private void HandleRoomPasswordWrong()
        {
            throw new NotImplementedException();
        }

        private void HandleLeaveRoom()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerLeaveRoom()
        {
            throw new NotImplementedException();
        }

        private void HandleRoomOwnerChange()
        {
            throw new NotImplementedException();
        }

        private void HandleAddAI()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerChangeSeat()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerReady()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerCancelReady()
        {
            throw new NotImplementedException();
        }

        private void HandleReadyTime()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
