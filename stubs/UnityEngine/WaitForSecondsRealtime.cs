// Stand-in for UnityEngine.WaitForSecondsRealtime: a coroutine waits this many unscaled seconds.
namespace UnityEngine
{
    public class WaitForSecondsRealtime
    {
        internal readonly float time;
        internal float until;

        public WaitForSecondsRealtime(float time)
        {
            this.time = time;
        }
    }
}
