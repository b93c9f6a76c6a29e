// Stand-in for the Unity engine: a 2D vector.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;
    }
}
