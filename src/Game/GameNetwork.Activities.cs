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

        // @4 byte holiday recharges made.
        private void HandleAwardLevelFlag()
        {
            UIPayGlobal.HolidayPayCount = netMessage.GetInt8(GameCommon.commMsgSize);
            UIPayGlobal.UpdateHoliday();
        }

        // @4 i32 first day, @8 i32 last day of the holiday recharge, both yyyymmdd.
        private void HandleGetHolidayGiftDate()
        {
            UIPayGlobal.HolidayBeginDate = netMessage.GetInt32(4);
            UIPayGlobal.HolidayEndDate = netMessage.GetInt32(8);
            UIPayGlobal.UpdateHoliday();
        }

        // @4 result byte: 0 redeemed, 1 no such code, 2 code already used.
        private void HandlePlayerUseGiftCode()
        {
            byte result = netMessage.GetInt8(GameCommon.commMsgSize);
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(3300 + result), null);
        }

        // @4 count byte, then 6 bytes an exchange: u16 item id given, u16 item id needed, u16 count needed.
        private void HandleHolidayExchanges()
        {
            int count = netMessage.GetInt8(4);
            UIPayGlobal.HolidayExchanges.Clear();
            for (int i = 0; i < count; i++)
            {
                HolidayExchange exchange = new HolidayExchange();
                exchange.ItemID = (ushort)netMessage.GetInt16(5 + i * 6);
                exchange.NeedItemID = (ushort)netMessage.GetInt16(7 + i * 6);
                exchange.NeedCount = (ushort)netMessage.GetInt16(9 + i * 6);
                UIPayGlobal.HolidayExchanges.Add(exchange);
            }
            UIPayGlobal.UpdateHoliday();
        }

        // @4 count byte, then a byte an exchange in list order: the times it is left.
        private void HandleHolidayExchangeNum()
        {
            int count = netMessage.GetInt8(4);
            for (int i = 0; i < count; i++)
            {
                UIPayGlobal.HolidayExchanges[i].Num = netMessage.GetInt8(5 + i);
            }
            UIPayGlobal.UpdateHoliday();
        }

        // @4 i32 mask: bit n is set while activity n is on.
        private void HandlePlayerActivelyFlag()
        {
            UIPlayerGlobal.ActivelyFlag = netMessage.GetInt32(GameCommon.commMsgSize);
            UIPlayerGlobal.UpdateActively();
        }

        // @4 count byte, then 5 bytes an activity: id byte, i32 progress.
        private void HandlePlayerActivelyInfo()
        {
            int count = netMessage.GetInt8(4);
            UIPlayerGlobal.ActivelyInfo.Clear();
            for (int i = 0; i < count; i++)
            {
                UIPlayerGlobal.ActivelyInfo[netMessage.GetInt8(5 + i * 5)] = netMessage.GetInt32(6 + i * 5);
            }
            UIPlayerGlobal.UpdateActively();
        }

        // @4 result byte: 0 reward taken, else refused.
        private void HandlePlayerTakeActivelyAward()
        {
            byte result = netMessage.GetInt8(GameCommon.commMsgSize);
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(result == 0 ? 3303 : 3304), null);
            UIPlayerGlobal.UpdateActively();
        }

        // @4 the official activity's text, UTF-8 to the end of the message.
        private void HnadleHallActivityInfo()
        {
            UIGlobal.HallActivityInfo = netMessage.GetString(GameCommon.commMsgSize, netMessage.msgSize() - GameCommon.commMsgSize);
            UIGlobal.ShowHallActivityInfo();
        }

        // @4 count byte, then a u16 item id a gift pack.
        private void HnadleHolidayGifts()
        {
            int count = netMessage.GetInt8(4);
            UIPayGlobal.HolidayGifts.Clear();
            for (int i = 0; i < count; i++)
            {
                UIPayGlobal.HolidayGifts.Add((ushort)netMessage.GetInt16(5 + i * 2));
            }
            UIPayGlobal.UpdateHoliday();
        }
        #endregion
    }
}
