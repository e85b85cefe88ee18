// Stand-in for ExitGames.Client.Photon.PhotonPeer: the custom types the wire can carry.
using System;
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
    public class PhotonPeer
    {
        internal static readonly Dictionary<Type, byte> codes = new Dictionary<Type, byte>();
        internal static readonly Dictionary<byte, (Type type, SerializeStreamMethod serialize, DeserializeStreamMethod deserialize)> types =
            new Dictionary<byte, (Type, SerializeStreamMethod, DeserializeStreamMethod)>();

        /// <summary>
        /// False where the type or the code is taken already.
        /// </summary>
        public static bool RegisterType(Type customType, byte code, SerializeStreamMethod serializeMethod, DeserializeStreamMethod constructor)
        {
            if (codes.ContainsKey(customType) || types.ContainsKey(code))
            {
                return false;
            }
            codes[customType] = code;
            types[code] = (customType, serializeMethod, constructor);
            return true;
        }
    }
}
