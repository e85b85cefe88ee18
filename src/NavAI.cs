/*
 * Every five seconds from Start, sends the attached NavMeshAgent to a random point up to 4 units
 * away on x and z.
 */
using UnityEngine;
using UnityEngine.AI;

public class NavAI : MonoBehaviour
{
    NavMeshAgent agent;
    // Use this for initialization
    void Start()
    {
        agent = gameObject.GetComponent<NavMeshAgent>();
        InvokeRepeating("tick", 0, 5f);
    }

    void tick()
    {
        Vector3 target = transform.position + new Vector3(Random.Range(-4.0f, 4.0f), 0.0f, Random.Range(-4.0f, 4.0f));
        agent.SetDestination(target);
    }
}
