/// <summary>
/// Where Map's update cycle stands: blend, then updateView queues a pass, the worker sets
/// updateTexture, and none waits for it.
/// </summary>
public enum MapState
{
    none,
    updateView,
    updateTexture,
    blend,
}
