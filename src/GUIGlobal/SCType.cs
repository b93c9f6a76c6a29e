namespace GUIGlobal
{
    // Channels of the fight chat.
    public enum SCType
    {
        SC_Map,
        SC_MapTeam,
        SC_MapWord,
        SC_View,
    }
}
