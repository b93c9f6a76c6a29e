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
        #region Magic stones and slates

        // @4 u8 count, then count records of u16 stone id and u16 count: the whole stone bag.
        private void HandlePlayerMagicStoneBag()
        {
            int offset = GameCommon.commMsgSize;
            byte count = netMessage.GetInt8(offset++);
            UIPlayerGlobal.MagicStones.Clear();
            for (int i = 0; i < count; i++)
            {
                UIPlayerGlobal.MagicStones[(ushort)netMessage.GetInt16(offset)] = (ushort)netMessage.GetInt16(offset + 2);
                offset += 4;
            }
            UIPlayerGlobal.UpdateMagicStone();
        }

        // @4 u8 count, then count slates: UTF-8 name in a 19-byte field, six u16 stone ids (0 for an empty place).
        private void HandlePlayerMagicSlates()
        {
            int offset = GameCommon.commMsgSize;
            byte count = netMessage.GetInt8(offset++);
            UIPlayerGlobal.MagicSlates.Clear();
            for (int i = 0; i < count; i++)
            {
                MagicSlate slate = new MagicSlate();
                slate.Label = netMessage.GetDelphiStringByUTF8(offset);
                offset += 19;
                for (int j = 0; j < slate.Stones.Length; j++)
                {
                    slate.Stones[j] = (ushort)netMessage.GetInt16(offset);
                    offset += 2;
                }
                UIPlayerGlobal.MagicSlates.Add(slate);
            }
            UIPlayerGlobal.UpdateMagicStone();
        }

        // @4 u8 result: 0 composed (the new stone comes as MSG_REQ_S2C_MS_ADD), else failed.
        private void HandlePlayerComposeMagicStone()
        {
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(netMessage.GetInt8(GameCommon.commMsgSize) == 0 ? 3250 : 3251), null);
        }

        // @4 u16 stone id, @6 u16 count added.
        private void HandlePlayerAddMagicStone()
        {
            ushort stoneID = (ushort)netMessage.GetInt16(4);
            int count;
            UIPlayerGlobal.MagicStones.TryGetValue(stoneID, out count);
            UIPlayerGlobal.MagicStones[stoneID] = count + (ushort)netMessage.GetInt16(6);
            UIPlayerGlobal.UpdateMagicStone();
        }

        // @4 u8 slate, @5 u8 place, @6 u16 stone id put there (0 takes the stone out).
        private void HandlePlayerSetMagicSlate()
        {
            UIPlayerGlobal.MagicSlates[netMessage.GetInt8(4)].Stones[netMessage.GetInt8(5)] = (ushort)netMessage.GetInt16(6);
            UIPlayerGlobal.UpdateMagicStone();
        }

        // @4 u8 index of the slate in use.
        private void HandlePlayerSelectedMagicSlate()
        {
            UIPlayerGlobal.SelectedMagicSlate = netMessage.GetInt8(GameCommon.commMsgSize);
            UIPlayerGlobal.UpdateMagicStone();
        }

        // Header only: the player has one empty slate more.
        private void HandlePlayerAddMagicSlate()
        {
            UIPlayerGlobal.MagicSlates.Add(new MagicSlate());
            UIPlayerGlobal.UpdateMagicStone();
        }

        // @4 u8 slate, @5 its UTF-8 name in a 19-byte field.
        private void HandlePlayerMagicSlateLabel()
        {
            UIPlayerGlobal.MagicSlates[netMessage.GetInt8(4)].Label = netMessage.GetDelphiStringByUTF8(5);
            UIPlayerGlobal.UpdateMagicStone();
        }
        #endregion
    }
}
