using UnityEngine;

public class Config
{
    public Config()
    {
    }

    public static float CameraPadding = 0.5f;
    public static float maxNum = float.MaxValue;
    public static float size = 110.0f;
    public static int gridCellNum = 5;//it's also the frame rate of update dynamic navigation per second
    public static int seaGridNum = 100;//the left right side sea grid per line
    /// <summary>
    /// Sentinel meaning no valid position.
    /// </summary>
    public static Vector3 UnValidPos = new Vector3(-999999, 9999999, -9999999);
}
