/*
 * Lottery packets from the server are stored in UIPlayerGlobal, and each handler then refreshes
 * the lottery display.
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
        #region Lottery

        // @4 u16 item id of the prize drawn.
        private void HandlePlayerLotteryAward()
        {
            UIPlayerGlobal.LotteryAward = (ushort)netMessage.GetInt16(GameCommon.commMsgSize);
            UIPlayerGlobal.ShowLotteryAward();
        }

        // @4 count byte, then a u16 item id a prize.
        private void HandlePlayerLotteryAwards()
        {
            int count = netMessage.GetInt8(4);
            // Clearing first makes the list hold only this packet's prizes, so a count of 0 leaves
            // it empty.
            UIPlayerGlobal.LotteryItems.Clear();
            for (int i = 0; i < count; i++)
            {
                // Ids sit right after the count byte, two bytes each: with a count of 3 they are
                // read at offsets 5, 7 and 9.
                UIPlayerGlobal.LotteryItems.Add((ushort)netMessage.GetInt16(5 + i * 2));
            }
            UIPlayerGlobal.UpdateLottery();
        }

        // @4 i32 draws the player holds.
        private void HandleUpdateLotteryCount()
        {
            UIPlayerGlobal.LotteryCount = netMessage.GetInt32(GameCommon.commMsgSize);
            // Both the prize list and the draw count refresh through UpdateLottery.
            UIPlayerGlobal.UpdateLottery();
        }
        #endregion
    }
}
