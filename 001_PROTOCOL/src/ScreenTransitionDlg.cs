using System.Collections;
using UnityEngine;

/// <summary>
/// A full-screen cover with a line of text, for a jump in time of the tutorial: FadeOut brings
/// the cover in over FADE_TIME seconds, FadeIn takes it away again. The form's panel carries the
/// fade.
/// </summary>
public class ScreenTransitionDlg : UIForm
{
	public enum Components
	{
		Label_Text,
	}

	private const float FADE_TIME = 1f;

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
	}

	public override void Open()
	{
		base.Open();
		SetAlpha(0f);
	}

	public void SetText(string text)
	{
		SetText(Components.Label_Text, text);
	}

	public IEnumerator FadeOut()
	{
		return Fade(0f, 1f);
	}

	public IEnumerator FadeIn()
	{
		return Fade(1f, 0f);
	}

	private IEnumerator Fade(float from, float to)
	{
		float time = 0f;
		while (time < FADE_TIME)
		{
			SetAlpha(Mathf.Lerp(from, to, time / FADE_TIME));
			time += Time.deltaTime;
			yield return null;
		}
		SetAlpha(to);
	}

	private void SetAlpha(float alpha)
	{
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null)
			panel.alpha = alpha;
	}
}
