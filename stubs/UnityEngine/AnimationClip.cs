// Stand-in for the Unity engine: clip data added to an Animation by name (no curves).
namespace UnityEngine
{
    public sealed class AnimationClip : Object
    {
        public float length;
        public WrapMode wrapMode = WrapMode.Once;
    }
}
