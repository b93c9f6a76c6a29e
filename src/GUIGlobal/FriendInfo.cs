namespace GUIGlobal
{
    // One friend: the name, the state (0 offline, 1 online, 2 in a game) and the head picture.
    public class FriendInfo
    {
        public string Name;
        public byte State;
        public ushort FaceID;
    }
}
