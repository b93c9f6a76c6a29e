// Stand-in for the Unity engine: facts about this machine (no graphics device).
using System;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public static class SystemInfo
    {
        /// <summary>
        /// Plain writable fields in this stub, unlike Unity's read-only properties.
        /// </summary>
        public static DeviceType deviceType = DeviceType.Desktop;
        public static string deviceModel = Environment.MachineName;
        public static string deviceUniqueIdentifier = Environment.MachineName;
        public static string graphicsDeviceName = "Null Device";
        public static int graphicsMemorySize = 0;
        public static int graphicsDeviceID = 0;
        public static int systemMemorySize = (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
        public static string processorType = RuntimeInformation.ProcessArchitecture.ToString();
        public static int processorCount = Environment.ProcessorCount;
        public static string operatingSystem = RuntimeInformation.OSDescription;
    }
}
