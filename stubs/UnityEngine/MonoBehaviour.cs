// Stand-in for UnityEngine.MonoBehaviour: a script component with coroutines and invokes, run by
// the frame driver (Host).
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the routine to its first yield at once; the frame driver resumes it later.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            coroutine.MoveNext();
            if (!coroutine.done)
            {
                Host.coroutines.Add(coroutine);
            }
            return coroutine;
        }

        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(new Host.Invocation(this, methodName, Time.time + time, 0));
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.invokes.Add(new Host.Invocation(this, methodName, Time.time + time, repeatRate));
        }
    }
}
