/*
 * Builds a matrix that maps world x and z into fog-texture space from the grid's position and
 * size, and gives it to the material once in Start.
 */
using UnityEngine;

public class FogWarEffect : MonoBehaviour
{

    public Material material;

    Matrix4x4 worldToFogWar = new Matrix4x4();
    // Use this for initialization
    void Start()
    {
        worldToFogWar = new Matrix4x4();
        var pos = FogOfWarGrid.inst.transform.position;
        var xSize = FogOfWarGrid.inst.xSize;
        var zSize = FogOfWarGrid.inst.zSize;
        // Row 0 takes world x and row 1 takes world z. With xSize 100 at pos.x 0, x = 50 maps to
        // 1.
        worldToFogWar.m00 = 2f / xSize;
        worldToFogWar.m03 = pos.x * 2 / xSize;
        worldToFogWar.m12 = 2f / zSize;
        worldToFogWar.m13 = pos.z * 2 / zSize;
        worldToFogWar.m33 = 1f;
        material.SetMatrix("_WorldToFogWar", worldToFogWar);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
