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
        #region Guild: the guild and its members

        /// <summary>
        /// Layout: result byte, 0 created; any other value is a refusal.
        /// </summary>
        private void HandleCreateGuildResult()
        {
            byte result = netMessage.GetInt8(GameCommon.commMsgSize);
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(result == 0 ? 3200 : 3201));
        }

        /// <summary>
        /// Layout: the guild's new name (19 bytes).
        /// </summary>
        private void HandleChangeName()
        {
            UIGuildGlobal.GuildName = netMessage.GetDelphiStringByUTF8(GameCommon.commMsgSize);
            UIGuildGlobal.UpdateGuildInfo();
        }

        /// <summary>
        /// Layout: the guild's new icon byte.
        /// </summary>
        private void HandleChangeIcon()
        {
            UIGuildGlobal.Icon = netMessage.GetInt8(GameCommon.commMsgSize);
            UIGuildGlobal.UpdateGuildInfo();
        }

        /// <summary>
        /// Layout: the cash a guild operation cost (4 bytes).
        /// </summary>
        private void HandleDecCash()
        {
            UIGuildGlobal.DecCash = netMessage.GetInt32(GameCommon.commMsgSize);
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, String.Format(UIGlobal.GetMessageStr(3202), UIGuildGlobal.DecCash));
        }

        /// <summary>
        /// Layout: count byte, then 24-byte guilds: ID (2), name (19), icon, level, member count.
        /// </summary>
        private void HandleGuildList()
        {
            ReadGuildList();
            UIGuildGlobal.UpdateGuildList();
        }

        /// <summary>
        /// Layout as HandleGuildList; finding no guild shows a notice.
        /// </summary>
        private void HandleSearchGuild()
        {
            if (ReadGuildList() == 0)
            {
                UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(3208));
            }
            UIGuildGlobal.UpdateGuildList();
        }

        // Refills the guild list from the records of HandleGuildList; returns how many came.
        private int ReadGuildList()
        {
            UIGuildGlobal.GuildList.Clear();
            int offset = 0 + GameCommon.commMsgSize;
            int count = netMessage.GetInt8(offset++);
            for (int i = 0; i < count; ++i)
            {
                GuildInfo guild = new GuildInfo();
                guild.GuildID = (ushort)netMessage.GetInt16(offset);
                guild.Name = netMessage.GetDelphiStringByUTF8(offset + 2);
                guild.Icon = netMessage.GetInt8(offset + 21);
                guild.Level = netMessage.GetInt8(offset + 22);
                guild.MemberCount = netMessage.GetInt8(offset + 23);
                UIGuildGlobal.GuildList.Add(guild);
                offset += 24;
            }
            return count;
        }

        /// <summary>
        /// Layout: the player's guild ID (2, 0 for none), its name (19), the player's post byte.
        /// </summary>
        private void HandlePlayerGuildInfo()
        {
            UIGuildGlobal.GuildID = (ushort)netMessage.GetInt16(GameCommon.commMsgSize);
            UIGuildGlobal.GuildName = netMessage.GetDelphiStringByUTF8(GameCommon.commMsgSize + 2);
            UIGuildGlobal.Duty = netMessage.GetInt8(GameCommon.commMsgSize + 21);
            UIGuildGlobal.UpdateGuildInfo();
        }

        /// <summary>
        /// Layout: the own guild's icon byte, level byte, experience (4).
        /// </summary>
        private void HandleGuildInfo()
        {
            UIGuildGlobal.Icon = netMessage.GetInt8(GameCommon.commMsgSize);
            UIGuildGlobal.Level = netMessage.GetInt8(GameCommon.commMsgSize + 1);
            UIGuildGlobal.Exp = netMessage.GetInt32(GameCommon.commMsgSize + 2);
            UIGuildGlobal.UpdateGuildInfo();
        }

        /// <summary>
        /// Layout: the note as SendGuildNote writes it (length byte, then 100 bytes).
        /// </summary>
        private void HandleGuildNote()
        {
            UIGuildGlobal.Note = netMessage.GetDelphiStringByUTF8(GameCommon.commMsgSize);
            UIGuildGlobal.UpdateGuildInfo();
        }

        /// <summary>
        /// Layout: count byte, then 24-byte members: name (19), post byte, contribution (4).
        /// </summary>
        private void HandleGuildMembers()
        {
            UIGuildGlobal.Members.Clear();
            int offset = 0 + GameCommon.commMsgSize;
            int count = netMessage.GetInt8(offset++);
            for (int i = 0; i < count; ++i)
            {
                GuildMember member = new GuildMember();
                member.Name = netMessage.GetDelphiStringByUTF8(offset);
                member.Duty = netMessage.GetInt8(offset + 19);
                member.Contribution = netMessage.GetInt32(offset + 20);
                UIGuildGlobal.Members.Add(member);
                offset += 24;
            }
            UIGuildGlobal.UpdateGuildMembers();
        }

        /// <summary>
        /// Layout: result byte, then the member's name (19); 0 removed, any other value a refusal.
        /// </summary>
        private void HandleKickGuildMemberResult()
        {
            byte result = netMessage.GetInt8(GameCommon.commMsgSize);
            string name = netMessage.GetDelphiStringByUTF8(GameCommon.commMsgSize + 1);
            if (result != 0)
            {
                UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(3204));
                return;
            }
            UIGuildGlobal.Members.RemoveAll(member => member.Name == name);
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, String.Format(UIGlobal.GetMessageStr(3203), name));
            UIGuildGlobal.UpdateGuildMembers();
        }

        /// <summary>
        /// Header only: the player was put out of the guild.
        /// </summary>
        private void HandleKickFromGuild()
        {
            UIGuildGlobal.GuildID = 0;
            UIGuildGlobal.Members.Clear();
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(3205));
            UIGuildGlobal.UpdateGuildInfo();
        }

        /// <summary>
        /// Header only: the player left the guild.
        /// </summary>
        private void HandleLeaveGuild()
        {
            UIGuildGlobal.GuildID = 0;
            UIGuildGlobal.Members.Clear();
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(3206));
            UIGuildGlobal.UpdateGuildInfo();
        }

        /// <summary>
        /// Header only: the player's guild was dismissed.
        /// </summary>
        private void HandleDismissGuild()
        {
            UIGuildGlobal.GuildID = 0;
            UIGuildGlobal.Members.Clear();
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(3207));
            UIGuildGlobal.UpdateGuildInfo();
        }
        #endregion

        #region Guild: applying and inviting

        /// <summary>
        /// Layout: count byte, then the applicants' names (19 each).
        /// </summary>
        private void HandleGuildApplyList()
        {
            UIGuildGlobal.ApplyList.Clear();
            int offset = 0 + GameCommon.commMsgSize;
            int count = netMessage.GetInt8(offset++);
            for (int i = 0; i < count; ++i)
            {
                UIGuildGlobal.ApplyList.Add(netMessage.GetDelphiStringByUTF8(offset));
                offset += 19;
            }
            UIGuildGlobal.UpdateApplyList();
        }

        /// <summary>
        /// Layout: result byte, 0 the application was sent; any other value is a refusal.
        /// </summary>
        private void HandleApplyGuild()
        {
            byte result = netMessage.GetInt8(GameCommon.commMsgSize);
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(result == 0 ? 3209 : 3210));
        }

        /// <summary>
        /// Layout: the name (19) of the applicant whose application was answered.
        /// </summary>
        private void HandleReplyApplyGuild()
        {
            UIGuildGlobal.ApplyList.Remove(netMessage.GetDelphiStringByUTF8(GameCommon.commMsgSize));
            UIGuildGlobal.UpdateApplyList();
        }

        /// <summary>
        /// Layout: the joined guild's ID (2) and name (19).
        /// </summary>
        private void HandleJoinGuild()
        {
            UIGuildGlobal.GuildID = (ushort)netMessage.GetInt16(GameCommon.commMsgSize);
            UIGuildGlobal.GuildName = netMessage.GetDelphiStringByUTF8(GameCommon.commMsgSize + 2);
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, String.Format(UIGlobal.GetMessageStr(3211), UIGuildGlobal.GuildName));
            UIGuildGlobal.UpdateGuildInfo();
        }

        /// <summary>
        /// Layout: guild ID (2), guild name (19), inviter's name (19); the answer goes back by SendReplyInviteGuild.
        /// </summary>
        private void HandleInviteGuild()
        {
            ushort guildID = (ushort)netMessage.GetInt16(GameCommon.commMsgSize);
            string guildName = netMessage.GetDelphiStringByUTF8(GameCommon.commMsgSize + 2);
            string inviter = netMessage.GetDelphiStringByUTF8(GameCommon.commMsgSize + 21);
            UIGlobal.GameShowmessageBarInfo(theMessageType.Ask, String.Format(UIGlobal.GetMessageStr(3212), inviter, guildName),
                delegate (bool accept) { SendReplyInviteGuild(accept ? (byte)1 : (byte)0, guildID); });
        }
        #endregion

        #region Guild: posts and contribution

        /// <summary>
        /// Layout: the player's new post byte.
        /// </summary>
        private void HandleGuildEmploy()
        {
            UIGuildGlobal.Duty = netMessage.GetInt8(GameCommon.commMsgSize);
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(3213));
            UIGuildGlobal.UpdateGuildInfo();
        }

        /// <summary>
        /// Layout: result byte, member's name (19), post byte; 0 gives the member the post, any other value is a refusal.
        /// </summary>
        private void HandleGuildEmployResult()
        {
            byte result = netMessage.GetInt8(GameCommon.commMsgSize);
            string name = netMessage.GetDelphiStringByUTF8(GameCommon.commMsgSize + 1);
            if (result != 0)
            {
                UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(3215));
                return;
            }
            foreach (GuildMember member in UIGuildGlobal.Members)
            {
                if (member.Name == name)
                    member.Duty = netMessage.GetInt8(GameCommon.commMsgSize + 20);
            }
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, String.Format(UIGlobal.GetMessageStr(3214), name));
            UIGuildGlobal.UpdateGuildMembers();
        }

        /// <summary>
        /// Layout: the player's contribution (4).
        /// </summary>
        private void HandleGuildContribution()
        {
            UIGuildGlobal.Contribution = netMessage.GetInt32(GameCommon.commMsgSize);
            UIGuildGlobal.UpdateGuildInfo();
        }

        /// <summary>
        /// Layout: result byte, then the lowest post that may exchange; 0 changed, any other value is a refusal.
        /// </summary>
        private void HandleChangeExcDuty()
        {
            byte result = netMessage.GetInt8(GameCommon.commMsgSize);
            if (result != 0)
            {
                UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(3217));
                return;
            }
            UIGuildGlobal.ExcDuty = netMessage.GetInt8(GameCommon.commMsgSize + 1);
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(3216));
            UIGuildGlobal.UpdateGuildInfo();
        }
        #endregion

        #region Guild: skills and level

        /// <summary>
        /// Layout: result byte, skill ID byte, skill level byte; 0 learned, any other value is a refusal.
        /// </summary>
        private void HandleLearnGuildSkill()
        {
            byte result = netMessage.GetInt8(GameCommon.commMsgSize);
            if (result != 0)
            {
                UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(3219));
                return;
            }
            UIGuildGlobal.Skills[netMessage.GetInt8(GameCommon.commMsgSize + 1)] = netMessage.GetInt8(GameCommon.commMsgSize + 2);
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(3218));
            UIGuildGlobal.UpdateGuildInfo();
        }

        /// <summary>
        /// Layout: the guild's experience (4).
        /// </summary>
        private void HandleGuildExp()
        {
            UIGuildGlobal.Exp = netMessage.GetInt32(GameCommon.commMsgSize);
            UIGuildGlobal.UpdateGuildInfo();
        }

        /// <summary>
        /// Layout: the guild's new level byte.
        /// </summary>
        private void HandleGuildLevel()
        {
            UIGuildGlobal.Level = netMessage.GetInt8(GameCommon.commMsgSize);
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, String.Format(UIGlobal.GetMessageStr(3220), UIGuildGlobal.Level));
            UIGuildGlobal.UpdateGuildInfo();
        }
        #endregion

        #region Guild: lock

        /// <summary>
        /// Header only: the guild is locked.
        /// </summary>
        private void HandleLockGuild()
        {
            UIGuildGlobal.IsLocked = true;
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(3221));
            UIGuildGlobal.UpdateGuildInfo();
        }

        /// <summary>
        /// Header only: the guild is unlocked.
        /// </summary>
        private void HandleUnLockGuild()
        {
            UIGuildGlobal.IsLocked = false;
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(3222));
            UIGuildGlobal.UpdateGuildInfo();
        }

        /// <summary>
        /// Layout: the cash still wanted to unlock the guild (4).
        /// </summary>
        private void HandleUnLockRemain()
        {
            UIGuildGlobal.UnLockRemain = netMessage.GetInt32(GameCommon.commMsgSize);
            UIGuildGlobal.UpdateGuildInfo();
        }

        /// <summary>
        /// Layout: the seconds until the guild unlocks (4).
        /// </summary>
        private void HandleUnLockTime()
        {
            UIGuildGlobal.UnLockTime = netMessage.GetInt32(GameCommon.commMsgSize);
            UIGuildGlobal.UpdateGuildInfo();
        }
        #endregion

        #region Guild: shop and items

        /// <summary>
        /// Layout: type byte, page (2), count byte, then 7-byte items: ID (2), post byte, number left (4).
        /// </summary>
        private void HandleGuildShopItem()
        {
            int offset = 0 + GameCommon.commMsgSize;
            UIGuildGlobal.ShopType = netMessage.GetInt8(offset);
            UIGuildGlobal.ShopPage = (ushort)netMessage.GetInt16(offset + 1);
            int count = netMessage.GetInt8(offset + 3);
            offset += 4;
            UIGuildGlobal.ShopItems.Clear();
            for (int i = 0; i < count; ++i)
            {
                GuildItem item = new GuildItem();
                item.ItemID = (ushort)netMessage.GetInt16(offset);
                item.Post = netMessage.GetInt8(offset + 2);
                item.Num = netMessage.GetInt32(offset + 3);
                UIGuildGlobal.ShopItems.Add(item);
                offset += 7;
            }
            UIGuildGlobal.UpdateGuildShop();
        }

        /// <summary>
        /// Layout: result byte, then the player's contribution left (4); 0 exchanged, any other value is a refusal.
        /// </summary>
        private void HandleExcGuildShopItem()
        {
            byte result = netMessage.GetInt8(GameCommon.commMsgSize);
            if (result != 0)
            {
                UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(3224));
                return;
            }
            UIGuildGlobal.Contribution = netMessage.GetInt32(GameCommon.commMsgSize + 1);
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(3223));
            UIGuildGlobal.UpdateGuildInfo();
        }

        /// <summary>
        /// Layout: result byte, 0 the item was activated; any other value is a refusal.
        /// </summary>
        private void HandleActGuildItem()
        {
            byte result = netMessage.GetInt8(GameCommon.commMsgSize);
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(result == 0 ? 3225 : 3226));
        }
        #endregion

        #region Guild: news

        /// <summary>
        /// Layout: count byte, then 24-byte news: time (4), type byte, member's name (19).
        /// </summary>
        private void HandleGuildNews()
        {
            UIGuildGlobal.News.Clear();
            int offset = 0 + GameCommon.commMsgSize;
            int count = netMessage.GetInt8(offset++);
            for (int i = 0; i < count; ++i)
            {
                GuildNews news = new GuildNews();
                news.Time = netMessage.GetInt32(offset);
                news.Type = netMessage.GetInt8(offset + 4);
                news.Name = netMessage.GetDelphiStringByUTF8(offset + 5);
                UIGuildGlobal.News.Add(news);
                offset += 24;
            }
            UIGuildGlobal.UpdateGuildNews();
        }
        #endregion
    }
}
