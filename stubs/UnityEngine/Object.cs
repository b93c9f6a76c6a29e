// Stand-in for the Unity engine: the base of every engine object, with Unity's "destroyed equals null".
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private string mName;
        // Set at the end of the frame in which Destroy was called.
        internal bool destroyed;

        public virtual string name
        {
            get { return mName; }
            set { mName = value; }
        }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object x, Object y)
        {
            bool xNull = (object)x == null || x.destroyed;
            bool yNull = (object)y == null || y.destroyed;
            if (xNull || yNull)
                return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object exists)
        {
            return exists != null;
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        // A GameObject (or a component's GameObject) is copied with its children and components;
        // any other object is copied field by field.
        public static Object Instantiate(Object original)
        {
            Component component = original as Component;
            GameObject source = component != null ? component.gameObject : original as GameObject;
            if (source == null)
            {
                Object copy = original.CloneMember();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone = source.CloneTree(null, map);
            clone.name = source.name + "(Clone)";
            clone.AwakeTree();
            return map[original];
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            if (obj != null)
                Engine.pendingDestroys.Add(obj);
        }

        // Takes effect at the end of the first frame that is t seconds or more from now.
        public static void Destroy(Object obj, float t)
        {
            if (obj != null)
                Engine.timedDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        internal Object CloneMember()
        {
            return (Object)MemberwiseClone();
        }
    }
}
