/*
 * Counts seconds from the first frame this component updates and shows them in a label;
 * ElapsedTime is read by the end screen for its duration event.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Weltelio
{
    public class GameTimerController : MonoBehaviour
    {
        private static GameTimerController _instance;
        public static GameTimerController Instance { get => _instance; private set => _instance = value; }

        [Header("Settable fields")]
        [SerializeField] private Text _timerText;

        [Header("Debug fields")]
        [SerializeField] private float _elapsedTime;

        private void Awake()
        {
            if (_instance != null)
            {
                Destroy(this);
                return;
            }

            _instance = this;
        }

        public float ElapsedTime => _elapsedTime;

        private void Update()
        {
            _elapsedTime += Time.deltaTime;

            var t = TimeSpan.FromSeconds(_elapsedTime);

            // The mm part holds only the minutes within the hour, so 3725 seconds shows as 02:05.
            _timerText.text = t.ToString(@"mm\:ss");
        }
    }
}
