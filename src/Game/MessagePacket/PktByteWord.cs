using System.Runtime.InteropServices;

namespace Game.MessagePacket
{
    // Header, a byte and a word.
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PktByteWord
    {
        public ushort pktSize;
        public ushort pktType;
        public byte Byte;
        public ushort Word;
    }
}
