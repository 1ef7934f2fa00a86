/*
 * Defines the data and row for the trade city log list. Each info holds one log entry: a command
 * type, a trade item kind, numeric and text parameters, and a start time. The row shows the
 * formatted time, an occupation or tax icon by type, and a text built from localised format
 * strings. Unknown types hide all four widgets. The layout and text keys match SetFirstLog in the
 * detail dialog, which shows the first entry in the same way.
 */
using UnityEngine;
using System;
using ValtaNix;

public class TradeCityLogListGridItemInfo : InfinityGridItemInfo
{
	/// <summary>
	/// Values start at 0 for none, then 1 for a tax change and 2 for an occupation. Any other value
	/// reaches the row's default branch.
	/// </summary>
	public enum TradeCityLogCommandType
	{
		CommandType_NONE = 0,
		CommandType_ChangeTax,
		CommandType_OccupationCity,
	}

	public TradeCityLogListGridItemInfo.TradeCityLogCommandType commandType;
	public int tradeItemKind;
	public int param1;
	public int param2;
	public int param3;
	public string charParam1 = string.Empty;
	public string charParam2 = string.Empty;
	public string charParam3 = string.Empty;
	/// <summary>
	/// Server time of the entry, converted by GetDueDate for display.
	/// </summary>
	public long	LogStartTime;

	public TradeCityLogListGridItemInfo(TradeCityLogListGridItemInfo.TradeCityLogCommandType _commandType,
	                                    int _tradeItemKind,
			                            int _param1,
			                            int _param2,
			                            int _param3,
			                            string _charParam1,
			                            string _charParam2,
			                            string _charParam3,
										long _LogStartTime)
	{
		this.commandType = _commandType;
		this.tradeItemKind = _tradeItemKind;
		this.param1 = _param1;
		this.param2 = _param2;
		this.param3 = _param3;
		this.charParam1 = _charParam1;
		this.charParam2 = _charParam2;
		this.charParam3 = _charParam3;
		LogStartTime	= _LogStartTime;
	}

	public void InitTradeCityLog()
	{

	}
}

public class GridItem_TradeCityLogList : InfinityGridItem
{
	public enum Components
	{
		Label_Time_01 = 0,
		Label_Log_01,
		Sprite_Log_image_01,
		Sprite_Log_image_02,
	}

	private TradeCityLogListGridItemInfo info;
	/// <summary>
	/// Filled in BindControls. ShowController tests each widget with Unity's object truth test
	/// before using it.
	/// </summary>
	public UILabel LabelTime;
	public UILabel LabelCityLog;
	public UISprite LogImageOccupationCity;
	public UISprite LogImageChangeTax;

	public GridItem_TradeCityLogList(){}

	/// <summary>
	/// Labels are toggled through enabled, and sprites through SetActive.
	/// </summary>
	public void ShowController(bool show)
	{
		if (LabelTime)
		{
			LabelTime.enabled = show;
		}

		if (LabelCityLog)
			LabelCityLog.enabled = show;

		if (LogImageOccupationCity)
			LogImageOccupationCity.SetActive(show);

		if (LogImageChangeTax)
			LogImageChangeTax.SetActive(show);
	}

	public override void BindControls ()
	{
		base .BindControls ();
		BindControl<Components> ();

		LabelTime = GetControl<UILabel>((int)Components.Label_Time_01);
		LabelCityLog = GetControl<UILabel>((int)Components.Label_Log_01);
		LogImageOccupationCity = GetControl<UISprite>((int)Components.Sprite_Log_image_01);
		LogImageChangeTax = GetControl<UISprite>((int)Components.Sprite_Log_image_02);
	}
	
	protected override void BindEvents()
	{
		base.BindEvents();

	}

	public override void SetGridData(params object[] obj)
	{
		base.SetGridData (obj);

		info = obj[1] as TradeCityLogListGridItemInfo;
		if (info == null)
			return;

		// Everything is shown first, because a reused row may have been hidden by an earlier
		// unknown entry.
		ShowController(true);

		DateTime UTCTime = PublicMethod.GetDueDate (info.LogStartTime);
		// The time is a zero-padded year-month-day hour:minute string.
		LabelTime.text = string.Format ("{0:0000}-{1:00}-{2:00} {3:00}:{4:00}", UTCTime.Year, UTCTime.Month, UTCTime.Day, UTCTime.Hour, UTCTime.Minute);

		//CommandType에 따라 Visible on/off 처리
		if (LogImageOccupationCity)
			LogImageOccupationCity.SetActive(info.commandType == TradeCityLogListGridItemInfo.TradeCityLogCommandType.CommandType_OccupationCity);

		if (LogImageChangeTax)
			LogImageChangeTax.SetActive(info.commandType == TradeCityLogListGridItemInfo.TradeCityLogCommandType.CommandType_ChangeTax);

		switch (info.commandType)
		{
		case TradeCityLogListGridItemInfo.TradeCityLogCommandType.CommandType_ChangeTax:
		{
			string strLordName   = string.Empty;
			string strText       = string.Empty;
			string strTradeKind  = string.Empty;

			// An empty charParam1 leaves the name slot of the format empty.
			if (info.charParam1.Length > 0) strLordName = info.charParam1;

			Datas.TradeitemInfoData pTradeItemInfoData = Datas.TradeitemInfo.Find(info.tradeItemKind);
			if (pTradeItemInfoData != null)		strTradeKind = NTextManager.Instance.GetText(pTradeItemInfoData.Name);

			// param1 and param2 fill the third and fourth format slots after the lord and item
			// names.
			strText = string.Format(NTextManager.Instance.GetText("UI_TRADE_CITY_MANAGE_HISTORY_CHANGE_TAX_FORMAT"),
			                        strLordName,
			                        strTradeKind,
			                        info.param1,
			                        info.param2
			                        );

			// The tax text goes through SetText and the occupation text is written to
			// LabelCityLog; both refer to Label_Log_01.
			SetText(Components.Label_Log_01, strText);
		}
		break;
		case TradeCityLogListGridItemInfo.TradeCityLogCommandType.CommandType_OccupationCity:
		{
		string strLordName = "";
		if (info.charParam1.Length > 0) strLordName = info.charParam1;

		LabelCityLog.text = string.Format(NTextManager.Instance.GetText("UI_TRADE_CITY_MANAGE_HISTORY_WIN_OCCUPATION_FORMAT"), strLordName);
		}
		break;
		// Unknown types hide every widget, including the time written above.
		default:
			ShowController(false);
			break;
		}
	}
	public TradeCityLogListGridItemInfo getInfo(){ return info;}	
}
