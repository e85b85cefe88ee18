// Stand-in for UnityEngine.Object, the base of every engine object: a destroyed object compares
// equal to null and converts to false, as in Unity.
using System;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(a ? a : null, b ? b : null);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object obj && this == obj;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Host.destroyQueue.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? ((Component)target).gameObject;
            while (go.transform.parent != null)
            {
                go = go.transform.parent.gameObject;
            }
            go.kept = true;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null);
        }

        /// <summary>
        /// Copies the original's GameObject with its children and components; references inside the
        /// copy point into the copy.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new System.Collections.Generic.Dictionary<Object, Object>();
            var copy = source.CopyTree(map);
            copy.name += "(Clone)";
            copy.transform.SetParent(parent);
            foreach (var pair in map)
            {
                (pair.Value as Component)?.Remap(map);
            }
            copy.Activate();
            return (T)map[original];
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (var go in Host.objects.ToArray())
            {
                if (go.activeInHierarchy)
                {
                    foreach (var component in go.components)
                    {
                        if (type.IsInstanceOfType(component))
                        {
                            return component;
                        }
                    }
                }
            }
            return null;
        }
    }
}
