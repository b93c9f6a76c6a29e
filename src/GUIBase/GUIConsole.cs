using System;
using TyBase;

namespace GUIBase
{
    // Loads and unloads the UI scenes.
    public static class GUIConsole
    {
        public static bool Loading;

        public static void EnforceDestroyScene(string sceneName, bool flag)
        {
            throw new NotImplementedException();
        }

        public static bool SceneLoaded(string sceneName)
        {
            throw new NotImplementedException();
        }

        public static void ClearAllResouce()
        {
            throw new NotImplementedException();
        }

        public static void PrepareLoadGUIScene(string sceneName)
        {
            throw new NotImplementedException();
        }

        public static void BeginLoadScene(bool flag, NormalEvent onFinish = null)
        {
            throw new NotImplementedException();
        }
    }
}
