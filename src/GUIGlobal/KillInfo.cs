namespace GUIGlobal
{
    // One line of the fight's kill list.
    public class KillInfo
    {
        public byte KillID;
        // 0 for the viewer's side, 1 for the other.
        public int HeroSide;
        public FightKillInfoType KillInfoType;
        public FightKillNum killNumType;
        public string InfoDescribe;
    }
}
