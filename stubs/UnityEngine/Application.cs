// Stand-in for UnityEngine.Application, Screen, Time and Input. The game runs as its Android build;
// time is game time, advanced by Engine.Frame; keys come from Engine.PressKey, there is no pointer.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, Android = 11 }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork = 2 }

    public static class Application
    {
        internal static readonly List<string> openedURLs = new List<string>();

        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string persistentDataPath { get; private set; } = Path.Combine(AppContext.BaseDirectory, "PersistentData");
        public static string temporaryCachePath { get; private set; } = Path.Combine(persistentDataPath, "cache");

        internal static void SetDataPath(string path)
        {
            persistentDataPath = Path.GetFullPath(path);
            temporaryCachePath = Path.Combine(persistentDataPath, "cache");
            Directory.CreateDirectory(temporaryCachePath);
        }

        // No browser here: the address is only recorded.
        public static void OpenURL(string url) => openedURLs.Add(url);

        /// <summary>
        /// Only a flag is set, which Engine.Run checks; Unity's Quit ends the player.
        /// </summary>
        public static void Quit() => Engine.QuitRequested = true;
    }

    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
    }

    public static class Time
    {
        public static float time => (float)Engine.time;
        public static float deltaTime => Engine.FrameStep;
        public static float fixedDeltaTime => Engine.FrameStep;
        /// <summary>
        /// This is game time, not wall-clock time as in Unity, so it moves only when Engine.Frame
        /// runs.
        /// </summary>
        public static float realtimeSinceStartup => (float)Engine.time;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
        public static bool GetMouseButtonDown(int button) => false;
        public static int touchCount => 0;
        public static Touch GetTouch(int index) => throw new ArgumentException("Index out of bounds.");
    }
}
