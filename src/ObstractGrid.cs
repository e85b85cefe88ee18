/*
 * Marks the fog-grid cells that this object's collider covers as obstacles (map data 1).
 * calcObstract samples grid-cell centres across the expanded bounds with vertical capsules and
 * records the covered cells not already set to 1. updateObstract writes 1 to those cells and
 * clearObstract writes 0 back. Once the object has moved at least moveLimit, Update clears and
 * reapplies the cells under Map's lock and asks for a new pass.
 */
using UnityEngine;

public class ObstractGrid : MonoBehaviour
{
    Vector3 oldPos;
    Collider collider;
    public float ext;
    int[] m_obstructedCellPool;
    int maxNumObstructedRows;
    int maxNumObstructedCols;
    public float checkY = 2f;
    int m_num;
    public float moveLimit = 0.5f;
    // Use this for initialization
    void Start()
    {
        collider = this.gameObject.GetComponent<Collider>();
        if (collider == null)
        {
            Debug.LogWarning("need collider for obstract");
        }
        updateObstract();
    }

    private int[] calcObstract()
    {
        if (collider == null)
            return null;
        if (FogOfWarGrid.inst == null)
            return null;

        int layer = gameObject.layer;
        // The capsule test only sees the Obstract layer, so the object is switched onto it for the
        // check and restored afterwards. Other objects on that layer also register.
        gameObject.layer = LayerMask.NameToLayer("Obstract");
        Bounds bounds = collider.bounds;
        bounds.Expand(ext);
        float y = transform.position.y;
        Vector3 leftTop = new Vector3(bounds.min.x, y, bounds.max.z);
        Vector3 rightTop = new Vector3(bounds.max.x, y, bounds.max.z);
        Vector3 leftBottom = new Vector3(bounds.min.x, y, bounds.min.z);
        Vector3 dir = (rightTop - leftTop).normalized;
        Vector3 dirNor = (leftTop - leftBottom).normalized;
        Vector3 checkPos = FogOfWarGrid.inst.getGirdByPos(leftBottom);
        // The corner is snapped to its cell centre so every sample point falls on a cell centre.
        leftBottom = FogOfWarGrid.inst.getCenterPos(checkPos.x, checkPos.z);
        leftBottom.y = y;
        if (m_obstructedCellPool == null)
        {
            // The pool size is fixed by the first bounds. A depth of 3.2 with gridSize 1 gives
            // ceil(3.2)+1 = 5 rows, and later calls reuse this size.
            maxNumObstructedRows = Mathf.CeilToInt(bounds.size.z / FogOfWarGrid.inst.gridSize) + 1;
            maxNumObstructedCols = Mathf.CeilToInt(bounds.size.x / FogOfWarGrid.inst.gridSize) + 1;
            m_obstructedCellPool = new int[maxNumObstructedCols * maxNumObstructedRows];
        }

        for (int i = 0; i < m_obstructedCellPool.Length; i++)
        {
            m_obstructedCellPool[i] = -1;
        }
        int count = 0;
        // x1 steps rows along dirNor (z), and x2 steps columns along dir (x).
        for (int x1 = 0; x1 < maxNumObstructedRows; x1++)
        {
            float dist1 = x1 * FogOfWarGrid.inst.gridSize;
            for (int x2 = 0; x2 < maxNumObstructedCols; x2++)
            {
                float dist2 = x2 * FogOfWarGrid.inst.gridSize;
                Vector3 p = leftBottom + dir * dist2 + dirNor * dist1;
                Vector3 p1 = p + Vector3.up * checkY;
                Vector3 p2 = p + Vector3.down * checkY;
                // The capsule has radius gridSize/10 and spans checkY above and below the sample
                // point.
                if (Physics.CheckCapsule(p1, p2, FogOfWarGrid.inst.gridSize / 10f, 1 << LayerMask.NameToLayer("Obstract")))
                {
                    Vector3 ip = FogOfWarGrid.inst.getGirdByPos(p);
                    int index = Mathf.RoundToInt(ip.z * FogOfWarGrid.inst.xNum + ip.x);
                    // Cells already at 1 are not recorded, so clearObstract leaves them set.
                    if (FogOfWarGrid.inst.getMapData(index) != 1)
                    {
                        m_obstructedCellPool[count] = index;
                        count++;
                    }
                }
            }
        }
        // m_num limits how many pool entries clearObstract and updateObstract touch.
        m_num = count;
        gameObject.layer = layer;
        return m_obstructedCellPool;
    }

    

    // Update is called once per frame
    void Update()
    {
        // Smaller moves are ignored. A limit of 0.5 is compared as the squared distance 0.25.
        if ((transform.position - oldPos).sqrMagnitude < moveLimit * moveLimit)
            return;
        if (Map.inst == null)
            return;
        // Map's lock keeps these cell edits from overlapping a fog pass on the worker.
        lock (Map.inst.lockObj)
        {
            clearObstract();
            updateObstract();
            Map.inst.forceUpdate();
        }
        
    }

    void clearObstract()
    {
        if (m_obstructedCellPool == null)
            return;
        for (int i = 0;i< m_num;i++)
        {
            FogOfWarGrid.inst.setMapData(m_obstructedCellPool[i], 0);
        }
    }

    void updateObstract()
    {
        // oldPos is updated even when calcObstract returns null.
        oldPos = transform.position;
        int[] obs = calcObstract();
        if (obs == null)
            return;
        for (int i = 0; i < m_num; i++)
        {
            FogOfWarGrid.inst.setMapData(obs[i], 1);
        }
    }
}
