// Stand-in for the Unity engine: a Java class on Android (the voice issue gives it behaviour).
using System;

namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
            throw new NotImplementedException();
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            throw new NotImplementedException();
        }
    }
}
