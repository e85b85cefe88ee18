// Stand-in for Photon.Realtime.ILobbyCallbacks: no lobby is joined here, so no lobby callback is
// ever made.
namespace Photon.Realtime
{
    public interface ILobbyCallbacks
    {
    }
}
