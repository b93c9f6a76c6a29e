/*
 * Pack = 1 keeps this at 6 bytes: pktSize, pktType and the 16-bit Word.
 */
using System.Runtime.InteropServices;

namespace Game.MessagePacket
{
    // Header and one word.
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PktWord
    {
        public ushort pktSize;
        public ushort pktType;
        public ushort Word;
    }
}
