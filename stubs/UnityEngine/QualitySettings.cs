// Stand-in for the Unity engine: quality settings (plain state).
namespace UnityEngine
{
    public static class QualitySettings
    {
        public static int masterTextureLimit;
    }
}
