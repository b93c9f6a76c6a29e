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
        #region Mail

        private void HandleMailList()
        {
            throw new NotImplementedException();
        }

        private void HandleGetMailReward()
        {
            throw new NotImplementedException();
        }

        private void HandleNewMail()
        {
            throw new NotImplementedException();
        }

        private void HandleDeleteMail()
        {
            throw new NotImplementedException();
        }

        private void HandleReceiveMail()
        {
            throw new NotImplementedException();
        }
        #endregion

        #region Rank and match history

        private void HandleTopRank()
        {
            throw new NotImplementedException();
        }

        private void HandleMapHistory()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
