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
        #region Achievements

        // @4 u8 count, then count records of u8 achievement (the id of the title it gives) and i32 progress.
        private void HandlePlayerAchievements()
        {
            int offset = GameCommon.commMsgSize;
            byte count = netMessage.GetInt8(offset++);
            UIAchievementGlobal.Achievements.Clear();
            for (int i = 0; i < count; i++)
            {
                byte titleID = netMessage.GetInt8(offset++);
                UIAchievementGlobal.Achievements[titleID] = netMessage.GetInt32(offset);
                offset += 4;
            }
            UIAchievementGlobal.UpdateAchievements();
        }

        // @4 u8 achievement reached (the id of the title it gives), @5 i32 its progress.
        private void HandlePlayerGetAchievement()
        {
            byte titleID = netMessage.GetInt8(4);
            UIAchievementGlobal.Achievements[titleID] = netMessage.GetInt32(5);
            UIAchievementGlobal.GuiOnShowGetAchievement(titleID);
        }

        // @4 i32 the player's achievement points.
        private void HandlePlayerAchievementValue()
        {
            UIAchievementGlobal.AchievementValue = netMessage.GetInt32(GameCommon.commMsgSize);
            UIAchievementGlobal.UpdateAchievements();
        }
        #endregion

        #region Invite and share

        // @4 u8 times the player shared the game.
        private void HandlePlayerShareInfo()
        {
            UIPlayerGlobal.ShareCount = netMessage.GetInt8(GameCommon.commMsgSize);
            UIPlayerGlobal.UpdateSpreadInfo();
        }
        #endregion
    }
}
