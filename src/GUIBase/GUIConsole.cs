using System.Collections.Generic;
using TyBase;

namespace GUIBase
{
    // Loads and unloads the UI scenes. The scenes are engine assets that are not written here: the
    // console records which are loaded and calls back when a load is done.
    public static class GUIConsole
    {
        public static bool Loading;
        // The UI scenes in the scene, in load order, and the scene assets held for them.
        public static List<string> LoadedScenes = new List<string>();
        public static List<string> Resources = new List<string>();
        private static List<string> preparedScenes = new List<string>();

        // Removes a scene even if it would stay loaded; its asset goes too if unloadResource.
        public static void EnforceDestroyScene(string sceneName, bool unloadResource)
        {
            LoadedScenes.Remove(sceneName);
            if (unloadResource)
            {
                Resources.Remove(sceneName);
            }
        }

        public static bool SceneLoaded(string sceneName)
        {
            return LoadedScenes.Contains(sceneName);
        }

        // Drops every held scene asset, so the next load reads them again.
        public static void ClearAllResouce()
        {
            Resources.Clear();
        }

        // Queues a scene for the next BeginLoadScene.
        public static void PrepareLoadGUIScene(string sceneName)
        {
            preparedScenes.Add(sceneName);
        }

        // Loads the queued scenes, then calls onFinish.
        public static void BeginLoadScene(bool flag, NormalEvent onFinish = null)
        {
            Loading = true;
            foreach (string sceneName in preparedScenes)
            {
                if (!Resources.Contains(sceneName))
                {
                    Resources.Add(sceneName);
                }
                if (!LoadedScenes.Contains(sceneName))
                {
                    LoadedScenes.Add(sceneName);
                }
            }
            preparedScenes.Clear();
            Loading = false;
            if (onFinish != null)
            {
                onFinish();
            }
        }
    }
}
