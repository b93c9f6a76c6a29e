using System.Runtime.InteropServices;

namespace Game.MessagePacket
{
    // A device test report, sent as the caller built it.
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PktDeviceTest
    {
    }
}
