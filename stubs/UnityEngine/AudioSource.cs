// Stand-in for the Unity engine: a sound source component (no sound is played).
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
    }
}
