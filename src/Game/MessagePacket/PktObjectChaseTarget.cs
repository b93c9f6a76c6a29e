/*
 * Pack = 1 lays out 20 bytes with no padding: pktSize, pktType, 4-byte objID, 2-byte X and Y,
 * 4-byte targetID, then 4-byte GameTime.
 */
using System.Runtime.InteropServices;

namespace Game.MessagePacket
{
    // An object chases a target (server format).
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PktObjectChaseTarget
    {
        public ushort pktSize;
        public ushort pktType;
        public int objID;
        public short X;
        public short Y;
        public int targetID;
        public uint GameTime;
    }
}
