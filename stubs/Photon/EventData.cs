// Stand-in for ExitGames.Client.Photon.EventData: a received event, by its code.
namespace ExitGames.Client.Photon
{
    public class EventData
    {
        public byte Code { get; internal set; }
    }
}
