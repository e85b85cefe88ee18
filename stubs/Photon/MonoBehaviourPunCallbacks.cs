// Stand-in for Photon.Pun.MonoBehaviourPunCallbacks: a callback target while enabled, with empty
// virtual callbacks.
using System.Collections.Generic;
using Photon.Realtime;

namespace Photon.Pun
{
    /// <summary>
    /// Only connection and lobby callbacks here; Photon's class also takes matchmaking and in-room
    /// ones.
    /// </summary>
    public class MonoBehaviourPunCallbacks : MonoBehaviourPun, IConnectionCallbacks, ILobbyCallbacks
    {
        public virtual void OnEnable()
        {
            PhotonNetwork.AddCallbackTarget(this);
        }

        public virtual void OnDisable()
        {
            PhotonNetwork.RemoveCallbackTarget(this);
        }

        public virtual void OnConnected()
        {
        }

        public virtual void OnConnectedToMaster()
        {
        }

        public virtual void OnDisconnected(DisconnectCause cause)
        {
        }

        public virtual void OnCustomAuthenticationResponse(Dictionary<string, object> data)
        {
        }
    }
}
