using UnityEngine;

/// <summary>
/// Finds objects, or a component of theirs, by name anywhere below a root.
/// </summary>
public static class NkUtil
{
    /// <summary>
    /// The first object named name below parent at any depth (depth first), or
    /// null: asked by transform, its transform; asked by object, the object.
    /// </summary>
    public static Transform GetChild(Transform parent, string name)
    {
        if (parent == null)
            return null;
        return parent.FindChildRecursive(name);
    }

    public static GameObject GetChild(GameObject parent, string name)
    {
        Transform found = parent != null ? GetChild(parent.transform, name) : null;
        return found != null ? found.gameObject : null;
    }

    /// <summary>
    /// The component T of the first object named name below parent, or null.
    /// </summary>
    public static T GetChild<T>(Transform parent, string name) where T : Component
    {
        Transform child = GetChild(parent, name);
        return child != null ? child.GetComponent<T>() : null;
    }

    public static T GetChild<T>(GameObject parent, string name) where T : Component
    {
        return parent != null ? GetChild<T>(parent.transform, name) : null;
    }
}
