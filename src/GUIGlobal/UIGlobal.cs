/*
 * Static fields hold what the network side writes and the screens read: battle results, scores,
 * player tables, cooldowns, the room list, and league and hall settings. Screens subscribe by
 * assigning the static On… delegates. The network side calls the matching method, which raises the
 * delegate only when one is assigned. Writing a field notifies nobody, so a screen learns of a
 * change only when the matching method is called. The message table is loaded from CSV through
 * FileLoader and read with GetMessageStr.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TyBase;
using GameUI;

namespace GUIGlobal
{
    // State the screens share, the message bar and its texts, and the calls into the fight screens.
    public static class UIGlobal
    {
        // The fight chat.
        public static class UIRoomGlobal
        {
            /// <summary>
            /// UIGlobal.UIRoomGlobal is a separate type from the top-level GUIGlobal.UIRoomGlobal.
            /// Inside UIGlobal, the short name UIRoomGlobal resolves to this nested class, so code
            /// here never reaches the room state of the other one by that name.
            /// </summary>
            public static List<string> ChatInfo = new List<string>();
        }

        public static string Version = string.Empty;
        /// <summary>
        /// HandleChangeGate and a failed HandleLoginVerify both set this to true.
        /// </summary>
        public static bool UIEnable;
        /// <summary>
        /// HandlePlayerQueueOrder skips its queue notice while this is true.
        /// </summary>
        public static bool ShowingMessageBar;
        public static bool IsMatching;
        public static bool IsJudge;
        public static bool IfOurWin;
        // Gold and exp the own player has earned in the battle, for the end screen.
        public static int EndGold;
        public static int EndExp;
        public static bool IsHookWarning;
        public static byte MapID;
        // Countdown of the battle in seconds; -1 before the battle has begun.
        public static int GameTime;
        public static int MyScore;
        public static int OtherScore;
        public static int sendTargetType;

        // Players by 0-based seat, and the same players in screen order: the own camp first.
        public static AllPlayersInfo[] allPlayerInfo = new AllPlayersInfo[UIGloble.PLAYERS_MAX_COUNT];
        public static AllPlayersInfo[] allPlayerInfoUI = new AllPlayersInfo[UIGloble.PLAYERS_MAX_COUNT];
        /// <summary>
        /// Cooldowns are held twice: by string key for lookup, and as a list for walking in order.
        /// Code that adds or removes one has to update both.
        /// </summary>
        public static Dictionary<string, CDTime> CDTimes = new Dictionary<string, CDTime>();
        public static List<CDTime> CDTimeList = new List<CDTime>();
        public static CDTime MainActorReviveTime;
        public static List<KillInfo> FightingKillInfoTempList = new List<KillInfo>();
        public static List<RoomListNode> roomList = new List<RoomListNode>();
        public static Dictionary<int, HeroInfo> AllTYHeroInfo = new Dictionary<int, HeroInfo>();
        public static SurrenderInfo surrenderInfo = new SurrenderInfo();
        public static PublicUI PublicUI = new PublicUI();

        // League hours: the levels allowed, the times of day and the weekdays (bit 7 first).
        public static byte[] LeagueLvLimite = new byte[2];
        public static short[] LeagueTimeLimite = new short[2];
        public static bool[] LeagueWeekLimite = new bool[7];

        // Hall: a bit a feature that is closed (bit 0 is feature 0), and the official activity's text.
        public static int HallCloseFlag;
        public static string HallActivityInfo = string.Empty;

        // Screens set these while they are open.
        public static UIFm uiFm;
        public static MapUI mapUI;
        public static FightingMainMenu fightingMainMenu;
        public static HallControl theHallControl;
        public static HealthBarManager healthBarManager;

        /// <summary>
        /// Filled only by LoadFromString, so GetMessageStr returns empty text for every ID until
        /// the file has been loaded.
        /// </summary>
        private static Dictionary<int, string> messages = new Dictionary<int, string>();

        #region Reading the CSV file
        public static void PrepareLoadFromFile(string FileName)
        {
            // FileLoader receives LoadFromString as the callback that gets the file's text.
            FileLoader.PrepareLoadFile(FileName, LoadFromString);
        }

        // Columns are ID and text; row 0 is the header. A reload replaces the table.
        public static void LoadFromString(string Src)
        {
            string[][] table = CSVUtil.SplitCSV(Src);
            // Cleared before filling, so IDs missing from the new text disappear. If a row throws,
            // the table keeps only the rows read before it.
            messages.Clear();
            for (int row = 1; row < table.Length; row++)
            {
                // int.Parse throws FormatException on an ID that is not an integer, and a row with
                // only one field throws IndexOutOfRangeException. On a duplicate ID the later row
                // wins, because the indexer overwrites.
                messages[int.Parse(table[row][0])] = table[row][1];
            }
        }
        #endregion

        // The message text of an ID; empty for an ID the table does not hold.
        public static string GetMessageStr(int id)
        {
            string text;
            // A missing ID gives string.Empty rather than null or an exception, so a caller that
            // formats it gets empty text.
            if (messages.TryGetValue(id, out text))
                return text;
            return string.Empty;
        }

        // A player by the 1-based seat the server sends; null for any other number.
        public static AllPlayersInfo GetAllPlayersInfo(int playerID)
        {
            // Seats from the server start at 1, so seat 1 reads index 0 and seat PLAYERS_MAX_COUNT
            // reads the last slot. Seat 0, negative seats and seats past the end give null, and so
            // does an in-range slot never filled.
            if (playerID > 0 && playerID <= allPlayerInfo.Length)
                return allPlayerInfo[playerID - 1];
            return null;
        }

        /// <summary>
        /// Arguments are the kind of bar, its text, and an optional answer callback.
        /// </summary>
        public static Action<theMessageType, string, Action<bool>> OnShowmessageBarInfo;
        // Shows the message bar; onReturn takes the answer to an Ask.
        public static void GameShowmessageBarInfo(theMessageType type, string message, Action<bool> onReturn = null)
        {
            // Logged even when no screen listens, so the text reaches the log before any UI
            // exists.
            Debug.Log(message);
            // onReturn is passed on untouched. While no callback is assigned nothing runs, so an
            // Ask raised then never gets an answer; HandleLoginVerify's version question is one
            // such case.
            if (OnShowmessageBarInfo != null)
                OnShowmessageBarInfo(type, message, onReturn);
        }

        /// <summary>
        /// As with every forwarder here, the null check makes the call a no-op until a screen
        /// assigns the field. Assigning with = replaces an earlier handler, while += keeps both,
        /// since delegates are multicast.
        /// </summary>
        public static NormalEvent OnUpdateHallCloseFlag;
        public static void UpdateHallCloseFlag()
        {
            if (OnUpdateHallCloseFlag != null)
                OnUpdateHallCloseFlag();
        }

        public static NormalEvent OnShowHallActivityInfo;
        public static void ShowHallActivityInfo()
        {
            if (OnShowHallActivityInfo != null)
                OnShowHallActivityInfo();
        }

        public static NormalEvent OnCloseRoundLoad;
        /// <summary>
        /// HandleLoginVerify calls this at the end of every verify result except the early
        /// caps-test return.
        /// </summary>
        public static void CloseRoundLoad()
        {
            if (OnCloseRoundLoad != null)
                OnCloseRoundLoad();
        }

        public static NormalEvent OnShowRoundLoad;
        public static void GameShowRoundLoad()
        {
            if (OnShowRoundLoad != null)
                OnShowRoundLoad();
        }

        public static Action<float> OnShowLoadRate;
        /// <summary>
        /// rate is forwarded unchanged; nothing here checks its range.
        /// </summary>
        public static void GameShowLoadRate(float rate)
        {
            if (OnShowLoadRate != null)
                OnShowLoadRate(rate);
        }

        public static NormalEvent OnLoadEnd;
        public static void GameLoadEnd()
        {
            if (OnLoadEnd != null)
                OnLoadEnd();
        }

        public static NormalEvent OnCloseRollMessage;
        public static void GameCloseRollMessage()
        {
            if (OnCloseRollMessage != null)
                OnCloseRollMessage();
        }

        public static NormalEvent OnUpdateLoadMyBattleArrayInfo;
        public static void GameUpdateLoadMyBattleArrayInfo()
        {
            if (OnUpdateLoadMyBattleArrayInfo != null)
                OnUpdateLoadMyBattleArrayInfo();
        }

        public static NormalEvent OnUpdateLoadOtherBattleArrayInfo;
        public static void GameUpdateLoadOtherBattleArrayInfo()
        {
            if (OnUpdateLoadOtherBattleArrayInfo != null)
                OnUpdateLoadOtherBattleArrayInfo();
        }

        public static NormalEvent OnRefreshArmyStaticDate;
        public static void GameRefreshArmyStaticDate()
        {
            if (OnRefreshArmyStaticDate != null)
                OnRefreshArmyStaticDate();
        }

        public static NormalEvent OnRefreshRoomListInfo;
        public static void GameRefreshRoomListInfo()
        {
            if (OnRefreshRoomListInfo != null)
                OnRefreshRoomListInfo();
        }

        /// <summary>
        /// Tells screens to redraw the countdown held in GameTime.
        /// </summary>
        public static NormalEvent OnRefreshGameTime;
        public static void GameRefreshGameTime()
        {
            if (OnRefreshGameTime != null)
                OnRefreshGameTime();
        }

        /// <summary>
        /// Tells screens to redraw MyScore and OtherScore after they change.
        /// </summary>
        public static NormalEvent OnRefreshScoreInfo;
        public static void GameRefreshScoreInfo()
        {
            if (OnRefreshScoreInfo != null)
                OnRefreshScoreInfo();
        }

        /// <summary>
        /// The show flag is passed on as given; whether to read MainActorReviveTime is left to the
        /// handler.
        /// </summary>
        public static Action<bool> OnRefreshPlayerReviveTime;
        public static void GameRefreshPlayerReviveTime(bool show)
        {
            if (OnRefreshPlayerReviveTime != null)
                OnRefreshPlayerReviveTime(show);
        }

        public static NormalEvent OnRefreshFightingStatistics;
        public static void GameRefreshFightingStatistics()
        {
            if (OnRefreshFightingStatistics != null)
                OnRefreshFightingStatistics();
        }

        public static NormalEvent OnRefreshFightingChatInfo;
        public static void GameRefreshFightingChatInfo()
        {
            if (OnRefreshFightingChatInfo != null)
                OnRefreshFightingChatInfo();
        }

        /// <summary>
        /// objID is forwarded unchanged to whichever screen removes the mark.
        /// </summary>
        public static IntEvent OnRemoveMinMap;
        public static void GameRemoveMinMap(int objID)
        {
            if (OnRemoveMinMap != null)
                OnRemoveMinMap(objID);
        }

        /// <summary>
        /// The label and a world-space Vector3 are forwarded together in this order.
        /// </summary>
        public static Action<MapLab, Vector3> OnUpdateMapLab;
        public static void GameUpdateMapLab(MapLab lab, Vector3 pos)
        {
            if (OnUpdateMapLab != null)
                OnUpdateMapLab(lab, pos);
        }

        public static NormalEvent OnUpdateVoteInfo;
        public static void GameUpdateVoteInfo()
        {
            if (OnUpdateVoteInfo != null)
                OnUpdateVoteInfo();
        }

        public static Action<bool> OnSetAgreeRefuseActive;
        public static void SetAgreeRefuseActive(bool active)
        {
            if (OnSetAgreeRefuseActive != null)
                OnSetAgreeRefuseActive(active);
        }

        public static Action<bool> OnSetSurrenderActive;
        public static void SetSurrenderActive(bool active)
        {
            if (OnSetSurrenderActive != null)
                OnSetSurrenderActive(active);
        }

        public static Action<bool> OnSetSuspendNotice;
        /// <summary>
        /// paused is forwarded unchanged.
        /// </summary>
        public static void GameSetSuspendNotice(bool paused)
        {
            if (OnSetSuspendNotice != null)
                OnSetSuspendNotice(paused);
        }

        // type 0 announces a pause, 1 the end of a pause.
        public static Action<bool, int> OnSuspendGame;
        public static void SuspendGame(bool flag, int type)
        {
            if (OnSuspendGame != null)
                OnSuspendGame(flag, type);
        }

        public static NormalEvent OnForbiddenInput;
        public static void ForbiddenInput()
        {
            if (OnForbiddenInput != null)
                OnForbiddenInput();
        }

        /// <summary>
        /// One call asks the assigned screen to close all fight screens; nothing here closes them
        /// itself.
        /// </summary>
        public static NormalEvent OnCloseFightingAllUI;
        public static void CloseFightingAllUI()
        {
            if (OnCloseFightingAllUI != null)
                OnCloseFightingAllUI();
        }

        public static NormalEvent OnRefreshFightEnd;
        public static void GameRefreshFightEnd()
        {
            if (OnRefreshFightEnd != null)
                OnRefreshFightEnd();
        }
    }
}
