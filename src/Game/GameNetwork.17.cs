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
        #region In-game object sync

        private void HandleObjectShow()
        {
            throw new NotImplementedException();
        }

        private void HandleActorShow()
        {
            throw new NotImplementedException();
        }

        private void HandleMagicShow()
        {
            throw new NotImplementedException();
        }

        private void HandleViewerShow()
        {
            throw new NotImplementedException();
        }

        private void HandleCreateEffect()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectHide()
        {
            throw new NotImplementedException();
        }

        private void HandleViewerHide()
        {
            throw new NotImplementedException();
        }

        private void HandleChangeEffect()
        {
            throw new NotImplementedException();
        }

        private void HandleActorEffect()
        {
            throw new NotImplementedException();
        }

        private void HandleActorBackHome()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectPos()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectChangePos()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectMoveNew()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectMove()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectCatchTarget()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectChaseTarget()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectCancelTarget()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectCancelAction()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectPrepareAttack()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectAttack()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectMoveAttack()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectDoSkill()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectChangeTarget()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectDamage()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectDead()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectHeal()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectSpeed()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectHealth()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectAttackSpeed()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectAttackRange()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectActiveSkill()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectDeactiveSkill()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectReadySkill()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectCancelReadySkill()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectRemoveEffect()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectEffects()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectKeepingSkill()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectChannelSkill()
        {
            throw new NotImplementedException();
        }

        private void HandleDoSkillFailed()
        {
            throw new NotImplementedException();
        }

        private void HandleAttackFailed()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectHitFly()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectBeatBack()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectCanDoSkill()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectCantDoSkill()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectLevelUp()
        {
            throw new NotImplementedException();
        }

        private void HandleObjectMaxHealth()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
