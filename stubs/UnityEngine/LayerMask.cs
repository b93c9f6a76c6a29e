// Stand-in for the Unity engine: layer names.
using System;

namespace UnityEngine
{
    public struct LayerMask
    {
        // Unity's built-in layers and the project's Terrain layer, by index.
        private static string[] layers = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "Terrain" };

        // -1 for an unknown name.
        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(layers, layerName);
        }
    }
}
