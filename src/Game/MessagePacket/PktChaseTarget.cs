using System.Runtime.InteropServices;

namespace Game.MessagePacket
{
    // Chase a target from a position (tenths of a unit).
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PktChaseTarget
    {
        public ushort pktSize;
        public ushort pktType;
        public short X;
        public short Y;
        public int targetID;
        public uint GameTime;
    }
}
