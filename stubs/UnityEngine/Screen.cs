// Stand-in for the Unity engine: the screen (none is drawn; plain values).
namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
        public static float dpi = 96;
    }
}
