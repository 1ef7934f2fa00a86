/*
 * Shows a finger-guide effect and waits for the player to zoom the territory ship camera in or
 * out, as chosen at construction. For zoom-in it spotlights a manageable ship. It also relays
 * drag, scroll and long-press input from SpotGuideDlg to the camera root, so the camera still
 * responds under the guide. For zoom-out it stops any spot guide. In both modes it hooks the
 * camera zoom events and the drag event, and the matching zoom event reports ZOOMANIMATION to
 * TutorialManager. Release removes those hooks and frees the effect, so it must follow every
 * OnStep.
 */
using UnityEngine;

public class TutorialStep_ZoomAnimation : TutorialStep
{
	public enum ZOOM_MODE
	{
		ZOOMIN,
		ZOOMOUT
	}

	/// <summary>
	/// Decides which zoom event completes the step and which SpotGuideDlg handlers OnStep and
	/// Release attach or detach.
	/// </summary>
	private ZOOM_MODE _mode;

	/// <summary>
	/// Pooled FX instance parented under the UI camera's Anchor; null when none was acquired.
	/// </summary>
	private GameObject _zoomEffect;

	/// <summary>
	/// The first relayed drag or scroll focuses the camera on this ship and then clears it, so the
	/// focus happens only once.
	/// </summary>
	private TerritoryObjectController _ship;

	public TutorialStep_ZoomAnimation(ZOOM_MODE mode)
		: base(TutorialStep.TutorialStep_Type.ZOOMANIMATION, false)
	{
		_mode = mode;
	}

	public override void OnStep()
	{
		base.OnStep();
		switch (_mode)
		{
		case ZOOM_MODE.ZOOMIN:
			_ship = TerritoryController.Instance.FindManagableShip();
			if (_ship != null)
			{
				NrTSingleton<TutorialManager>.Instance.SpotGuide(_ship.gameObject, SpotGuide.FOLLOW_TYPE.TRACKING, true, null);
				// Camera drag is unlocked so relayed drags can move the camera while the guide is
				// shown.
				GameCameraController.Instance.LockDrag = false;
				SpotGuideDlg sgDlg2 = UIFormManager.Instance.FindUIForm<SpotGuideDlg>("SpotGuideDlg");
				if (sgDlg2 != null)
				{
					// These handlers forward the guide dialog's input to the camera; Release
					// removes them in zoom-in mode.
					sgDlg2.OnDragProc += OnDragProc_ZoomIn;
					sgDlg2.OnScrollProc += OnScrollProc;
					sgDlg2.OnLongPressProc += OnLongPressProc;
				}
			}
			break;
		case ZOOM_MODE.ZOOMOUT:
			NrTSingleton<TutorialManager>.Instance.StopSpotGuide();
			break;
		}
		// Hooked in both modes; OnDrag returns true for every delta.
		GameCameraController.OnDragProcEvent += OnDrag;
		CamController_TerritoryShip.onZoomIn += OnZoomIn;
		CamController_TerritoryShip.onZoomOut += OnZoomOut;
		AcquireEffect();
		PlayAnimation();
	}

	public override bool ClearStep(TutorialStep.TutorialStep_Type steptype, string value1, string value2)
	{
		if (ValidType(steptype))
		{
			OnClear();
		}
		return Clear;
	}

	/// <summary>
	/// Cancelling is never accepted for this step.
	/// </summary>
	public override bool CancelStep(TutorialStep.TutorialStep_Type steptype, string value1, string value2)
	{
		return false;
	}

	public override void OnClear()
	{
		Release();
		Clear = true;
	}

	/// <summary>
	/// Removes the handlers that OnStep added. The SpotGuideDlg handlers are removed only in
	/// zoom-in mode, and only if the dialog can still be found.
	/// </summary>
	public override void Release()
	{
		ReleaseEffect();
		CamController_TerritoryShip.onZoomIn -= OnZoomIn;
		CamController_TerritoryShip.onZoomOut -= OnZoomOut;
		GameCameraController.OnDragProcEvent -= OnDrag;
		switch (_mode)
		{
		case ZOOM_MODE.ZOOMIN:
		{
			SpotGuideDlg sgDlg2 = UIFormManager.Instance.FindUIForm<SpotGuideDlg>("SpotGuideDlg");
			if (sgDlg2 != null)
			{
				sgDlg2.OnDragProc -= OnDragProc_ZoomIn;
				sgDlg2.OnScrollProc -= OnScrollProc;
				sgDlg2.OnLongPressProc -= OnLongPressProc;
			}
			break;
		}
		case ZOOM_MODE.ZOOMOUT:
			break;
		}
	}

