// Stand-in for UnityEngine.Coroutine: a running routine of a MonoBehaviour and what it waits for.
using System.Collections;

namespace UnityEngine
{
    public class Coroutine
    {
        internal readonly MonoBehaviour owner;
        private readonly IEnumerator _routine;
        private int _frame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            _routine = routine;
        }

        /// <summary>
        /// Null waits a frame, WaitForSecondsRealtime its time, a Coroutine its end.
        /// </summary>
        internal bool ready
        {
            get
            {
                if (Host.frame <= _frame)
                {
                    return false;
                }
                switch (_routine.Current)
                {
                    case WaitForSecondsRealtime wait:
                        return Time.realtimeSinceStartup >= wait.until;
                    case Coroutine other:
                        return other.done;
                    default:
                        return true;
                }
            }
        }

        internal void MoveNext()
        {
            _frame = Host.frame;
            done = !_routine.MoveNext();
            if (_routine.Current is WaitForSecondsRealtime wait)
            {
                wait.until = Time.realtimeSinceStartup + wait.time;
            }
        }
    }
}
