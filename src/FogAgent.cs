/*
 * Every 0.1 seconds, starting 0.1 seconds after Awake, shows or hides this object's Renderer
 * according to whether the fog texture marks its grid cell visible.
 */
using UnityEngine;

public class FogAgent : MonoBehaviour
{
    private Renderer render;

    void Awake()
    {
        render = this.gameObject.GetComponent<Renderer>();
        InvokeRepeating("_Update", 0.1f, 0.1f);
    }

    void _Update()
    {
        if (FogOfWarGrid.inst == null)
        {
            return;
        }
        Vector3 p = FogOfWarGrid.inst.getGirdByPos(transform.position);

        if (FogOfWarGrid.inst.fogTextrue.IsVisible(Mathf.RoundToInt(p.x), Mathf.RoundToInt(p.z)))
        {
            render.enabled = true;
        }
        else
        {
            render.enabled = false;
        }
    }
}
