/*
 * Singleton that writes the kill count it is given into a text label; TopPlayersControllerView
 * calls OnChangedAmountKills with the kills of the mouse whose view the local client owns.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Weltelio
{
    public class GameKillsController : MonoBehaviour
    {
        private static GameKillsController _instance;
        public static GameKillsController Instance { get => _instance; private set => _instance = value; }

        [Header("Settable fields")]
        [SerializeField] private Text _amountKillsText;

        private void Awake()
        {
            if (_instance != null)
            {
                Destroy(this);
                return;
            }

            _instance = this;
        }

        public void OnChangedAmountKills(int amount)
        {
            _amountKillsText.text = $"{amount}";
        }
    }
}
