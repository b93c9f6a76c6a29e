namespace GUIGlobal
{
    // One mail: who sent it, its title and text, and the gold attached (0 once taken).
    public class MailInfo
    {
        public uint MailID;
        public string Sender;
        public string Title;
        public string Content;
        public int Gold;
    }
}
