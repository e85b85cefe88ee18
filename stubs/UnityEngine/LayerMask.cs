// Stand-in for UnityEngine.LayerMask: layer names come from the project's
// ProjectSettings/TagManager.asset, found above the running program.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class LayerMask
    {
        private static string[] _layers;

        /// <summary>
        /// The layer's index, or -1 for a name no layer has.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            if (_layers == null)
            {
                var dir = new DirectoryInfo(AppContext.BaseDirectory);
                while (!File.Exists(Path.Combine(dir.FullName, "ProjectSettings", "TagManager.asset")))
                {
                    dir = dir.Parent;
                }
                var lines = File.ReadAllLines(Path.Combine(dir.FullName, "ProjectSettings", "TagManager.asset"));
                _layers = lines.SkipWhile(l => l.Trim() != "layers:").Skip(1).TakeWhile(l => l.TrimStart().StartsWith("-")).Select(l => l.Trim().Substring(1).Trim()).ToArray();
            }
            return Array.IndexOf(_layers, layerName);
        }
    }
}
