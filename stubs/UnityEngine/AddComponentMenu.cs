// Stand-in for the Unity engine: where the editor's component menu lists a script.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        internal string menuName;

        public AddComponentMenu(string menuName)
        {
            this.menuName = menuName;
        }
    }
}
