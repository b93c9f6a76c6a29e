// Stand-in for the Unity engine: position, rotation and scale of a GameObject in the parent tree.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        private Transform mParent;
        private List<Transform> children = new List<Transform>();

        internal Transform()
        {
        }

        public Vector3 position
        {
            get { return mParent == null ? localPosition : mParent.TransformPoint(localPosition); }
            set { localPosition = mParent == null ? value : mParent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
            set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
        }

        public Vector3 forward
        {
            get { return rotation * new Vector3(0, 0, 1); }
        }

        public Vector3 up
        {
            get { return rotation * new Vector3(0, 1, 0); }
        }

        // Setting the parent keeps the world position, rotation and scale; the child goes last.
        public Transform parent
        {
            get { return mParent; }
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                Vector3 worldScale = LossyScale();
                bool wasActive = gameObject.activeInHierarchy;
                if (wasActive && value != null && !value.gameObject.activeInHierarchy)
                    gameObject.ActiveChanged(false);
                Attach(value);
                position = worldPosition;
                rotation = worldRotation;
                Vector3 parentScale = value == null ? Vector3.one : value.LossyScale();
                localScale = new Vector3(worldScale.x / parentScale.x, worldScale.y / parentScale.y, worldScale.z / parentScale.z);
                if (!wasActive && gameObject.activeInHierarchy)
                    gameObject.ActiveChanged(true);
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        // The first direct child of that name.
        public Transform FindChild(string name)
        {
            // Only a direct child whose name is exactly equal matches; Unity's Find also reads a
            // name containing slashes as a path.
            foreach (Transform child in children)
            {
                if (child.name == name)
                    return child;
            }
            return null;
        }

        internal void Attach(Transform value)
        {
            if (mParent != null)
                mParent.children.Remove(this);
            mParent = value;
            if (value != null)
                value.children.Add(this);
        }

        internal Vector3 TransformPoint(Vector3 point)
        {
            Vector3 local = localPosition + localRotation * new Vector3(localScale.x * point.x, localScale.y * point.y, localScale.z * point.z);
            return mParent == null ? local : mParent.TransformPoint(local);
        }

        internal Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 local = Quaternion.Inverse(localRotation) * ((mParent == null ? point : mParent.InverseTransformPoint(point)) - localPosition);
            return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
        }

        internal Vector3 LossyScale()
        {
            if (mParent == null)
                return localScale;
            Vector3 parentScale = mParent.LossyScale();
            return new Vector3(parentScale.x * localScale.x, parentScale.y * localScale.y, parentScale.z * localScale.z);
        }
    }
}
