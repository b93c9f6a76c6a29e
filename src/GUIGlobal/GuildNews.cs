namespace GUIGlobal
{
    // One line of the guild's news: when, what kind, and the member it tells of.
    public class GuildNews
    {
        public int Time;
        public byte Type;
        public string Name;
    }
}
