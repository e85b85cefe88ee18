// Stand-in for GameAnalyticsSDK.GameAnalytics: keeps the design events it is sent, in order,
// instead of sending them to the analytics service.
using System.Collections.Generic;

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static readonly List<string> SentEvents = new List<string>();

        /// <summary>
        /// There is no service to set up.
        /// </summary>
        public static void Initialize()
        {
        }

        public static void NewDesignEvent(string eventName)
        {
            SentEvents.Add(eventName);
        }

        public static void NewDesignEvent(string eventName, float eventValue)
        {
            SentEvents.Add(eventName + " = " + eventValue);
        }
    }
}
