/*
 * Builds and shows a scrolling list of one row per ship: each row pairs a ship's table data with
 * the user's decommission record for that ship. Init sets up the grid's row template once and
 * starts it empty. Each Open refills the grid and scrolls back to the top. Close_End empties the
 * grid, so the next Open starts from no rows.
 */
using System.Collections.Generic;
using DEFINE;
using ValtaNix;
using UnityEngine;

internal class ShipDecommissionDlg : UIForm
{
	public enum Components
	{
		Label_Title,
		Btn_Back,
		ScrollView_Shiplist,
		Grid_Shiplist
	}

	private ScrollGrid.InfinityGrid _shipDecommissionGrid;

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent(Components.Btn_Back, OnClick_Return);
	}

	public override void Init()
	{
		base.Init();
		_shipDecommissionGrid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Shiplist);
		// The template object gets the row component and is deactivated before the grid is
		// initialised with an empty list; real rows are only inserted later by InitGrid.
		_shipDecommissionGrid._serializeInfo.item.name = "GridItem_ShipDecommission";
		_shipDecommissionGrid._serializeInfo.item.AddComponent<GridItem_ShipDecommission>();
		_shipDecommissionGrid._serializeInfo.item.SetActive(false);
		_shipDecommissionGrid.Init(new List<object>(), _shipDecommissionGrid._serializeInfo.item);
	}

	public override void Open()
	{
		base.Open();
		InitGrid();
		SetText(Components.Label_Title, NTextManager.Instance.GetText("UI_HALL_OF_HONOR"));
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Close_End()
	{
		base.Close_End();
		ClearGrid();
	}

	private void ClearGrid()
	{
		// Removes every row from index 0 up to the current total count. InitGrid always inserts at
		// index 0, so without this each reopening would stack a second copy of the list on the old
		// rows.
		_shipDecommissionGrid.RemoveRange(0, _shipDecommissionGrid._dataManager._TotalDataCount);
	}

	private void InitGrid()
	{
		List<object> rows = new List<object>();
		rows.Clear();
		for (int i = 0; i < Datas.ShipInfo.Length; i++)
		{
			Datas.ShipInfoData shipInfoData = Datas.ShipInfo.Get(i);
			// Null entries are skipped. Only Type 2 ships whose Kind is at most ShipBuildBlock get
			// a row, so with ShipBuildBlock 30, Kind 30 is listed and Kind 31 is not.
			if (shipInfoData != null && shipInfoData.Type == 2 && Datas.ConstInfo.ShipBuildBlock >= shipInfoData.Kind)
			{
				ShipDecommissionManager.DecommissionInfo decommissionInfo =
					NrTSingleton<User>.Instance.ShipDecommissionManager.GetDecommissionInfo(shipInfoData.Kind);
				rows.Add(new GridItem_ShipDecommissionInfo(shipInfoData, decommissionInfo));
			}
		}
		_shipDecommissionGrid.InsertRange(0, rows);
		_shipDecommissionGrid.JumpOnTarget(0);
		// After jumping to the first row, the panel is updated and the scroll view is reset, so
		// the list opens at the top whatever the previous scroll position was.
		UIPanel uIPanel = GetGameObject(Components.ScrollView_Shiplist).gameObject.GetComponent<UIPanel>();
		uIPanel.Update();
		UIScrollViewEx uIScrollViewEx = _shipDecommissionGrid.GetUIScrollViewEx();
		uIScrollViewEx.ResetPosition();
	}

	private void OnClick_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}
}
