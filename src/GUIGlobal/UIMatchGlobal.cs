using System;

namespace GUIGlobal
{
    // The lobby's room list and team.
    public static class UIMatchGlobal
    {
        public static ushort RoomListIndex;
        public static ushort RoomTotalCount;

        public static Action<string, string> OnUpdateTeamChat;
        public static void GameUpdateTeamChat(string name, string message)
        {
            if (OnUpdateTeamChat != null)
                OnUpdateTeamChat(name, message);
        }
    }
}
