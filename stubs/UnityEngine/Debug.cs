// Stand-in for UnityEngine.Debug: the log goes to standard error.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        // The game ships as a release build.
        public static bool isDebugBuild => false;
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }
}
