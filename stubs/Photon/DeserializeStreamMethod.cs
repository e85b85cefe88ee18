// Stand-in for ExitGames.Client.Photon.DeserializeStreamMethod: reads a custom type of that
// length.
namespace ExitGames.Client.Photon
{
    public delegate object DeserializeStreamMethod(StreamBuffer inStream, short length);
}
