namespace GUIGlobal
{
    // One place of the leaderboard: the player and the value ranked.
    public class RankInfo
    {
        public string Name;
        public int Value;
    }
}
