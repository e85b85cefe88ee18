using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// What a scene file holds: objects built inactive, their fields set, then activated.
/// </summary>
public static class Build
{
    public static GameObject Object(string name, Vector3 position = default(Vector3), Transform parent = null)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        go.transform.position = position;
        go.transform.SetParent(parent);
        return go;
    }

    /// <summary>
    /// Adds a component and sets its serialized fields, given as name and value pairs.
    /// </summary>
    public static T Add<T>(GameObject go, params object[] fields) where T : Component
    {
        var component = go.AddComponent<T>();
        for (var i = 0; i < fields.Length; i += 2)
        {
            Host.SetField(component, (string)fields[i], fields[i + 1]);
        }
        return component;
    }

    /// <summary>
    /// An object with one component, its fields set, then active.
    /// </summary>
    public static T Live<T>(string name, params object[] fields) where T : Component
    {
        var component = Add<T>(Object(name), fields);
        component.gameObject.SetActive(true);
        return component;
    }

    /// <summary>
    /// A UI object with one component under parent; it wakes with its parent.
    /// </summary>
    public static T Ui<T>(string name, Transform parent, bool active = true) where T : Component
    {
        var go = new GameObject(name, typeof(RectTransform));
        go.SetActive(false);
        go.transform.SetParent(parent);
        var component = go.GetComponent<T>() ?? go.AddComponent<T>();
        go.SetActive(active);
        return component;
    }

    public static UnityEvent Event(System.Action<string> log, string message)
    {
        var unityEvent = new UnityEvent();
        unityEvent.AddListener(() => log(message));
        return unityEvent;
    }

    /// <summary>
    /// What the active labels under root show, in order.
    /// </summary>
    public static string Texts(Component root)
    {
        return string.Join(" | ", Shown(root.transform).Select(t => t.GetComponent<Text>()).Where(t => t != null).Select(t => t.text));
    }

    private static System.Collections.Generic.IEnumerable<Transform> Shown(Transform root)
    {
        return root.gameObject.activeInHierarchy ? new[] { root }.Concat(root.Cast<Transform>().SelectMany(Shown)) : Enumerable.Empty<Transform>();
    }

    /// <summary>
    /// Steps frames of 1/30 s for the given time, letting the thread pool run between them.
    /// </summary>
    public static void Run(float seconds)
    {
        for (var i = 0; i < Mathf.RoundToInt(seconds * 30); i++)
        {
            Host.Step(1 / 30f);
            System.Threading.Thread.Sleep(1);
        }
    }
}
