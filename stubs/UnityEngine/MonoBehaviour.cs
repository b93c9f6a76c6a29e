// Stand-in for the Unity engine: a script component, driven by the frame loop in Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        private static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        internal bool awoken;
        internal bool started;
        internal List<Coroutine> coroutines = new List<Coroutine>();
        // Method name and the game time it is due.
        internal List<KeyValuePair<string, float>> invokes = new List<KeyValuePair<string, float>>();

        public void Invoke(string methodName, float time)
        {
            invokes.Add(new KeyValuePair<string, float>(methodName, Time.time + time));
        }

        // Runs the routine at once up to its first yield.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(routine);
            coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine coroutine in coroutines)
                coroutine.done = true;
            coroutines.Clear();
        }

        // Awake runs once, when the component is first on an active GameObject.
        internal void Awaken()
        {
            awoken = true;
            Call("Awake");
        }

        // OnDisable, when an awake, enabled script leaves the active scene.
        internal void Disable()
        {
            if (awoken && enabled && gameObject.activeInHierarchy)
                Call("OnDisable");
        }

        internal bool Running
        {
            get { return !destroyed && awoken && enabled && gameObject.activeInHierarchy; }
        }

        internal void StepCoroutines()
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (!coroutine.done && coroutine.frame != Engine.frameCount && Time.time >= coroutine.resumeTime)
                    coroutine.Step();
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal void RunInvokes()
        {
            foreach (KeyValuePair<string, float> invoke in invokes.ToArray())
            {
                if (invoke.Value > Time.time || destroyed)
                    continue;
                invokes.Remove(invoke);
                if (!Call(invoke.Key))
                    Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + invoke.Key + " couldn't be called.");
            }
        }

        // Calls a parameterless method by name, public or not; a missing one is skipped.
        internal bool Call(string methodName)
        {
            MethodInfo method = FindMethod(GetType(), methodName, 0);
            if (method == null)
                return false;
            Send(method, null);
            return true;
        }

        // An exception in a script is logged and the frame goes on, as in Unity.
        internal void Send(MethodInfo method, object[] args)
        {
            try
            {
                method.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        // The most derived method of that name and parameter count, of any access.
        internal static MethodInfo FindMethod(Type type, string methodName, int parameterCount)
        {
            string key = type.FullName + ":" + methodName + ":" + parameterCount;
            MethodInfo found;
            if (methods.TryGetValue(key, out found))
                return found;
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (method.Name == methodName && method.GetParameters().Length == parameterCount)
                    {
                        found = method;
                        break;
                    }
                }
            }
            methods[key] = found;
            return found;
        }
    }
}
