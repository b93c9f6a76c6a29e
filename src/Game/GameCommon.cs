namespace Game
{
    public static class GameCommon
    {
        // Size of the packet header (ushort size, ushort type); payloads start here.
        public const int commMsgSize = 4;
    }
}
