/*
 * Moves the object along world z at one unit per second, turning back once it is 4 units ahead of
 * or 8 units behind its starting z.
 */
using UnityEngine;

public class MoveAgent : MonoBehaviour
{
    float flag = 1;
    private float z;
    private float oldz;
    // Use this for initialization
    private void Awake()
    {
        oldz = transform.position.z;
        z = transform.position.z;
    }

    // Update is called once per frame
    void Update()
    {
        z += Time.deltaTime *flag;
        if (z - oldz > 4)
            flag =-1;
        else if (z - oldz < -8)
            flag = 1;

        var pos = transform.position;
        pos.z = z;
        transform.position = pos;
    }
}
