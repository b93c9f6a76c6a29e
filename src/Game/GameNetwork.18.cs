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
        #region Own hero in battle

        private void HandleActorGold()
        {
            throw new NotImplementedException();
        }

        private void HandleActorExp()
        {
            throw new NotImplementedException();
        }

        private void HandleActorLevelUp()
        {
            throw new NotImplementedException();
        }

        private void HandleActorMP()
        {
            throw new NotImplementedException();
        }

        private void HandleActorRevival()
        {
            throw new NotImplementedException();
        }

        private void HandleActorRevivalTime()
        {
            throw new NotImplementedException();
        }

        private void HandleActorDeaded()
        {
            throw new NotImplementedException();
        }

        private void HandleActorSkills()
        {
            throw new NotImplementedException();
        }

        private void HandleSkillCDTime()
        {
            throw new NotImplementedException();
        }

        private void HandleSkillLevelUp()
        {
            throw new NotImplementedException();
        }

        private void HandleSelectedSkills()
        {
            throw new NotImplementedException();
        }

        private void HandleMagicEffect()
        {
            throw new NotImplementedException();
        }

        private void HandleAddItem()
        {
            throw new NotImplementedException();
        }

        private void HandleTakeItem()
        {
            throw new NotImplementedException();
        }

        private void HandleHitGold()
        {
            throw new NotImplementedException();
        }

        private void HandleActorAbility()
        {
            throw new NotImplementedException();
        }

        private void HandleActorBag()
        {
            throw new NotImplementedException();
        }

        private void HandleActorBuyFlag()
        {
            throw new NotImplementedException();
        }

        private void HandleActorSkillChange()
        {
            throw new NotImplementedException();
        }

        private void HandleActorEquipments()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
