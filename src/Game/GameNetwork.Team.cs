/*
 * Team messages from the server either rebuild or empty the shared UIMatchGlobal.TeamMembers list,
 * or only show a notice in the message bar. Each change to the list is followed by
 * GameUpdateTeamInfo so the team UI redraws from it.
 */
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
        #region Team

        // @4 result: 0 the team is made (MSG_TEAM_INFO follows), else refused.
        private void HandleTeamApplyResult()
        {
            if (netMessage.GetInt8(GameCommon.commMsgSize) != 0)
                UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(3056));
        }

        // @4 count, then the members' names (19 bytes each).
        private void HandleTeamInfo()
        {
            // The list is rebuilt from scratch, so members missing from a shorter list are
            // dropped.
            UIMatchGlobal.TeamMembers.Clear();
            // Names follow the count in 19-byte slots, so the third member (i = 2) starts at 5 + 2
            // * 19 = 43.
            int count = netMessage.GetInt8(4);
            for (int i = 0; i < count; i++)
                UIMatchGlobal.TeamMembers.Add(netMessage.GetDelphiStringByUTF8(5 + i * 19));
            UIMatchGlobal.GameUpdateTeamInfo();
        }

        // @4 inviter name (19); the answer goes back as name + yes/no byte.
        private void HandleInviteTeam()
        {
            string inviter = netMessage.GetDelphiStringByUTF8(GameCommon.commMsgSize);
            // The callback keeps the inviter's name, so the reply names the same player with 1 for
            // yes or 0 for no.
            UIGlobal.GameShowmessageBarInfo(theMessageType.Ask, string.Format(UIGlobal.GetMessageStr(3057), inviter), agree =>
                SendPlayerNameByteMessage(inviter, (byte)(agree ? 1 : 0), (ushort)CS.CSMessageType.MSG_INVITE_TEAM));
        }

        // @4 name (19) of the player who refused.
        private void HandleRefuseTeam()
        {
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, string.Format(UIGlobal.GetMessageStr(3058), netMessage.GetDelphiStringByUTF8(GameCommon.commMsgSize)));
        }

        // No payload.
        private void HandleDismissTeam()
        {
            // Emptying the list before the update makes the team UI show no team.
            UIMatchGlobal.TeamMembers.Clear();
            UIMatchGlobal.GameUpdateTeamInfo();
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(3059));
        }

        // @4 name (19) of the player who cannot join.
        private void HandlePlayerCannotJoinTeam()
        {
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, string.Format(UIGlobal.GetMessageStr(3060), netMessage.GetDelphiStringByUTF8(GameCommon.commMsgSize)));
        }
        #endregion
    }
}
