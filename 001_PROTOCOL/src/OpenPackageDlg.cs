/*
 * Plays a package-opening scene. Open acquires a pooled effect at the centre anchor, mutes ambient
 * and background volume, plays the opening sound and starts a coroutine that closes the form after
 * 1.2 seconds. Close stops that coroutine, releases the effect and invokes the callback stored by
 * SetCallback. SetPrice chooses the box sprites from the price.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OpenPackageDlg : UIForm
{
	public enum Components
	{
		Anchor_Center,
		Sprite_Open,
		Sprite_Close,
	}

	GameObject _goFX = null;
	EVENT.EndCallback _closeCallback = null;

	public OpenPackageDlg(){}
	
	public override void BindUIControls()
	{
		base.BindUIControls();
		this.BindControl<Components>();
	}

	public void SetPrice( int packagePrice )
	{
		// Integer division: a price of 3500 gives 3, which selects PackageBox3_Open and
		// PackageBox3_Close, and any price below 1000 gives 0.
		int fix_number = packagePrice / 1000;

		var sprOpen = GetControl<UISprite>(Components.Sprite_Open);
		if( null != sprOpen ){
			sprOpen.spriteName = string.Format("PackageBox{0}_Open",fix_number);
		}

		var sprClose = GetControl<UISprite>(Components.Sprite_Close);
		if( null != sprClose ){
			sprClose.spriteName = string.Format("PackageBox{0}_Close",fix_number);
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
		base.Open ();

		CreateEffect ();

		AudioManager.Instance.SetVolume_AMB_BGM(0f);
		AudioManager.Instance.PlaySFX(UICamera.mainCamera.gameObject, "event_packageopen", AudioManager.ePlayType.OVERLAP, 0f, 1f, true);

		// The coroutine is started by name so Close can stop it with StopCoroutine using the same
		// string.
		StartCoroutine("closeOpenPackage");
	}
	
	public override void Close()
	{
		base.Close();

		StopCoroutine("closeOpenPackage");

		ReleaseEffect ();

		if( null != _closeCallback )
		{
			_closeCallback();
		}
	}

	void CreateEffect()
	{
		_goFX = FXManager.Instance.AcquireInstance (Recycler.KIND_OBJ.prefab_2362, GetGameObject(Components.Anchor_Center), false);
	}

	void ReleaseEffect()
	{
		if (null != _goFX) {
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.prefab_2362, _goFX);
			_goFX = null;
		}
	}

	IEnumerator closeOpenPackage()
	{
		yield return YieldInstructionCache.WaitForSeconds (1.2f);

		// ReleaseEffect nulls _goFX, so the second ReleaseEffect call inside Close does nothing.
		ReleaseEffect ();

		UIFormManager.Instance.CloseUIForm<OpenPackageDlg> ("OpenPackageDlg");
	}

	public void SetCallback( EVENT.EndCallback callback )
	{
		_closeCallback	= callback;
	}
}
