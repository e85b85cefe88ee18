/*
 * Manages the Photon connection for the whole app and survives scene loads. In Awake it keeps a
 * single instance, registers Color as a custom network type, sets up custom authentication from
 * device values and connects. After a disconnect it either calls Reconnect at once (on timeouts)
 * or runs a retry loop every 5 seconds until connected. When the victory event arrives, it builds
 * a ranking, cuts a window of up to 7 entries around the local player and passes it to the
 * game-end screens.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace Weltelio
{
    public class NetworkManager : MonoBehaviourPunCallbacks, IConnectionCallbacks, IOnEventCallback
    {
        private static NetworkManager _instance;

        [Header("Events")]
        [SerializeField] 
        private UnityEvent _onConnected;

        /// <summary>
        /// _rejoin is set on each disconnect and read on every pass of the retry loop, and
        /// _reconnecting keeps that loop to a single instance.
        /// </summary>
        private bool _rejoin;
        private bool _reconnecting;

        public static NetworkManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    return FindObjectOfType(typeof(NetworkManager)) as NetworkManager;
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
                Destroy(this);
                return;
            }

            _instance = this;
            Initialization();
        }

        private void Initialization()
        {
            DontDestroyOnLoad(gameObject);

            // Color values in Photon payloads are written and read by NetworkSerializeColor under
            // the type code 'C'.
            PhotonPeer.RegisterType(typeof(Color), (byte)'C', NetworkSerializeColor.Serialize, NetworkSerializeColor.Deserialize);
            Auth();
        }

        private void Auth()
        {
            // Clients follow the scene loaded by the master client.
            PhotonNetwork.AutomaticallySyncScene = true;
            PhotonNetwork.AuthValues = new AuthenticationValues();
            PhotonNetwork.AuthValues.AuthType = CustomAuthenticationType.Custom;
            // The server's reply is handled in OnCustomAuthenticationResponse, which reads the
            // "id" entry.
            PhotonNetwork.AuthValues.AddAuthParameter("user", SystemInfo.deviceUniqueIdentifier);
            PhotonNetwork.AuthValues.AddAuthParameter("pass", SystemInfo.deviceModel);
            Connect();
        }

        private bool Connect()
        {
            // While still disconnecting, it tries Reconnect instead of a fresh connection. A false
            // return means no connection attempt was started.
            if (PhotonNetwork.NetworkClientState == ClientState.Disconnecting)
            {
                return PhotonNetwork.Reconnect();
            }
            return PhotonNetwork.ConnectUsingSettings();
        }

        public void OnConnected()
        {
            Debug.Log("NetworkManager: OnConnected");
        }

        public void OnConnectedToMaster()
        {
            Debug.Log("NetworkManager: OnConnectedToMaster");

            _onConnected.Invoke();
        }

        public void OnDisconnected(DisconnectCause cause)
        {
            Debug.Log("NetworkManager: OnDisconnected. cause = " + cause);

            // Only timeouts choose an immediate rejoin; every other cause goes straight to the
            // retry loop.
            switch (cause)
            {
                case DisconnectCause.ServerTimeout:
                case DisconnectCause.ClientTimeout:
                    _rejoin = true;
                    break;
                case DisconnectCause.ExceptionOnConnect:
                    _rejoin = false;
                    break;
                case DisconnectCause.None:
                    _rejoin = false;
                    break;
                default:
                    _rejoin = false;
                    break;
            }

            if (_rejoin)
            {
                // If Reconnect cannot start, it falls back to the loop.
                if (!PhotonNetwork.Reconnect())
                {
                    StartCoroutine(ReconnectIe(cause));
                }
            }
            else
            {
                StartCoroutine(ReconnectIe(cause));
            }
        }

        private IEnumerator ReconnectIe(DisconnectCause cause)
        {
            // One retry loop at a time: a disconnect while it runs leaves the retries to it.
            if (_reconnecting)
            {
                yield break;
            }
            _reconnecting = true;
            var intervalReconnecting = 5f;

            Debug.Log("ReconnectIe 1");
            // Checks the connection before each attempt. Each pass falls back Reconnect, then
            // Connect, then Auth, which rebuilds the credentials and connects again.
            while (!PhotonNetwork.IsConnected)
            {
                // cause is fixed when the loop starts, while _rejoin can be changed by later
                // disconnects.
                if (cause == DisconnectCause.None)
                {
                    if (!Connect())
                    {
                        Debug.Log("ReconnectIe 11 3-2");
                        Auth();
                    }
                }
                else if (_rejoin)
                {
                    Debug.Log("ReconnectIe 2-1");
                    if (!PhotonNetwork.Reconnect())
                    {
                        Debug.Log("ReconnectIe 3-1");
                        if (!Connect())
                        {
                            Debug.Log("ReconnectIe 4");
                            Auth();
                        }
                    }
                }
                else
                {
                    Debug.Log("ReconnectIe 2-2");
                    if (!Connect())
                    {
                        Debug.Log("ReconnectIe 3-2");
                        Auth();
                    }
                }
                yield return new WaitForSecondsRealtime(intervalReconnecting);
            }
            _reconnecting = false;
        }

        public void OnRegionListReceived(RegionHandler regionHandler)
        {
        }

        public void OnCustomAuthenticationResponse(Dictionary<string, object> data)
        {
            // Indexing a missing "id" key throws KeyNotFoundException, and a non-string value
            // makes the cast throw.
            User.SetId((string)data["id"]);
        }

        public void OnCustomAuthenticationFailed(string debugMessage)
        {
        }

        public void OnEvent(EventData photonEvent)
        {
            if (photonEvent.Code == RaiseEvents.VictoryEventCode)
            {
                OnGameEnd();
            }
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            Debug.Log("pauseStatus = " + pauseStatus);
            if (pauseStatus)
            {
                // Pausing drops the connection. Resuming calls Reconnect and ignores its result.
                PhotonNetwork.Disconnect();
            }
            else
            {
                PhotonNetwork.Reconnect();
            }
        }

        private IEnumerator GetListTopPlayersDataForGameEnd(Action<List<TopPlayerData>> callback)
        {
            // Copies every entry. For the local player it waits until a nonzero FinalNumber
            // appears, then sorts, numbers the entries that are still unplaced and finds the local
            // player's position.
            var myIndexByViewId = 0;
            List<TopPlayerData> temp = new List<TopPlayerData>();
            var len = TopPlayersController.Instance.Length;
            for (int i = 0; i < len; i++)
            {
                var item = TopPlayersController.Instance.GetDataPlayerByIndex(i);

                if (item.ViewId == Player.Instance.ViewIdMouse)
                {
                    myIndexByViewId = i;
                    var updatedData = new TopPlayerData();
                    
                    // Polls every 0.3 seconds of real time with no timeout, reading the entry
                    // again by index.
                    do
                    {
                        yield return new WaitForSecondsRealtime(0.3f);

                        updatedData = TopPlayersController.Instance.GetDataPlayerByIndex(myIndexByViewId);
                    } 
                    while (updatedData.FinalNumber == 0);
                    
                    item = updatedData;
                }

                temp.Add(item);
            }

            // Sorts by FinalNumber ascending, with ties broken by larger Scale first. Entries with
            // 0 therefore come first. Example: A(0, scale 5), B(0, scale 3), C(1) sort as A, B, C.
            var sorted = temp.OrderBy(u => u.FinalNumber).ThenByDescending(u => u.Scale).ToList();

            for (int i = 0; i < len; i++)
            {
                var item = sorted[i];
                if (item.FinalNumber == 0)
                {
                    // An unplaced entry takes its position plus one. In the example, A gets 1, B
                    // gets 2, and C keeps 1.
                    item.FinalNumber = i + 1;
                    sorted[i] = item;
                }

                if (item.ViewId == Player.Instance.ViewIdMouse)
                {
                    myIndexByViewId = i;
                }
            }

            var countEventPlayer = 7;

            // The window is centered on the player, 3 entries either side. Example with 10
            // players: index 1 gives -2..4, shifted to 0..6; index 9 gives 6..12, delta 3, so
            // 3..9.
            var mid = countEventPlayer / 2;
            var startIndex = myIndexByViewId - mid;
            var endIndex = myIndexByViewId + mid;

            if (startIndex < 0)
            {
                endIndex -= startIndex;
                // Resets the start to 0 after moving the end forward by the same amount.
                startIndex -= startIndex;
            }
            else if (endIndex + 1 > TopPlayersController.Instance.Length)
            {
                var delta = (endIndex + 1) - TopPlayersController.Instance.Length;
                endIndex -= delta;
                startIndex -= delta;
            }

            // With fewer than 7 players the window runs past the list, and it takes them all.
            var range = sorted.Skip(startIndex).Take(endIndex - startIndex + 1).ToList();
            callback.Invoke(range);
        }

        public void OnGameEnd()
        {
            // Unity's overloaded == makes this == null true for a destroyed object. The GameEnd
            // flag stops a second run.
            if (this == null || gameObject == null || Player.Instance.GameEnd)
            {
                return;
            }

            // With no connection or no top-players controller, it goes straight to the lobby and
            // shows no results.
            if (PhotonNetwork.NetworkClientState == ClientState.Disconnecting || PhotonNetwork.NetworkClientState == ClientState.Disconnected || TopPlayersController.Instance == null)
            {
                GameManager.Instance.GoToLobby();
            }
            else
            {
                StartCoroutine(OnGameEndIe());

                Player.Instance.SetGameEnd();
                GameAnalyticsManager.Instance.EndGameEvent();
            }
        }

        private IEnumerator OnGameEndIe()
        {
            yield return StartCoroutine(GetListTopPlayersDataForGameEnd((data) =>
            {
                // The full window goes to the shared results screen, and the local entry's place
                // goes to the personal screen.
                UICanvasGameEnd.Instance.SetTopPlayersData(data);

                foreach (var item in data)
                {
                    if (item.ViewId == Player.Instance.ViewIdMouse)
                    {
                        UICanvasGameEndOnlyMe.Instance.SetData(item.FinalNumber);
                    }
                }
            }));
        }
    }
}
