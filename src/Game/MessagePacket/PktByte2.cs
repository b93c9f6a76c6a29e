/*
 * Pack = 1 keeps this at 6 bytes: pktSize and pktType, then Byte1 and Byte2 with no padding.
 */
using System.Runtime.InteropServices;

namespace Game.MessagePacket
{
    // Header and two bytes.
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PktByte2
    {
        public ushort pktSize;
        public ushort pktType;
        public byte Byte1;
        public byte Byte2;
    }
}
