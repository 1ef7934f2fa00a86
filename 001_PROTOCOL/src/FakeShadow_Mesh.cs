using UnityEngine;

public class FakeShadow_Mesh : MonoBehaviour
{
	public Transform pivotObject;

	private void Update()
	{
		// Each frame this writes the pivot's world height into this renderer's own material
		// instance.
		Renderer component = GetComponent<Renderer>();
		if (null == component)
		{
			return;
		}
		Material material = component.material;
		if (!(null == material))
		{
			// Without an assigned pivot, the object's own transform is used.
			if (null == pivotObject)
			{
				pivotObject = base.transform;
			}
			material.SetFloat("_FakeShadowHeightOffset", pivotObject.position.y);
		}
	}
}
