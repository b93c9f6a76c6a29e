// Stand-in for the Unity engine: how the device reaches the network.
namespace UnityEngine
{
    public enum NetworkReachability
    {
        ReachableViaLocalAreaNetwork = 2
    }
}
