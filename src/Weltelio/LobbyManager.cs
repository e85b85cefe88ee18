/*
 * Runs the lobby scene. It keeps one instance and waits, frame by frame, for the Photon client to
 * reach the master server before raising the connected event. Pausing the app raises the
 * disconnected event, and resuming starts that wait again. The settings toggles are linked to
 * PlayerSettings. Showing help starts a 3-second real-time delay, after which ConnectToRoom shows
 * the loading screen, loads the Game scene and reports a game-start analytics event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DoozyUI;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace Weltelio
{
    public class LobbyManager : MonoBehaviourPunCallbacks, ILobbyCallbacks, IConnectionCallbacks
    {
        private static LobbyManager _instance;

        /// <summary>
        /// One shared lobby descriptor, exposed read-only through TypedLobby.
        /// </summary>
        private static TypedLobby _typedLobby = new TypedLobby("SimpleLobby", LobbyType.Default);

        [Header("Events")]
        [SerializeField]
        private UnityEngine.Events.UnityEvent _onConnected;
        [SerializeField]
        private UnityEngine.Events.UnityEvent _onDisconnected;

        [Space]
        [SerializeField] 
        private UnityEngine.Events.UnityEvent _onShowHelp;
        [SerializeField] 
        private UnityEngine.Events.UnityEvent _onHideHelp;

        [Space]
        [SerializeField]
        private UIToggle _vibrationToggle;
        [SerializeField]
        private UIToggle _soundToggle;

        public static LobbyManager Instance
        {
            get
            {
                // Before Awake runs, the getter falls back to a scene search and does not cache
                // the result.
                if (_instance == null)
                {
                    return FindObjectOfType(typeof(LobbyManager)) as LobbyManager;
                }
                return _instance;
            }
            private set
            {
                _instance = value;
            }
        }

        void Awake()
        {
            if (_instance != null)
            {
                // Only this component is destroyed, not its GameObject.
                Destroy(this);
                return;
            }

            _instance = this;
            Initialization();
        }

        public static TypedLobby TypedLobby
        { 
            get
            {
                return _typedLobby;
            }
        }

        private void Start()
        {
            // The toggle handlers dereference PlayerSettings.Instance without a check, so they are
            // attached only when it exists.
            if (PlayerSettings.Instance != null)
            {
                _vibrationToggle.Toggle.onValueChanged.AddListener(OnValueChangedVibrationToggle);
                _vibrationToggle.IsOn = PlayerSettings.Instance.VibrationEnabled;

                _soundToggle.Toggle.onValueChanged.AddListener(OnValueChangedSoundToggle);
                _soundToggle.IsOn = PlayerSettings.Instance.SoundEnabled;
            }
        }

        private void OnValueChangedVibrationToggle(bool state)
        {
            PlayerSettings.Instance.SetVibrationEnabled(state);
        }

        private void OnValueChangedSoundToggle(bool state)
        {
            PlayerSettings.Instance.SetSoundEnabled(state);
        }

        private void Initialization()
        {
            StartCoroutine(InitIe());
        }

        private IEnumerator InitIe()
        {
            // Polls once per frame with no timeout, so if the client never reaches the master
            // server, the connected event is never raised.
            while (PhotonNetwork.NetworkClientState != ClientState.ConnectedToMasterServer)
            {
                yield return null;
            }
            _onConnected.Invoke();
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            Debug.Log("Lobby pauseStatus = " + pauseStatus);
            if (pauseStatus)
            {
                _onDisconnected.Invoke();
            }
            else
            {
                // Each resume starts its own wait coroutine, which raises the connected event once
                // the client is back on the master server.
                Initialization();
            }
        }

        /// <summary>
        /// Joining a lobby raises the same event as reaching the master server, so listeners can
        /// receive it more than once in a session.
        /// </summary>
        public void OnJoinedLobby()
        {
            _onConnected.Invoke();
        }

        public void OnRoomListUpdate(List<RoomInfo> roomList)
        {
        }

        public void ShowAdvertRewardedVideo()
        {
            Debug.Log("Call: ShowAdvertRewardedVideo()");
            AdvertisingManager.Instance.ShowRewardedVideo(() =>
            {
                Debug.Log("=== Advert End!");
            });
        }

        public void ConnectToRoom()
        {
            // Does nothing while disconnected, and that includes the delayed call from the help
            // flow.
            if (!PhotonNetwork.IsConnected)
                return;

            Debug.Log("Lobby Call: ConnectToRoom()");

            LoadingScreen.Instance.gameObject.SetActive(true);
            LoadingScreen.Instance.gameObject.GetComponent<UIElement>().Show(true);

            // A scene loaded by name must be included in the build settings.
            SceneManager.LoadScene("Game");

            GameAnalyticsManager.Instance.StartGameEvent();
        }

        private IEnumerator ConnectToRoomByDelay()
        {
            yield return new WaitForSecondsRealtime(3f);

            ConnectToRoom();
        }

        public void ShowHelp()
        {
            _onShowHelp.Invoke();

            // HideHelp does not stop this coroutine, so after 3 seconds the game scene still
            // loads, provided the client is connected.
            StartCoroutine(ConnectToRoomByDelay());
        }

        public void HideHelp()
        {
            _onHideHelp.Invoke();
        }
    }
}
