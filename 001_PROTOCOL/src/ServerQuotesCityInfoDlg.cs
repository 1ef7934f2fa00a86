/*
 * Dialog listing server quote trade cities in an infinity grid, one row per city with its tax,
 * position and the priced items it trades. Init sets up the row template once. Each Open rebuilds
 * the rows from the user's server city list and jumps to the first row, and Close_End empties the
 * grid. The recommend button swaps this dialog for ServerTradeRecommendDlg, whose return button
 * opens this one again.
 */
using Datas;
using PROTOCOL;
using PROTOCOL.COMMON;
using ScrollGrid;
using System;
using System.Collections.Generic;
using UnityEngine;
using Vector2 = UnityEngine.Vector2;

public class ServerQuotesCityInfoDlg : UIForm
{
	public enum Components
	{
		ScrollView_Cityinfo,
		Grid_Citylist,
		Button_Return,
		Button_Recommend,
	}

	private InfinityGrid _gridCityList;

	/// <summary>
	/// Backing list handed to the grid in InitGrid; AddItem refills it before each insert.
	/// </summary>
	private List<object> listGridItem = new List<object>();

	public override void BindUIControls()
	{
		base.BindUIControls();
		base.BindControl<Components>();
		this._gridCityList = this.GetControl<InfinityGrid>(Components.Grid_Citylist);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		base.BindEvent<UIButton>(Components.Button_Return, Click_Return);
		base.BindEvent<UIButton>(Components.Button_Recommend, Click_Recommend);
	}

	public override void Init()
	{
		base.Init();
		this.InitGrid();
	}

	public override void Open()
	{
		base.Open();
		this.AddItem();
		this._gridCityList.JumpOnTarget(0, false, true);
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Close_End()
	{
		base.Close_End();
		this.ClearGridItem();
	}

	public void ExtendGridItem()
	{
	}

	private void Click_Return()
	{
		Close();
	}

	/// <summary>
	/// 서버도매 추천하기
	/// </summary>
	private void Click_Recommend()
	{
		ServerTradeRecommendDlg form = UIFormManager.Instance.OpenUIForm<ServerTradeRecommendDlg>("ServerTradeRecommendDlg", "UI Root", true);
		// The recommend dialog is pushed on the UI stack before this one closes.
		UIFormManager.Instance.Push_UI(form);
		this.Close();
	}

	private void InitGrid()
	{
		// The template object is renamed, given the row component and hidden, then passed to Init
		// as the row template.
		this._gridCityList._serializeInfo.item.name = "GridItem_WareHouseCity";
		this._gridCityList._serializeInfo.item.AddComponent<GridItem_WareHouseCity>();
		this._gridCityList._serializeInfo.item.SetActive(false);
		this._gridCityList.Init(this.listGridItem, this._gridCityList._serializeInfo.item, new Type[0]);
	}

	/// <summary>
	/// 그리드 클리어
	/// </summary>
	private void ClearGridItem()
	{
		this._gridCityList.RemoveRange(0, this._gridCityList._dataManager._TotalDataCount);
	}

	/// <summary>
	/// 그리드 삽입
	/// </summary>
	private void AddItem()
	{
		// Clears both the backing list and the grid, so repeated opens do not duplicate rows.
		this.listGridItem.Clear();
		this._gridCityList.RemoveRange(0, this._gridCityList._dataManager._TotalDataCount);
		WareHouseCityGridItemInfo cityItemInfo = null;
		// Reads entries by integer index from 0 to Count-1. Null entries and cities with kind 0 or
		// below are skipped.
		for (int i = 0; i < NrTSingleton<User>.Instance._dicServerQuotesTradeCityList.Count; i++)
		{
			QuotesTradeCity quotesTradeCity = NrTSingleton<User>.Instance._dicServerQuotesTradeCityList[i];
			if (quotesTradeCity == null)
			{
				continue;
			}
			if (quotesTradeCity.GetCityKind() <= 0)
			{
				continue;
			}
			cityItemInfo = new WareHouseCityGridItemInfo();
			cityItemInfo.TradeCityKind = quotesTradeCity.GetCityKind();
			cityItemInfo.TradeTax = quotesTradeCity.GetTradingTax();
			cityItemInfo.serverQuetes = true;
			int slotIndex = 0;
			// Dictionary enumeration order decides slot order. Only items with a positive kind and
			// a positive price take a slot, so the slots fill from 0 without gaps.
			Dictionary<int, QUOTES_TRADEITEM_INFO>.Enumerator tradeItemEnumerator = quotesTradeCity.m_dicTradeItemInfo.GetEnumerator();
			while (tradeItemEnumerator.MoveNext())
			{
				QUOTES_TRADEITEM_INFO value = tradeItemEnumerator.Current.Value;
				if (value == null)
				{
					continue;
				}
				if (value.TradeItemKind <= 0)
				{
					continue;
				}
				if (value.CurPricePerUnit <= 0)
				{
					continue;
				}
				cityItemInfo.TradeItemInfo[slotIndex].TradeItemKind = value.TradeItemKind;
				cityItemInfo.TradeItemInfo[slotIndex].CurPricePerUnit = value.CurPricePerUnit;
				cityItemInfo.TradeItemInfo[slotIndex].CurRemainAmount = value.CurRemainAmount;
				cityItemInfo.TradeItemInfo[slotIndex].Tax = value.Tax;
				// The position is set inside the item loop, so a city with no qualifying item
				// keeps the cityPosition its new info object starts with.
				cityItemInfo.cityPosition = new Vector2(quotesTradeCity.GetPosition_X(), quotesTradeCity.GetPosition_Y());
				slotIndex++;
			}
			// A city is added even when none of its items qualified.
			this.listGridItem.Add(cityItemInfo);
		}
		// All rows are inserted at index 0 in a single call.
		this._gridCityList.InsertRange(0, this.listGridItem);
	}
}
