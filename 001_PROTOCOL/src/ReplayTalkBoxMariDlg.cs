/*
 * Dialog that tracks its own animation. Init reads the first clip of the animator's controller and
 * sets _closeTime to five seconds past its length. UIUpdate adds frame time to _time, and IsPlay
 * reports whether layer 0's state is still short of its end.
 */
using UnityEngine;

public class ReplayTalkBoxMariDlg : UIForm
{
	public enum Components
	{
		Sprite_Frame,
		FX_Panel
	}

	private Animator animator;

	private AnimationClip aniClip;

	public float _time;

	public float _closeTime;

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
	}

	public override void Init()
	{
		base.Init();
		animator = GetComponent<Animator>();
		if (animator != null)
		{
			aniClip = animator.runtimeAnimatorController.animationClips[0];
			_time = 0f;
			// A 3-second clip gives a close time of 8 seconds.
			_closeTime = aniClip.length + 5f;
		}
	}

	public override void SetControl()
	{
		base.SetControl();
	}

	public override void Open()
	{
		base.Open();
	}

	public override void Close()
	{
		CancelInvoke("UpdateName_Territory");
		base.Close();
	}

	public override void UIUpdate()
	{
		base.UIUpdate();
		_time += Time.deltaTime;
	}

	public bool IsPlay()
	{
		if (animator == null)
		{
			return false;
		}
		// normalizedTime below 1 means the first pass of the current state has not finished;
		// without an animator this returns false.
		return (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1f) ? true : false;
	}
}
