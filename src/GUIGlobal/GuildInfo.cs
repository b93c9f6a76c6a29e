namespace GUIGlobal
{
    // One guild of the guild list or of a search.
    public class GuildInfo
    {
        public ushort GuildID;
        public string Name;
        public byte Icon;
        public byte Level;
        public byte MemberCount;
    }
}
