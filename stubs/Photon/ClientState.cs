// Stand-in for Photon.Realtime.ClientState: where the client's connection stands.
namespace Photon.Realtime
{
    public enum ClientState
    {
        PeerCreated,
        ConnectingToMasterServer,
        ConnectedToMasterServer,
        Disconnecting,
        Disconnected,
    }
}
