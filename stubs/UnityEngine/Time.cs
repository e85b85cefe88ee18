// Stand-in for UnityEngine.Time: the clocks the frame driver (Host) advances.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }

        public static float realtimeSinceStartup { get; internal set; }
    }
}
