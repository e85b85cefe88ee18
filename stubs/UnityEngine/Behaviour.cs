// Stand-in for UnityEngine.Behaviour: a component that can be enabled and disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        private bool _enabled = true;

        public bool enabled
        {
            get => _enabled;
            set
            {
                _enabled = value;
                if (!value)
                {
                    Sleep();
                }
                else if (awoken)
                {
                    Wake();
                }
            }
        }

        internal override bool isEnabled => _enabled;
    }
}
