/*
 * Fills one row of the warehouse stock list from a WareHouseGridItem_StockItemInfo and handles
 * that row's two buttons. SetGridData looks up the city and trade-item table rows, then writes the
 * names, counts, per-unit prices, location, volume, sail time, profit and distance into the
 * controls. BindControls has to run before BindEvents and SetGridData, because both find controls
 * through the Components enum. The coordinate button moves the user to the city and closes all UI
 * forms. The sailing button checks the city's state and then opens the freight dialog, and both
 * handlers read the _GridItemInfo that SetGridData stored.
 */
using Datas;
using ValtaNix;
using UnityEngine;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

public class WareHouseGridItem_Stock : InfinityGridItem
{
	/// <summary>
	/// These member names are the keys that BindControl, GetGameObject and SetText use to find
	/// child controls, so renaming one changes which control is bound.
	/// </summary>
	public enum Components
	{
		Label_TradeGoodsname,
		Sprite_TradeGoodsIcon,
		Label_TradeGoodsNum,
		Label_TradeGoodsPrice,
		Label_SellCityname_BestStock,
		Label_SellPrice_BestStock,
		Button_Sell_BestStock,
		Label_SellLocation_BestStock,
		Label_ProfitNum_BestStock,
		Label_SellDistance_BestStock,
		Sprite_Up_BestStock,
		Sprite_Down_BestStock,
		Btn_Sailling_Sell,
		Sprite_Bg,
		Sprite_UnderLine,
		Label_LoadageNum,
		Label_Time_Sell
	}

