/*
 * Keeps one instance, with the same rule as GameController, and loads the Lobby scene on request.
 * That load fires sceneLoaded, which MatchScenes answers by building a new lobby.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Weltelio
{
    public class GameManager : MonoBehaviour
    {
        private static GameManager _instance;
        public static GameManager Instance { get => _instance; private set => _instance = value; }

        private void Awake()
        {
            if (_instance != null)
            {
                Destroy(this);
                return;
            }

            _instance = this;
        }

        public void GoToLobby()
        {
            SceneManager.LoadScene("Lobby");
        }
    }
}
