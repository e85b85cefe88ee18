// Stand-in for Photon.Pun.PhotonMessageInfo: about a received message; nothing here reads it.
namespace Photon.Pun
{
    public struct PhotonMessageInfo
    {
    }
}
