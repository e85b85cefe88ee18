// Stand-in for UnityEngine.GameObject: holds a transform and components and runs their Awake and
// OnEnable when it becomes active in the scene, as Unity does.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        internal bool prefab;
        private bool _activeSelf = true;

        public int layer;

        /// <summary>
        /// Pass typeof(RectTransform) for a UI object, whose transform is then a RectTransform.
        /// </summary>
        public GameObject(string name = "GameObject", params Type[] components)
        {
            this.name = name;
            // Only RectTransform is looked for in components; Unity's constructor also adds every
            // other listed type, which this one ignores.
            transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            Host.objects.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf => _activeSelf;

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !_activeSelf)
                {
                    return false;
                }
                return transform.parent == null ? !prefab : transform.parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value)
            {
                return;
            }
            if (!value)
            {
                Deactivate();
            }
            _activeSelf = value;
            Activate();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            Host.InitSerializedFields(component);
            components.Add(component);
            if (activeInHierarchy)
            {
                component.Wake();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var component in components)
            {
                if (component is T found && !component.destroyed)
                {
                    return found;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Runs Awake and OnEnable on what this object's activation woke in its subtree.
        /// </summary>
        internal void Activate()
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (var component in components.ToArray())
            {
                component.Wake();
            }
            foreach (var child in transform.children.ToArray())
            {
                child.gameObject.Activate();
            }
        }

        private void Deactivate()
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (var child in transform.children.ToArray())
            {
                child.gameObject.Deactivate();
            }
            foreach (var component in components)
            {
                component.Sleep();
            }
        }

        internal GameObject CopyTree(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name);
            copy.layer = layer;
            copy._activeSelf = _activeSelf;
            copy.components.Clear();
            foreach (var component in components)
            {
                var clone = component.Clone(copy);
                map[component] = clone;
                copy.components.Add(clone);
            }
            copy.transform = (Transform)map[transform];
            map[this] = copy;
            foreach (var child in transform.children)
            {
                child.gameObject.CopyTree(map).transform.SetParent(copy.transform);
            }
            return copy;
        }
    }
}
