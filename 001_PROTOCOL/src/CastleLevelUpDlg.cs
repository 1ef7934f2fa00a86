/*
 * Runs a one-shot level-up dialog. Open hides the main select dialog, sets ambient and BGM volume
 * to zero, and shows the UI_HQ_LEVELUP_COMPLETE text with the level of the building of kind 1. It
 * then starts a coroutine that plays the animator clip and calls Close when the clip ends. Close
 * ramps the BGM back toward 1.0, rebinds the animator and runs the callback given to SetCallback.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using ValtaNix;

public class CastleLevelUpDlg : UIForm
{
	public enum Components 
	{
		LevelNumber1,
		Sprite_LordLevelNum,
		Label_InfoText,
	}

	Animator _animator; 
	EVENT.EndCallback _closeCallback = null;

	public override void BindUIControls()
	{
		base.BindUIControls();

		this.BindControl<Components>();
		_animator = GetComponent<Animator>();
		if(_animator == null)
		{
			NDream.WDebug.FLogError("Animator is missing");
		}
	}


	public override void BindUIEvents()
	{
		base.BindUIEvents();	
	}

	public override void Init()
	{
		base.Init();
	}
	
	public override void Open()
	{
		base.Open();

		PublicUIMethod.HideMainSelectDlg();

		AudioManager.Instance.SetVolume_AMB_BGM(0.0f);

		this.SetText(Components.Label_InfoText, NTextManager.Instance.GetText("UI_HQ_LEVELUP_COMPLETE"));

		SetLevel();

		StartCoroutine(PlayAnimation());

		AttachEffect();
	}

	public override void Close()
	{
		base.Close();

		GameMain.Instance.StartCoroutine(AudioManager.Instance.Increasing_VolumBGM(1.0f));		

		StopAnimation();
		
		ReleaseEffect();

		if (_closeCallback != null)
			_closeCallback();
	}

	public void SetCallback(EVENT.EndCallback callback)
	{
		_closeCallback = callback;
	}

	void SetLevel()
	{
		TerritoryBuildingController lordController = TerritoryController.Instance.GetBuildingController_ByKind( 1 );
		// When no controller of kind 1 exists, the level widgets are left as they were.
		if( lordController != null )
		{
			SetActive(Components.LevelNumber1, true);
			SetText(Components.Sprite_LordLevelNum, lordController.BuildingData.Level, false);
		}
	}

	IEnumerator PlayAnimation()
	{
		_animator.Rebind();
		_animator.Play("CastleLevelUpDlg", 0, 0);

		float time = 0.0f;
		// Adds up frame time against the current state's length, which is read again each frame.
		// With a 2.0 s clip, the dialog closes on the first frame after time passes 2.0.
		while(time <= _animator.GetCurrentAnimatorStateInfo(0).length)
		{
			time += Time.deltaTime;
			yield return null;
		}

		Close();
	}

	// 연출물등록
	void AttachEffect()
	{

	}

	// 연출물 릴리즈
	void ReleaseEffect()
	{

	}

	// 연출물 분리
	void DetachEffect()
	{
	}

	// 연출 중지
	void StopAnimation()
	{
		_animator.Rebind();
	}
}
