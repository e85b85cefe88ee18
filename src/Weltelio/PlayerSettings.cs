/*
 * Reads and writes the vibration and sound switches straight through PlayerPrefs with no cached
 * copy, so a change shows up on the next read.
 */
using UnityEngine;

namespace Weltelio
{
    /// <summary>
    /// The player's vibration and sound settings, kept in PlayerPrefs; both are on until set.
    /// </summary>
    public class PlayerSettings : MonoBehaviour
    {
        private static PlayerSettings _instance;
        public static PlayerSettings Instance { get => _instance; private set => _instance = value; }

        private void Awake()
        {
            if (_instance != null)
            {
                Destroy(this);
                return;
            }

            _instance = this;
        }

        /// <summary>
        /// Values are stored as 1 or 0. A missing key counts as 1, and any stored value other than
        /// 1 reads as off.
        /// </summary>
        public bool VibrationEnabled => PlayerPrefs.GetInt("VibrationEnabled", 1) == 1;
        public bool SoundEnabled => PlayerPrefs.GetInt("SoundEnabled", 1) == 1;

        public void SetVibrationEnabled(bool value)
        {
            PlayerPrefs.SetInt("VibrationEnabled", value ? 1 : 0);
        }

        public void SetSoundEnabled(bool value)
        {
            PlayerPrefs.SetInt("SoundEnabled", value ? 1 : 0);
        }
    }
}
