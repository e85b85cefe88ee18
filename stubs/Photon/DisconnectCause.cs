// Stand-in for Photon.Realtime.DisconnectCause: why a connection ended.
namespace Photon.Realtime
{
    public enum DisconnectCause
    {
        None,
        ExceptionOnConnect,
        ServerTimeout,
        ClientTimeout,
        DisconnectByClientLogic,
    }
}
