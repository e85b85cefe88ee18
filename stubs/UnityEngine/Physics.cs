// Stand-in for UnityEngine.Physics: overlap tests against the colliders in the scene.
using System;

namespace UnityEngine
{
    public static class Physics
    {
        /// <summary>
        /// True where a collider on a layer of the mask lies within radius of the segment start-end.
        /// </summary>
        public static bool CheckCapsule(Vector3 start, Vector3 end, float radius, int layerMask)
        {
            foreach (var go in Host.objects)
            {
                var collider = go.GetComponent<Collider>();
                if (collider != null && go.activeInHierarchy && ((1 << go.layer) & layerMask) != 0 && Distance(start, end, collider.bounds) <= radius)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The distance from a point to the box is convex along the segment, so a ternary search
        /// finds its least value.
        /// </summary>
        private static float Distance(Vector3 start, Vector3 end, Bounds box)
        {
            float low = 0, high = 1;
            for (var i = 0; i < 60; i++)
            {
                var a = low + (high - low) / 3;
                var b = high - (high - low) / 3;
                if (Distance(start + (end - start) * a, box) <= Distance(start + (end - start) * b, box))
                {
                    high = b;
                }
                else
                {
                    low = a;
                }
            }
            return Distance(start + (end - start) * low, box);
        }

        private static float Distance(Vector3 point, Bounds box)
        {
            var min = box.min;
            var max = box.max;
            var dx = Math.Max(0, Math.Max(min.x - point.x, point.x - max.x));
            var dy = Math.Max(0, Math.Max(min.y - point.y, point.y - max.y));
            var dz = Math.Max(0, Math.Max(min.z - point.z, point.z - max.z));
            return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }
    }
}
