namespace Weltelio
{
    /// <summary>
    /// A booster that makes its eater grow faster for a while; BustersControllerView shows its timer.
    /// </summary>
    public class IncreaseGrowth
    {
    }
}
