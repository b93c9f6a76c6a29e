using System;
using UnityEngine;

namespace GameEngine
{
    /// <summary>
    /// Distances on the ground plane (XZ), ignoring height.
    /// </summary>
    public static class MyGeometry
    {
        // Two points this close on XZ count as the same place.
        private const float NearDistance = 0.1f;

        public static float PosDistanceXZ(Vector3 a, Vector3 b)
        {
            return (float)Math.Sqrt(PosDistance2XZ(a, b));
        }

        // The squared distance, for comparing with a squared range.
        public static float PosDistance2XZ(Vector3 a, Vector3 b)
        {
            float dx = a.x - b.x;
            float dz = a.z - b.z;
            return dx * dx + dz * dz;
        }

        public static bool PosNearedXZ(Vector3 a, Vector3 b)
        {
            return PosDistance2XZ(a, b) <= NearDistance * NearDistance;
        }
    }
}
