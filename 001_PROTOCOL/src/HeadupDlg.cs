/*
 * Base class for headup icons that float over territory objects. It binds the shared Components
 * controls and keeps every open instance in a static list for bulk show, hide and close. It turns
 * the dialog toward the camera once a second and shows the bottom progress bar with at most one
 * upgrade effect. Subclasses add their state through SetControl and the virtual hooks, which do
 * nothing here. Close unlinks the dialog from its building, object or carrier controller, so those
 * controllers stop referring to it.
 */
using Framework.CFSM;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using System;
using System.Collections.Generic;
using UnityEngine;
using WORK_INFO = PROTOCOL.COMMON.WORK_INFO;

public class HeadupDlg : UIForm
{
	/// <summary>
	/// Keys passed to BindControl, GetControl and SetActive for the dialog's child controls.
	/// </summary>
	public enum Components
	{
		BottomProgress,
		Label_BottomProgressTitle,
		Slider_BottomProgressTime,
		Label_ProgressTime,
		Sprite_BottomProgressIcon,
		FX_UI_UpgradeIcon,
		FX_UI_UpgradeIcon2,
		FX_UI_UpgradeIcon3,
		Icon,
		Button_Icon,
		Sprite_Icon,
		Sprite_IconGlow,
		Label_Icon,
		Progress_Icon,
		Sprite_IconFree,
		Foreground,
		Sprite_Guild,
		Sprite_Symbol,
		ProfileImg,
		Sprite_Photo,
		Sprite_ProfileImg,
		Sprite_Bg,
		ProfileImg_Bg,
		Texture_ProfileImg
	}

	protected enum StageState
	{
		Territory,
		Field
	}

	protected TerritoryBuilding _buildingData;

	protected TerritoryShip _objectData;

	protected TerritoryCarrier _carrierData;

	protected TerritoryUnit UnitData;

	public TerritoryBuildingController territoryBuildingController;

	public TerritoryObjectController territoryObjectController;

	public TerritoryCarrierController territoryCarrierContoller;

	protected StageState _stageState;

	private GameCameraController.CamComponentType _camCompType;

	private Camera _billboadCam;

	protected UISlider _slider;

	protected UILabel _label_slider;

	protected UISprite _gauge;

	protected UILabel _label_gauge;

	protected Vector3 _iconStartPosition = Vector3.zero;

	protected long totalSec;

	protected long remainSec;

	/// <summary>
	/// Scale forced by InvokeBillborad every second while _stageState is Territory.
	/// </summary>
	private Vector3 _territoryScale = new Vector3(0.04f, 0.04f, 0.04f);

	private CameraFacing m_CameraFacing;

	/// <summary>
	/// Shared by every headup dialog; Init adds each instance and Close removes it, so the list
	/// holds the dialogs currently open.
	/// </summary>
	private static List<UIForm> _listHeadupDlg = new List<UIForm>();

	public override void BindUIControls()
	{
		base.BindUIControls();
		this.BindControl<Components>();
		_slider = this.GetControl<UISlider>(Components.Slider_BottomProgressTime);
		_label_slider = this.GetControl<UILabel>(Components.Label_ProgressTime);
		_gauge = this.GetControl<UISprite>(Components.Foreground);
		_label_gauge = this.GetControl<UILabel>(Components.Label_Icon);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
	}

	public override void Init()
	{
		base.Init();
		// Records the icon's layout position before any subclass moves it.
		_iconStartPosition = GetGameObject(Components.Icon).transform.localPosition;
		SetProgress(false);
		SetActive(Components.Icon, false);
		// A zero-duration tween to alpha 1 leaves the icon fully opaque when it is next shown.
		TweenAlpha.Begin(this.GetControl<TweenAlpha>(Components.Icon).gameObject, 0f, 1f, 0f);
		_listHeadupDlg.Add(this);
		m_CameraFacing = GetComponent<CameraFacing>();
		// Billboarding runs once a second from here until Close cancels it.
		InvokeRepeating("InvokeBillborad", 0f, 1f);
	}

	public override void Close()
	{
		base.Close();
		if (IsInvoking("InvokeBillborad"))
		{
			CancelInvoke("InvokeBillborad");
		}
		_listHeadupDlg.Remove(this);
		// Clears the back-reference on each owning controller before dropping its own link, so no
		// controller keeps pointing at a closed dialog.
		if (territoryBuildingController != null)
		{
			territoryBuildingController.headupDlg = null;
		}
		territoryBuildingController = null;
		if (territoryObjectController != null)
		{
			territoryObjectController.headupDlg = null;
		}
		territoryObjectController = null;
		if (territoryCarrierContoller != null)
		{
			territoryCarrierContoller.headupDlg = null;
		}
		territoryCarrierContoller = null;
		_buildingData = null;
		NrTSingleton<QuestGuideManager>.Instance.DetachHeadupGuideRing();
	}

