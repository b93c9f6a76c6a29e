// Stand-in for the Unity engine: physics queries; the only collider is flat terrain at height 0.
namespace UnityEngine
{
    public static class Physics
    {
        // A ray hits the ground (layer "Terrain") if the mask holds that layer and the ground lies
        // ahead within maxDistance.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 direction = Vector3.Normalize(ray.direction);
            if ((layerMask & (1 << LayerMask.NameToLayer("Terrain"))) == 0 || direction.y * ray.origin.y >= 0)
                return false;
            float distance = -ray.origin.y / direction.y;
            if (distance > maxDistance)
                return false;
            hitInfo.point = ray.origin + direction * distance;
            return true;
        }
    }
}
