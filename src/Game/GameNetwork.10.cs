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
        #region Chat: private, guild and room

        private void HandleSocietyPrivateChat()
        {
            throw new NotImplementedException();
        }

        private void HandleGuildChat()
        {
            throw new NotImplementedException();
        }

        private void HandleRoomPlayerTalk()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
