// Stand-in for UnityEngine.Resources: this host has no Resources folder, so nothing is found.
namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            return null;
        }
    }
}
