/*
 * Pack = 1 lays out 7 bytes: pktSize and pktType, then hintType, mapX and mapY at one byte each, 0
 * to 255.
 */
using System.Runtime.InteropServices;

namespace Game.MessagePacket
{
    // A signal on the small map.
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PktMapHint
    {
        public ushort pktSize;
        public ushort pktType;
        public byte hintType;
        public byte mapX;
        public byte mapY;
    }
}
