/*
 * Each frame, edit mode included, publishes this object's forward direction and shadowColor as
 * global shader values.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FakeShadow_Light : MonoBehaviour
{
	public Color shadowColor = Color.black;

	private void Update()
	{
		Vector4 value = new Vector4(base.transform.forward.x, base.transform.forward.y, base.transform.forward.z, 0f);
		Shader.SetGlobalVector("_FakeLightDir", value);
		Shader.SetGlobalColor("_FakeShadowColor", shadowColor);
	}
}
