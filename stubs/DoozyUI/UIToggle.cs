// Stand-in for DoozyUI.UIToggle: wraps the Toggle on its object.
using UnityEngine;
using UnityEngine.UI;

namespace DoozyUI
{
    public class UIToggle : MonoBehaviour
    {
        public Toggle Toggle => GetComponent<Toggle>();

        public bool IsOn
        {
            get => Toggle.isOn;
            set => Toggle.isOn = value;
        }
    }
}
