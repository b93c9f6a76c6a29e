// Stand-in for the Unity engine: a ray for raycasts.
namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;
    }
}
