/*
 * Singleton holder for the game canvas.
 */
using UnityEngine;

namespace Weltelio
{
    public class UICanvasGame : MonoBehaviour
    {
        private static UICanvasGame _instance;
        /// <summary>
        /// Before Awake stores the instance, or after that instance has been destroyed, the getter
        /// searches the scene with FindObjectOfType instead.
        /// </summary>
        public static UICanvasGame Instance { get { return _instance ? _instance : (UICanvasGame)FindObjectOfType(typeof(UICanvasGame)); } private set => _instance = value; }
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
