// Stand-in for UnityEngine.AndroidJavaClass / AndroidJavaObject (the bridge to Java on Android),
// and a plain stand-in for the one Java class the game asks for: the ad SDK's activity
// (BaseSDK.SDK_JAVA_CLASS). There is no Java VM here. That class is found; its getInstance object
// takes every call E8GameSDK forwards, no ad ever becomes ready (so nothing calls back), and
// OnExitGame ends the game as Application.Quit() does. Any other class is not found, as on a
// device that lacks it: the constructor throws AndroidJavaException.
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
        internal const string AdSdkActivity = "com.e8game.gameSDK.MainActivity";

        internal AndroidJavaObject(string className)
        {
            if (className != AdSdkActivity)
                throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
        }

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "OnExitGame") Application.Quit();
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
            return (T)(object)new AndroidJavaObject(AdSdkActivity);
        }
    }
}
