using System.Runtime.InteropServices;

namespace Game.MessagePacket
{
    // An object moves to a target point (server format).
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PktObjectMove
    {
        public ushort pktSize;
        public ushort pktType;
        public int objID;
        public float X;
        public float Y;
        public short targetX;
        public short targetY;
        public uint GameTime;
    }
}
