/*
 * Binds the name input field to the PlayerPrefs key PlayerName: Awake fills the field from the
 * stored value and OnChangePlayerName saves whatever the field holds.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Weltelio
{
    public class PlayerNameController : MonoBehaviour
    {
        [SerializeField] private InputField _playerNameInputField;


        private void Awake()
        {
            _playerNameInputField.text = GetName();
        }

        private string GetName()
        {
            var name = PlayerPrefs.GetString("PlayerName");
            // A missing or empty stored name is replaced by Player and saved, so the next load
            // finds it.
            if(string.IsNullOrEmpty(name))
            {
                name = "Player";
                SetName(name);
            }

            return name;
        }

        private void UpdateName()
        {
            var name = _playerNameInputField.text;
            SetName(name);
        }


        private void SetName(string name)
        {
            PlayerPrefs.SetString("PlayerName", name);
        }


        public void OnChangePlayerName()
        {
            UpdateName();
        }

        
    }
}
