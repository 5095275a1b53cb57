// Stand-in for the Umeng analytics SDK (Umeng.Analytics). There is no network: it records the events
// handed to it (and writes them to the log while logging is on) and sends nothing.
using System.Collections.Generic;
using UnityEngine;

namespace Umeng
{
    public static class Analytics
    {
        internal static readonly List<string> events = new List<string>();
        private static bool logEnabled;

        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
        }

        public static void SetLogEnabled(bool value)
        {
            logEnabled = value;
        }

        public static void Event(string eventId)
        {
            events.Add(eventId);
            if (logEnabled)
                Debug.Log("Umeng event: " + eventId);
        }
    }
}
