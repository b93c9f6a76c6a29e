/*
 * Pack = 1 lays out 8 bytes with no padding: pktSize, pktType, then the 32-bit targetID.
 */
using System.Runtime.InteropServices;

namespace Game.MessagePacket
{
    // Attack a target.
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PktAttack
    {
        public ushort pktSize;
        public ushort pktType;
        public int targetID;
    }
}