	/// <summary>
	/// Set by SetGridData from the second element of the row's data array; SetGridData also stores
	/// the city table row on it.
	/// </summary>
	public WareHouseGridItem_StockItemInfo _GridItemInfo;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();
		UIEventListener.Get(GetGameObject(Components.Button_Sell_BestStock)).onClick = MoveTradeCity;
		BindEvent<UIButton>(Components.Btn_Sailling_Sell, OnClick_Sailing);
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);
		// The `as` cast gives null for data of any other type, and then the method returns with
		// every control unchanged.
		_GridItemInfo = (obj[1] as WareHouseGridItem_StockItemInfo);
		if (_GridItemInfo == null)
		{
			return;
		}
		// This is stored before the null check below, so a missing city row also leaves null on
		// the row data.
		_GridItemInfo.TradeCityDataInfo = TradecityInfo.Find(_GridItemInfo.TradeCity.CityKind);
		TradecityInfoData tradecityInfoData = TradecityInfo.Find(_GridItemInfo.TradeCity.CityKind);
		if (tradecityInfoData == null)
		{
			return;
		}
		// A missing city or item row stops the fill here, so none of the labels below are written.
		TradeitemInfoData tradeitemInfoData = TradeitemInfo.Find(_GridItemInfo.TradeItem.TradeItemKind);
		if (tradeitemInfoData == null)
		{
			return;
		}
		SetText(Components.Label_TradeGoodsname, $"{NTextManager.Instance.GetText(tradeitemInfoData.Name)}");
		SetSprite(Components.Sprite_TradeGoodsIcon, tradeitemInfoData.Icon, false);
		SetText(Components.Label_TradeGoodsNum, $"{PublicUIMethod.ThousandSeparateString(_GridItemInfo.TradeItemCount)}");
		SetText(Components.Label_TradeGoodsPrice, $"{PublicUIMethod.ThousandSeparateString(_GridItemInfo.GetBuyPricePerUnit())}");
		SetText(Components.Label_SellCityname_BestStock, $"{NTextManager.Instance.GetText(tradecityInfoData.Name)}");
		SetText(Components.Label_SellPrice_BestStock, $"{PublicUIMethod.ThousandSeparateString(_GridItemInfo.GetSellPricePerUnit())}");
		SetText(Components.Label_SellLocation_BestStock, $"{_GridItemInfo.cityPosition.x},{_GridItemInfo.cityPosition.y}");
		SetText(Components.Label_LoadageNum, $"{tradeitemInfoData.Volume}");
		Update_SailTime(_GridItemInfo.SailTime);
		// The sign of the profit picks the arrow and the NGUI colour tag. For example, -12 shows
		// the down sprite and red [ff2626] text, 30 shows the up sprite and blue [26b7ff] text,
		// and 0 hides both arrows and fills the localized price template with "-".
		int profit = _GridItemInfo.CalcProfit();
		GetGameObject(Components.Sprite_Down_BestStock).SetActive(profit < 0);
		GetGameObject(Components.Sprite_Up_BestStock).SetActive(profit > 0);
		if (profit < 0)
		{
			SetText(Components.Label_ProfitNum_BestStock, $"[ff2626]{PublicUIMethod.ApplyPercentString(profit.ToString())}[-]");
		}
		else if (profit > 0)
		{
			SetText(Components.Label_ProfitNum_BestStock, $"[26b7ff]{PublicUIMethod.ApplyPercentString(profit.ToString())}[-]");
		}
		else
		{
			SetText(Components.Label_ProfitNum_BestStock, string.Format(NTextManager.Instance.GetText("UI_TRADE_CITY_PRICE"), "-"));
		}
		Vector2 zero = Vector2.zero;
		// The user's field position is read for the current field type, so the distance is
		// measured on the same map as the city position.
		zero = new Vector2(NrTSingleton<User>.Instance.Field_Pos_X(NrTSingleton<User>.Instance.Field_Type), NrTSingleton<User>.Instance.Field_Pos_Y(NrTSingleton<User>.Instance.Field_Type));
		SetText(Components.Label_SellDistance_BestStock, $"{CalcDistance(zero, _GridItemInfo.cityPosition)}{PublicUIMethod.GetKilometerString()}");
	}

	private void MoveTradeCity(GameObject sender)
	{
		// The recommended-trade-city tutorial step is cleared before the click sound plays and the
		// move starts.
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.TRADECITY_RECOMMAND, string.Empty, string.Empty);
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		// The city's 2D map position becomes a world position with x as X, y as Z and a height of
		// 0.
		NrTSingleton<User>.Instance.ForceMoveFieldStage(new Vector3(_GridItemInfo.cityPosition.x, 0f, _GridItemInfo.cityPosition.y));
		UIFormManager.Instance.Pop_UI_All();
	}

	public int CalcDistance(Vector2 startPosition, Vector2 endPosition)
	{
		// The straight-line distance is cast to int, which truncates it: (0,0) to (3,4) gives 5,
		// and (0,0) to (1,1) gives 1.414, shown as 1.
		return (int)Vector2.Distance(endPosition, startPosition);
	}

	public GameObject GetCoord()
	{
		return GetGameObject(Components.Button_Sell_BestStock);
	}

	public Vector2 GetPosition()
	{
		return _GridItemInfo.cityPosition;
	}

	private void OnClick_Sailing()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		int tradeCityKind = 0;
		if (_GridItemInfo == null)
		{
			return;
		}
		if (_GridItemInfo.TradeCity == null)
		{
			return;
		}
		if (tradeCityKind < 0)
		{
			return;
		}
		tradeCityKind = _GridItemInfo.TradeCity.CityKind;
		// When this check fails, the handler shows the fleet-already-sailing alarm and does not
		// open the dialog.
		if (!PublicMethod.Check_MyFieldWork_GotoOccupancy_TradeCity(tradeCityKind))
		{
			PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_SAILING_FLEET_EXISTS_TO_CITY"));
			return;
		}
		TradeCity tradeCity = NrTSingleton<User>.Instance.GetTradeCity(tradeCityKind);
		// Sailing is allowed only in the none or normal occupation states. A city the user has no
		// entry for (null) also passes.
		if (tradeCity != null && tradeCity.eOccupationState != DEFINE.GameDefine.eTRADECITY_OCCUPATION.OCCUPATION_NONE && tradeCity.eOccupationState != DEFINE.GameDefine.eTRADECITY_OCCUPATION.OCCUPATION_NORMAL)
		{
			PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_TRADE_ANNOUNCE_CITY_WAR"));
			return;
		}
		TradeCityFreightDlg tradeCityFreightDlg = UIFormManager.Instance.GetUIForm<TradeCityFreightDlg>("TradeCityFreightDlg", "UI Root");
		if (null != tradeCityFreightDlg)
		{
			// The dialog's target city and a ship group id of 0 are set before Open.
			tradeCityFreightDlg.selectCityKind = tradeCityKind;
			tradeCityFreightDlg._tradeShipGroupID = 0L;
			tradeCityFreightDlg.Open();
		}
	}

	private void Send_GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ(long shipGroupID, int fromCityKind, int toCityKind)
	{
		GameLogic.Field.FieldType fieldType = NrTSingleton<User>.Instance.Field_Type;
		// Port positions are cast to short and then to int for the packet, so a coordinate outside
		// the short range wraps; for example, 40000 becomes -25536.
		Vector2 fromCityPosition = FieldMapManager.Get(fieldType).fMap.GetTradePortPosition(fromCityKind);
		Vector2 toCityPosition = FieldMapManager.Get(fieldType).fMap.GetTradePortPosition(toCityKind);
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_FIELD_COMMAND_ACK, () => (object)PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ.CreateGS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ(FlatBuffers.NFlatBufferBuilder.FBB, fromCityKind, toCityKind, 4, 22, shipGroupID, (int)(short)fromCityPosition.x, (int)(short)fromCityPosition.y, (int)(short)toCityPosition.x, (int)(short)toCityPosition.y, false), false);
	}

	public GameObject GetSailingButtonObj()
	{
		return GetGameObject(Components.Btn_Sailling_Sell);
	}

	public void Update_SailTime(int sailTime)
	{
		if (_GridItemInfo == null)
		{
			return;
		}
		// Negative times are clamped to 0 before PublicMethod.TimeToString formats them for the
		// label.
		if (sailTime < 0)
		{
			sailTime = 0;
		}
		string sailTimeText = PublicMethod.TimeToString(sailTime);
		SetText(Components.Label_Time_Sell, sailTimeText);
	}
}