	/// <summary>
	/// Copies the building data from the controller when one is attached.
	/// </summary>
	public virtual void OnCreate()
	{
		if (territoryBuildingController != null)
		{
			_buildingData = territoryBuildingController.BuildingData;
		}
	}

	public override void SetControl()
	{
		base.SetControl();
	}

	/// <summary>
	/// Hooks for subclasses to clear state bits or free-work state; the base versions do nothing.
	/// </summary>
	public virtual void ReleaseState(Enum pEnum)
	{
	}

	public virtual void ReleaseFreeWork()
	{
	}

	private void InvokeBillborad()
	{
		if (_stageState == StageState.Territory)
		{
			base.transform.localScale = _territoryScale;
		}
		// A CameraFacing component takes over orientation. Only without one is the camera fetched,
		// on first need, and its forward vector copied on each tick.
		if (null == m_CameraFacing)
		{
			if (null == _billboadCam)
			{
				_billboadCam = GameCameraController.Instance.GetCamera(_camCompType, GameCameraController.CameraLayerType.C4);
			}
			if (null != _billboadCam)
			{
				base.transform.forward = _billboadCam.transform.forward;
			}
		}
	}

	protected void SetSpriteIconBack(string name)
	{
		SetSprite(Components.Button_Icon, name);
	}

	public static void SetHeadupAllState(bool state)
	{
		for (int i = 0; i < _listHeadupDlg.Count; i++)
		{
			if (!(_listHeadupDlg[i] == null))
			{
				_listHeadupDlg[i].gameObject.SetActive(state);
			}
		}
	}

	public static void AllClose_Headup()
	{
		// Walks backwards because each Close removes its own entry; the final Clear drops any
		// entries left for destroyed objects.
		for (int index = _listHeadupDlg.Count - 1; index >= 0; index--)
		{
			if (!(_listHeadupDlg[index] == null))
			{
				_listHeadupDlg[index].Close();
			}
		}
		_listHeadupDlg.Clear();
	}

	public virtual bool IsShowHarvestIcon()
	{
		return false;
	}

	public virtual bool IsResourceFieldHeadUpDlg()
	{
		return false;
	}

	public virtual void HarvestResource(int memberSlotIndex, long memberUID)
	{
	}

	public virtual void HarvestResource(bool forceHarvest = false, bool isOpenRingMenu = false)
	{
	}

	public virtual void OnClick_FreeComplete(GameObject pGO = null)
	{
	}

	public virtual void HeadupQuestHelper()
	{
	}

	public virtual void SetProgressBar(long _shipID)
	{
	}

	public virtual void OpenOrganizeButton()
	{
	}

	public virtual void HideOrganizeButton()
	{
	}

	public virtual void HideShipRepairButton()
	{
	}

	public virtual void OpenShipRepairButton(int repairValue)
	{
	}

	public virtual void SetMariStoryCallback(EventDelegate.Callback callback)
	{
	}

	public virtual void SetMariQuestCallback(EventDelegate.Callback callback)
	{
	}

	public virtual void EnableMariStory(bool enable)
	{
	}

	public virtual void EnableQuestReward(bool enable)
	{
	}

	/// <summary>
	/// Thin wrapper over the guild manager's work-support check, for use by subclasses.
	/// </summary>
	protected bool NeedGuildRequest(WORK_INFO workInfo, long freetime)
	{
		return NrTSingleton<GuildManager>.Instance.IsPossibleWorkSupport(workInfo, freetime);
	}

	public void SetUnitData(TerritoryUnit unit)
	{
		UnitData = unit;
	}

	public virtual void ShowFx()
	{
	}

	/// <summary>
	/// BottomProgress is always toggled, and an effect shows only when enable is true and icon
	/// names it. The default argument shows the bar with no effect, and SetProgress(false) hides
	/// all four.
	/// </summary>
	public void SetProgress(bool enable, Components icon = Components.BottomProgress)
	{
		SetActive(Components.BottomProgress, enable);
		SetActive(Components.FX_UI_UpgradeIcon, enable && icon == Components.FX_UI_UpgradeIcon);
		SetActive(Components.FX_UI_UpgradeIcon2, enable && icon == Components.FX_UI_UpgradeIcon2);
		SetActive(Components.FX_UI_UpgradeIcon3, enable && icon == Components.FX_UI_UpgradeIcon3);
	}
}
