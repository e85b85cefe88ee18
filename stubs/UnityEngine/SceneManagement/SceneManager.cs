// Stand-in for UnityEngine.SceneManagement.SceneManager: at the end of the frame a load destroys
// what DontDestroyOnLoad did not keep, then raises sceneLoaded, on which the host builds the scene.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName)
        {
            Host.sceneToLoad = sceneName;
        }

        internal static void OnLoaded(string sceneName)
        {
            sceneLoaded?.Invoke(new Scene(sceneName), LoadSceneMode.Single);
        }
    }
}
