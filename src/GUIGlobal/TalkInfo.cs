namespace GUIGlobal
{
    // One line of the hall chat.
    public class TalkInfo
    {
        public string name;
        public string chattext;
    }
}
