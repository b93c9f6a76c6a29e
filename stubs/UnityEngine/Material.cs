// Stand-in for the Unity engine: a material, holding its shader (plain state).
namespace UnityEngine
{
    public class Material : Object
    {
        public Shader shader;
    }
}
