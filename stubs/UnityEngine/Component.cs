// Stand-in for UnityEngine.Component: a part of a GameObject. It also carries the engine's own
// bookkeeping of Awake, OnEnable and Start.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        internal bool awoken;
        internal bool enabledCalled;
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual bool isEnabled => true;

        internal void Wake()
        {
            if (destroyed)
            {
                return;
            }
            if (!awoken)
            {
                awoken = true;
                Host.Call(this, "Awake");
            }
            if (!enabledCalled && isEnabled && gameObject.activeInHierarchy)
            {
                enabledCalled = true;
                Host.Call(this, "OnEnable");
            }
        }

        internal void Sleep()
        {
            if (enabledCalled)
            {
                enabledCalled = false;
                Host.Call(this, "OnDisable");
            }
        }

        internal virtual Component Clone(GameObject owner)
        {
            // MemberwiseClone copies every field and shares the objects they point to, so lists
            // and serializable class instances are shared with the original; Unity's Instantiate
            // copies only serialized fields and gives the copy its own lists and objects.
            var clone = (Component)MemberwiseClone();
            clone.gameObject = owner;
            clone.awoken = clone.enabledCalled = clone.started = false;
            return clone;
        }

        /// <summary>
        /// Points references to the original's objects at their copies.
        /// </summary>
        internal void Remap(Dictionary<Object, Object> map)
        {
            for (var type = GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.GetValue(this) is Object value && map.TryGetValue(value, out var copy))
                    {
                        field.SetValue(this, copy);
                    }
                }
            }
        }
    }
}
