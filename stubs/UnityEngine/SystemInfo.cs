// Stand-in for UnityEngine.SystemInfo: this machine's values.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;

        /// <summary>
        /// Gives OS text, unlike Unity's hardware model.
        /// </summary>
        public static string deviceModel => RuntimeInformation.OSDescription;
    }
}
