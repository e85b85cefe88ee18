// Stand-in for Photon.Realtime.RaiseEventOptions: who receives a raised event.
namespace Photon.Realtime
{
    public class RaiseEventOptions
    {
        public ReceiverGroup Receivers { get; set; }
    }
}
