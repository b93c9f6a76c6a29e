namespace GUIGlobal
{
    // The map of the room as its screen shows it.
    public class RoomMapInfo
    {
        public string mapName;
        public string mapType;
    }
}
