// Stand-in for UnityEngine.Transform: a position and scale in the world, a parent and children.
// Positions are world positions; a parent does not move its children.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal List<Transform> children = new List<Transform>();

        public Vector3 position;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get; private set; }

        public void SetParent(Transform parent)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }

        public IEnumerator GetEnumerator()
        {
            return children.GetEnumerator();
        }

        internal override Component Clone(GameObject owner)
        {
            var clone = (Transform)base.Clone(owner);
            clone.children = new List<Transform>();
            clone.parent = null;
            return clone;
        }
    }
}
