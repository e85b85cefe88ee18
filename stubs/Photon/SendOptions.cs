// Stand-in for ExitGames.Client.Photon.SendOptions: every message arrives here, reliable or not.
namespace ExitGames.Client.Photon
{
    public struct SendOptions
    {
        public static readonly SendOptions SendReliable = new SendOptions();
    }
}
