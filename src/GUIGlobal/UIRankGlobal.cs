/*
 * Holds the two lists the rank screens read, plus two callbacks that tell them to redraw. Filling
 * a list raises nothing by itself, so a screen sees new entries only after GameUpdateRankList or
 * GameUpdateMapHistory is called.
 */
using System.Collections.Generic;
using TyBase;

namespace GUIGlobal
{
    // The leaderboard and the match history.
    public static class UIRankGlobal
    {
        // Best first.
        public static List<RankInfo> RankList = new List<RankInfo>();
        // Latest first.
        public static List<MapHistoryInfo> MapHistoryList = new List<MapHistoryInfo>();

        public static NormalEvent OnUpdateRankList;
        public static void GameUpdateRankList()
        {
            if (OnUpdateRankList != null)
                OnUpdateRankList();
        }

        public static NormalEvent OnUpdateMapHistory;
        public static void GameUpdateMapHistory()
        {
            if (OnUpdateMapHistory != null)
                OnUpdateMapHistory();
        }
    }
}
