// Stand-in for the Unity engine: where a raycast hit.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point;
    }
}
