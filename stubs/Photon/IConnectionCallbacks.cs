// Stand-in for Photon.Realtime.IConnectionCallbacks: what the client tells its targets about the
// connection.
using System.Collections.Generic;

namespace Photon.Realtime
{
    public interface IConnectionCallbacks
    {
        void OnConnected();

        void OnConnectedToMaster();

        void OnDisconnected(DisconnectCause cause);

        void OnCustomAuthenticationResponse(Dictionary<string, object> data);
    }
}
