using UnityEngine;

/// <summary>
/// Finds objects, or a component of theirs, by name anywhere below a root.
/// </summary>
public static class NkUtil
{
    /// <summary>
    /// The first object named name below parent at any depth (depth first), or
    /// null.
    /// </summary>
    public static GameObject GetChild(Transform parent, string name)
    {
        if (parent == null)
            return null;
        Transform found = parent.FindChildRecursive(name);
        return found != null ? found.gameObject : null;
    }

    public static GameObject GetChild(GameObject parent, string name)
    {
        return parent != null ? GetChild(parent.transform, name) : null;
    }

    /// <summary>
    /// The component T of the first object named name below parent, or null.
    /// </summary>
    public static T GetChild<T>(Transform parent, string name) where T : Component
    {
        GameObject child = GetChild(parent, name);
        return child != null ? child.GetComponent<T>() : null;
    }

    public static T GetChild<T>(GameObject parent, string name) where T : Component
    {
        return parent != null ? GetChild<T>(parent.transform, name) : null;
    }
}
