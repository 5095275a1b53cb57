// Stand-in for UnityEngine.AndroidJavaClass / AndroidJavaObject (the bridge to Java on Android).
// There is no Java VM here, so looking a class up fails as it does on a device that lacks the class:
// the constructor throws AndroidJavaException, and no Java object ever exists.
using System;

namespace UnityEngine
{
    public sealed class AndroidJavaException : Exception
    {
        internal AndroidJavaException(string message) : base(message)
        {
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        internal AndroidJavaObject(string className)
        {
            throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
        }

        public void Call(string methodName, params object[] args)
        {
            throw new AndroidJavaException("no Java VM to call " + methodName);
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            throw new AndroidJavaException("no Java VM to call " + methodName);
        }
    }
}
