/*
 * Builds one row of the ship decommission list: a ship's name, icon, tier and type, its
 * decommission buff level and point progress, and whether it is locked.
 * GridItem_ShipDecommissionInfo carries the ship table row and the player's decommission progress,
 * which may be null. SetGridData works out the unlock state from the decommissioning facility's
 * level data and an optional skill tree node, then toggles the Buff, Inactive and Lock overlays.
 * Clicking the background opens the detail popup, but only for ships that have points.
 */
using UnityEngine;
using Datas;

public class GridItem_ShipDecommissionInfo : InfinityGridItemInfo
{
	public ShipInfoData ShipInfo;
	public ShipDecommissionManager.DecommissionInfo DecommissionInfo;

	public GridItem_ShipDecommissionInfo(ShipInfoData shipInfo, ShipDecommissionManager.DecommissionInfo decommissionInfo)
	{
		ShipInfo = shipInfo;
		DecommissionInfo = decommissionInfo;
	}
}

public class GridItem_ShipDecommission : InfinityGridItem
{
	#region Components
	public enum Components
	{
		Label_Ship_Name = 0,
		Sprite_Ship,
		Label_Ship_Tier,
		Sprite_Ship_Type,
		
		Label_Buff_Name,
		Label_Buff_Level,
		Label_Buff_Number,
		Slider_Buff,

		Button_Bg,

		Buff,
		Inactive,
		Lock,

		Label_UnLockLv,
	}
	#endregion

	public GridItem_ShipDecommissionInfo _info;

