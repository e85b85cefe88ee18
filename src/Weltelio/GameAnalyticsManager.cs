/*
 * Singleton wrapper around the GameAnalytics SDK: it initializes the SDK in Start and sends design
 * events whose colon-separated ids group them under lobby and room end-of-game paths. The four
 * per-room methods pass their integer as the event's numeric value.
 */
using UnityEngine;

namespace Weltelio
{
    public class GameAnalyticsManager : MonoBehaviour
    {

        private static GameAnalyticsManager _instance;
        public static GameAnalyticsManager Instance { get => _instance; private set => _instance = value; }

        /// <summary>
        /// A second instance removes only its own component, so Instance keeps pointing at the
        /// first.
        /// </summary>
        private void Awake()
        {
            if (_instance != null)
            {
                Destroy(this);
                return;
            }

            _instance = this;
        }


        private void Start()
        {
            GameAnalyticsSDK.GameAnalytics.Initialize();
        }

        public void StartGameEvent()
        {
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Main:Lobby:StartGame");
        }

        public void EndGameEvent()
        {
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Main:Room:EndGame");
        }

        public void BoostersCollectedInRoomEvent(int amount)
        {
            // The amount is sent as the numeric value of the design event.
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Main:Room:EndGame:BoostersCollected", amount);
        }

        public void CheeseCollectedInRoomEvent(int amount)
        {
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Main:Room:EndGame:CheeseCollected", amount);
        }

        public void MiceKilledInRoomEvent(int amount)
        {
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Main:Room:EndGame:MiceKilled", amount);
        }

        public void DurationGameInRoomEvent(int duration)
        {
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Main:Room:EndGame:DurationGame", duration);
        }
    }
}
