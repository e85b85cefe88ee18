// Stand-in for Photon.Realtime.SupportLogger: logs the connection callbacks while enabled.
using System.Collections.Generic;
using Photon.Pun;
using UnityEngine;

namespace Photon.Realtime
{
    /// <summary>
    /// Only connection callbacks are logged here; Photon's SupportLogger also takes matchmaking,
    /// room and lobby callbacks.
    /// </summary>
    public class SupportLogger : MonoBehaviour, IConnectionCallbacks
    {
        private void OnEnable()
        {
            PhotonNetwork.AddCallbackTarget(this);
        }

        private void OnDisable()
        {
            PhotonNetwork.RemoveCallbackTarget(this);
        }

        public void OnConnected()
        {
            Debug.Log("SupportLogger OnConnected()");
        }

        public void OnConnectedToMaster()
        {
            Debug.Log("SupportLogger OnConnectedToMaster()");
        }

        public void OnDisconnected(DisconnectCause cause)
        {
            Debug.Log("SupportLogger OnDisconnected(" + cause + ")");
        }

        public void OnCustomAuthenticationResponse(Dictionary<string, object> data)
        {
            Debug.Log("SupportLogger OnCustomAuthenticationResponse() with " + data.Count + " values");
        }
    }
}
