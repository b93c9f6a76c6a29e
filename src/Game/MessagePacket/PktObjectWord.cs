/*
 * Pack = 1 lays out 10 bytes: pktSize, pktType, 32-bit objID and a 16-bit word, unpadded.
 */
using System.Runtime.InteropServices;

namespace Game.MessagePacket
{
    // One object and a word.
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PktObjectWord
    {
        public ushort pktSize;
        public ushort pktType;
        public int objID;
        public ushort word;
    }
}
