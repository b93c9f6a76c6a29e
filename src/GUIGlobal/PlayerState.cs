namespace GUIGlobal
{
    // Where the local player is.
    public enum PlayerState
    {
        Game,
        Room,
        Hall,
    }
}
