// Stand-in for UnityEngine.AI.NavMeshAgent: with no navigation mesh, it moves straight toward its
// destination at its speed.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        private Vector3? _destination;

        public float speed = 3.5f;

        public bool SetDestination(Vector3 target)
        {
            _destination = target;
            return true;
        }

        private void Update()
        {
            if (_destination == null)
            {
                return;
            }
            var way = _destination.Value - transform.position;
            var step = speed * Time.deltaTime;
            transform.position = way.sqrMagnitude <= step * step ? _destination.Value : transform.position + way.normalized * step;
        }
    }
}
