// Stand-in for the Unity engine: a part attached to a GameObject.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public Animation animation
        {
            get { return gameObject.GetComponent<Animation>(); }
        }

        public Renderer renderer
        {
            get { return gameObject.GetComponent<Renderer>(); }
        }

        // A component's name is its GameObject's.
        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        // Instantiate: copies the public fields, pointing references into the copied tree at their copies.
        internal virtual void CopyFrom(Component original, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo field in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (field.IsInitOnly)
                    continue;
                object value = field.GetValue(original);
                Object target = value as Object;
                Object copy;
                if ((object)target != null && map.TryGetValue(target, out copy))
                    value = copy;
                field.SetValue(this, value);
            }
        }
    }
}
