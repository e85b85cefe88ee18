// Stand-in for UnityEngine.Events.UnityEvent: an event a scene wires to listeners.
using System;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent
    {
        private UnityAction _listeners;

        public void AddListener(UnityAction call)
        {
            _listeners += call;
        }

        public void Invoke()
        {
            _listeners?.Invoke();
        }
    }
}
