using System.Collections.Generic;
using TyBase;

namespace GUIGlobal
{
    // Titles and achievements of the player.
    public static class UIAchievementGlobal
    {
        public static List<TitleInfo> PlayerOwnTitle = new List<TitleInfo>();
        public static byte CurUseTitle;
        // Progress of each achievement, by the id of the title it gives; the player's achievement points.
        public static Dictionary<byte, int> Achievements = new Dictionary<byte, int>();
        public static int AchievementValue;

        public static NormalEvent OnUpdateAchievements;
        public static void UpdateAchievements()
        {
            if (OnUpdateAchievements != null)
                OnUpdateAchievements();
        }

        public static IntEvent OnShowGetAchievement;
        public static void GuiOnShowGetAchievement(int titleID)
        {
            if (OnShowGetAchievement != null)
                OnShowGetAchievement(titleID);
        }
    }
}
