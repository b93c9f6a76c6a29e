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
        #region Mail

        // A mail record: u32 mail id, sender (19), title (25, as room names), i32 gold attached.
        private MailInfo ReadMailInfo(int offset)
        {
            MailInfo mail = new MailInfo();
            mail.MailID = (uint)netMessage.GetInt32(offset);
            mail.Sender = netMessage.GetDelphiStringByUTF8(offset + 4);
            mail.Title = netMessage.GetDelphiStringByUTF8(offset + 23);
            mail.Gold = netMessage.GetInt32(offset + 48);
            return mail;
        }

        // @4 count, then the mail records (52 bytes each).
        private void HandleMailList()
        {
            UIMailGlobal.MailList.Clear();
            int count = netMessage.GetInt8(GameCommon.commMsgSize);
            for (int i = 0; i < count; i++)
                UIMailGlobal.MailList.Add(ReadMailInfo(GameCommon.commMsgSize + 1 + i * 52));
            UIMailGlobal.GameUpdateMailList();
        }

        // @4 u32 mail id: its attachment is taken (the gold itself arrives by its own message).
        private void HandleGetMailReward()
        {
            MailInfo mail = UIMailGlobal.FindMail((uint)netMessage.GetInt32(GameCommon.commMsgSize));
            if (mail != null)
                mail.Gold = 0;
            UIMailGlobal.GameUpdateMailList();
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(3155));
        }

        // @4 one mail record; the red point shows until the mail screen clears it.
        private void HandleNewMail()
        {
            UIMailGlobal.MailList.Add(ReadMailInfo(GameCommon.commMsgSize));
            UIMailGlobal.HasNewMail = true;
            UIMailGlobal.GameUpdateMailList();
        }

        // @4 u32 id of the mail removed.
        private void HandleDeleteMail()
        {
            UIMailGlobal.MailList.Remove(UIMailGlobal.FindMail((uint)netMessage.GetInt32(GameCommon.commMsgSize)));
            UIMailGlobal.GameUpdateMailList();
        }

        // @4 u32 mail id, then the mail's text to the end of the packet.
        private void HandleReceiveMail()
        {
            int offset = GameCommon.commMsgSize + 4;
            MailInfo mail = UIMailGlobal.FindMail((uint)netMessage.GetInt32(GameCommon.commMsgSize));
            if (mail != null)
                mail.Content = netMessage.GetString(offset, netMessage.msgSize() - offset);
            UIMailGlobal.GameUpdateMailList();
        }
        #endregion

        #region Rank and match history

        // @4 count, then per place a name (19) and an i32 value, best first.
        private void HandleTopRank()
        {
            UIRankGlobal.RankList.Clear();
            int count = netMessage.GetInt8(GameCommon.commMsgSize);
            int offset = GameCommon.commMsgSize + 1;
            for (int i = 0; i < count; i++)
            {
                RankInfo rank = new RankInfo();
                rank.Name = netMessage.GetDelphiStringByUTF8(offset);
                rank.Value = netMessage.GetInt32(offset + 19);
                UIRankGlobal.RankList.Add(rank);
                offset += 23;
            }
            UIRankGlobal.GameUpdateRankList();
        }

        // @4 count, then per game a map id byte, a u16 hero id and a result byte (1 won), latest first.
        private void HandleMapHistory()
        {
            UIRankGlobal.MapHistoryList.Clear();
            int count = netMessage.GetInt8(GameCommon.commMsgSize);
            int offset = GameCommon.commMsgSize + 1;
            for (int i = 0; i < count; i++)
            {
                MapHistoryInfo game = new MapHistoryInfo();
                game.MapID = netMessage.GetInt8(offset);
                game.HeroID = (ushort)netMessage.GetInt16(offset + 1);
                game.IsWin = netMessage.GetInt8(offset + 3) == 1;
                UIRankGlobal.MapHistoryList.Add(game);
                offset += 4;
            }
            UIRankGlobal.GameUpdateMapHistory();
        }
        #endregion
    }
}
