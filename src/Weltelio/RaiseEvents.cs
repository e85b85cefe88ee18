using ExitGames.Client.Photon;
using Photon.Pun;
using Photon.Realtime;

namespace Weltelio
{
    /// <summary>
    /// Photon events of the match; NetworkManager receives them.
    /// </summary>
    public static class RaiseEvents
    {
        public const byte VictoryEventCode = 1;

        /// <summary>
        /// Tells every client, this one too, the winner's view id.
        /// </summary>
        public static void Victory(PhotonView winner)
        {
            PhotonNetwork.RaiseEvent(VictoryEventCode, winner.ViewID, new RaiseEventOptions { Receivers = ReceiverGroup.All }, SendOptions.SendReliable);
        }
    }
}
