using System.Collections.Generic;
using TyBase;

namespace GUIGlobal
{
    // The player's friends, the friends free to play and the strangers met.
    public static class UIFriendGlobal
    {
        public static List<FriendInfo> FriendList = new List<FriendInfo>();
        // Names of the friends not in a game, and of the players met lately who are no friends.
        public static List<string> LeisureFriendList = new List<string>();
        public static List<string> UnfaniliarList = new List<string>();

        public static bool IsFriends(string playerName)
        {
            return FindFriend(playerName) != null;
        }

        // The friend of that name; null for any other name.
        public static FriendInfo FindFriend(string playerName)
        {
            return FriendList.Find(friend => friend.Name == playerName);
        }

        public static NormalEvent OnUpdateFriendList;
        public static void GameUpdateFriendList()
        {
            if (OnUpdateFriendList != null)
                OnUpdateFriendList();
        }
    }
}
