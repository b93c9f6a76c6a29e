namespace GUIGlobal
{
    // A hero as the hero lists show it.
    public class HeroBriefInfo
    {
        public int HeroID;
        public bool ISFree;
        public bool IsOwn;
    }
}
