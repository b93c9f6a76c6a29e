// Stand-in for the Unity engine: an object of the scene, holding a Transform and other components.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        private Transform mTransform;
        private bool mActiveSelf = true;
        internal List<Component> components = new List<Component>();

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            mTransform = new Transform();
            mTransform.gameObject = this;
            components.Add(mTransform);
            Engine.scene.Add(this);
        }

        public Transform transform
        {
            get { return mTransform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public Animation animation
        {
            get { return GetComponent<Animation>(); }
        }

        public bool activeSelf
        {
            get { return mActiveSelf; }
        }

        /// <summary>
        /// This is internal here, so game code cannot read it; in Unity, activeInHierarchy is a
        /// public property.
        /// </summary>
        internal bool activeInHierarchy
        {
            get { return mActiveSelf && (mTransform.parent == null || mTransform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (value == mActiveSelf)
                return;
            bool wasActive = activeInHierarchy;
            if (!value)
                ActiveChanged(false);
            mActiveSelf = value;
            if (value && activeInHierarchy != wasActive)
                ActiveChanged(true);
        }

        // Entering the active scene wakes scripts not yet awake; leaving it disables them and ends
        // their coroutines. Called for this object and its active children.
        internal void ActiveChanged(bool active)
        {
            if (!active && !activeInHierarchy)
                return;
            foreach (Component component in components.ToArray())
            {
                MonoBehaviour script = component as MonoBehaviour;
                if (script == null)
                    continue;
                // A script that is already awake gets nothing when its object becomes active
                // again. Unity would call OnEnable on it if it is enabled.
                if (active && !script.awoken)
                {
                    script.Awaken();
                }
                else if (!active)
                {
                    script.Disable();
                    script.StopAllCoroutines();
                }
            }
            for (int i = 0; i < mTransform.childCount; i++)
            {
                GameObject child = mTransform.GetChild(i).gameObject;
                if (child.mActiveSelf)
                    child.ActiveChanged(active);
            }
        }

        // The first active object of the scene with that name, or null.
        public static GameObject Find(string name)
        {
            foreach (GameObject gameObject in Engine.scene)
            {
                // Only an exact name matches here. Unity's Find also treats a name such as
                // "Parent/Child" as a path, which here matches only an object named exactly that.
                if (gameObject.name == name && gameObject.activeInHierarchy)
                    return gameObject;
            }
            return null;
        }

        // The first component of type T, subclasses included.
        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T)
                    return (T)(object)component;
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponentOfType(typeof(T));
        }

        // The class is found by name among the loaded assemblies.
        public Component AddComponent(string className)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                foreach (Type type in types)
                {
                    if (type != null && type.Name == className && typeof(Component).IsAssignableFrom(type))
                        return AddComponentOfType(type);
                }
            }
            Debug.LogError("AddComponent asking for invalid class name: " + className);
            return null;
        }

        // Adds the components it requires first; a script on an active object wakes at once.
        internal Component AddComponentOfType(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                bool present = false;
                foreach (Component existing in components)
                    present = present || require.requiredComponent.IsInstanceOfType(existing);
                if (!present)
                    AddComponentOfType(require.requiredComponent);
            }
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            MonoBehaviour script = component as MonoBehaviour;
            if (script != null && activeInHierarchy)
                script.Awaken();
            return component;
        }

        // Calls the named method, with no parameter or with value, on every script of an active object.
        public void SendMessage(string methodName, object value)
        {
            if (!activeInHierarchy)
                return;
            bool received = false;
            foreach (Component component in components.ToArray())
            {
                MonoBehaviour script = component as MonoBehaviour;
                if (script == null)
                    continue;
                MethodInfo method = MonoBehaviour.FindMethod(script.GetType(), methodName, 1);
                if (method != null)
                    script.Send(method, new object[] { value });
                else if ((method = MonoBehaviour.FindMethod(script.GetType(), methodName, 0)) != null)
                    script.Send(method, null);
                received = received || method != null;
            }
            if (!received)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // Instantiate: a copy of this object and its children under parent, not yet awake.
        internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(name);
            copy.mActiveSelf = mActiveSelf;
            map[this] = copy;
            map[mTransform] = copy.mTransform;
            copy.mTransform.localPosition = mTransform.localPosition;
            copy.mTransform.localRotation = mTransform.localRotation;
            copy.mTransform.localScale = mTransform.localScale;
            copy.mTransform.Attach(parent);
            foreach (Component component in components)
            {
                if (component is Transform)
                    continue;
                Component added = (Component)Activator.CreateInstance(component.GetType(), true);
                added.gameObject = copy;
                copy.components.Add(added);
                map[component] = added;
            }
            for (int i = 0; i < mTransform.childCount; i++)
                mTransform.GetChild(i).gameObject.CloneTree(copy.mTransform, map);
            if (parent == null)
            {
                foreach (KeyValuePair<Object, Object> pair in map)
                {
                    Component original = pair.Key as Component;
                    if ((object)original != null && !(original is Transform))
                        ((Component)pair.Value).CopyFrom(original, map);
                }
            }
            return copy;
        }

        // Wakes the scripts of a fresh copy that is active.
        internal void AwakeTree()
        {
            if (activeInHierarchy)
                ActiveChanged(true);
        }

        // End of frame: scripts of an active object get OnDisable, then the tree leaves the scene.
        internal void DestroyTree()
        {
            ActiveChanged(false);
            mTransform.Attach(null);
            MarkDestroyed();
        }

        private void MarkDestroyed()
        {
            for (int i = 0; i < mTransform.childCount; i++)
                mTransform.GetChild(i).gameObject.MarkDestroyed();
            foreach (Component component in components)
                component.destroyed = true;
            destroyed = true;
            Engine.scene.Remove(this);
        }

        internal void RemoveComponent(Component component)
        {
            MonoBehaviour script = component as MonoBehaviour;
            if (script != null)
                script.Disable();
            components.Remove(component);
            component.destroyed = true;
        }
    }
}
