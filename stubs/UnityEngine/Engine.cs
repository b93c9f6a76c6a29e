// Stand-in for the Unity engine: the host's frame loop over the scene.
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<Object> pendingDestroys = new List<Object>();
        // Destroys with a delay: the object and the game time it goes.
        internal static List<KeyValuePair<Object, float>> timedDestroys = new List<KeyValuePair<Object, float>>();
        internal static int frameCount;

        // An empty scene at time 0; the Application folders point at dataPath.
        public static void Start(string dataPath)
        {
            foreach (GameObject gameObject in scene)
            {
                foreach (Component component in gameObject.components)
                    component.destroyed = true;
                gameObject.destroyed = true;
            }
            scene.Clear();
            pendingDestroys.Clear();
            timedDestroys.Clear();
            frameCount = 0;
            Time.time = 0;
            Time.deltaTime = 0;
            Application.dataPath = dataPath;
            // streamingAssetsPath equals dataPath here, while a Unity player puts it in a
            // StreamingAssets folder under dataPath. persistentDataPath is a persistent folder
            // beside dataPath, not Unity's per-user location.
            Application.streamingAssetsPath = dataPath;
            Application.persistentDataPath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(dataPath).TrimEnd(Path.DirectorySeparatorChar)), "persistent");
            Directory.CreateDirectory(Application.persistentDataPath);
        }

        // One frame: Start where pending, Update, coroutines, Invoke timers, animations, then destroys.
        public static void Frame(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            List<Animation> animations = new List<Animation>();
            foreach (GameObject gameObject in scene)
            {
                foreach (Component component in gameObject.components)
                {
                    if (component is MonoBehaviour)
                        scripts.Add((MonoBehaviour)component);
                    else if (component is Animation)
                        animations.Add((Animation)component);
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (script.Running && !script.started)
                {
                    script.started = true;
                    script.Call("Start");
                }
            }
            // Only Start and Update are called by name each frame; unlike Unity, no FixedUpdate or
            // LateUpdate ever runs.
            foreach (MonoBehaviour script in scripts)
            {
                if (script.Running && script.started)
                    script.Call("Update");
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (!script.destroyed && script.gameObject.activeInHierarchy)
                    script.StepCoroutines();
            }
            foreach (MonoBehaviour script in scripts)
                script.RunInvokes();
            foreach (Animation animation in animations)
            {
                if (!animation.destroyed && animation.enabled && animation.gameObject.activeInHierarchy)
                    animation.Advance(deltaTime);
            }
            foreach (KeyValuePair<Object, float> timed in timedDestroys.ToArray())
            {
                if (timed.Value <= Time.time)
                {
                    timedDestroys.Remove(timed);
                    pendingDestroys.Add(timed.Key);
                }
            }
            while (pendingDestroys.Count > 0)
            {
                Object[] destroys = pendingDestroys.ToArray();
                pendingDestroys.Clear();
                foreach (Object obj in destroys)
                {
                    if (obj.destroyed)
                        continue;
                    if (obj is GameObject)
                        ((GameObject)obj).DestroyTree();
                    else if (obj is Component)
                        ((Component)obj).gameObject.RemoveComponent((Component)obj);
                    else
                        obj.destroyed = true;
                }
            }
        }

        // Frames in real time, about 50 a second, for that many seconds.
        public static void Run(float seconds)
        {
            System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
            float last = 0;
            while (last < seconds)
            {
                Thread.Sleep(20);
                float now = (float)clock.Elapsed.TotalSeconds;
                Frame(now - last);
                last = now;
            }
        }
    }
}
