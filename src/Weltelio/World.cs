/*
 * Keeps one instance and, on request, destroys every child of its cats container. Unity delays
 * Destroy to the end of the frame, so the loop sees every child, and those children still count
 * until the frame ends.
 */
using UnityEngine;

namespace Weltelio
{
    /// <summary>
    /// The match's world; the cats live under its cats' content.
    /// </summary>
    public class World : MonoBehaviour
    {
        private static World _instance;
        public static World Instance { get => _instance; private set => _instance = value; }

        [Header("Settable fields")]
        [SerializeField] private Transform _catsContent;

        private void Awake()
        {
            if (_instance != null)
            {
                Destroy(this);
                return;
            }

            _instance = this;
        }

        public void ClearCatsContent()
        {
            foreach (Transform cat in _catsContent)
            {
                Destroy(cat.gameObject);
            }
        }
    }
}
