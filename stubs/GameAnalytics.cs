// Stand-in for the GameAnalytics SDK (GameAnalyticsSDK): logs each design event and keeps it.
using System.Collections.Generic;

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static readonly List<string> Events = new List<string>();

        public static void NewDesignEvent(string eventName)
        {
            Events.Add(eventName);
            UnityEngine.Debug.Log("GameAnalytics event: " + eventName);
        }
    }
}
