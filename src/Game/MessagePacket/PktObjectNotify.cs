/*
 * Pack = 1 lays out 8 bytes: pktSize and pktType, then the 32-bit objID.
 */
using System.Runtime.InteropServices;

namespace Game.MessagePacket
{
    // A notice about one object.
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PktObjectNotify
    {
        public ushort pktSize;
        public ushort pktType;
        public int objID;
    }
}
