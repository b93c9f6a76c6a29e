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
        #region Currency and item bag

        // @4 i32 gold the player got.
        private void HandlePlayerAddGold()
        {
            GameGloble.PlayerInfo.Gold += netMessage.GetInt32(GameCommon.commMsgSize);
            UIPlayerGlobal.UpdatePlayerGold();
        }

        // @4 i32 gold the player spent.
        private void HandlePlayerDecGold()
        {
            GameGloble.PlayerInfo.Gold -= netMessage.GetInt32(GameCommon.commMsgSize);
            UIPlayerGlobal.UpdatePlayerGold();
        }

        // @4 u8 count, then count records of u16 item id and u16 count: the whole bag.
        private void HandlePlayerBagItems()
        {
            int offset = GameCommon.commMsgSize;
            byte count = netMessage.GetInt8(offset++);
            UIPlayerGlobal.BagItems.Clear();
            for (int i = 0; i < count; i++)
            {
                UIPlayerGlobal.BagItems[(ushort)netMessage.GetInt16(offset)] = (ushort)netMessage.GetInt16(offset + 2);
                offset += 4;
            }
            UIPlayerGlobal.UpdateBag();
        }

        // @4 u16 item id, @6 u16 count added.
        private void HandlePlayerItemAdd()
        {
            ushort itemID = (ushort)netMessage.GetInt16(4);
            int count;
            UIPlayerGlobal.BagItems.TryGetValue(itemID, out count);
            UIPlayerGlobal.BagItems[itemID] = count + (ushort)netMessage.GetInt16(6);
            UIPlayerGlobal.UpdateBag();
        }

        // @4 u16 id of the item that leaves the bag.
        private void HandlePlayerItemDec()
        {
            UIPlayerGlobal.BagItems.Remove((ushort)netMessage.GetInt16(GameCommon.commMsgSize));
            UIPlayerGlobal.UpdateBag();
        }

        // @4 u16 item id, @6 u16 its new count.
        private void HandlePlayerItemUpdate()
        {
            UIPlayerGlobal.BagItems[(ushort)netMessage.GetInt16(4)] = (ushort)netMessage.GetInt16(6);
            UIPlayerGlobal.UpdateBag();
        }

        // @4 u8 count, then count records of u16 item id and u16 count added.
        private void HandlePlayerItemAddMulti()
        {
            int offset = GameCommon.commMsgSize;
            byte count = netMessage.GetInt8(offset++);
            for (int i = 0; i < count; i++)
            {
                ushort itemID = (ushort)netMessage.GetInt16(offset);
                int itemCount;
                UIPlayerGlobal.BagItems.TryGetValue(itemID, out itemCount);
                UIPlayerGlobal.BagItems[itemID] = itemCount + (ushort)netMessage.GetInt16(offset + 2);
                offset += 4;
            }
            UIPlayerGlobal.UpdateBag();
        }

        // @4 u32 flags: bit N is set once one-time item or feature N is used.
        private void HandlePlayerOnceItemFlags()
        {
            UIPlayerGlobal.OnceItemFlags = (uint)netMessage.GetInt32(GameCommon.commMsgSize);
            UIPlayerGlobal.UpdateBag();
        }

        // @4 u8 N: one-time item or feature N is now used.
        private void HandlePlayerOnceItemFlag()
        {
            UIPlayerGlobal.OnceItemFlags |= 1u << netMessage.GetInt8(GameCommon.commMsgSize);
            UIPlayerGlobal.UpdateBag();
        }
        #endregion
    }
}
