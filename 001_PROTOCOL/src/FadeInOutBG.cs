/*
 * Throwaway component that steps the attached AudioSource's volume toward a target by repeated
 * Invoke calls and destroys itself when the target is reached or no AudioSource exists. StartFade
 * uses 25 steps 0.05 s apart; StartBGMFade uses 150 steps 0.01 s apart. Both channels drive the
 * same AudioSource, and finishing either one removes the component.
 */
using System;
using DEFINE;
using UnityEngine;

public class FadeInOutBG : MonoBehaviour
{
	private float curVol;
	private float targetVol;
	private float tweenVol;
	private float curBGMVol;
	private float targetBGMVol;
	private float tweenBGMVol;
	private AudioSource audio;

	public void StartFade(bool fadeIn, float targetVol)
	{
		if (this.GetAudio() == null)
		{
			UnityEngine.Object.Destroy(this);
			return;
		}
		this.targetVol = targetVol;
		// The step is kept positive and the direction comes from fadeIn. Example: from 0.2 to 1.0
		// the step is 0.8 / 25 = 0.032, so the fade reaches 1.0 after 25 steps.
		this.tweenVol = (targetVol - this.GetAudio().volume) / 25f;
		if (this.tweenVol < 0f)
		{
			this.tweenVol *= -1f;
		}
		if (fadeIn)
		{
			base.Invoke("FadeIn", 0.05f);
		}
		else
		{
			base.Invoke("FadeOut", 0.05f);
		}
	}

	public void StartBGMFade(bool fadeIn, float targetVol)
	{
		if (this.GetAudio() == null)
		{
			UnityEngine.Object.Destroy(this);
			return;
		}
		this.targetBGMVol = targetVol;
		// Same scheme with 150 steps, e.g. from 1.0 to 0.4 each step lowers the volume by 0.004.
		this.tweenBGMVol = (targetVol - this.GetAudio().volume) / 150f;
		if (this.tweenBGMVol < 0f)
		{
			this.tweenBGMVol *= -1f;
		}
		if (fadeIn)
		{
			base.Invoke("FadeBGMIn", 0.01f);
		}
		else
		{
			base.Invoke("FadeBGMOut", 0.01f);
		}
	}

	private void FadeIn()
	{
		if (this.GetAudio() == null)
		{
			UnityEngine.Object.Destroy(this);
			return;
		}
		this.curVol = this.GetAudio().volume + this.tweenVol;
		// Overshoot is clamped by snapping to the target. If fadeIn was requested with a target
		// below the current volume, the first step already passes the test and snaps there.
		if (this.curVol >= this.targetVol)
		{
			this.GetAudio().volume = this.targetVol;
			UnityEngine.Object.Destroy(this);
		}
		else
		{
			this.GetAudio().volume = this.curVol;
			base.Invoke("FadeIn", 0.05f);
		}
	}

	private void FadeOut()
	{
		if (this.GetAudio() == null)
		{
			UnityEngine.Object.Destroy(this);
			return;
		}
		this.curVol = this.GetAudio().volume - this.tweenVol;
		if (this.curVol <= this.targetVol)
		{
			this.GetAudio().volume = this.targetVol;
			UnityEngine.Object.Destroy(this);
		}
		else
		{
			this.GetAudio().volume = this.curVol;
			base.Invoke("FadeOut", 0.05f);
		}
	}

	private void FadeBGMIn()
	{
		if (this.GetAudio() == null)
		{
			UnityEngine.Object.Destroy(this);
			return;
		}
		this.curBGMVol = this.GetAudio().volume + this.tweenBGMVol;
		if (this.curBGMVol >= this.targetBGMVol)
		{
			this.GetAudio().volume = this.targetBGMVol;
			UnityEngine.Object.Destroy(this);
		}
		else
		{
			this.GetAudio().volume = this.curBGMVol;
			base.Invoke("FadeBGMIn", 0.01f);
		}
	}

	private void FadeBGMOut()
	{
		if (this.GetAudio() == null)
		{
			UnityEngine.Object.Destroy(this);
			return;
		}
		this.curBGMVol = this.GetAudio().volume - this.tweenBGMVol;
		if (this.curBGMVol <= this.targetBGMVol)
		{
			this.GetAudio().volume = this.targetBGMVol;
			UnityEngine.Object.Destroy(this);
		}
		else
		{
			this.GetAudio().volume = this.curBGMVol;
			base.Invoke("FadeBGMOut", 0.01f);
		}
	}

	/// <summary>
	/// Caches the AudioSource so the repeated steps don't call GetComponent each time.
	/// </summary>
	private AudioSource GetAudio()
	{
		if (this.audio != null)
		{
			return this.audio;
		}
		this.audio = base.GetComponent<AudioSource>();
		return this.audio;
	}
}
