/*
 * Integer cell coordinate pair queued by the fog flood fill.
 */
using UnityEngine;

public class Grid
{
    public int x;
    public int z;

    public Grid(int x, int z)
    {
        this.x = x;
        this.z = z;
    }
}
