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
        #region Heroes, skins and weapons

        private void HandleHallSelectSkill()
        {
            throw new NotImplementedException();
        }

        private void HandleRandomHeroFee()
        {
            throw new NotImplementedException();
        }

        private void HandleRoomHeros()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerSelectHero()
        {
            throw new NotImplementedException();
        }

        private void HandleFreeAndBuyHeros()
        {
            throw new NotImplementedException();
        }

        private void HandleSkins()
        {
            throw new NotImplementedException();
        }

        private void HandleHerosLife()
        {
            throw new NotImplementedException();
        }

        private void HandleSkinsLife()
        {
            throw new NotImplementedException();
        }

        private void HandleWeapons()
        {
            throw new NotImplementedException();
        }

        private void HandleGoldBuyHero()
        {
            throw new NotImplementedException();
        }

        private void HandleCashBuyHero()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerAddHero()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerAddWeapon()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
