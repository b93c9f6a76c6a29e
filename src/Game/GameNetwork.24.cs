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
        #region Tasks

        private void HandleTaskList()
        {
            throw new NotImplementedException();
        }

        private void HandleTaskReward()
        {
            throw new NotImplementedException();
        }

        private void HandleTaskLock()
        {
            throw new NotImplementedException();
        }

        private void HandleCancelTaskLock()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
