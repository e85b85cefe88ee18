// Stand-in for Photon.Realtime.AuthenticationValues: what the client sends the sign-in service.
using System.Collections.Generic;

namespace Photon.Realtime
{
    public class AuthenticationValues
    {
        internal readonly Dictionary<string, string> parameters = new Dictionary<string, string>();

        public CustomAuthenticationType AuthType { get; set; }

        public void AddAuthParameter(string key, string value)
        {
            parameters[key] = value;
        }
    }
}
