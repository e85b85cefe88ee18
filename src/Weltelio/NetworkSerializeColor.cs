/*
 * Converts Unity Color values to and from Photon payloads as four floats (r, g, b, a) in 16 bytes.
 * Both directions use one static scratch buffer and lock it while in use.
 */
using ExitGames.Client.Photon;
using Weltelio;
using UnityEngine;
using Photon.Pun;

namespace Weltelio
{
	public class NetworkSerializeColor
	{
		public static readonly byte[] memVector4 = new byte[4 * 4];

		public static short Serialize(StreamBuffer outStream, object customobject)
		{
			Color c = (Color)customobject;
			// The lock stops concurrent calls from overwriting the shared buffer.
			lock (memVector4)
			{
				byte[] bytes = memVector4;
				int index = 0;
				Protocol.Serialize(c.r, bytes, ref index);
				Protocol.Serialize(c.g, bytes, ref index);
				Protocol.Serialize(c.b, bytes, ref index);
				Protocol.Serialize(c.a, bytes, ref index);
				outStream.Write(bytes, 0, 4 * 4);
			}

			return 4 * 4;
		}

		public static object Deserialize(StreamBuffer inStream, short length)
		{
			Color color = new Color();

			lock (memVector4)
			{
				// The length argument is ignored, and exactly 16 bytes are always read.
				inStream.Read(memVector4, 0, 4 * 4);
				int index = 0;

				Protocol.Deserialize(out color.r, memVector4, ref index);
				Protocol.Deserialize(out color.g, memVector4, ref index);
				Protocol.Deserialize(out color.b, memVector4, ref index);
				Protocol.Deserialize(out color.a, memVector4, ref index);
			}

			return color;
		}
	}
}
