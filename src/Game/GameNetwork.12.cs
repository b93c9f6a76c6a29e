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
        #region Guild

        private void HandleCreateGuildResult()
        {
            throw new NotImplementedException();
        }

        private void HandleChangeName()
        {
            throw new NotImplementedException();
        }

        private void HandleChangeIcon()
        {
            throw new NotImplementedException();
        }

        private void HandleDecCash()
        {
            throw new NotImplementedException();
        }

        private void HandleGuildList()
        {
            throw new NotImplementedException();
        }

        private void HandleGuildInfo()
        {
            throw new NotImplementedException();
        }

        private void HandleGuildMembers()
        {
            throw new NotImplementedException();
        }

        private void HandleGuildApplyList()
        {
            throw new NotImplementedException();
        }

        private void HandleApplyGuild()
        {
            throw new NotImplementedException();
        }

        private void HandleReplyApplyGuild()
        {
            throw new NotImplementedException();
        }

        private void HandleJoinGuild()
        {
            throw new NotImplementedException();
        }

        private void HandleInviteGuild()
        {
            throw new NotImplementedException();
        }

        private void HandleKickGuildMemberResult()
        {
            throw new NotImplementedException();
        }

        private void HandleKickFromGuild()
        {
            throw new NotImplementedException();
        }

        private void HandleLeaveGuild()
        {
            throw new NotImplementedException();
        }

        private void HandleGuildNote()
        {
            throw new NotImplementedException();
        }

        private void HandleGuildEmploy()
        {
            throw new NotImplementedException();
        }

        private void HandleGuildEmployResult()
        {
            throw new NotImplementedException();
        }

        private void HandleGuildContribution()
        {
            throw new NotImplementedException();
        }

        private void HandleLearnGuildSkill()
        {
            throw new NotImplementedException();
        }

        private void HandleGuildExp()
        {
            throw new NotImplementedException();
        }

        private void HandleGuildLevel()
        {
            throw new NotImplementedException();
        }

        private void HandleSearchGuild()
        {
            throw new NotImplementedException();
        }

        private void HandleDismissGuild()
        {
            throw new NotImplementedException();
        }

        private void HandleLockGuild()
        {
            throw new NotImplementedException();
        }

        private void HandleUnLockGuild()
        {
            throw new NotImplementedException();
        }

        private void HandleUnLockRemain()
        {
            throw new NotImplementedException();
        }

        private void HandleUnLockTime()
        {
            throw new NotImplementedException();
        }

        private void HandleGuildShopItem()
        {
            throw new NotImplementedException();
        }

        private void HandleExcGuildShopItem()
        {
            throw new NotImplementedException();
        }

        private void HandleActGuildItem()
        {
            throw new NotImplementedException();
        }

        private void HandleChangeExcDuty()
        {
            throw new NotImplementedException();
        }

        private void HandlePlayerGuildInfo()
        {
            throw new NotImplementedException();
        }

        private void HandleGuildNews()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
