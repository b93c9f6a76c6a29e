// Stand-in for the Unity engine: a shader, known by its name.
namespace UnityEngine
{
    public sealed class Shader : Object
    {
    }
}
