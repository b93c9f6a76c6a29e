// Stand-in for the Unity engine: the play state of one clip in an Animation.
namespace UnityEngine
{
    public sealed class AnimationState
    {
        public float length;
        public float speed = 1;
        public float time;
        public WrapMode wrapMode;
        internal string name;
        internal bool enabled;

        public static implicit operator bool(AnimationState exists)
        {
            return (object)exists != null;
        }

        internal void Stop()
        {
            enabled = false;
            time = 0;
        }

        internal AnimationState Copy()
        {
            return (AnimationState)MemberwiseClone();
        }
    }
}
