// Stand-in for Photon.Realtime.IOnEventCallback: a target for raised events.
using ExitGames.Client.Photon;

namespace Photon.Realtime
{
    public interface IOnEventCallback
    {
        void OnEvent(EventData photonEvent);
    }
}
