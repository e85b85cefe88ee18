namespace Weltelio
{
    /// <summary>
    /// A booster that speeds its eater up for a while; BustersControllerView shows its timer.
    /// </summary>
    public class Acceleration
    {
    }
}
