/*
 * Passes goTo positions to the NavMeshAgent on the same object, fetched in Awake.
 */
using UnityEngine;
using UnityEngine.AI;

public class NavAgent : MonoBehaviour
{
    NavMeshAgent agent;
    private void Awake()
    {
        agent = gameObject.GetComponent<NavMeshAgent>();
    }

    public void goTo(Vector3 pos)
    {
        agent.SetDestination(pos);
    }
}
