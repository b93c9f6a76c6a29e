// Stand-in for the Unity engine: a capsule collision shape (plain state, no physics).
namespace UnityEngine
{
    public sealed class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius;
        public float height;
    }
}
