using System.Collections.Generic;
using TyBase;

namespace GUIGlobal
{
    // The guild: the player's own guild, its members, applicants, shop and news, and the guild list.
    public static class UIGuildGlobal
    {
        // The player's own guild; GuildID is 0 while the player is in none.
        public static ushort GuildID;
        public static string GuildName;
        public static byte Icon;
        public static byte Level;
        public static int Exp;
        public static string Note;
        // The player's post in the guild and contribution to it.
        public static byte Duty;
        public static int Contribution;
        // The lowest post that may exchange goods in the guild shop.
        public static byte ExcDuty;
        // Learned guild skills: skill ID to level.
        public static Dictionary<byte, byte> Skills = new Dictionary<byte, byte>();
        public static bool IsLocked;
        // Cash still wanted to unlock the guild, and seconds until it unlocks.
        public static int UnLockRemain;
        public static int UnLockTime;
        // Cash paid for the last guild operation.
        public static int DecCash;

        public static List<GuildMember> Members = new List<GuildMember>();
        // Names of the players who ask to join.
        public static List<string> ApplyList = new List<string>();
        // A page of the guild list, or the guilds a search found.
        public static List<GuildInfo> GuildList = new List<GuildInfo>();
        // The guild shop page shown.
        public static byte ShopType;
        public static ushort ShopPage;
        public static List<GuildItem> ShopItems = new List<GuildItem>();
        public static List<GuildNews> News = new List<GuildNews>();

        public static NormalEvent OnUpdateGuildInfo;
        public static void UpdateGuildInfo()
        {
            if (OnUpdateGuildInfo != null)
                OnUpdateGuildInfo();
        }

        public static NormalEvent OnUpdateGuildList;
        public static void UpdateGuildList()
        {
            if (OnUpdateGuildList != null)
                OnUpdateGuildList();
        }

        public static NormalEvent OnUpdateGuildMembers;
        public static void UpdateGuildMembers()
        {
            if (OnUpdateGuildMembers != null)
                OnUpdateGuildMembers();
        }

        public static NormalEvent OnUpdateApplyList;
        public static void UpdateApplyList()
        {
            if (OnUpdateApplyList != null)
                OnUpdateApplyList();
        }

        public static NormalEvent OnUpdateGuildShop;
        public static void UpdateGuildShop()
        {
            if (OnUpdateGuildShop != null)
                OnUpdateGuildShop();
        }

        public static NormalEvent OnUpdateGuildNews;
        public static void UpdateGuildNews()
        {
            if (OnUpdateGuildNews != null)
                OnUpdateGuildNews();
        }
    }
}
