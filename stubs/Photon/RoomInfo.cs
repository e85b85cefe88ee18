// Stand-in for Photon.Realtime.RoomInfo: a room in a lobby's list. No room list is ever sent here.
namespace Photon.Realtime
{
    public class RoomInfo
    {
    }
}
