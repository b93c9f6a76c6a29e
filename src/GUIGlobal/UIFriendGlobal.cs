using System.Collections.Generic;

namespace GUIGlobal
{
    // The player's friends.
    public static class UIFriendGlobal
    {
        // Names of the friends.
        public static List<string> FriendList = new List<string>();

        public static bool IsFriends(string playerName)
        {
            return FriendList.Contains(playerName);
        }
    }
}