	public override void BindControls()
	{
		base.BindControls();

		BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();

		BindEvent<UIButton>(Components.Button_Bg, OnClick_Detail);
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData (obj);

		_info = obj[1] as GridItem_ShipDecommissionInfo;

		if (_info.ShipInfo == null)
			return;

		TerritoryBuildingController buildingController = TerritoryController.Instance.GetBuildingController_ByKind((int)DEFINE.GameDefine.eTERRITORY_BUILDING_KIND.DECOMMISSIONING_FACILITY);
		// The facility's Value0 at its current level is compared with the ship's Kind below as a
		// tier cap.
		BuildingInfoData buildingInfo = BuildingInfo.Find(buildingController.BuildingData.kind, buildingController.BuildingData.Level);

		SetText(Components.Label_Ship_Name, ValtaNix.NTextManager.Instance.GetText(_info.ShipInfo.Name));

		// Kind is zero-padded to three digits, so Kind 7 gives Ship_007.
		string sprite = "Ship_" + _info.ShipInfo.Kind.ToString("d3");
		SetSprite(Components.Sprite_Ship, string.Format(sprite, new object[0]), false);
		SetSprite(Components.Sprite_Ship_Type, PublicUIMethod.GetShipTypeString((DEFINE.GameDefine.eSHIP_CLASS_TYPE)_info.ShipInfo.UnitClass), false);
		SetText(Components.Label_Ship_Tier, PublicUIMethod.GetTierString(_info.ShipInfo.Kind).ToString());

		bool isUnlock = true;
		RSNode node = NrTSingleton<User>.Instance._rsSkillTree.GetNode(_info.ShipInfo.UnlockCondition.Key);
		// With no skill node, a positive UnlockCondition.Key locks the ship outright, and a Key of
		// 0 or below leaves only the building check. With a node, both the building check and the
		// node level against UnlockCondition.Value must pass. For example, Value0 5, Kind 3 and
		// Key 0 unlock the ship.
		if (node == null)
		{
			if (0 < _info.ShipInfo.UnlockCondition.Key)
			{
				isUnlock = false;
			}
			else
			{
				isUnlock = (buildingInfo.Value0 >= _info.ShipInfo.Kind);
			}
		}
		else
		{
			isUnlock = (buildingInfo.Value0 >= _info.ShipInfo.Kind) && (node.STOCK._level >= _info.ShipInfo.UnlockCondition.Value);
		}

		int currentLevel = 0;
		long currentPoint = 0;
		long maxPoint = 0;

		bool isUsed = false;
		// Without progress data the row shows level 0 and 0 points, and the ship counts as unused.
		if (_info.DecommissionInfo != null)
		{
			currentLevel = _info.DecommissionInfo.m_Level;
			currentPoint = _info.DecommissionInfo.m_Point;
			isUsed = (currentPoint > 0);
		}
		
		maxPoint = ShipDecommissionInfo.GetNextLevelPoint(_info.ShipInfo.Kind, currentLevel);

		int buffUID = NrTSingleton<User>.Instance.ShipDecommissionManager.GetBuffUid(_info.ShipInfo.Kind);
		string buffNameTextKey = NrTSingleton<User>.Instance.ShipDecommissionManager.GetBuffTextKey(_info.ShipInfo.Kind);
		SetText(Components.Label_Buff_Name, string.Format("{0} {1}", ValtaNix.NTextManager.Instance.GetText(buffNameTextKey), PublicUIMethod.GetBuffString(buffUID, currentLevel, true)));

		// Buff Slider
		UIProgressBar uiProgressBarMaxLoadage = GetControl<UIProgressBar>(Components.Slider_Buff);
		if (uiProgressBarMaxLoadage != null)
		{
			// The fraction is clamped to 0..1, so 2500 of 5000 points gives 0.5.
			float value = (currentPoint / (float)maxPoint);
			if (value < 0.0f)
				value = 0.0f;
			if (value > 1.0f)
				value = 1.0f;

			uiProgressBarMaxLoadage.value = value;
		}

		string buffLevelTextKey = "UI_DECOMMISSION_BUFF_LEVEL";
		if (currentLevel >= ShipDecommissionInfo.GetMaxLevel(_info.ShipInfo.Kind))
		{
			buffLevelTextKey = "UI_DECOMMISSION_BUFF_LEVEL_MAX";
		}

		SetText(Components.Label_Buff_Level, string.Format(ValtaNix.NTextManager.Instance.GetText(buffLevelTextKey), currentLevel));


		// A used row shows only Buff. An unlocked but unused row shows Buff and Inactive. A
		// locked, unused row shows Inactive and Lock.
		SetActive(Components.Buff, isUnlock || isUsed);
		SetActive(Components.Inactive, !isUsed);
		SetActive(Components.Lock, !isUnlock && !isUsed);

		// 진행: 5/5000	최대: 5/20000 (경험치)
		SetText(Components.Label_Buff_Number, string.Format(ValtaNix.NTextManager.Instance.GetText("UI_DECOMMISSION_BUFF_EXP_CURRENT_MAX"), currentPoint, maxPoint));

		// Only locked rows fill the unlock label, using the facility level that allows this ship's
		// Kind.
		if (!isUnlock)
		{
			int unlockLv = BuildingInfo.GetLevelForTier((int)DEFINE.GameDefine.eTERRITORY_BUILDING_KIND.DECOMMISSIONING_FACILITY, _info.ShipInfo.Kind);
			SetText(Components.Label_UnLockLv, string.Format(ValtaNix.NTextManager.Instance.GetText("UI_DECOMMISSION_UNLOCK_LEVEL"), unlockLv));
		}
	}

	void OnClick_Detail()
	{
		if (_info.ShipInfo == null)
			return;

		// This is the same test as isUsed in SetGridData, so the popup opens only for ships with
		// points.
		if (_info.DecommissionInfo == null || _info.DecommissionInfo.m_Point <= 0)
			return;

		ShipDecommissionPopupDlg dlg = UIFormManager.Instance.GetUIForm<ShipDecommissionPopupDlg>("ShipDecommissionPopupDlg", "UI Root");
		dlg.SetShipKind(_info.ShipInfo.Kind);
		dlg.Open();
	}
}
