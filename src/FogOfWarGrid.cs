/*
 * Holds the single fog grid. Awake sizes a rectangle of cells centred on the object, creates the
 * fog texture and a flat obstacle array indexed z * xNum + x, and publishes itself through the
 * static inst that the fog classes read. Helpers convert world positions to cell coordinates and
 * back, and a gizmo draws the cells and those whose value is 1.
 */
using UnityEngine;

public class FogOfWarGrid : MonoBehaviour
{
    public static FogOfWarGrid inst;
    public float gridSize = 1;
    public float xSize;
    public float zSize;
    public int blurIter = 1;//用于模糊的迭代次数

    [HideInInspector]
    public int xNum;
    [HideInInspector]
    public int zNum;
    [HideInInspector]
    public Vector3 startPos;
    [HideInInspector]
    public FogTexture fogTextrue;
    [HideInInspector]
    public int[] mapData;

    void Awake()
    {
        inst = this;
        // Ceiling rounds a partial cell up, so the grid can extend past xSize: xSize 10 with
        // gridSize 3 gives 4 cells covering 12 units.
        xNum = Mathf.CeilToInt(xSize / gridSize);
        zNum = Mathf.CeilToInt(zSize / gridSize);
        // startPos is the grid's minimum-x, minimum-z corner.
        startPos = transform.position - new Vector3(xSize / 2, 0, zSize / 2);

        fogTextrue = new FogTexture(xNum, zNum);

        mapData = new int[xNum * zNum];
        System.Array.Clear(mapData, 0, mapData.Length);
    }

    public void setMapData(int index, int value)
    {
        mapData[index] = value;
    }

    public int getMapData(int index)
    {
        return mapData[index];
    }

    public int getIndex(float x, float z)
    {
        // Rounds after combining, so the non-integer coordinates from the line walk still land on
        // a whole index.
        return Mathf.RoundToInt(z * xNum + x);
    }
    public Vector3 getGirdByPos(Vector3 pos)
    {
        Vector3 pos1 = pos - startPos;
        int x = Mathf.FloorToInt(pos1.x / gridSize);
        int z = Mathf.FloorToInt(pos1.z / gridSize);

        return new Vector3(x, 0, z);
    }

    public Vector3 getCenterPos(float x, float z)
    {
        // Returns the world-space middle of cell (x, z) at this object's height.
        Vector3 center = new Vector3(x * gridSize, transform.position.y, z * gridSize) + startPos;
        return center + new Vector3(gridSize / 2, 0, gridSize / 2);
    }

    void OnDestroy()
    {
        // Clears inst only if it still points here, so a newer grid stays registered.
        if (inst == this)
            inst = null;
    }

    private void OnDrawGizmosSelected()
    {
        // Recomputed here so the gizmo follows edits to the size fields.
        xNum = Mathf.CeilToInt(xSize / gridSize);
        zNum = Mathf.CeilToInt(zSize / gridSize);
        startPos = transform.position - new Vector3(xSize / 2, 0, zSize / 2);
        DrawGrid(transform.position, xSize, zSize, xNum, zNum);
    }

    private void DrawGrid(Vector3 center, float x, float z, int w, int h)
    {
        if (x <= 0 || z <= 0 || w <= 0 || h <= 0)
        {
            return;
        }

        Gizmos.color = Color.green;

        float gw = x / w;
        float gh = z / h;

        Vector3 swPos = center - new Vector3(x / 2, 0, z / 2);

        for (int i = 0; i <= w; i++)
        {
            Vector3 p1 = swPos + new Vector3(i * gw, 0, 0);
            Vector3 p2 = swPos + new Vector3(i * gw, 0, z);
            Gizmos.DrawLine(p1, p2);
        }

        for (int i = 0; i <= h; i++)
        {
            Vector3 p1 = swPos + new Vector3(0, 0, i * gh);
            Vector3 p2 = swPos + new Vector3(x, 0, i * gh);
            Gizmos.DrawLine(p1, p2);
        }

        Gizmos.color = Color.blue;
        for (int i = 0; i < mapData.Length; i++)
        {
            if (mapData[i] == 1)
            {
                int z1 = i / xNum;
                int x1 = i % xNum;
                Gizmos.DrawCube(startPos + new Vector3(x1 * gridSize + gridSize / 2, 0, z1 * gridSize + gridSize / 2), Vector3.one);
            }
        }
    }
}
