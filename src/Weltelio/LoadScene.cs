/*
 * Loads the scene whose name is set in the inspector when Run is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Weltelio
{
    public class LoadScene : MonoBehaviour
    {
        [SerializeField] private string _name;
        public void Run()
        {
            SceneManager.LoadScene(_name);
        }

    }
}
