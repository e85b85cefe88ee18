/*
 * Flags as seen every grid cell whose index offset from the viewer's cell is inside the radius
 * measured in cells, clipped to the grid, by calling setFlag. The method is virtual so a subclass
 * can replace the calculation.
 */
using UnityEngine;

public class SimpleCalcFog
{
    public virtual void calcFogWar(Vector3 pos, float radius)
    {
        // The half-width is rounded, so a radius of 2.6 with gridSize 1 scans 3 cells on each
        // side. The z extent is the same.
        int dGrid = Mathf.RoundToInt(radius / FogOfWarGrid.inst.gridSize);
        int dGridZ = Mathf.RoundToInt(radius / FogOfWarGrid.inst.gridSize);
        // Floor, as FogOfWarGrid.getGirdByPos, so a viewer 2.3 cells from startPos counts as cell 2.
        int centerX = Mathf.FloorToInt((pos.x - FogOfWarGrid.inst.startPos.x) / FogOfWarGrid.inst.gridSize);
        int centerZ = Mathf.FloorToInt((pos.z - FogOfWarGrid.inst.startPos.z) / FogOfWarGrid.inst.gridSize);
        int startX = Mathf.Max(0, centerX - dGrid);
        int startZ = Mathf.Max(0, centerZ - dGridZ);
        int endX = Mathf.Min(FogOfWarGrid.inst.xNum - 1, centerX + dGrid);
        int endZ = Mathf.Min(FogOfWarGrid.inst.zNum - 1, centerZ + dGridZ);
        float r = radius / FogOfWarGrid.inst.gridSize;
        r *= r;
        for (int i = startX; i <= endX; i++)
        {
            for (int k = startZ; k <= endZ; k++)
            {
                
                float dx = i - centerX;
                float dz = k - centerZ;
                // The test is strictly less than the squared radius. With radius 2 and gridSize 1,
                // offset (1,1) passes but (2,0) does not.
                if (dx * dx + dz * dz < r)
                {
                    FogOfWarGrid.inst.fogTextrue.setFlag(i, k);
                }
            }
        }
    }
}
