/*
 * Lists trade-city log entries in a scrolling InfinityGrid. InitGrid prepares the grid's template
 * row and starts it with no data. Each ResponseTradeCityLogInfo overload clears the grid, wraps
 * every non-null log in a TradeCityLogListGridItemInfo, inserts them at the top and jumps to the
 * first row; one reads a flatbuffer ack, the other an already decoded list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ValtaNix;

using FLATBUFFERS = PROTOCOL.FLATBUFFERS;


/// <summary>
/// 교역소 로그 UI.
/// </summary>
public class TradeCityLogPopupDlg : UIForm
{
	public enum Components
	{
		Back_Collider,
		Grid_Info,
		Label_Title,
		Button_Exit,
	}

	/// <summary>
	/// Set in BindUIControls; InitGrid dereferences it, so Init needs binding to have run first.
	/// </summary>
	ScrollGrid.InfinityGrid GridItem_InfoList;			// List Grid.

	#region FUNC OVERRIDE...
	/// <summary>
	/// 초기 nit 을 수행합니다.
	/// </summary>
	public override void Init()
	{
		base.Init();

		this.InitGrid();
	}

	public override void BindUIControls()
	{
		base.BindUIControls();

		this.BindControl<Components>();

		GridItem_InfoList = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Info);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();

		//닫기
		this.BindEvent<UIButton>(Components.Back_Collider, (EventDelegate.Callback)this.Close);
		this.BindEvent<UIButton>(Components.Button_Exit, (EventDelegate.Callback)this.Close);
	}

	public override void Open()
	{
		base.Open();

		// The title is set from the text table on every open.
		this.SetText( Components.Label_Title, NTextManager.Instance.GetText("UI_TRADE_CITY_HISTORY"));
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Close_End()
	{
		base.Close_End();
	}

	public override void Refresh()
	{
		base.Refresh();

		UpdateTradeCityLogInfo();
	}
	#endregion

	/// <summary>
	/// 교역로그 조회 요청에 대한 응답.
	/// </summary>
	/// <param name="pAck"></param>
	public void ResponseTradeCityLogInfo(PROTOCOL.FLATBUFFERS.GS_TRADECITY_LOG_ACK pAck)
	{
		ClearGrid();

		List<object> items = new List<object>();
		for (int loop = 0; loop < pAck.TradeCityLogLength; ++loop)
		{
			if (pAck.GetTradeCityLog(loop) == null)
				continue;

			// All three character params are decoded from bytes; the argument order must match the
			// constructor's.
			items.Add(new TradeCityLogListGridItemInfo(
								(TradeCityLogListGridItemInfo.TradeCityLogCommandType)pAck.GetTradeCityLog(loop).CommandType,
								pAck.GetTradeCityLog(loop).TradeItemKind,
								pAck.GetTradeCityLog(loop).Param1,
								pAck.GetTradeCityLog(loop).Param2,
								pAck.GetTradeCityLog(loop).Param3,
								TKString.BytesString(pAck.GetTradeCityLog(loop).GetCharParam1Bytes()),
								TKString.BytesString(pAck.GetTradeCityLog(loop).GetCharParam2Bytes()),
								TKString.BytesString(pAck.GetTradeCityLog(loop).GetCharParam3Bytes()),
								pAck.GetTradeCityLog(loop).ServerTime));
		}
		// Inserting at index 0 into the cleared grid keeps the server's order as row order; the
		// jump then scrolls to row 0.
		GridItem_InfoList.InsertRange(0, items);
		GridItem_InfoList.JumpOnTarget(0, true, true);
	}

	public void ResponseTradeCityLogInfo(List<PROTOCOL.COMMON.TRADING_LOG> pAck)
	{
		ClearGrid();

		List<object> items = new List<object>();
		for (int loop = 0; loop < pAck.Count; ++loop)
		{
			if (pAck[loop] == null)
				continue;

			// Same mapping as the flatbuffer overload, but the strings arrive already decoded.
			items.Add(new TradeCityLogListGridItemInfo(
									(TradeCityLogListGridItemInfo.TradeCityLogCommandType)pAck[loop].CommandType,
									pAck[loop].TradeItemKind,
									pAck[loop].Param1,
									pAck[loop].Param2,
									pAck[loop].Param3,
									pAck[loop].CharParam1,
									pAck[loop].CharParam2,
									pAck[loop].CharParam3,
									pAck[loop].ServerTime));
		}

		GridItem_InfoList.InsertRange(0, items);
		GridItem_InfoList.JumpOnTarget(0, true, true);
	}


	public void UpdateTradeCityLogInfo()
	{
	}


	#region GRID..
	/// <summary>
	/// Grid 초기화.
	/// </summary>
	void InitGrid()
	{
		// The template row is adjusted before the grid uses it: it gets a fixed name and the
		// GridItem_TradeCityLogList component, and is deactivated so the template itself stays
		// hidden.
		this.GridItem_InfoList._serializeInfo.item.name = "GridItem_InfoList";
		this.GridItem_InfoList._serializeInfo.item.AddComponent<GridItem_TradeCityLogList>();
		this.GridItem_InfoList._serializeInfo.item.SetActive(false);

		List<object> items = new List<object>();
		// Starts with an empty data list; rows arrive only through the response handlers.
		this.GridItem_InfoList.Init(items, this.GridItem_InfoList._serializeInfo.item, new Type[0]);
	}

	/// <summary>
	/// Grid Clear.
	/// </summary>
	private void ClearGrid()
	{
		if (GridItem_InfoList == null)
			return;

		// Removes every row the data manager counts, from index 0; on an empty grid the count is
		// zero and nothing is removed.
		GridItem_InfoList.RemoveRange(0, GridItem_InfoList._dataManager._TotalDataCount);
	}
	#endregion
}
