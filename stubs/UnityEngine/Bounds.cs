// Stand-in for UnityEngine.Bounds: an axis-aligned box.
namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center;
        public Vector3 size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public Vector3 min => center - size / 2;
        public Vector3 max => center + size / 2;

        /// <summary>
        /// Grows the size by amount along each axis.
        /// </summary>
        public void Expand(float amount)
        {
            size += new Vector3(amount, amount, amount);
        }
    }
}
