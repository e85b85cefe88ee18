using UnityEngine;

namespace Weltelio
{
    /// <summary>
    /// The loading screen; its object also holds the UIElement that shows it.
    /// </summary>
    public class LoadingScreen : MonoBehaviour
    {
        private static LoadingScreen _instance;
        public static LoadingScreen Instance { get => _instance; private set => _instance = value; }

        private void Awake()
        {
            if (_instance != null)
            {
                Destroy(this);
                return;
            }

            _instance = this;
        }
    }
}
