namespace GUIGlobal
{
    // Type byte of a map chat packet.
    public enum strType
    {
        mapTeam = 1,
        mapWord = 2,
        mapWatch = 3,
    }
}
