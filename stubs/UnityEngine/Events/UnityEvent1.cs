// Stand-in for UnityEngine.Events.UnityEvent<T0>: an event with one argument.
using System;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent<T0>
    {
        private UnityAction<T0> _listeners;

        public void AddListener(UnityAction<T0> call)
        {
            _listeners += call;
        }

        public void Invoke(T0 arg0)
        {
            _listeners?.Invoke(arg0);
        }
    }
}
