/*
 * Passes the blend value to a two-pass material: pass 0 draws into a scaled-down buffer and pass 1
 * draws into the destination.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ImageEffect_Gray : MonoBehaviour
{
	[Range(0f, 1f)]
	public float blend;
	public Material material;
	[Range(1f, 4f)]
	public int sampling = 1;

	private void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		material.SetFloat("_Blend", blend);
		// Sampling divides the resolution, so a value of 2 renders the first pass at half size.
		RenderTexture temporary = RenderTexture.GetTemporary(source.width / sampling, source.height / sampling);
		Graphics.Blit(source, temporary);
		RenderTexture temporary2 = RenderTexture.GetTemporary(temporary.width, temporary.height);
		Graphics.Blit(temporary, temporary2, material, 0);
		RenderTexture.ReleaseTemporary(temporary);
		Graphics.Blit(temporary2, destination, material, 1);
		RenderTexture.ReleaseTemporary(temporary2);
	}
}
