// Stand-in for Photon.Pun.IPunObservable: a script that writes and reads its state on a stream.
namespace Photon.Pun
{
    public interface IPunObservable
    {
        void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info);
    }
}
