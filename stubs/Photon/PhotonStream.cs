// Stand-in for Photon.Pun.PhotonStream: the values a view writes in order, and reads back in that
// order on the other side. Protocol.Serialize(ToArray()) puts them on the wire.
using System.Collections.Generic;

namespace Photon.Pun
{
    public class PhotonStream
    {
        private readonly List<object> _data;
        private int _read;

        public PhotonStream(bool write, object[] incomingData)
        {
            IsWriting = write;
            _data = new List<object>(incomingData ?? new object[0]);
        }

        public bool IsWriting { get; }

        public void SendNext(object obj)
        {
            _data.Add(obj);
        }

        public object ReceiveNext()
        {
            return _data[_read++];
        }

        public object[] ToArray()
        {
            return _data.ToArray();
        }
    }
}
