/*
 * Lists the ships attached to a field work entry. Init adds a GridItem_WorkingShip component to
 * the grid's item template, hides the template and starts the grid with no rows. Open rebuilds the
 * rows from the FieldWorkInfo, so SetFieldWorkInfo must be called before Open. SetGridItem reads
 * its ShipID list. Each ID is resolved to territory ship info and then to the ship table, and the
 * resolved ships fill the grid and the count label.
 */
using System.Collections.Generic;
using ValtaNix;
using PROTOCOL.COMMON;
using UnityEngine;

public class ShipInfoDlg : UIForm
{
	public enum Components
	{
		Label_UserName,
		Label_Num,
		Grid_Ship
	}

	private FieldWorkInfo _fieldWorkInfo;

	private ScrollGrid.InfinityGrid _gridShip;

	private UILabel _label_Num;

	public override void Init()
	{
		base.Init();
		_gridShip = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Ship);
		GameObject item = _gridShip._serializeInfo.item;
		item.AddComponent<GridItem_WorkingShip>();
		item.SetActive(false);
		_gridShip.Init(new List<object>(), item);
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
		_label_Num = GetControl<UILabel>(Components.Label_Num);
	}

	public override void BindUIEvents()
	{
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Open()
	{
		base.Open();
		SetGridItem();
	}

	public void SetFieldWorkInfo(FieldWorkInfo info)
	{
		_fieldWorkInfo = info;
	}

	private void SetGridItem()
	{
		// Clears any rows from an earlier opening before new ones are inserted.
		if (_gridShip._dataManager != null)
		{
			_gridShip.RemoveRange(0, _gridShip._dataManager._TotalDataCount);
		}

		List<object> shipItems = new List<object>();
		shipItems.Clear();
		// With no ships in the territory, the grid stays empty and the count label keeps its old
		// text.
		if (NrTSingleton<Territory>.Instance.ShipDic.Count <= 0)
			return;
		int shipCount = 0;
		// IDs with no territory ship info or no ship table entry are skipped and not counted.
		for (int i = 0; i < _fieldWorkInfo.ShipID.Count; i++)
		{
			SHIP_INFO shipInfo = NrTSingleton<Territory>.Instance.GetShipInfo(_fieldWorkInfo.ShipID[i]);
			if (shipInfo == null)
				continue;
			Datas.ShipInfoData shipInfoData = Datas.ShipInfo.Find(shipInfo.ShipKind);
			if (shipInfoData == null)
				continue;
			shipCount++;
			GridItem_ShipInfo gridItem_ShipInfo = new GridItem_ShipInfo(shipInfoData);
			shipItems.Add(gridItem_ShipInfo);
		}

		// The rows go in at index 0, and the grid is centered on the first row.
		_gridShip.InsertRange(0, shipItems);
		_gridShip.CenterOnTarget(0);
		// The label combines the localized ship count with pirateCount, which stays 0 in this
		// method.
		int pirateCount = 0;
		string shipCountText = string.Format(NTextManager.Instance.GetText("MEASURE_SHIP_COUNT_FORMAT"), shipCount);
		_label_Num.text = $"해적선 : {shipCountText}     총해적수 : {pirateCount}";
	}
}
