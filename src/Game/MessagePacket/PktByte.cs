/*
 * Pack = 1 keeps this at 5 bytes: pktSize, pktType and one trailing byte, unpadded.
 */
using System.Runtime.InteropServices;

namespace Game.MessagePacket
{
    // Header and one byte.
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PktByte
    {
        public ushort pktSize;
        public ushort pktType;
        public byte Byte;
    }
}
