namespace GUIGlobal
{
    // A title the player owns and the achievement that gave it.
    public class TitleInfo
    {
        public byte ID;
        public string TitleName;
        public string AchievementName;
        public int AchievementMinute;
        public int LastStepReward;
        public int LastStepScore;
    }
}
