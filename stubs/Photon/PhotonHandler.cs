// Stand-in for Photon.Pun.PhotonHandler: holds the client's state and, each frame, delivers what
// the stand-in server sent before it.
using System;
using System.Collections.Generic;
using System.Linq;
using Photon.Realtime;
using UnityEngine;

namespace Photon.Pun
{
    internal class PhotonHandler : MonoBehaviour
    {
        internal readonly List<object> targets = new List<object>();
        private readonly Queue<Action> _received = new Queue<Action>();
        internal ClientState state = ClientState.PeerCreated;
        internal AuthenticationValues authValues;
        internal bool hadConnection;

        private void Update()
        {
            for (var count = _received.Count; count > 0; count--)
            {
                _received.Dequeue()();
            }
        }

        internal void Send(Action message)
        {
            _received.Enqueue(message);
        }

        internal void Callback<T>(Action<T> call)
        {
            foreach (var target in targets.OfType<T>().ToArray())
            {
                call(target);
            }
        }

        /// <summary>
        /// The server answers, unless the attempt was dropped: connected, custom authentication, then at
        /// the master server.
        /// </summary>
        internal void Connect()
        {
            state = ClientState.ConnectingToMasterServer;
            Send(() =>
            {
                if (state != ClientState.ConnectingToMasterServer)
                {
                    return;
                }
                hadConnection = true;
                Callback<IConnectionCallbacks>(t => t.OnConnected());
                if (authValues != null && authValues.AuthType == CustomAuthenticationType.Custom)
                {
                    var response = SignIn(authValues);
                    Callback<IConnectionCallbacks>(t => t.OnCustomAuthenticationResponse(response));
                }
                state = ClientState.ConnectedToMasterServer;
                Callback<IConnectionCallbacks>(t => t.OnConnectedToMaster());
            });
        }

        internal void Drop(DisconnectCause cause)
        {
            Send(() =>
            {
                state = ClientState.Disconnected;
                Callback<IConnectionCallbacks>(t => t.OnDisconnected(cause));
            });
        }

        /// <summary>
        /// The sign-in service's stand-in: the user's id is the "user" parameter it was given.
        /// </summary>
        private static Dictionary<string, object> SignIn(AuthenticationValues values)
        {
            return new Dictionary<string, object> { { "id", values.parameters["user"] } };
        }
    }
}
