// Stand-in for the Unity engine: game time, advanced by Engine.Frame.
namespace UnityEngine
{
    public static class Time
    {
        // The time at the start of this frame, in seconds since Engine.Start.
        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }
    }
}
