namespace GUIGlobal
{
    // A hero as the hero's detail screen shows it.
    public class HeroInfo
    {
        public bool IfHave;
    }
}
