// Stand-in for ExitGames.Client.Photon.StreamBuffer: the bytes a custom type is written to and read
// from.
using System.IO;

namespace ExitGames.Client.Photon
{
    public class StreamBuffer : MemoryStream
    {
        public StreamBuffer()
        {
        }

        public StreamBuffer(byte[] buffer) : base(buffer)
        {
        }
    }
}
