namespace GUIGlobal
{
    // The guide for new players.
    public static class UIGuiderGlobal
    {
        public static GuiderProgress Progress;
    }
}
