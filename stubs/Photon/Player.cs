// Stand-in for Photon.Realtime.Player: a client in the game, by its actor number.
namespace Photon.Realtime
{
    public class Player
    {
        internal Player(int actorNumber)
        {
            ActorNumber = actorNumber;
        }

        public int ActorNumber { get; }
    }
}
