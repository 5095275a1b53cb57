// Stand-in for the Umeng analytics SDK (Umeng.Analytics). There is no network: it writes the events
// handed to it to the log while logging is on, and sends nothing.
using UnityEngine;

namespace Umeng
{
    public static class Analytics
    {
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
            if (logEnabled)
                Debug.Log("Umeng event: " + eventId);
        }
    }
}
