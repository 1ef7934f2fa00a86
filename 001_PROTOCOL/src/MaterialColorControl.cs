using UnityEngine;

/// <summary>
/// Tints the materials of named parts of an effect: the obtention box takes the grade colour of
/// the item inside.
/// </summary>
public class MaterialColorControl : MonoBehaviour
{
    /// <summary>
    /// Sets color on the material of each child named in names (at any depth); names that stand
    /// nowhere are skipped.
    /// </summary>
    public void SetColor(string[] names, Color color)
    {
        if (names == null)
            return;

        foreach (string name in names)
        {
            Transform child = transform.FindChildRecursive(name);
            if (child == null)
                continue;

            Renderer renderer = child.GetComponent<Renderer>();
            if (renderer != null && renderer.material != null)
                renderer.material.color = color;
        }
    }
}
