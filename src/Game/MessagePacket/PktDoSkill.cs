using System.Runtime.InteropServices;

namespace Game.MessagePacket
{
    // Cast a skill at a target or a point.
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PktDoSkill
    {
        public ushort pktSize;
        public ushort pktType;
        public short targetX;
        public short targetY;
        public int targetID;
        public byte skillIndex;
        public float X;
        public float Y;
    }
}
