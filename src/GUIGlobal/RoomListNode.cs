namespace GUIGlobal
{
    // One room of the lobby's room list.
    public class RoomListNode
    {
        public ushort RoomID;
        public string RoomName;
        public string Owner;
        public string Map;
        public byte PlayerCount;
        public byte PlayerMaxCount;
        public bool IsLock;
        public bool IsCompetition;
    }
}
