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
    }
}
