// Stand-in for UnityEngine.BoxCollider: a box of size round center, scaled and moved by its
// transform.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        public override Bounds bounds
        {
            get
            {
                var scale = transform.localScale;
                var offset = new Vector3(center.x * scale.x, center.y * scale.y, center.z * scale.z);
                return new Bounds(transform.position + offset, new Vector3(size.x * scale.x, size.y * scale.y, size.z * scale.z));
            }
        }
    }
}
