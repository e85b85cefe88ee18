/*
 * Builds a viewerObj from the radius and transform and hands it to Map whenever the object moves
 * into a different grid cell, so vision is resubmitted only on cell changes.
 */
using UnityEngine;

//每个玩家身上可以挂的脚本，然后注册到Map中
public class FogCharacter : MonoBehaviour
{
    [HideInInspector]
    public bool isFirstInit = false;

    [SerializeField]
    private float radius = 2;

    private viewerObj viewobj;
    private Vector3 gridPos = Config.UnValidPos;

    void Start()
    {
        CreateFogObj();
    }

    private void CreateFogObj()
    {
        viewobj = new viewerObj();
        viewobj.radius = this.radius;
        viewobj.tr = transform;
        viewobj.pos = transform.position;
    }

    public void SetRadius(float value)
    {
        // Changing the radius rebuilds the viewerObj and replaces its registration; before Start
        // runs, only the field changes.
        radius = value;
        if (viewobj != null)
        {
            Map.inst.removeFromVieList(this);
            CreateFogObj();
            Map.inst.addToViewList(viewobj);
        }
    }

    void Update()
    {
        // A zero or negative radius stops all registration.
        if (radius <= 0)
        {
            return;
        }

        if (FogOfWarGrid.inst == null)
        {
            return;
        }

        Vector3 p = FogOfWarGrid.inst.getGirdByPos(transform.position);
        if (p.x != gridPos.x || p.z != gridPos.z)
        {
            gridPos = p;
            viewobj.pos = transform.position;
            Map.inst.addToViewList(viewobj);
            isFirstInit = true;
        }
    }

    public void Die()
    {
        Map.inst.removeFromVieList(this);
    }
}
