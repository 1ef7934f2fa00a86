/*
 * Shows a headup icon over a territory building while the user has free challenge-gate chances.
 * Which icons are shown is kept as bit flags in _curState. SetControl recomputes the flags and
 * closes the headup when none are set; otherwise UpdateState draws it. Clicking the icon opens
 * ChallengeDoorDlg, but only while building kind 72 is neither upgrading nor locked.
 * ReleaseFreeWork clears the flag through ReleaseState and NextState, and the headup closes once
 * no flag remains.
 */
using ValtaNix;
using System;
using UnityEngine;

public class ChallengeGateHeadupDlg : HeadupDlg
{

	/// <summary>
	/// Used as bit flags: NONE is the empty set and CHALLENGE is the only bit that is set or tested
	/// here.
	/// </summary>
	public enum State
	{
		NONE = 0x0,
		CHALLENGE = 0x1,
		MAX = 0x2
	}

	private State _curState;

	public ChallengeGateHeadupDlg()
	{
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
	}

	/// <summary>
	/// The icon parts stay hidden until UpdateState decides to show them.
	/// </summary>
	public override void Init()
	{
		base.Init();
		SetActive(Components.Icon, false);
		SetActive(Components.Label_Icon, false);
		SetActive(Components.Progress_Icon, false);
		SetActive(Components.Sprite_IconGlow, false);
	}

	/// <summary>
	/// Flags are rebuilt from zero on every call. The headup closes when the building has no data
	/// or no free chance is available.
	/// </summary>
	public override void SetControl()
	{
		base.SetControl();
		if (territoryBuildingController == null)
		{
			return;
		}
		_curState = State.NONE;

		_buildingData = territoryBuildingController.BuildingData;
		if (_buildingData == null)
		{
			Close();
			return;
		}
		if (NrTSingleton<User>.Instance.ChallengeGateInfo.AvailableCount > 0)
		{
			SetFlag(State.CHALLENGE);
		}
		if (_curState == State.NONE)
		{
			Close();
		}
		else
		{
			UpdateState();
		}
	}

	public override void Close()
	{
		base.Close();
	}

	public override void ReleaseState(Enum pEnum)
	{
		base.ReleaseState(pEnum);
		NextState((State)pEnum);
	}

	public override void ReleaseFreeWork()
	{
		base.ReleaseFreeWork();
		ReleaseState(State.CHALLENGE);
	}

	public override void OnClick_FreeComplete(GameObject pGO)
	{
	}
	/// <summary>
	/// Building status is checked again at click time, because it can change after the icon was
	/// drawn.
	/// </summary>
	private void OnClick_Challenge(GameObject pGo)
	{
		TerritoryBuildingController territoryBuildingController = null;
		if (TerritoryController.Instance != null)
		{
			territoryBuildingController = TerritoryController.Instance.GetBuildingController_ByKind(72);
		}
		if (territoryBuildingController != null && territoryBuildingController.BuildingData.GetStatus() != TerritoryBuilding.Status.UPGRADING && territoryBuildingController.BuildingData.GetStatus() != TerritoryBuilding.Status.LOCK)
		{
			UIFormManager.Instance.OpenUIForm<ChallengeDoorDlg>("ChallengeDoorDlg");
		}
	}
	/// <summary>
	/// Everything is hidden first, then the scale is set to 0.04 and the layer to "C4" on the whole
	/// hierarchy. The icon, its background and its click handler are set again only when the
	/// CHALLENGE flag is set and the building is usable.
	/// </summary>
	public void UpdateState()
	{
		string texture = string.Empty;
		SetActive(Components.Label_Icon, false);
		SetActive(Components.Sprite_IconFree, false);
		SetActive(Components.Icon, false);
		base.gameObject.transform.localScale = new Vector3(0.04f, 0.04f, 0.04f);

		gameObject.transform.SetLayersRecursively("C4");

		TerritoryBuildingController territoryBuildingController = null;
		if (TerritoryController.Instance != null)
		{
			territoryBuildingController = TerritoryController.Instance.GetBuildingController_ByKind(72);
		}
		if (IsFlag(State.CHALLENGE) && territoryBuildingController != null && territoryBuildingController.BuildingData.GetStatus() != TerritoryBuilding.Status.UPGRADING && territoryBuildingController.BuildingData.GetStatus() != TerritoryBuilding.Status.LOCK)
		{
			SetSpriteIconBack("Cmn_Btn_Headup_Bg");
			SetActive(Components.Icon, true);
			texture = "Pic_ChallengeGate";
			BindEvent<UIButton>(Components.Button_Icon, OnClick_Challenge);
			SetSprite(Components.Sprite_Icon, texture);
		}
	}

	/// <summary>
	/// After removing the flag the icon is redrawn, and the headup closes when no flag is left.
	/// </summary>
	public void NextState(State removeState)
	{
		removeFlag(removeState);
		UpdateState();
		if (_curState == State.NONE)
		{
			Close();
		}
	}
	/// <summary>
	/// Example: _curState CHALLENGE (1) &amp; CHALLENGE (1) gives 1, which is not NONE, so the
	/// result is true.
	/// </summary>
	private bool IsFlag(State _state)
	{
		return (_curState & _state) != State.NONE;
	}

	private void SetFlag(State _state)
	{
		_curState |= _state;
	}

	/// <summary>
	/// Example: 1 &amp; ~1 gives 0, so removing CHALLENGE leaves NONE.
	/// </summary>
	public void removeFlag(State _removeState)
	{
		_curState &= ~_removeState;
	}
}
