// Stand-in for the Unity engine: a Java object on Android, wrapping the SDK stand-in object that plays it.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        private object javaObject;

        internal AndroidJavaObject(object javaObject)
        {
            this.javaObject = javaObject;
        }

        // Calls the object's method of that name with these arguments.
        public void Call(string methodName, params object[] args)
        {
            javaObject.GetType().GetMethod(methodName).Invoke(javaObject, args);
        }

        // Lets go of the Java object.
        public void Dispose()
        {
            javaObject = null;
        }
    }
}
