/*
 * Holds the UI text table, loaded from CSV just as UIGlobal loads its messages. Display strings
 * are built by adding an offset to a base ID and formatting the text looked up. A missing ID
 * always gives empty text, so a bad offset shows blank text rather than throwing. The rest are
 * forwarders, each raising its static callback when one is assigned and doing nothing otherwise.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TyBase;
using Game;

namespace GUIGlobal
{
    // Screen texts, and the calls into the room, league and fight screens.
    public static class UIService
    {
        // IDs in the UI text table of the texts built here.
        private const int MapTypeTxtID = 110;       // + map type: 1 is 5v5, 2 is 3v3
        private const int GameModeTxtID = 120;      // + game mode: 0 is a normal game
        private const int ChannelTxtID = 130;       // + channel: map, team, all, watch
        private const int ShortchatTxtID = 140;     // + shortcut chat type
        /// <summary>
        /// This one takes no offset; its text is a format string that receives color, hero name and
        /// kill count as {0}, {1} and {2}.
        /// </summary>
        private const int KillTitleTxtID = 150;

        /// <summary>
        /// Separate from UIGlobal's message table, so the same ID can name different texts in the
        /// two tables.
        /// </summary>
        private static Dictionary<int, string> texts = new Dictionary<int, string>();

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
            // Cleared first, so a reload drops IDs the new text lacks. If a later row throws, only
            // the rows read before it remain.
            texts.Clear();
            for (int row = 1; row < table.Length; row++)
            {
                // int.Parse throws on an ID that is not an integer, and a one-field row throws
                // IndexOutOfRangeException. On a duplicate ID the later row wins, unlike DBATitle,
                // where the first row wins.
                texts[int.Parse(table[row][0])] = table[row][1];
            }
        }
        #endregion

        // The UI text of an ID; empty for an ID the table does not hold.
        public static string GetUITxt(int id)
        {
            string text;
            // A missing ID gives string.Empty, never null.
            if (texts.TryGetValue(id, out text))
                return text;
            return string.Empty;
        }

        // The mode of a game with the team size of its map, e.g. "Normal game 5v5".
        public static string GetGameModeTxt(int mode, byte mapID)
        {
            // For mode 0 on a map of type 1, text 111 fills {0} of text 120. For a map MapList
            // does not find, {0} is filled with empty text. If text 120 is missing, the whole
            // result is empty.
            TyMap map = MapList.FindMap(mapID);
            string teamSize = map != null ? GetUITxt(MapTypeTxtID + map.Type) : string.Empty;
            return string.Format(GetUITxt(GameModeTxtID + mode), teamSize);
        }

        // A chat line with the name of its channel in front.
        public static string TxtAddChannel(string text, SCType channel)
        {
            // For example, SC_MapTeam gives text 131. Any channel not listed, including the plain
            // map channel, falls to text 130.
            int id;
            switch (channel)
            {
                case SCType.SC_MapTeam:
                    id = ChannelTxtID + 1;
                    break;
                case SCType.SC_MapWord:
                    id = ChannelTxtID + 2;
                    break;
                case SCType.SC_View:
                    id = ChannelTxtID + 3;
                    break;
                default:
                    id = ChannelTxtID;
                    break;
            }
            // A space always separates the channel name from the line, even when the name is
            // empty.
            return GetUITxt(id) + " " + text;
        }

        // The phrase of a shortcut chat button.
        public static string GetShortchatString(byte chatType)
        {
            // For example, chatType 3 reads text 143. A type past the table's entries gives empty
            // text.
            return GetUITxt(ShortchatTxtID + chatType);
        }

        // The kill list's line for a streak: green for a hero of the own camp, red for the other.
        public static string GetTitleText(string heroName, byte killCount, int side)
        {
            // Only an exact match with the own actor's camp number gives the first color; every
            // other side value gives the second.
            string color = side == GameGloble.ActorData.Camp ? "[08E103]" : "[F23530]";
            return string.Format(GetUITxt(KillTitleTxtID), color, heroName, killCount);
        }

        // The longest start of text whose UTF-8 form takes at most maxBytes bytes; no character is cut.
        public static string GetLengthUTFString(string text, int maxBytes)
        {
            // The text is walked one code point at a time, adding each one's UTF-8 size until the
            // next would pass maxBytes. For example, "a€" followed by one astral character with
            // maxBytes 5: 'a' takes 1 byte, '€' 3 (total 4), and the astral pair would make 8, so
            // the result is "a€". A maxBytes of 0 or less gives an empty string.
            char[] chars = text.ToCharArray();
            int bytes = 0;
            int length = 0;
            while (length < chars.Length)
            {
                // IsSurrogatePair looks at the characters at length and length+1, and returns
                // false at the last character. A lone surrogate therefore counts as one character,
                // and UTF8 encoding counts it as the 3-byte replacement character.
                int count = char.IsSurrogatePair(text, length) ? 2 : 1;
                int size = Encoding.UTF8.GetByteCount(chars, length, count);
                // The check runs before adding, so the byte total never passes maxBytes and a pair
                // is never split.
                if (bytes + size > maxBytes)
                    break;
                bytes += size;
                length += count;
            }
            return text.Substring(0, length);
        }

        public static NormalEvent OnLoadRoom;
        public static void LoadRoom()
        {
            if (OnLoadRoom != null)
                OnLoadRoom();
        }

        public static Action<theMessageType, string> OnShowLocalMessage;
        /// <summary>
        /// Both values are forwarded unchanged.
        /// </summary>
        public static void ShowLocalMessage(theMessageType type, string message)
        {
            if (OnShowLocalMessage != null)
                OnShowLocalMessage(type, message);
        }

        public static Action<byte, byte> OnSelectRoomSummonSkills;
        /// <summary>
        /// The two skill bytes go to the screen in the order given.
        /// </summary>
        public static void SelectRoomSummonSkills(byte skill1, byte skill2)
        {
            if (OnSelectRoomSummonSkills != null)
                OnSelectRoomSummonSkills(skill1, skill2);
        }

        public static NormalEvent OnInitializeSkillCD;
        public static void InitializeSkillCD()
        {
            if (OnInitializeSkillCD != null)
                OnInitializeSkillCD();
        }

        public static NormalEvent OnReadyAllPlayerLoadDate;
        public static void ReadyAllPlayerLoadDate()
        {
            if (OnReadyAllPlayerLoadDate != null)
                OnReadyAllPlayerLoadDate();
        }

        public static NormalEvent OnReadyStateColumn;
        public static void ReadyStateColumn()
        {
            if (OnReadyStateColumn != null)
                OnReadyStateColumn();
        }

        public static IntEvent OnUpdateStateColumnDie;
        /// <summary>
        /// objID is forwarded unchanged.
        /// </summary>
        public static void UpdateStateColumnDie(int objID)
        {
            if (OnUpdateStateColumnDie != null)
                OnUpdateStateColumnDie(objID);
        }

        public static Action<int, bool> OnUpdateStateColumnOnline;
        /// <summary>
        /// The object ID and its online flag are forwarded together.
        /// </summary>
        public static void UpdateStateColumnOnline(int objID, bool online)
        {
            if (OnUpdateStateColumnOnline != null)
                OnUpdateStateColumnOnline(objID, online);
        }

        public static Action<string, byte, byte, byte> OnMapHint;
        /// <summary>
        /// The name, hint type and byte map coordinates reach the screen unchanged.
        /// </summary>
        public static void MapHint(string name, byte hintType, byte x, byte y)
        {
            if (OnMapHint != null)
                OnMapHint(name, hintType, x, y);
        }

        #region League
        public static NormalEvent OnLeagueInfos;
        public static void LeagueInfos()
        {
            if (OnLeagueInfos != null)
                OnLeagueInfos();
        }

        public static NormalEvent OnLeagueClose;
        public static void LeagueClose()
        {
            if (OnLeagueClose != null)
                OnLeagueClose();
        }

        public static NormalEvent OnLeagueMatchExpand;
        public static void LeagueMatchExpand()
        {
            if (OnLeagueMatchExpand != null)
                OnLeagueMatchExpand();
        }

        public static Action<byte, byte> OnLeagueVerifyRet;
        /// <summary>
        /// Each league forwarder passes its level and sub-level bytes unchanged to the assigned
        /// screen.
        /// </summary>
        public static void LeagueVerifyRet(byte level, byte subLevel)
        {
            if (OnLeagueVerifyRet != null)
                OnLeagueVerifyRet(level, subLevel);
        }

        public static Action<byte, byte> OnLeagueLevelDown;
        public static void LeagueLevelDown(byte level, byte subLevel)
        {
            if (OnLeagueLevelDown != null)
                OnLeagueLevelDown(level, subLevel);
        }

        public static Action<byte, byte, byte> OnLeagueLevelUpStart;
        /// <summary>
        /// tailScore arrives as a third byte after level and sub-level.
        /// </summary>
        public static void LeagueLevelUpStart(byte level, byte subLevel, byte tailScore)
        {
            if (OnLeagueLevelUpStart != null)
                OnLeagueLevelUpStart(level, subLevel, tailScore);
        }

        public static Action<byte, byte> OnLeagueLevelUpSCC;
        public static void LeagueLevelUpSCC(byte level, byte subLevel)
        {
            if (OnLeagueLevelUpSCC != null)
                OnLeagueLevelUpSCC(level, subLevel);
        }

        public static Action<byte, byte> OnLeagueLevelUpFail;
        public static void LeagueLevelUpFail(byte level, byte subLevel)
        {
            if (OnLeagueLevelUpFail != null)
                OnLeagueLevelUpFail(level, subLevel);
        }

        public static Action<ushort> OnLeagueLevelLimit;
        /// <summary>
        /// waitTime is an unsigned 16-bit value, so at most 65535.
        /// </summary>
        public static void LeagueLevelLimit(ushort waitTime)
        {
            if (OnLeagueLevelLimit != null)
                OnLeagueLevelLimit(waitTime);
        }
        #endregion
    }
}