	/// <summary>
	/// Acquires the effect only once, and only while a UI camera is current; a missing Anchor child
	/// leaves it null, and PlayAnimation then does nothing.
	/// </summary>
	private void AcquireEffect()
	{
		if (!(_zoomEffect == null) || !(UICamera.currentCamera != null))
		{
			return;
		}
		Transform anchor = UICamera.currentCamera.transform.Find("Anchor");
		if (!(anchor == null))
		{
			_zoomEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_ZOOM_EFFECT, anchor.gameObject, false, -1);
		}
	}

	/// <summary>
	/// Returns the effect to FXManager and stops the spot guide, whichever mode is set.
	/// </summary>
	private void ReleaseEffect()
	{
		if (_zoomEffect != null)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_ZOOM_EFFECT, _zoomEffect);
			_zoomEffect = null;
		}
		NrTSingleton<TutorialManager>.Instance.StopSpotGuide();
	}

	/// <summary>
	/// Rebind resets the Animator before playing; both modes play the same state.
	/// </summary>
	private void PlayAnimation()
	{
		if (_zoomEffect == null)
		{
			return;
		}
		Animator anim = _zoomEffect.GetComponentInChildren<Animator>();
		if (!(anim == null))
		{
			anim.Rebind();
			switch (_mode)
			{
			case ZOOM_MODE.ZOOMIN:
				anim.Play("FX_UI_FingerGuide");
				break;
			case ZOOM_MODE.ZOOMOUT:
				anim.Play("FX_UI_FingerGuide");
				break;
			}
		}
	}

	/// <summary>
	/// Each zoom event clears the step only when it matches the mode; a zoom the other way is
	/// ignored.
	/// </summary>
	private void OnZoomIn(TerritoryObjectController shipcontroller)
	{
		if (_mode == ZOOM_MODE.ZOOMIN)
		{
			NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.ZOOMANIMATION, string.Empty, string.Empty);
		}
	}

	private void OnZoomOut(TerritoryObjectController shipcontroller)
	{
		if (_mode == ZOOM_MODE.ZOOMOUT)
		{
			NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.ZOOMANIMATION, string.Empty, string.Empty);
		}
	}

	private bool OnDrag(Vector2 delta)
	{
		return true;
	}

	private void OnDragProc_ZoomIn(Vector2 delta)
	{
		GameObject camroot = GameObject.Find("@CamRoot");
		if (camroot != null)
		{
			InputManager inputManager = camroot.GetComponent<InputManager>();
			if (inputManager != null)
			{
				inputManager.SendMessage("OnDrag", delta);
			}
		}
		if (_ship != null)
		{
			if (TerritoryController.Instance.GetComponent<CamController_TerritoryShip>() != null)
			{
				TerritoryController.Instance.GetComponent<CamController_TerritoryShip>().SetFocus(_ship);
			}
			_ship = null;
		}
	}

	/// <summary>
	/// Same relay for scroll input; it shares the one-time ship focus with drag.
	/// </summary>
	private void OnScrollProc(GameObject sender, float delta)
	{
		GameObject camroot = GameObject.Find("@CamRoot");
		if (camroot != null)
		{
			InputManager inputManager = camroot.GetComponent<InputManager>();
			if (inputManager != null)
			{
				inputManager.SendMessage("OnScroll", delta);
			}
		}
		if (_ship != null)
		{
			if (TerritoryController.Instance.GetComponent<CamController_TerritoryShip>() != null)
			{
				TerritoryController.Instance.GetComponent<CamController_TerritoryShip>().SetFocus(_ship);
			}
			_ship = null;
		}
	}

	/// <summary>
	/// Relays drag to the camera root's InputManager without touching the ship focus.
	/// </summary>
	private void OnDragProc_ZoomOut(Vector2 delta)
	{
		GameObject camroot = GameObject.Find("@CamRoot");
		if (camroot != null)
		{
			InputManager inputManager = camroot.GetComponent<InputManager>();
			if (inputManager != null)
			{
				inputManager.SendMessage("OnDrag", delta);
			}
		}
	}

	/// <summary>
	/// Forwards presses only, not releases, and sends to the camera root object itself rather than
	/// to its InputManager.
	/// </summary>
	private void OnLongPressProc(GameObject sender, bool press)
	{
		if (press)
		{
			GameObject camroot = GameObject.Find("@CamRoot");
			if (camroot != null)
			{
				camroot.SendMessage("OnLongPress", press);
			}
		}
	}
}
