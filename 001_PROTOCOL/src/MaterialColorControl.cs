using UnityEngine;

/// <summary>
/// Tints the materials of an effect: the renderers of its children of the given names take the
/// colour (the obtention box takes the grade colour of the equipment it gives).
/// </summary>
public class MaterialColorControl : MonoBehaviour
{
	public void SetColor(string[] childNames, Color color)
	{
		foreach (Renderer renderer in GetComponentsInChildren<Renderer>(true))
		{
			if (System.Array.IndexOf(childNames, renderer.gameObject.name) < 0)
				continue;

			foreach (Material material in renderer.materials)
			{
				if (material != null)
					material.color = color;
			}
		}
	}
}
