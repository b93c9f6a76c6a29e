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
        #region Holiday, activities and gift codes

        private void HandleAwardLevelFlag()
        {
            throw new NotImplementedException();
        }

        private void HandleGetHolidayGiftDate()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerUseGiftCode()
        {
            throw new NotImplementedException();
        }

        private void HandleHolidayExchanges()
        {
            throw new NotImplementedException();
        }

        private void HandleHolidayExchangeNum()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerActivelyFlag()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerActivelyInfo()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerTakeActivelyAward()
        {
            throw new NotImplementedException();
        }

        private void HnadleHallActivityInfo()
        {
            throw new NotImplementedException();
        }

        private void HnadleHolidayGifts()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
