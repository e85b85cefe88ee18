/*
 * Tracks the local player's mouse id, counts of what it has eaten, and a game-end flag, as a
 * single static instance. The counters only go up. Kills are not stored here but looked up in
 * TopPlayersController, so that controller must exist and the mouse id must be set first.
 */
using UnityEngine;

namespace Weltelio
{
    /// <summary>
    /// The local player in a match: its mouse, its name and what it has eaten.
    /// </summary>
    public class Player : MonoBehaviour
    {
        private static Player _instance;
        public static Player Instance { get => _instance; private set => _instance = value; }

        [Header("Debug fields")]
        [SerializeField] private int _viewIdMouse;
        [SerializeField] private int _amountEatenCheese;
        [SerializeField] private int _amountEatenAcceleration;
        [SerializeField] private int _amountEatenIncreaseGrowth;
        [SerializeField] private int _amountEatenInvulnerability;
        [SerializeField] private bool _gameEnd;

        /// <summary>
        /// A duplicate removes its own component and the first instance keeps the slot.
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

        public int ViewIdMouse => _viewIdMouse;
        public int AmountEatenCheese => _amountEatenCheese;
        public int AmountEatenAcceleration => _amountEatenAcceleration;
        public int AmountEatenIncreaseGrowth => _amountEatenIncreaseGrowth;
        public int AmountEatenInvulnerability => _amountEatenInvulnerability;
        public bool GameEnd => _gameEnd;

        /// <summary>
        /// Read from the local mouse's leaderboard entry, where the count is kept.
        /// </summary>
        public int AmountKills
        {
            get
            {
                // Scans the entries one by one for a matching view id. If none matches, as before
                // SetViewIdMouse is called, the count is 0.
                for (var i = 0; i < TopPlayersController.Instance.Length; i++)
                {
                    var data = TopPlayersController.Instance.GetDataPlayerByIndex(i);
                    if (data.ViewId == _viewIdMouse)
                    {
                        return data.Kills;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// The name PlayerNameController saved.
        /// </summary>
        public string GetPlayerName()
        {
            return PlayerPrefs.GetString("PlayerName");
        }

        public void SetViewIdMouse(int value)
        {
            _viewIdMouse = value;
        }

        public void OnEatenCheese()
        {
            _amountEatenCheese++;
        }

        public void OnEatenAcceleration()
        {
            _amountEatenAcceleration++;
        }

        public void OnEatenIncreaseGrowth()
        {
            _amountEatenIncreaseGrowth++;
        }

        public void OnEatenInvulnerability()
        {
            _amountEatenInvulnerability++;
        }

        /// <summary>
        /// Nothing in this class sets the flag back to false.
        /// </summary>
        public void SetGameEnd()
        {
            _gameEnd = true;
        }
    }
}
