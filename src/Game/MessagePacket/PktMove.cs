using System.Runtime.InteropServices;

namespace Game.MessagePacket
{
    // Move from a position (tenths of a unit) to a target point.
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PktMove
    {
        public ushort pktSize;
        public ushort pktType;
        public short X;
        public short Y;
        public short targetX;
        public short targetY;
        public uint GameTime;
    }
}
