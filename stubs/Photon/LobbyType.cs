// Stand-in for Photon.Realtime.LobbyType.
namespace Photon.Realtime
{
    public enum LobbyType
    {
        Default,
    }
}
