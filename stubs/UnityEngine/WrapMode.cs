// Stand-in for the Unity engine: what a clip does at its end.
namespace UnityEngine
{
    public enum WrapMode
    {
        Once = 1,
        Loop = 2
    }
}
