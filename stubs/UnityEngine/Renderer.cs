// Stand-in for the Unity engine: the materials an object would be drawn with (nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material[] materials;

        // Each copy gets its own materials, as Unity's instanced renderer.materials.
        internal override void CopyFrom(Component original, Dictionary<Object, Object> map)
        {
            base.CopyFrom(original, map);
            if (materials == null)
                return;
            materials = (Material[])materials.Clone();
            for (int i = 0; i < materials.Length; i++)
                materials[i] = materials[i] == null ? null : (Material)materials[i].CloneMember();
        }
    }
}
