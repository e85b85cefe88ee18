// Stand-in for Photon.Realtime.TypedLobby: a lobby's name and type.
namespace Photon.Realtime
{
    public class TypedLobby
    {
        public TypedLobby(string name, LobbyType type)
        {
        }
    }
}
