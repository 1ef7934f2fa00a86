using UnityEngine;

/// <summary>
/// Bloom on the territory and field cameras, in the form of the image effects beside it: the
/// bright parts of the picture, blurred on a smaller copy, are added back over it. OptionManager
/// turns it on and off with the post-process option.
/// </summary>
[ExecuteInEditMode]
public class ImageEffect_Bloom : MonoBehaviour
{
	public Material material;

	[Range(0f, 1f)]
	public float threshold = 0.6f;

	[Range(0f, 4f)]
	public float intensity = 1f;

	[Range(0f, 2f)]
	public int downSample = 1;

	private void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		// Pass 0 keeps what is brighter than threshold on the smaller copy; pass 1 blurs it; pass 2
		// adds it, times intensity, over the source.
		material.SetVector("_Parameter", new Vector4(threshold, intensity, 0f, 0f));
		int width = source.width >> downSample;
		int height = source.height >> downSample;
		RenderTexture bright = RenderTexture.GetTemporary(width, height);
		Graphics.Blit(source, bright, material, 0);
		RenderTexture blurred = RenderTexture.GetTemporary(width, height);
		Graphics.Blit(bright, blurred, material, 1);
		RenderTexture.ReleaseTemporary(bright);
		material.SetTexture("_Bloom", blurred);
		Graphics.Blit(source, destination, material, 2);
		RenderTexture.ReleaseTemporary(blurred);
	}
}
