/*
 * Reveals fog cells around a viewer by mapping a world position to a grid cell, then flooding
 * outward breadth-first over four-way neighbours within a circular radius measured in cells.
 * enqueue filters each neighbour by bounds, radius and the m_arrives visited list. Each dequeued
 * cell is flagged on the shared fog texture only when checkCanGoForward finds no obstacle cell on
 * a stepped line back to the viewer. Both collections are fields cleared at the start of every
 * call.
 */
using System.Collections.Generic;
using UnityEngine;

public class AdvanceCalcFog : SimpleCalcFog
{
    Queue<Grid> m_queue = new Queue<Grid>();
    /// <summary>
    /// Flat indices (z * xNum + x) of every cell already queued, so no cell is expanded twice.
    /// </summary>
    List<int> m_arrives = new List<int>();

    public override void calcFogWar(Vector3 pos, float radius)
    {
        // Example: startPos.x -5, gridSize 1, pos.x 2.7 gives x = 7.
        int x = Mathf.FloorToInt((pos.x - FogOfWarGrid.inst.startPos.x) / FogOfWarGrid.inst.gridSize);
        int z = Mathf.FloorToInt((pos.z - FogOfWarGrid.inst.startPos.z) / FogOfWarGrid.inst.gridSize);
        if (x < 0 || x >= FogOfWarGrid.inst.xNum)
        {
            return;
        }

        if (z < 0 || z >= FogOfWarGrid.inst.zNum)
        {
            return;
        }

        int index = z * FogOfWarGrid.inst.xNum + x;
        // A viewer standing on an obstacle cell reveals nothing.
        if (FogOfWarGrid.inst.getMapData(index) == 1)//如果是障碍物
            return;

        m_queue.Clear();
        m_arrives.Clear();
        m_queue.Enqueue(new Grid(x, z));
        m_arrives.Add(index);

        FogOfWarGrid.inst.fogTextrue.setFlag(x, z);
        while (m_queue.Count > 0)
        {
            Grid grid = m_queue.Dequeue();
            index = grid.z * FogOfWarGrid.inst.xNum + grid.x;

            //左
            enqueue(grid.x - 1, grid.z, x, z, radius);
            //上
            enqueue(grid.x, grid.z - 1, x, z, radius);
            //右
            enqueue(grid.x + 1, grid.z, x, z, radius);
            //下
            enqueue(grid.x, grid.z + 1, x, z, radius);

            // Neighbours are queued before this test, so the flood carries on past blocked cells.
            // Cells behind an obstacle are still reached but stay unflagged. The viewer's own cell
            // needs no line-of-sight test.
            if ((grid.x == x && grid.z == z) || checkCanGoForward(grid, x, z))
            {
                FogOfWarGrid.inst.fogTextrue.setFlag(grid.x, grid.z);
            }
        }
    }

    //障碍物遮挡检查
    private bool checkCanGoForward(Grid grid, int centx, int centz)
    {
        // The walk runs from the tested cell toward the viewer; endPos is the offset to the
        // viewer.
        int dx = grid.x - centx;
        int dz = grid.z - centz;
        Vector2 startPos = new Vector2(0, 0);
        Vector2 endPos = new Vector2(-dx, -dz);
        float gridDis = endPos.sqrMagnitude;

        Vector2 posVec = endPos - startPos;

        float diffx = 0;
        float diffz = 0;

        float stepx = Mathf.Sign(posVec.x);
        float stepz = Mathf.Sign(posVec.y);
        float lastX = startPos.x;
        float lastZ = startPos.y;


        // Vector2.Angle is unsigned, so direction comes from stepx and stepz while the distances
        // use absolute values.
        float radian = Vector2.Angle(Vector3.right, posVec) * Mathf.Deg2Rad;
        float cos = Mathf.Cos(radian);
        float sin = Mathf.Sin(radian);

        float dx1 = Config.maxNum;
        if (cos != 0)
        {
            dx1 = Mathf.Abs((lastX - startPos.x) / cos);
        }
        float dz1 = Config.maxNum;
        if (sin != 0)
        {
            dz1 = Mathf.Abs((lastZ - startPos.y) / sin);
        }

        float ddx = 0;
        if (cos != 0)
        {
            // Ray lengths needed to cross one whole cell along x or z; dx1 and dz1 start at zero
            // because lastX equals startPos.x.
            ddx = Mathf.Abs(1 / cos);
        }
        float ddz = 0;
        if (sin != 0)
        {
            ddz = Mathf.Abs(1 / sin);
        }

        while (true)
        {
            float ddx1 = dx1 + ddx;
            float ddz1 = dz1 + ddz;

            // Steps along whichever axis reaches its next cell boundary first, taking z on a tie.
            // Example: offset (-2,-1), gridDis 5, ddx about 1.12, ddz about 2.24: x step to
            // (-1,0), then the sums tie so z step to (-1,-1), then x step to (-2,-1), the viewer's
            // cell, which ends the walk.
            if (ddx1 < ddz1)
            {
                dx1 += ddx;
                diffx += stepx;
            }
            else
            {
                dz1 += ddz;
                diffz += stepz;
            }
            Vector2 pos = new Vector2(grid.x, grid.z) + new Vector2(diffx, diffz);

            int i = FogOfWarGrid.inst.getIndex(pos.x, pos.y);
            if (FogOfWarGrid.inst.getMapData(i) == 1)
            {
                //如果是已经探明的障碍物
                return false;
            }

            // The viewer's cell is checked before this exit and passes, because calcFogWar returns
            // early for a viewer on an obstacle.
            if (diffx * diffx + diffz * diffz >= gridDis)
            {
                break;
            }
        }

        return true;
    }

    private bool IsVisible(float x, float y)
    {
        if (x < 0 || x >= FogOfWarGrid.inst.xNum)
        {
            return false;
        }
        else if (y < 0 || y >= FogOfWarGrid.inst.zNum)
        {
            return false;
        }
        int i = FogOfWarGrid.inst.getIndex(x, y);
        if (FogOfWarGrid.inst.getMapData(i) == 1)
        {
            return false;
        }
        return true;
    }

    private void setInvisibleAtPos(int x, int z)
    {
        int index = z * FogOfWarGrid.inst.xNum + x;
        if (!m_arrives.Contains(index))
            m_arrives.Add(index);
    }

    private void enqueue(int x, int z, int centX, int centZ, float radius)
    {
        if (x < 0 || x >= FogOfWarGrid.inst.xNum) return;
        if (z < 0 || z >= FogOfWarGrid.inst.zNum) return;

        int dx = x - centX;
        int dz = z - centZ;

        // With radius 2, offset (2,0) gives 4 and is kept; offset (2,1) gives 5 and is dropped.
        if (dx * dx + dz * dz > radius * radius)
        {
            return;
        }

        int index = z * FogOfWarGrid.inst.xNum + x;
        // Marking on enqueue keeps a cell from entering the queue twice when two neighbours reach
        // it.
        if (m_arrives.Contains(index))
        {
            return;
        }

        m_arrives.Add(index);
        m_queue.Enqueue(new Grid(x, z));
    }
}
