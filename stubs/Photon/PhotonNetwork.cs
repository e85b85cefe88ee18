// Stand-in for Photon.Pun.PhotonNetwork: the client's connection to a stand-in server that
// answers on the next frame, through PhotonHandler, as PUN's own handler does.
using ExitGames.Client.Photon;
using Photon.Realtime;
using System.Collections.Generic;
using UnityEngine;

namespace Photon.Pun
{
    public static class PhotonNetwork
    {
        internal static readonly Dictionary<int, PhotonView> views = new Dictionary<int, PhotonView>();
        private static PhotonHandler _handler;

        public static bool AutomaticallySyncScene { get; set; }

        public static AuthenticationValues AuthValues
        {
            get => Handler.authValues;
            set => Handler.authValues = value;
        }

        public static ClientState NetworkClientState => Handler.state;

        public static bool IsConnected => NetworkClientState == ClientState.ConnectedToMasterServer;

        /// <summary>
        /// This client, actor 1.
        /// </summary>
        public static Player LocalPlayer { get; } = new Player(1);

        private static PhotonHandler Handler
        {
            get
            {
                if (!_handler)
                {
                    var go = new GameObject("PhotonMono");
                    Object.DontDestroyOnLoad(go);
                    _handler = go.AddComponent<PhotonHandler>();
                }
                return _handler;
            }
        }

        /// <summary>
        /// False unless disconnected.
        /// </summary>
        public static bool ConnectUsingSettings()
        {
            if (NetworkClientState != ClientState.PeerCreated && NetworkClientState != ClientState.Disconnected)
            {
                return false;
            }
            Handler.Connect();
            return true;
        }

        /// <summary>
        /// Connects again to the server of an earlier connection: false with none, or unless
        /// disconnected.
        /// </summary>
        public static bool Reconnect()
        {
            if (!Handler.hadConnection || NetworkClientState != ClientState.Disconnected)
            {
                return false;
            }
            Handler.Connect();
            return true;
        }

        public static void Disconnect()
        {
            if (NetworkClientState == ClientState.PeerCreated || NetworkClientState == ClientState.Disconnected)
            {
                return;
            }
            Handler.state = ClientState.Disconnecting;
            Handler.Drop(DisconnectCause.DisconnectByClientLogic);
        }

        /// <summary>
        /// The network's part, for the host: the connection drops for the given cause.
        /// </summary>
        public static void DropConnection(DisconnectCause cause)
        {
            Handler.Drop(cause);
        }

        public static PhotonView GetPhotonView(int viewID)
        {
            return views.TryGetValue(viewID, out var view) && view ? view : null;
        }

        /// <summary>
        /// Sent through the server, so it reaches this client's targets on a later frame, and only
        /// with ReceiverGroup.All. No receiver here reads the content, so only the code arrives.
        /// </summary>
        public static bool RaiseEvent(byte eventCode, object eventContent, RaiseEventOptions raiseEventOptions, SendOptions sendOptions)
        {
            if (!IsConnected)
            {
                return false;
            }
            if (raiseEventOptions.Receivers == ReceiverGroup.All)
            {
                Handler.Send(() => Handler.Callback<IOnEventCallback>(t => t.OnEvent(new EventData { Code = eventCode })));
            }
            return true;
        }

        public static void AddCallbackTarget(object target)
        {
            Handler.targets.Add(target);
        }

        public static void RemoveCallbackTarget(object target)
        {
            if (_handler)
            {
                _handler.targets.Remove(target);
            }
        }
    }
}
