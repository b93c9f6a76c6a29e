namespace GUIGlobal
{
    // One game of the match history: the map, the hero played and whether it was won.
    public class MapHistoryInfo
    {
        public byte MapID;
        public ushort HeroID;
        public bool IsWin;
    }
}
