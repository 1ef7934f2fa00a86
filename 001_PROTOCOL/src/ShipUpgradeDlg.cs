using System;
using System.Collections.Generic;
using Datas;
using PROTOCOL.COMMON;
using UnityEngine;

/// <summary>
/// Ship upgrade dialog that lists one grid row per upgrade slot and keeps the effect objects it is
/// given until they are released.
/// </summary>
public class ShipUpgradeDlg : UIForm
{
	private ScrollGrid.InfinityGrid _GridInfinity;

	/// <summary>
	/// Effect instances registered through AddEffect; they are handed back to FXManager one kind at
	/// a time by ReleaseEffect or all together in Close_End.
	/// </summary>
	private List<RecycleManager.Stock> _listEffects = new List<RecycleManager.Stock>();

	public override void Init()
	{
		base.Init();
		_GridInfinity = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Upgrade);
		// The grid's row template gets the GridItem_ShipUpgrade component and is hidden, and the
		// grid starts empty; CreateList fills it when the dialog opens.
		GameObject rowTemplate = _GridInfinity._serializeInfo.item;
		rowTemplate.AddComponent<GridItem_ShipUpgrade>();
		rowTemplate.SetActive(false);
		List<object> ListData = new List<object>();
		_GridInfinity.Init(ListData, rowTemplate, new Type[0]);
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<ShipUpgradeDlg.Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_Return, new EventDelegate.Callback(Close));
	}

	public override void Open()
	{
		base.Open();
		CreateList();
	}

	private void CreateList()
	{
		List<object> listInfo = new List<object>();
		ShipUpgradeInfoData shipUpgradeInfoData = null;
		SHIP_UPGRADEINFO upgradeInfo = null;
		int nextLevel = 0;
		// Builds at most one row per upgrade slot 1 to 9. A slot's next level is its current
		// UpgradeLevel plus one, or 1 when it has no upgrade info, so slot 3 at level 2 looks up
		// data for (3, 3). A slot is skipped when the ship is not found or no data exists for that
		// level.
		for (int i = 1; i < 10; i++)
		{
			Ship shipInfo = NrTSingleton<User>.Instance.GetShipInfo(TerritoryObjectController.CurTerritoryObjectController.ObjectData.shipID);
			if (shipInfo == null)
			{
				continue;
			}
			upgradeInfo = shipInfo.GetShipUpgradeInfo(i);
			if (upgradeInfo == null)
			{
				nextLevel = 1;
			}
			else
			{
				nextLevel = upgradeInfo.UpgradeLevel + 1;
			}
			shipUpgradeInfoData = ShipUpgradeInfoExtensions.Get(i, nextLevel);
			if (shipUpgradeInfoData == null)
			{
				continue;
			}
			listInfo.Add(new GridItem_ShipUpgradeInfo(shipUpgradeInfoData));
		}
		// Rows are inserted at index 0, so the grid must be emptied first, as Refresh and
		// CloseProcess do, or rows would repeat.
		_GridInfinity.InsertRange(0, listInfo);
		_GridInfinity.CenterOnTarget(1);
		_GridInfinity._serializeInfo.item.SetActive(false);
	}

	public override void Show()
	{
		base.Show();
		_GridInfinity.CenterOnTarget(0);
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Close_End()
	{
		base.Close_End();
		for (int i = 0; i < _listEffects.Count; i++)
		{
			RecycleManager.Stock effect = _listEffects[i];
			FXManager.Instance.ReleaseInstance((Recycler.KIND_OBJ)effect._kind, effect._go);
		}
		_listEffects.Clear();
	}

	public override void CloseProcess()
	{
		base.CloseProcess();
		// Empties the grid so the next Open builds the rows again.
		_GridInfinity.RemoveRange(0, _GridInfinity._dataManager._TotalDataCount);
	}

	public void AddEffect(int i_kind, GameObject i_go)
	{
		RecycleManager.Stock effect = default(RecycleManager.Stock);
		effect = new RecycleManager.Stock();
		effect._kind = i_kind;
		effect._go = i_go;
		_listEffects.Add(effect);
	}

	public void ReleaseEffect(int i_kind)
	{
		for (int i = 0; i < _listEffects.Count; i++)
		{
			RecycleManager.Stock stock = _listEffects[i];
			if (stock._kind != i_kind)
			{
				continue;
			}
			FXManager.Instance.ReleaseInstance((Recycler.KIND_OBJ)stock._kind, stock._go);
			_listEffects.RemoveAt(i);
			// Steps back so the entry that moved into the removed slot is checked too, and every
			// entry of this kind is released.
			i--;
		}
	}

	public override void Refresh()
	{
		_GridInfinity.RemoveRange(0, _GridInfinity._dataManager._TotalDataCount);
		CreateList();
	}

	/// <summary>
	/// Indices used with GetControl and BindEvent; only Grid_Upgrade and Button_Return are used in
	/// this class.
	/// </summary>
	public enum Components
	{
		Grid_Upgrade = 0,
		Label_Notice = 1,
		Label_Bread = 2,
		Label_Wood = 3,
		Label_Iron = 4,
		Label_Silver = 5,
		Button_Background = 6,
		Button_Return = 7
	}
}
