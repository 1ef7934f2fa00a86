/*
 * Packs the vignette colour's RGB and its power into one shader vector and draws the image through
 * a single material pass.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ImageEffect_Vignetting : MonoBehaviour
{
	public Color vignetteColor;

	public Material material;

	[Range(0f, 10f)]
	public float vignettePower = 1f;

	private void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		material.SetVector("_Parameter", new Vector4(vignetteColor.r, vignetteColor.g, vignetteColor.b, vignettePower));
		Graphics.Blit(source, destination, material, 0);
	}
}
