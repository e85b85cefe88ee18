// Stand-in for ExitGames.Client.Photon.SerializeStreamMethod: writes a custom type, returns its
// length.
namespace ExitGames.Client.Photon
{
    public delegate short SerializeStreamMethod(StreamBuffer outStream, object customObject);
}
