/*
 * Each frame, writes the pivot's world height to this renderer's material. When no pivot is set,
 * it stores its own transform as the pivot.
 */
using UnityEngine;

public class FakeShadow_Mesh : MonoBehaviour
{
	public Transform pivotObject;

	private void Update()
	{
		Renderer shadowRenderer = GetComponent<Renderer>();
		if (null == shadowRenderer)
		{
			return;
		}
		Material material = shadowRenderer.material;
		if (!(null == material))
		{
			if (null == pivotObject)
			{
				pivotObject = base.transform;
			}
			material.SetFloat("_FakeShadowHeightOffset", pivotObject.position.y);
		}
	}
}
