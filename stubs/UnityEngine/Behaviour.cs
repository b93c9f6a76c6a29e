// Stand-in for the Unity engine: a component that can be enabled and disabled.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        private bool mEnabled = true;

        public bool enabled
        {
            get { return mEnabled; }
            set
            {
                if (mEnabled == value)
                    return;
                MonoBehaviour script = this as MonoBehaviour;
                if (!value && script != null)
                    script.Disable();
                // Setting enabled to true calls no OnEnable here, unlike Unity, which does so on
                // an active object.
                mEnabled = value;
            }
        }

        internal override void CopyFrom(Component original, Dictionary<Object, Object> map)
        {
            base.CopyFrom(original, map);
            mEnabled = ((Behaviour)original).mEnabled;
        }
    }
}
