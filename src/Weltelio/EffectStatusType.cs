/*
 * Kinds of booster effect, each with its own sprite in GameScene.
 */
namespace Weltelio
{
    public enum EffectStatusType
    {
        Acceleration,
        IncreaseGrowth,
        Invulnerability,
    }
}
