// Stand-in for the Unity player loop: the host steps frames, sends OnApplicationPause, sets a
// script's serialized fields as scene loading does, and keeps prefabs out of the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        private const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static string sceneToLoad;
        internal static int frame;

        private static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// One frame of the given length: Starts, Updates, due invokes, coroutines, destroys, then a
        /// pending scene load.
        /// </summary>
        public static void Step(float deltaTime)
        {
            frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            // Here realtimeSinceStartup moves only with the stepped time; in Unity it follows the
            // wall clock, whatever the frames' deltaTime.
            Time.realtimeSinceStartup += deltaTime;

            var behaviours = Live().ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                if (IsLive(behaviour))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (var behaviour in behaviours.Where(b => b.started && IsLive(b)))
            {
                Call(behaviour, "Update");
            }

            foreach (var invocation in invokes.ToArray())
            {
                if (!invocation.owner)
                {
                    invokes.Remove(invocation);
                }
                else if (Time.time >= invocation.due)
                {
                    invocation.Run();
                }
            }

            foreach (var coroutine in coroutines.ToArray())
            {
                if (!coroutine.owner || !coroutine.owner.gameObject.activeInHierarchy)
                {
                    coroutines.Remove(coroutine);
                }
                else if (coroutine.ready)
                {
                    coroutine.MoveNext();
                    if (coroutine.done)
                    {
                        coroutines.Remove(coroutine);
                    }
                }
            }

            var destroyed = destroyQueue.ToArray();
            destroyQueue.Clear();
            foreach (var obj in destroyed)
            {
                DestroyNow(obj);
            }

            if (sceneToLoad != null)
            {
                var name = sceneToLoad;
                sceneToLoad = null;
                foreach (var go in objects.Where(o => o.transform.parent == null && !o.kept).ToArray())
                {
                    DestroyNow(go);
                }
                SceneManagement.SceneManager.OnLoaded(name);
            }
        }

        public static void SendApplicationPause(bool pauseStatus)
        {
            foreach (var behaviour in Live().ToList())
            {
                Call(behaviour, "OnApplicationPause", pauseStatus);
            }
        }

        /// <summary>
        /// Sets a field by name, private or inherited, as a scene file would.
        /// </summary>
        public static void SetField(object target, string fieldName, object value)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(fieldName, AnyInstance | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    field.SetValue(target, value);
                    return;
                }
            }
            throw new MissingFieldException(target.GetType().Name, fieldName);
        }

        /// <summary>
        /// A GameObject kept out of the scene, to be copied with Instantiate.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name) { prefab = true };
        }

        /// <summary>
        /// Destroys every object, kept ones too, and drops what was pending.
        /// </summary>
        public static void Reset()
        {
            foreach (var go in objects.Where(o => o.transform.parent == null).ToArray())
            {
                DestroyNow(go);
            }
            destroyQueue.Clear();
            coroutines.Clear();
            invokes.Clear();
            sceneToLoad = null;
        }

        private static IEnumerable<Behaviour> Live()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Behaviour>().Where(IsLive);
        }

        private static bool IsLive(Behaviour behaviour)
        {
            return behaviour && behaviour.enabled && behaviour.awoken && behaviour.gameObject.activeInHierarchy;
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj)
            {
                return;
            }
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToArray())
                {
                    DestroyNow(child.gameObject);
                }
                foreach (var component in go.components.ToArray())
                {
                    DestroyNow(component);
                }
                go.transform.SetParent(null);
                objects.Remove(go);
            }
            else if (obj is Component component)
            {
                component.Sleep();
                if (component.awoken)
                {
                    Call(component, "OnDestroy");
                }
                if (!(component is Transform))
                {
                    component.gameObject.components.Remove(component);
                }
            }
            obj.destroyed = true;
        }

        /// <summary>
        /// Calls a magic method found by name along the class chain, whatever its access.
        /// </summary>
        internal static void Call(object target, string methodName, params object[] args)
        {
            var key = (target.GetType(), methodName);
            if (!_methods.TryGetValue(key, out var method))
            {
                for (var type = target.GetType(); type != null && method == null; type = type.BaseType)
                {
                    method = type.GetMethod(methodName, AnyInstance | BindingFlags.DeclaredOnly, null, args.Select(a => a.GetType()).ToArray(), null);
                }
                _methods[key] = method;
            }
            // DoNotWrapExceptions lets an exception from Awake, Update or any other magic method
            // leave Step or SetActive at once, skipping the rest of the frame; Unity logs such an
            // exception and goes on with the other scripts.
            method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        /// <summary>
        /// As Unity's serializer leaves them: serialized arrays, lists, strings and serializable
        /// classes are never null.
        /// </summary>
        internal static void InitSerializedFields(Component component)
        {
            for (var type = component.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (var field in type.GetFields(AnyInstance | BindingFlags.DeclaredOnly))
                {
                    // Unlike Unity's serializer, this does not skip public fields that are
                    // readonly or marked NonSerialized, so those are filled too.
                    if ((!field.IsPublic && !field.IsDefined(typeof(SerializeField))) || field.GetValue(component) != null)
                    {
                        continue;
                    }
                    var fieldType = field.FieldType;
                    if (fieldType.IsArray)
                    {
                        field.SetValue(component, Array.CreateInstance(fieldType.GetElementType(), 0));
                    }
                    else if (fieldType == typeof(string))
                    {
                        field.SetValue(component, "");
                    }
                    else if (fieldType.IsClass && fieldType.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(fieldType))
                    {
                        field.SetValue(component, Activator.CreateInstance(fieldType));
                    }
                }
            }
        }

        internal class Invocation
        {
            internal readonly MonoBehaviour owner;
            private readonly string _methodName;
            internal float due;
            private readonly float _repeatRate;

            internal Invocation(MonoBehaviour owner, string methodName, float due, float repeatRate)
            {
                this.owner = owner;
                _methodName = methodName;
                this.due = due;
                _repeatRate = repeatRate;
            }

            internal void Run()
            {
                if (_repeatRate > 0)
                {
                    due += _repeatRate;
                }
                else
                {
                    invokes.Remove(this);
                }
                Call(owner, _methodName);
            }
        }
    }
}
