// The host's part: starts the engine stand-in on data/, creates the start object, and stands in for
// the login screen once the line test has ended.
// Usage: Example <data folder> <account> <password> <seconds>
using Game;
using GUIGlobal;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Engine.Start(System.IO.Path.GetFullPath(args[0]));
            UIGlobal.OnLoadEnd = () => UIEvent.OnLogin(args[1], args[2], string.Empty);
            new GameObject("GameMain").AddComponent<GameMain>();
            Engine.Run(float.Parse(args[3]));
            GameGloble.myNetwork.Disconnect(true);
        }
    }
}
