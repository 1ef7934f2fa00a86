/*
 * Downsamples the rendered image, blurs it with repeated two-pass material blits and writes the
 * result to the screen. FadeIn and FadeOut animate the blend value sent to the shader from a
 * coroutine. Each stops any running coroutine first, so only one fade runs at a time. FadeOut
 * disables the component when it finishes.
 */
using System.Collections;
using UnityEngine;

[ExecuteInEditMode]
public class ImageEffect_Blur : MonoBehaviour
{
	[Range(0f, 2f)]
	public int downSample;

	[Range(0f, 1f)]
	public float blend;

	public Material material;

	[Range(0f, 10f)]
	public float blurSize = 3f;

	[Range(0f, 4f)]
	public int blurIterations = 3;

	public float transTime = 0.5f;

	private void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		// Each step of downSample halves the size, so 1920 >> 1 gives 960.
		int width = source.width >> downSample;
		int height = source.height >> downSample;
		RenderTexture temporary = RenderTexture.GetTemporary(width, height);
		Graphics.Blit(source, temporary);
		for (int i = 0; i < blurIterations; i++)
		{
			// Blur size grows by one per iteration, so the defaults give 3, 4 and then 5.
			material.SetVector("_Parameter1", new Vector4(blurSize + i, blend));
			RenderTexture temporary2 = RenderTexture.GetTemporary(width, height);
			// Pass 0 and then pass 1 each write to a new buffer and release the old one, so only
			// one temporary is held at a time.
			Graphics.Blit(temporary, temporary2, material, 0);
			RenderTexture.ReleaseTemporary(temporary);
			temporary = temporary2;
			temporary2 = RenderTexture.GetTemporary(width, height);
			Graphics.Blit(temporary, temporary2, material, 1);
			RenderTexture.ReleaseTemporary(temporary);
			temporary = temporary2;
		}
		Graphics.Blit(temporary, destination);
		RenderTexture.ReleaseTemporary(temporary);
	}

	public void FadeIn()
	{
		base.enabled = true;
		StopAllCoroutines();
		StartCoroutine("_FadeIn");
	}

	private IEnumerator _FadeIn()
	{
		float startTime = Time.time;
		float startBlend = blend;
		while (blend < 0.995f)
		{
			yield return null;
			// The duration is scaled by the distance left to 1, and this is recomputed each frame
			// from the current blend.
			float tratio = (Time.time - startTime) / ((1f - blend) * transTime);
			blend = Mathf.SmoothStep(startBlend, 1f, tratio);
		}
		blend = 1f;
	}

	public void FadeOut()
	{
		StopAllCoroutines();
		StartCoroutine("_FadeOut");
	}

	private IEnumerator _FadeOut()
	{
		float startTime = Time.time;
		float startBlend = blend;
		while (blend > 0.005f)
		{
			yield return null;
			float tratio = (Time.time - startTime) / (blend * transTime);
			blend = Mathf.SmoothStep(startBlend, 0f, tratio);
		}
		blend = 0f;
		// Disabling the component stops OnRenderImage from running once the image is fully
		// unblurred.
		base.enabled = false;
	}
}
