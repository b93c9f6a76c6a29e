using System;
using UnityEngine;

namespace GameEngine
{
    /// <summary>
    /// The blocks of the loaded map: where the grass is that hides actors.
    /// </summary>
    public static class BlockManager
    {
        // Grass cells indexed [x, z] from the world origin, CellSize units a side; empty until a map
        // is loaded.
        public static bool[,] Grass = new bool[0, 0];
        public static float CellSize = 1.0f;

        public static bool IsGrass(Vector3 pos)
        {
            int x = (int)Math.Floor(pos.x / CellSize);
            int z = (int)Math.Floor(pos.z / CellSize);
            return x >= 0 && z >= 0 && x < Grass.GetLength(0) && z < Grass.GetLength(1) && Grass[x, z];
        }
    }
}
