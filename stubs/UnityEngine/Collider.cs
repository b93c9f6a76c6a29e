// Stand-in for the Unity engine: a collision shape (plain state, no physics).
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }
}
