/*
 * Lists the warehouse trade items that the selected city accepts, lets the player pick amounts,
 * checks the total cargo volume against ship capacity, and hands the picks to the
 * fleet-organization flow. Open calls AddItem, which resets the auto-sale toggle, clears the
 * user's shared ListShipGroupTradeItemInfo and, when _tradeShipGroupID is 0, fills the infinite
 * grid from the warehouse. The grid rows hold TradeCityFreightGridItemInfo entries;
 * CalcShipFreightInfo totals their volumes into CurFreightAmount. Save validates that total, opens
 * the organization dialog, and FreightProcess copies each picked row into the user's list. Close,
 * Hide and FreightProcess all empty the grid.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using ScrollGrid;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.COMMON;
using ValtaNix;

public class TradeCityFreightDlg : UIForm
{
	/// <summary>
	/// Each member is passed to BindControl, GetControl or BindEvent to look up the matching child
	/// control of this form.
	/// </summary>
	public enum Components
	{ 
		Button_Return,
		Label_Title,
		ScrollView_TradeItemLoad,
		Grid_TradeItemLoad,
		Label_MaxFreightAmount,
		Button_Reset,
		Button_Save,
		Sprite_Check,
		Button_AutoSale,
	}

	ScrollGrid.InfinityGrid infinityGrid;
	/// <summary>
	/// Staging list that the loaders fill and then insert into the grid; the grid is also
	/// initialized with this same list.
	/// </summary>
	List<object> listGridItem = new List<object>();
	public int MaxFreightAmount;
	/// <summary>
	/// Kept as a float but set from an int-truncated total, so it only holds whole numbers.
	/// </summary>
	public float CurFreightAmount;
	/// <summary>
	/// Key of the target city; it must be set before Open, because the loaders look up the city's
	/// accepted item kinds with it and leave the grid empty if no city is found.
	/// </summary>
	public int selectCityKind = -1;

	bool bAutoSale = false;

	UIButton Button_Save;

	/// <summary>
	/// 0 selects the warehouse source in AddItem; no other value loads anything there.
	/// </summary>
	public long _tradeShipGroupID;

	public override void Init()
	{
		base.Init();

		infinityGrid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_TradeItemLoad);

		// The template row is renamed, given the row component and deactivated before the grid is
		// initialized with it.
		infinityGrid._serializeInfo.item.name = "TradeCityFreightGridItem";
		infinityGrid._serializeInfo.item.AddComponent<TradeCityFreightGridItem>();
		infinityGrid._serializeInfo.item.SetActive(false);

		infinityGrid.Init(listGridItem, infinityGrid._serializeInfo.item);
	}

	public override void BindUIControls()
	{
		base.BindUIControls();

		BindControl<Components>();
		Button_Save = GetControl<UIButton>(Components.Button_Save);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();

		BindEvent<UIButton>(Components.Button_Return, OnClick_Close);
		BindEvent<UIButton>(Components.Button_Reset, OnClick_Reset);
		BindEvent<UIButton>(Components.Button_Save, OnClick_Save);
		BindEvent<UIButton>(Components.Button_AutoSale, OnClick_AutoSale);
	}

	public override void Open()
	{
		base.Open();
		AddItem();
	}

	public override void Show()
	{
		base.Show();
	}

	public override void Hide()
	{
		// Clearing the shared user list here keeps the picks of an abandoned session out of later
		// use.
		NrTSingleton<User>.Instance.ListShipGroupTradeItemInfo.Clear();
		// Removes every row by passing the grid's own total count.
		infinityGrid.RemoveRange(0, infinityGrid._dataManager._TotalDataCount);
		base.Hide();
	}

	public override void SetControl()
	{
		base.SetControl();
	}

	void OnClick_Close()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		NrTSingleton<User>.Instance.ListShipGroupTradeItemInfo.Clear();
		infinityGrid.RemoveRange(0, infinityGrid._dataManager._TotalDataCount);

		Close();
	}

	/// <summary>
	/// Only plays the click sound; it changes no selection and no freight total.
	/// </summary>
	void OnClick_Reset()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
	}

	void OnClick_Save(GameObject sender)
	{
		// Reports this click to the tutorial system, keyed by this dialog's object name and the
		// clicked button's name.
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, gameObject.name, sender.name);

		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

		// Checks run in order: nothing selected, then no ship capacity, then overload; the first
		// failing check shows its message and nothing is saved.
		if (CurFreightAmount <= 0)
		{
			PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("UI_TRADE_MESSAGE_NO_GOODS"));
			return;
		}

		if (0 >= MaxFreightAmount)
		{
			PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_GOTO_FIELD_NOSHIP"));
			return;
		}

		if (CurFreightAmount > MaxFreightAmount)
		{
			PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_SAILING_OVERLOAD_GOODS"));
			return;
		}

		GameLogic.Field.FieldType ftype = NrTSingleton<User>.Instance.Field_Type;
		Vector2 vPos = FieldMapManager.Get(ftype).fMap.GetTradePortPosition(selectCityKind);
		// The port position is truncated to short longitude and latitude, for example (12.7, -3.4)
		// becomes (12, -3).
		short nLon = (short)vPos.x;
		short nLat = (short)vPos.y;

		// The handler runs later, when the organization popup reports a choice, and reads
		// selectCityKind and CurFreightAmount at that time.
		AttackOrganizationPopupDlg.OrganPopupHandler action = (side, data) => {
			AttackOrganizationDlg_Trade dlg = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_Trade>("AttackOrganizationDlg", "UI Root", true);
			if (null != dlg)
			{
				dlg.SetUI_Trade(data, selectCityKind, (int)CurFreightAmount);
			}
		};

		AttackOrganizationDlg.OpenUI(action, new AttackOrganizationData(nLon, nLat, Datas.eATTACK_MODE.EATTACK_2NDPICK));

		// FreightProcess fills the user's trade list from the grid and then empties the grid, so
		// the organization flow sees the picks rather than the rows.
		FreightProcess();
		Close();
	}

	/// <summary>
	/// Toggles the flag and the check sprite together; FreightProcess copies the flag into every
	/// saved entry as m_bAutoTrade.
	/// </summary>
	void OnClick_AutoSale()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

		if (!bAutoSale)
		{
			GetGameObject(Components.Sprite_Check).gameObject.SetActive(true);
			bAutoSale = true;
		}
		else
		{
			GetGameObject(Components.Sprite_Check).gameObject.SetActive(false);
			bAutoSale = false;
		}
	}

	/// <summary>
	/// Sums volume times selected count over rows with a positive item kind and stock, then
	/// truncates: rows of 2.5×3 and 1.2×2 give 9.9, shown as 9.
	/// </summary>
	public void CalcShipFreightInfo()
	{
		float total = 0;
		for (int i = 0; i < infinityGrid._dataManager._TotalDataList.Count; ++i)
		{
			// Only the first 1000 rows count toward the total.
			if (i >= 1000)
			{
				continue;
			}

			TradeCityFreightGridItemInfo info = infinityGrid._dataManager._TotalDataList[i] as TradeCityFreightGridItemInfo;
			if (info.TradeItemKind <= 0
				|| info.TradeItemCount <= 0)
			{
				continue;
			}

			total = total + (info.volume * info.selectItemCount);
		}

		CurFreightAmount = (int)total;
		SetText(Components.Label_MaxFreightAmount, string.Format(NTextManager.Instance.GetText("UI_SHIP_CAPACITY_FORMAT"), CurFreightAmount, MaxFreightAmount));

		// Over capacity, the label turns red and the save button takes the STRING_DEFAULT_20
		// colour; otherwise white and STRING_NONE.
		if (CurFreightAmount > MaxFreightAmount)
		{
			GetControl<UILabel>(Components.Label_MaxFreightAmount).color = Color.red;
			Button_Save.defaultColor = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.STRING_DEFAULT_20);
			Button_Save.hover = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.STRING_DEFAULT_20);
		}
		else
		{
			GetControl<UILabel>(Components.Label_MaxFreightAmount).color = Color.white;
			Button_Save.defaultColor = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.STRING_NONE);
			Button_Save.hover = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.STRING_NONE);
		}
	}

	/// <summary>
	/// Returns the first active row object in the grid's rolling list order, which need not be data
	/// row 0, or null if none is active.
	/// </summary>
	public GameObject GetFirstItem()
	{
		foreach (RollingObject rolling in infinityGrid._rollingObjManager.RollingObjList)
		{
			if (rolling == null || rolling._obj == null)
			{
				continue;
			}

			TradeCityFreightGridItem item = rolling._obj.GetComponent<TradeCityFreightGridItem>();
			if (null != item && item.gameObject.activeInHierarchy == true)
			{
				return item.gameObject;
			}
		}

		return null;
	}

	/// <summary>
	/// Same search as GetFirstItem, but returns that row's slider.
	/// </summary>
	public GameObject GetFirstItemSlider()
	{
		foreach (RollingObject rolling in infinityGrid._rollingObjManager.RollingObjList)
		{
			if (rolling == null || rolling._obj == null)
			{
				continue;
			}

			TradeCityFreightGridItem item = rolling._obj.GetComponent<TradeCityFreightGridItem>();
			if (null != item && item.gameObject.activeInHierarchy == true)
			{
				return item.GetSlider();
			}
		}

		return null;
	}

	/// <summary>
	/// Asks the first active row whether it is already at its maximum; false when no row is active.
	/// </summary>
	public bool AlreadyMax()
	{
		foreach (RollingObject rolling in infinityGrid._rollingObjManager.RollingObjList)
		{
			if (rolling == null || rolling._obj == null)
			{
				continue;
			}

			TradeCityFreightGridItem item = rolling._obj.GetComponent<TradeCityFreightGridItem>();
			if (null != item && item.gameObject.activeInHierarchy == true)
			{
				return item.AlreadyMax();
			}
		}

		return false;
	}

	void AddItem()
	{
		// Every open starts with auto-sale off and the shared user list empty.
		bAutoSale = false;
		GetGameObject(Components.Sprite_Check).gameObject.SetActive(false);
		NrTSingleton<User>.Instance.ListShipGroupTradeItemInfo.Clear();

		if (_tradeShipGroupID == 0)
		{
			AddFreightItemList_WareHouse();
		}
	}

	/// <summary>
	/// Converts each valid, picked row into a SHIPGROUP_TRADEINFO with ShipGroupID and CommandType
	/// 0 and the picked count, then empties the grid and closes.
	/// </summary>
	public void FreightProcess()
	{
		for (int i = 0; i < infinityGrid._dataManager._TotalDataList.Count; ++i)
		{
			TradeCityFreightGridItemInfo info = infinityGrid._dataManager._TotalDataList[i] as TradeCityFreightGridItemInfo;
			// Rows without a trade ID or item kind, or with nothing picked, are skipped, so a row
			// with stock but a zero slider is not saved.
			if (info == null)
			{
				continue;
			}
			if (info.TradeID <= 0
				|| info.TradeItemKind <= 0)
			{
				continue;
			}
			if (info.selectItemCount <= 0)
			{
				continue;
			}

			SHIPGROUP_TRADEINFO pInfo = new SHIPGROUP_TRADEINFO();
			pInfo.ShipGroupID = 0;
			pInfo.TradeID = info.TradeID;
			pInfo.CommandType = 0;
			pInfo.TradeItemKind = info.TradeItemKind;
			pInfo.TradeItemCount = info.selectItemCount;
			pInfo.m_bAutoTrade = bAutoSale;

			NrTSingleton<User>.Instance.ListShipGroupTradeItemInfo.Add(pInfo);
		}

		infinityGrid.RemoveRange(0, infinityGrid._dataManager._TotalDataCount);
		Close();
	}

	/// <summary>
	/// Loads the capacity of ship group _tradeShipGroupID and lists its cargo entries whose kind
	/// the city accepts and whose count is positive.
	/// </summary>
	void AddFreightItemList_ShipStock()
	{
		listGridItem.Clear();

		infinityGrid.RemoveRange(0, infinityGrid._dataManager._TotalDataCount);

		CurFreightAmount = NrTSingleton<User>.Instance.GetShipGroupFreight(_tradeShipGroupID);
		MaxFreightAmount = NrTSingleton<User>.Instance.GetMaxShipGroupFreight(_tradeShipGroupID);

		int count = 0;

		Datas.TradecityInfoData dataTradeCity = Datas.TradecityInfo.Find(selectCityKind);
		if (null == dataTradeCity)
		{
			return;
		}

		SetText(Components.Label_MaxFreightAmount, string.Format(NTextManager.Instance.GetText("UI_SHIP_CAPACITY_MAX_FORMAT"), CurFreightAmount, MaxFreightAmount));

		if (CurFreightAmount > MaxFreightAmount)
		{
			GetControl<UILabel>(Components.Label_MaxFreightAmount).color = Color.red;
			Button_Save.defaultColor = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.STRING_DEFAULT_20);
			Button_Save.hover = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.STRING_DEFAULT_20);
		}
		else
		{
			GetControl<UILabel>(Components.Label_MaxFreightAmount).color = Color.white;
			Button_Save.defaultColor = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.STRING_NONE);
			Button_Save.hover = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.STRING_NONE);
		}

		// 무역 물품을 추가한다.
		TradeCityFreightGridItemInfo info = null;

		List<PROTOCOL.COMMON.SHIPGROUP_TRADEINFO> ltTradeIteminfo = NrTSingleton<User>.Instance.GetShipGroupTradeInfo(_tradeShipGroupID);
		if (ltTradeIteminfo == null)
			return ;

		if (ltTradeIteminfo.Count <= 0)
		{
			return;
		}

		for (int i = 0; i < ltTradeIteminfo.Count; ++i)
		{
			PROTOCOL.COMMON.SHIPGROUP_TRADEINFO pTradeIteminfo = ltTradeIteminfo[i];
			if (null == pTradeIteminfo)
			{
				continue;
			}

			if (pTradeIteminfo.TradeItemCount <= 0)
			{
				continue;
			}

			bool check = false;
			// An item is accepted when its kind equals the First value of any of the city's
			// triples.
			for (int j = 0; j < dataTradeCity.ValueLength; ++j)
			{
				Datas.IntTriple grade = dataTradeCity.GetValue(j);
				if (grade.First == pTradeIteminfo.TradeItemKind)
				{
					check = true;
					break;
				}
			}

			if (false == check)
			{
				continue;
			}

			Datas.TradeitemInfoData dataTradeItem = Datas.TradeitemInfo.Find(pTradeIteminfo.TradeItemKind);

			if (null != dataTradeItem)
			{
				if (pTradeIteminfo.TradeItemCount <= 0)
				{
					continue;
				}

				info = new TradeCityFreightGridItemInfo();

				listGridItem.Add(info);
				count++;
			}
		}

		// With nothing to list, it goes straight to the organization popup with the same handler
		// as Save and closes.
		if (count == 0)
		{
			GameLogic.Field.FieldType ftype = NrTSingleton<User>.Instance.Field_Type;
			Vector2 vPos = FieldMapManager.Get(ftype).fMap.GetTradePortPosition(selectCityKind);
			short nLon = (short)vPos.x;
			short nLat = (short)vPos.y;

			AttackOrganizationPopupDlg.OrganPopupHandler action = (side, data) => {
				AttackOrganizationDlg_Trade dlg = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_Trade>("AttackOrganizationDlg", "UI Root", true);
				if (null != dlg)
				{
					dlg.SetUI_Trade(data, selectCityKind, (int)CurFreightAmount);
				}
			};

			AttackOrganizationDlg.OpenUI(action, new AttackOrganizationData(nLon, nLat, Datas.eATTACK_MODE.EATTACK_2NDPICK));
			Close();
			return;
		}

		// The panel is refreshed before the scroll view is reset to its start position.
		infinityGrid.InsertRange(0, listGridItem);

		UIPanel panelScroll = GetControl<UIPanel>(Components.ScrollView_TradeItemLoad);
		panelScroll.Update();

		UIScrollViewEx scrollView = GetControl<UIScrollViewEx>(Components.ScrollView_TradeItemLoad);
		scrollView.ResetPosition();
	}

	/// <summary>
	/// Loads the warehouse rows: the total starts at 0 and the limit is the user's largest single
	/// ship freight.
	/// </summary>
	void AddFreightItemList_WareHouse()
	{
		listGridItem.Clear();

		infinityGrid.RemoveRange(0, infinityGrid._dataManager._TotalDataCount);

		CurFreightAmount = 0;
		MaxFreightAmount = NrTSingleton<User>.Instance.GetLargestShipFreight();

		int count = 0;
		int listWareHouseLoopCount = 0;

		Datas.TradecityInfoData dataTradeCity = Datas.TradecityInfo.Find(selectCityKind);
		if (null == dataTradeCity)
		{
			return;
		}

		// Since CurFreightAmount is 0 here, the red overload style only applies if
		// MaxFreightAmount is negative.
		SetText(Components.Label_MaxFreightAmount, string.Format(NTextManager.Instance.GetText("UI_SHIP_CAPACITY_MAX_FORMAT"), CurFreightAmount, MaxFreightAmount));

		if (CurFreightAmount > MaxFreightAmount)
		{
			GetControl<UILabel>(Components.Label_MaxFreightAmount).color = Color.red;
			Button_Save.defaultColor = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.STRING_DEFAULT_20);
			Button_Save.hover = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.STRING_DEFAULT_20);
		}
		else
		{
			GetControl<UILabel>(Components.Label_MaxFreightAmount).color = Color.white;
			Button_Save.defaultColor = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.STRING_NONE);
			Button_Save.hover = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.STRING_NONE);
		}

		// 무역 물품을 추가한다.
		TradeCityFreightGridItemInfo info = null;
		// Keeps each warehouse item whose kind the city accepts, that has item data and that has a
		// positive count.
		for (; listWareHouseLoopCount < NrTSingleton<User>.Instance.ListWareHouseTradeItem.Count; ++listWareHouseLoopCount)
		{
			bool check = false;
			for (int j = 0; j < dataTradeCity.ValueLength; ++j)
			{
				Datas.IntTriple grade = dataTradeCity.GetValue(j);
				if (grade.First == NrTSingleton<User>.Instance.ListWareHouseTradeItem[listWareHouseLoopCount].TradeItemKind)
				{
					check = true;
					break;
				}
			}

			if (false == check)
			{
				continue;
			}

			Datas.TradeitemInfoData dataTradeItem = Datas.TradeitemInfo.Find(NrTSingleton<User>.Instance.ListWareHouseTradeItem[listWareHouseLoopCount].TradeItemKind);

			if (null != dataTradeItem)
			{
				if (NrTSingleton<User>.Instance.ListWareHouseTradeItem[listWareHouseLoopCount].TradeItemCount <= 0)
				{
					continue;
				}

				info = new TradeCityFreightGridItemInfo();
				WAREHOUSE_TRADEITEM item = NrTSingleton<User>.Instance.ListWareHouseTradeItem[listWareHouseLoopCount];

				info.TradeID = item.TradeID;
				info.TradeItemKind = item.TradeItemKind;
				info.BuyTradeCityKind = item.BuyTradeCityKind;
				info.buyTime = item.BuyTimeUTC;
				info.TradeItemCount = item.TradeItemCount;
				// The volume comes from the static item data, not from the warehouse entry, and is
				// what CalcShipFreightInfo multiplies by the picked count.
				info.volume = dataTradeItem.Volume;
				info.BuyPrice = item.BuyPrice;

				listGridItem.Add(info);
				count++;
			}
		}

		// With no eligible goods, it opens the trade organization dialog directly at the port with
		// a cargo of 0, skipping the popup handler, and closes.
		if (count == 0)
		{
			GameLogic.Field.FieldType ftype = NrTSingleton<User>.Instance.Field_Type;
			Vector2 vPos = FieldMapManager.Get(ftype).fMap.GetTradePortPosition(selectCityKind);
			short nLon = (short)vPos.x;
			short nLat = (short)vPos.y;

			AttackOrganizationDlg_Trade dlg = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_Trade>("AttackOrganizationDlg", "UI Root", true);
			if (null != dlg)
			{
				dlg.SetUI_Trade(new AttackOrganizationData(nLon, nLat, Datas.eATTACK_MODE.EATTACK_2NDPICK), selectCityKind, (int)CurFreightAmount);
			}
			Close();
			return;
		}

		infinityGrid.InsertRange(0, listGridItem);

		UIPanel panelScroll = GetControl<UIPanel>(Components.ScrollView_TradeItemLoad);
		panelScroll.Update();

		UIScrollViewEx scrollView = GetControl<UIScrollViewEx>(Components.ScrollView_TradeItemLoad);
		scrollView.ResetPosition();
	}
}
