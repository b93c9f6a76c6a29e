using System.Collections.Generic;
using TyBase;

namespace GUIGlobal
{
    // The local player: titles, invitations, heroes and where the player is.
    public static class UIPlayerGlobal
    {
        public static List<byte> OwnTitleIDList = new List<byte>();
        public static List<TitleInfo> GetTitle = new List<TitleInfo>();
        public static int InviteCash;
        public static string InviteCode;
        public static int InviteGold;
        public static string InviterName;
        public static PlayerState MainPlayerState;
        public static Dictionary<int, HeroBriefInfo> AllTYHeroList = new Dictionary<int, HeroBriefInfo>();
        public static Dictionary<int, HeroBriefInfo> TheOwnHeroList = new Dictionary<int, HeroBriefInfo>();
        // Times the player shared the game.
        public static byte ShareCount;
        // Bag: count by item id (items.csv); bit N of OnceItemFlags is set once one-time item or feature N is used.
        public static Dictionary<ushort, int> BagItems = new Dictionary<ushort, int>();
        public static uint OnceItemFlags;
        // Magic stones: count by stone id; the slates and the index of the slate in use.
        public static Dictionary<ushort, int> MagicStones = new Dictionary<ushort, int>();
        public static List<MagicSlate> MagicSlates = new List<MagicSlate>();
        public static byte SelectedMagicSlate;
        // Talent pages: level by talent id (talents.csv); the index of the page in use.
        public static List<Dictionary<ushort, byte>> TalentPages = new List<Dictionary<ushort, byte>>();
        public static byte SelectedTalentPage;
        // Tasks: progress by task id (tasks.csv); the tasks the player locked.
        public static Dictionary<ushort, ushort> Tasks = new Dictionary<ushort, ushort>();
        public static List<ushort> LockedTasks = new List<ushort>();
        // Lottery: the prizes' item ids, the item of the last draw and the draws the player holds.
        public static List<ushort> LotteryItems = new List<ushort>();
        public static ushort LotteryAward;
        public static int LotteryCount;
        // Activities: a bit an activity that is on (bit 0 is activity 0), the progress by activity id.
        public static int ActivelyFlag;
        public static Dictionary<byte, int> ActivelyInfo = new Dictionary<byte, int>();
        // Boosts: seconds and games left of double gold and double exp, minutes to the next first-win bonus.
        public static int DoubleGoldTime;
        public static int DoubleGoldCount;
        public static int DoubleExpTime;
        public static int DoubleExpCount;
        public static int FirstWinMinute;

        public static NormalEvent OnShowGetTitle;
        public static void GuiOnShowGetTitle()
        {
            if (OnShowGetTitle != null)
                OnShowGetTitle();
        }

        public static NormalEvent OnUpdateUseTitle;
        public static void UpdateUseTitle()
        {
            if (OnUpdateUseTitle != null)
                OnUpdateUseTitle();
        }

        public static NormalEvent OnUpdateSpreadInfo;
        public static void UpdateSpreadInfo()
        {
            if (OnUpdateSpreadInfo != null)
                OnUpdateSpreadInfo();
        }

        public static NormalEvent OnUpdatePlayerGold;
        public static void UpdatePlayerGold()
        {
            if (OnUpdatePlayerGold != null)
                OnUpdatePlayerGold();
        }

        // GameGloble.PlayerInfo's profile changed: name, head, level, exp, gold, id or punishment.
        public static NormalEvent OnUpdatePlayerInfo;
        public static void UpdatePlayerInfo()
        {
            if (OnUpdatePlayerInfo != null)
                OnUpdatePlayerInfo();
        }

        public static NormalEvent OnUpdateBag;
        public static void UpdateBag()
        {
            if (OnUpdateBag != null)
                OnUpdateBag();
        }

        public static NormalEvent OnUpdateMagicStone;
        public static void UpdateMagicStone()
        {
            if (OnUpdateMagicStone != null)
                OnUpdateMagicStone();
        }

        public static NormalEvent OnUpdateTalents;
        public static void UpdateTalents()
        {
            if (OnUpdateTalents != null)
                OnUpdateTalents();
        }

        public static NormalEvent OnUpdateTasks;
        public static void UpdateTasks()
        {
            if (OnUpdateTasks != null)
                OnUpdateTasks();
        }

        public static NormalEvent OnUpdateLottery;
        public static void UpdateLottery()
        {
            if (OnUpdateLottery != null)
                OnUpdateLottery();
        }

        public static NormalEvent OnShowLotteryAward;
        public static void ShowLotteryAward()
        {
            if (OnShowLotteryAward != null)
                OnShowLotteryAward();
        }

        public static NormalEvent OnUpdateActively;
        public static void UpdateActively()
        {
            if (OnUpdateActively != null)
                OnUpdateActively();
        }

        public static NormalEvent OnUpdateBoosts;
        public static void UpdateBoosts()
        {
            if (OnUpdateBoosts != null)
                OnUpdateBoosts();
        }
    }
}
