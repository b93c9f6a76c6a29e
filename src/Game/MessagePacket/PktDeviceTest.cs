using System.Runtime.InteropServices;

namespace Game.MessagePacket
{
    // A device test report, sent as the caller built it; the files name none of its fields.
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PktDeviceTest
    {
    }
}
