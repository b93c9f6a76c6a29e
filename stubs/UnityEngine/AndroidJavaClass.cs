// Stand-in for the Unity engine: a Java class on Android, played by the SDK stand-in class of this
// assembly that bears the Java class's own name (its last part).
using System;

namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        private Type javaClass;

        // An unknown class throws, as a class missing from the Android build does.
        public AndroidJavaClass(string className) : base(null)
        {
            javaClass = typeof(AndroidJavaClass).Assembly.GetType(className.Substring(className.LastIndexOf('.') + 1), true);
        }

        // Calls the static method; a Java object comes back wrapped.
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            object result = javaClass.GetMethod(methodName).Invoke(null, args);
            if (typeof(ReturnType) == typeof(AndroidJavaObject))
                result = new AndroidJavaObject(result);
            return (ReturnType)result;
        }
    }
}
