namespace GUIGlobal
{
    // A countdown in seconds, such as a player's revive time.
    public class CDTime
    {
        public float CurrCDTime;
        public float MaxCDTime;
    }
}
