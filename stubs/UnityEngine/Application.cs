// Stand-in for the Unity engine: the application's folders and links; Engine.Start sets the folders.
namespace UnityEngine
{
    public static class Application
    {
        public static string dataPath { get; internal set; }

        public static string streamingAssetsPath { get; internal set; }

        public static string persistentDataPath { get; internal set; }

        public static NetworkReachability internetReachability
        {
            get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
        }

        // No browser here: the link is logged.
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
        }
    }
}
