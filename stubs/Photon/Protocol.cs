// Stand-in for ExitGames.Client.Photon.Protocol: the wire's byte format, big-endian. Photon's own
// types (int, float, bool, string, their arrays, object[]) and registered custom types cross it;
// any other type fails.
using System;
using System.Buffers.Binary;
using System.Text;

namespace ExitGames.Client.Photon
{
    public static class Protocol
    {
        public static void Serialize(float value, byte[] target, ref int targetOffset)
        {
            BinaryPrimitives.WriteSingleBigEndian(target.AsSpan(targetOffset), value);
            targetOffset += 4;
        }

        public static void Deserialize(out float value, byte[] source, ref int offset)
        {
            value = BinaryPrimitives.ReadSingleBigEndian(source.AsSpan(offset));
            offset += 4;
        }

        public static byte[] Serialize(object obj)
        {
            var stream = new StreamBuffer();
            Write(stream, obj);
            return stream.ToArray();
        }

        public static object Deserialize(byte[] serializedData)
        {
            return Read(new StreamBuffer(serializedData));
        }

        /// <summary>
        /// A null value throws here on GetType, unlike Photon's protocol, which writes a null
        /// marker.
        /// </summary>
        private static void Write(StreamBuffer stream, object value)
        {
            if (value.GetType() == typeof(object[]))
            {
                var values = (object[])value;
                stream.WriteByte((byte)'z');
                WriteInt(stream, values.Length);
                foreach (var item in values)
                {
                    Write(stream, item);
                }
            }
            else if (value is Array array)
            {
                stream.WriteByte((byte)'y');
                WriteType(stream, array.GetType().GetElementType());
                WriteInt(stream, array.Length);
                foreach (var item in array)
                {
                    WriteValue(stream, item);
                }
            }
            else
            {
                WriteType(stream, value.GetType());
                WriteValue(stream, value);
            }
        }

        private static object Read(StreamBuffer stream)
        {
            var tag = stream.ReadByte();
            if (tag == 'z')
            {
                var values = new object[ReadInt(stream)];
                for (var i = 0; i < values.Length; i++)
                {
                    values[i] = Read(stream);
                }
                return values;
            }
            if (tag == 'y')
            {
                var type = ReadType(stream, stream.ReadByte());
                var array = Array.CreateInstance(type, ReadInt(stream));
                for (var i = 0; i < array.Length; i++)
                {
                    array.SetValue(ReadValue(stream, type), i);
                }
                return array;
            }
            return ReadValue(stream, ReadType(stream, tag));
        }

        /// <summary>
        /// Photon also serializes byte, short, long, double, byte arrays, hashtables and
        /// dictionaries. This stub accepts only the four types listed here plus registered custom
        /// types.
        /// </summary>
        private static void WriteType(StreamBuffer stream, Type type)
        {
            if (type == typeof(int))
            {
                stream.WriteByte((byte)'i');
            }
            else if (type == typeof(float))
            {
                stream.WriteByte((byte)'f');
            }
            else if (type == typeof(bool))
            {
                stream.WriteByte((byte)'o');
            }
            else if (type == typeof(string))
            {
                stream.WriteByte((byte)'s');
            }
            else if (PhotonPeer.codes.TryGetValue(type, out var code))
            {
                stream.WriteByte((byte)'c');
                stream.WriteByte(code);
            }
            else
            {
                throw new NotSupportedException("Protocol cannot serialize " + type);
            }
        }

        private static Type ReadType(StreamBuffer stream, int tag)
        {
            switch (tag)
            {
                case 'i':
                    return typeof(int);
                case 'f':
                    return typeof(float);
                case 'o':
                    return typeof(bool);
                case 's':
                    return typeof(string);
                default:
                    return PhotonPeer.types[(byte)stream.ReadByte()].type;
            }
        }

        private static void WriteValue(StreamBuffer stream, object value)
        {
            switch (value)
            {
                case int i:
                    WriteInt(stream, i);
                    break;
                case float f:
                    var bytes = new byte[4];
                    var index = 0;
                    Serialize(f, bytes, ref index);
                    stream.Write(bytes, 0, 4);
                    break;
                case bool b:
                    stream.WriteByte(b ? (byte)1 : (byte)0);
                    break;
                case string s:
                    WriteBytes(stream, Encoding.UTF8.GetBytes(s));
                    break;
                default:
                    var custom = new StreamBuffer();
                    PhotonPeer.types[PhotonPeer.codes[value.GetType()]].serialize(custom, value);
                    WriteBytes(stream, custom.ToArray());
                    break;
            }
        }

        private static object ReadValue(StreamBuffer stream, Type type)
        {
            if (type == typeof(int))
            {
                return ReadInt(stream);
            }
            if (type == typeof(float))
            {
                return BinaryPrimitives.ReadSingleBigEndian(ReadExactly(stream, 4));
            }
            if (type == typeof(bool))
            {
                return stream.ReadByte() == 1;
            }
            var data = ReadExactly(stream, BinaryPrimitives.ReadInt16BigEndian(ReadExactly(stream, 2)));
            if (type == typeof(string))
            {
                return Encoding.UTF8.GetString(data);
            }
            return PhotonPeer.types[PhotonPeer.codes[type]].deserialize(new StreamBuffer(data), (short)data.Length);
        }

        private static void WriteInt(StreamBuffer stream, int value)
        {
            var bytes = new byte[4];
            BinaryPrimitives.WriteInt32BigEndian(bytes, value);
            stream.Write(bytes, 0, 4);
        }

        private static int ReadInt(StreamBuffer stream)
        {
            return BinaryPrimitives.ReadInt32BigEndian(ReadExactly(stream, 4));
        }

        private static void WriteBytes(StreamBuffer stream, byte[] data)
        {
            var length = new byte[2];
            BinaryPrimitives.WriteInt16BigEndian(length, (short)data.Length);
            stream.Write(length, 0, 2);
            stream.Write(data, 0, data.Length);
        }

        private static byte[] ReadExactly(StreamBuffer stream, int count)
        {
            var bytes = new byte[count];
            stream.ReadExactly(bytes, 0, count);
            return bytes;
        }
    }
}
