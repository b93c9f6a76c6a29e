namespace GUIGlobal
{
    // Progress of the guide for new players.
    public enum GuiderProgress
    {
        Begin,
    }
}
