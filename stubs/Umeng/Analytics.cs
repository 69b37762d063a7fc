// Stand-in for the Umeng analytics SDK (an analytics service, not rebuilt): not its code. It records
// each event in order and logs it; an event sent before the start is logged as refused.
using System.Collections.Generic;
using UnityEngine;

namespace Umeng
{
    public class Analytics
    {
        private static bool started;

        /// <summary>Not an Umeng member: the events sent since the start, in order ("Event:RewardedVideo", "StartLevel:3").</summary>
        public static readonly List<string> Sent = new List<string>();

        static Analytics()
        {
            EngineHost.Resetting += () =>
            {
                started = false;
                Sent.Clear();
            };
        }

        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            started = true;
            Debug.Log("[Umeng] started, app key " + appKey + ", channel " + channelId);
        }

        public static void Event(string eventId) { Record("Event", eventId); }

        internal static void Record(string kind, string value)
        {
            if (!started)
            {
                Debug.Log("[Umeng] refused " + kind + ":" + value + ": not started");
                return;
            }
            Sent.Add(kind + ":" + value);
            Debug.Log("[Umeng] " + kind + ":" + value);
        }
    }

    public class GA : Analytics
    {
        public static void StartLevel(string level) { Record("StartLevel", level); }

        public static void FinishLevel(string level) { Record("FinishLevel", level); }

        public static void FailLevel(string level) { Record("FailLevel", level); }
    }
}
