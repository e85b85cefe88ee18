// Stand-in for UnityEngine.Collider: a shape in the world with bounds.
namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public abstract Bounds bounds { get; }
    }
}
