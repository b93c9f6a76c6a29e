using System.Collections.Generic;

namespace GUIGlobal
{
    // Titles and achievements of the player.
    public static class UIAchievementGlobal
    {
        public static List<TitleInfo> PlayerOwnTitle = new List<TitleInfo>();
        public static byte CurUseTitle;
    }
}
