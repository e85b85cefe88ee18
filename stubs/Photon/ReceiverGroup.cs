// Stand-in for Photon.Realtime.ReceiverGroup: Others leaves the sender out, All takes it in.
namespace Photon.Realtime
{
    public enum ReceiverGroup
    {
        Others,
        All,
    }
}
