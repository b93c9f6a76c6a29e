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
        #region Talents

        // @4 u8 page count, then each page: u8 count, then count records of u16 talent id and u8 level.
        private void HandlePlayerTalents()
        {
            int offset = GameCommon.commMsgSize;
            byte pageCount = netMessage.GetInt8(offset++);
            UIPlayerGlobal.TalentPages.Clear();
            for (int i = 0; i < pageCount; i++)
            {
                Dictionary<ushort, byte> page = new Dictionary<ushort, byte>();
                byte count = netMessage.GetInt8(offset++);
                for (int j = 0; j < count; j++)
                {
                    page[(ushort)netMessage.GetInt16(offset)] = netMessage.GetInt8(offset + 2);
                    offset += 3;
                }
                UIPlayerGlobal.TalentPages.Add(page);
            }
            UIPlayerGlobal.UpdateTalents();
        }

        // @4 u8 page, @5 u16 talent id, @7 u8 its new level.
        private void HandlePlayerTalentUpdate()
        {
            UIPlayerGlobal.TalentPages[netMessage.GetInt8(4)][(ushort)netMessage.GetInt16(5)] = netMessage.GetInt8(7);
            UIPlayerGlobal.UpdateTalents();
        }

        // @4 u8 index of the page in use.
        private void HandlePlayerTalentSelected()
        {
            UIPlayerGlobal.SelectedTalentPage = netMessage.GetInt8(GameCommon.commMsgSize);
            UIPlayerGlobal.UpdateTalents();
        }

        // @4 u8 pages the player owns; new pages come empty.
        private void HandlePlayerTalentPageCount()
        {
            byte count = netMessage.GetInt8(GameCommon.commMsgSize);
            while (UIPlayerGlobal.TalentPages.Count < count)
                UIPlayerGlobal.TalentPages.Add(new Dictionary<ushort, byte>());
            UIPlayerGlobal.UpdateTalents();
        }
        #endregion
    }
}
