using UnityEngine;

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
