// Stand-in for UnityEngine.UI.Toggle: an on/off switch; onValueChanged fires when it changes.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Toggle : MonoBehaviour
    {
        private bool _isOn;

        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public bool isOn
        {
            get => _isOn;
            set
            {
                if (_isOn != value)
                {
                    _isOn = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }
}
