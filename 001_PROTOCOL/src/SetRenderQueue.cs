using UnityEngine;

/// <summary>
/// Draws a 3D part (an effect, the guide arrow's ring) among the NGUI widgets: its renderers'
/// materials take a render queue, when automatic the one just after the queue of the panel it
/// stands under, else renderQueue as set.
/// </summary>
public class SetRenderQueue : MonoBehaviour
{
	public bool isAutomatic = false;
	public int renderQueue = 3000;

	void Start()
	{
		Apply();
	}

	public void Apply()
	{
		int queue = renderQueue;
		if (isAutomatic)
		{
			UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
			if (panel != null)
				queue = panel.startingRenderQueue + 1;
		}

		foreach (Renderer renderer in GetComponentsInChildren<Renderer>(true))
		{
			foreach (Material material in renderer.materials)
			{
				if (material != null)
					material.renderQueue = queue;
			}
		}
	}
}
