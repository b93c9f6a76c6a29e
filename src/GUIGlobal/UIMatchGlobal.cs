/*
 * Static lobby state plus three forwarders. Each Game… method raises its callback only when a
 * screen has assigned one. Writing TeamMembers, MatchingType or MatchingCount notifies no screen;
 * only the forwarders do.
 */
using System;
using System.Collections.Generic;
using TyBase;

namespace GUIGlobal
{
    // The lobby's room list and team.
    public static class UIMatchGlobal
    {
        /// <summary>
        /// Unsigned 16-bit values, so they range from 0 to 65535.
        /// </summary>
        public static ushort RoomListIndex;
        public static ushort RoomTotalCount;
        // The team's members; the matching type asked for and the players gathered so far.
        public static List<string> TeamMembers = new List<string>();
        public static byte MatchingType;
        public static byte MatchingCount;

        /// <summary>
        /// The sender's name and the text arrive as separate arguments, in that order.
        /// </summary>
        public static Action<string, string> OnUpdateTeamChat;
        public static void GameUpdateTeamChat(string name, string message)
        {
            if (OnUpdateTeamChat != null)
                OnUpdateTeamChat(name, message);
        }

        public static NormalEvent OnUpdateTeamInfo;
        public static void GameUpdateTeamInfo()
        {
            if (OnUpdateTeamInfo != null)
                OnUpdateTeamInfo();
        }

        public static NormalEvent OnUpdateMatching;
        /// <summary>
        /// Raised so screens can redraw from MatchingType and MatchingCount.
        /// </summary>
        public static void GameUpdateMatching()
        {
            if (OnUpdateMatching != null)
                OnUpdateMatching();
        }
    }
}
