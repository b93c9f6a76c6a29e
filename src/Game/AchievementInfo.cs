namespace Game
{
    /// <summary>
    /// The last step of an achievement: the title it gives, its reward and score.
    /// </summary>
    public class AchievementInfo
    {
        public byte TitleID;
        public int AwardValue;
        public int Score;
    }
}
