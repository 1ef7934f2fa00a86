/*
 * Dialog for confirming a ship upgrade. Init prepares the needed-resource grid with an empty data
 * list. Open shows the upgrade button only when the current territory ship has no work info.
 * Click_Upgrade checks the four required resources in GridItem_ShipUpgradeInfo against the user's
 * stock, sends the upgrade request and closes, so that property must be set before the button is
 * pressed. Close_End clears the grid rows each time the dialog closes.
 */
using ScrollGrid;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ShipUpDetailDlg : UIForm
{
	public enum Components
	{
		Label_Title,
		Label_Explanation,
		Label_Detail,
		Label_UpgradeLevel,
		Button_Upgrade,
		Button_Imm,
		Label_Time,
		Back_Collider,
		Grid_NeedResource,
		Button_x
	}

	private InfinityGrid _gridNeedResource;

	/// <summary>
	/// Supplies the upgrade level and the four resource requirements. It is only assigned through
	/// the public property, and Click_Upgrade dereferences it without a null check.
	/// </summary>
	private GridItem_ShipUpgradeInfo _gridItem_ShipUpgradeInfo;

	public GridItem_ShipUpgradeInfo GridItem_ShipUpgradeInfo
	{
		get
		{
			return this._gridItem_ShipUpgradeInfo;
		}
		set
		{
			this._gridItem_ShipUpgradeInfo = value;
		}
	}

	public override void Open()
	{
		base.Open();
		TerritoryShip objectData = TerritoryObjectController.CurTerritoryObjectController.ObjectData;
		// With no ship data, the upgrade button keeps whatever visibility it had before.
		if (objectData == null)
		{
			return;
		}
		UIButton control = base.GetControl<UIButton>(ShipUpDetailDlg.Components.Button_Upgrade);
		// The button is hidden while the ship has any work info, so a second upgrade cannot be
		// started from here.
		control.gameObject.SetActive(objectData.GetWorkInfo() == null);
	}

	public override void Init()
	{
		base.Init();
		this._gridNeedResource = base.GetControl<InfinityGrid>(ShipUpDetailDlg.Components.Grid_NeedResource);
		// The grid item template gets the row component and is deactivated before the grid's Init
		// receives it.
		this._gridNeedResource._serializeInfo.item.AddComponent<GridItem_NeedResource>();
		this._gridNeedResource._serializeInfo.item.SetActive(false);
		List<object> emptyRows = new List<object>();
		// The grid starts with no rows and no extra component types.
		this._gridNeedResource.Init(emptyRows, this._gridNeedResource._serializeInfo.item, new Type[0]);
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		base.BindControl<ShipUpDetailDlg.Components>();
	}

	public override void BindUIEvents()
	{
		base.BindEvent<UIButton>(ShipUpDetailDlg.Components.Button_Upgrade, new EventDelegate.Callback(this.Click_Upgrade));
		base.BindEvent<UIButton>(ShipUpDetailDlg.Components.Back_Collider, new EventDelegate.Callback(this.Click_CloseEvent));
		base.BindEvent<UIButton>(ShipUpDetailDlg.Components.Button_x, new EventDelegate.Callback(this.Click_CloseEvent));
	}

	public void Click_Upgrade()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "selectIcon_T_upgrade", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		// The sound plays before the check, so it is heard even when the upgrade is refused.
		if (!this.EnableUpgrade())
		{
			return;
		}
		long shipID = TerritoryObjectController.CurTerritoryObjectController.ObjectData.shipID;
		int shipKind = TerritoryObjectController.CurTerritoryObjectController.ObjectData.shipKind;
		// The level sent comes from the upgrade data, not from the ship object.
		NrTSingleton<Territory>.Instance.Send_GS_COMMAND_SHIP_UPGRADE_REQ_ShipUpgrade(shipID, shipKind, this._gridItem_ShipUpgradeInfo.shipUpgradeData.Level, false);
		this.Close();
	}

	public void Click_CloseEvent()
	{
		// Closes through the form manager rather than calling Close directly.
		UIFormManager.Instance.CloseUIForm<ShipUpDetailDlg>(string.Empty);
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Close_End()
	{
		// Removes every row from index 0, so the next opening starts with an empty grid.
		this._gridNeedResource.RemoveRange(0, this._gridNeedResource._dataManager._TotalDataCount);
		base.Close_End();
		base.Hide();
	}

	public override void Show()
	{
		base.Show();
	}

	public void RefreshInfo()
	{
	}

	private bool EnableUpgrade()
	{
		// Each of food, oil, iron and silver must be no more than the user's stock, and equal
		// amounts pass. For example, ReqFood 500 with Food 500 is allowed.
		return this._gridItem_ShipUpgradeInfo.shipUpgradeData.ReqFood <= NrTSingleton<User>.Instance.Food && this._gridItem_ShipUpgradeInfo.shipUpgradeData.ReqOil <= NrTSingleton<User>.Instance.Oil && this._gridItem_ShipUpgradeInfo.shipUpgradeData.ReqIron <= NrTSingleton<User>.Instance.Iron && this._gridItem_ShipUpgradeInfo.shipUpgradeData.ReqSilver <= NrTSingleton<User>.Instance.Silver;
	}
}
