/*
 * Holds the match's player count and two on/off flags, one for border control and one for
 * generators. The first instance to wake claims the static slot; a later one destroys only its own
 * component, not its GameObject. Start turns both flags on and only the Stop methods turn them
 * off, so before Start they read false.
 */
using UnityEngine;

namespace Weltelio
{
    /// <summary>
    /// The match's settings, and its border control and generators, which run from Start until
    /// stopped.
    /// </summary>
    public class GameController : MonoBehaviour
    {
        private static GameController _instance;
        public static GameController Instance { get => _instance; private set => _instance = value; }

        [Header("Settable fields")]
        [SerializeField] private int _amountPlayers;

        [Header("Debug fields")]
        [SerializeField] private bool _controlSizeBorders;
        [SerializeField] private bool _generators;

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
            _controlSizeBorders = true;
            _generators = true;
        }

        public int AmountPlayers => _amountPlayers;
        public bool ControlSizeBorders => _controlSizeBorders;
        public bool Generators => _generators;

        public void StopControlSizeBorders()
        {
            _controlSizeBorders = false;
        }

        public void StopGenerators()
        {
            _generators = false;
        }
    }
}
