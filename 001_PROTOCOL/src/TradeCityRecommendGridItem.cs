/*
 * Shows one recommendation row in the trade-city recommendation popup: a trade item's buy price,
 * and the sell price, profit percent, distance and sail time for a target city. SetGridData takes
 * a TradeCityRecommendGridItemItemInfo from obj[1] and looks up the city and item table entries.
 * It also reads the ship group ID, the current city and the popup mode from the open
 * TradeCityRecommendCityPopupDlg. Those values decide which controls show and where the distance
 * is measured from. The location button moves the field view to the city. The sail button checks
 * the target city, then either sends a continue-trade request for an existing ship group or opens
 * the freight dialog.
 */
using System;
using DEFINE;
using Datas;
using FlatBuffers;
using GameLogic;
using GameLogic.Field;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME;
using UnityEngine;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

public class TradeCityRecommendGridItem : InfinityGridItem
{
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
		Sprite_Clock,
		Label_Time_Sell,
		Label_Sailling_Sell,
		Label_Time
	}

	/// <summary>
	/// Row data from obj[1]; read by MoveTradeCity, GetPosition and OnClick_Sailing as well as
	/// SetGridData.
	/// </summary>
	public TradeCityRecommendGridItemItemInfo _GridItemInfo;

	/// <summary>
	/// Clock sprite and the two time labels are cached in BindControls; Update_SailTime writes the
	/// same text to both labels.
	/// </summary>
	private UISprite _sprClock;

	private UILabel _lblSailTime;

	private UILabel _lblRecommandSailTime;

	public TradeCityRecommendGridItem()
	{
	}

	public override void BindControls()
	{
		base.BindControls();
		this.BindControl<TradeCityRecommendGridItem.Components>();
		this._sprClock = this.GetControl<UISprite>(TradeCityRecommendGridItem.Components.Sprite_Clock);
		this._lblSailTime = this.GetControl<UILabel>(TradeCityRecommendGridItem.Components.Label_Time_Sell);
		this._lblRecommandSailTime = this.GetControl<UILabel>(TradeCityRecommendGridItem.Components.Label_Time);
	}

	protected override void BindEvents()
	{
		base.BindEvents();
		// The location button's handler is assigned to UIEventListener.onClick, which replaces any
		// delegate already stored there. The clicked GameObject is passed to MoveTradeCity.
		UIEventListener.Get(this.GetGameObject(TradeCityRecommendGridItem.Components.Button_Sell_BestStock)).onClick = new UIEventListener.VoidDelegate(this.MoveTradeCity);
		this.BindEvent<UIButton>(TradeCityRecommendGridItem.Components.Btn_Sailling_Sell, new EventDelegate.Callback(this.OnClick_Sailing));
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);
		this._GridItemInfo = (obj[1] as TradeCityRecommendGridItemItemInfo);
		if (!(this._GridItemInfo == null))
		{
			// The city table entry is stored on the info for later use by GetSellPricePerUnit. It
			// is also held locally, and the row is filled only when both the city entry and the
			// item entry exist.
			this._GridItemInfo.TradeCityDataInfo = TradecityInfo.Find(this._GridItemInfo.TradeCity.CityKind);
			TradecityInfoData tradecityInfoData = TradecityInfo.Find(this._GridItemInfo.TradeCity.CityKind);
			if (!(tradecityInfoData == null))
			{
				TradeitemInfoData tradeitemInfoData = TradeitemInfo.Find(this._GridItemInfo.TradeItem.TradeItemKind);
				if (!(tradeitemInfoData == null))
				{
					bool hasShipGroup = false;
					long tradeShipGroupID = 0L;
					int fromTradeCityKind = 0;
					// Without the popup the defaults stay: ship group ID 0, city kind 0 and
					// BuyRecommendMode.
					TradeCityRecommendPopupDlg tradeCityRecommendPopupDlg = UIFormManager.Instance.FindUIForm<TradeCityRecommendPopupDlg>("TradeCityRecommendCityPopupDlg");
					TradeCityRecommendPopupDlg.PopupType popupType = TradeCityRecommendPopupDlg.PopupType.BuyRecommendMode;
					if (null != tradeCityRecommendPopupDlg)
					{
						tradeShipGroupID = tradeCityRecommendPopupDlg.Get_TradeShipGroupID();
						fromTradeCityKind = tradeCityRecommendPopupDlg.Get_CurTradeCityKind();
						popupType = tradeCityRecommendPopupDlg.GetPopupType();
					}
					bool isAtThisCity = false;
					// A ship group counts only when both the city kind and the group ID are
					// positive. isAtThisCity then marks the row whose city is the one the group is
					// at.
					if (0 < fromTradeCityKind && 0L < tradeShipGroupID)
					{
						hasShipGroup = true;
						if (fromTradeCityKind == this._GridItemInfo.TradeCity.CityKind)
						{
							isAtThisCity = true;
						}
					}
					this.SetText(TradeCityRecommendGridItem.Components.Label_TradeGoodsname, string.Format("{0}", NTextManager.Instance.GetText(tradeitemInfoData.Name)));
					this.SetSprite(TradeCityRecommendGridItem.Components.Sprite_TradeGoodsIcon, tradeitemInfoData.Icon, false);
					this.SetText(TradeCityRecommendGridItem.Components.Label_TradeGoodsNum, string.Format("{0}", this._GridItemInfo.TradeItemCount));
					this.SetText(TradeCityRecommendGridItem.Components.Label_TradeGoodsPrice, string.Format("{0}", this._GridItemInfo.GetBuyPricePerUnit()));
					this.SetText(TradeCityRecommendGridItem.Components.Label_SellCityname_BestStock, string.Format("{0}", NTextManager.Instance.GetText(tradecityInfoData.Name)));
					this.SetText(TradeCityRecommendGridItem.Components.Label_SellPrice_BestStock, string.Format("{0}", this._GridItemInfo.GetSellPricePerUnit()));
					this.SetText(TradeCityRecommendGridItem.Components.Label_SellLocation_BestStock, string.Format("{0},{1}", this._GridItemInfo.cityPosition.x, this._GridItemInfo.cityPosition.y));
					int profit = this._GridItemInfo.CalcProfit();
					// The sign of the profit picks the arrow and text. A negative value shows the
					// down arrow and a positive one the up arrow, each with its own color tag.
					// Zero shows neither arrow and puts a dash into the UI_TRADE_CITY_PRICE text.
					this.GetGameObject(TradeCityRecommendGridItem.Components.Sprite_Down_BestStock).SetActive(profit < 0);
					this.GetGameObject(TradeCityRecommendGridItem.Components.Sprite_Up_BestStock).SetActive(profit > 0);
					if (profit < 0)
					{
						this.SetText(TradeCityRecommendGridItem.Components.Label_ProfitNum_BestStock, string.Format("[ff2626]{0}[-]", PublicUIMethod.ApplyPercentString(profit.ToString())));
					}
					else
					{
						if (profit > 0)
						{
							this.SetText(TradeCityRecommendGridItem.Components.Label_ProfitNum_BestStock, string.Format("[26b7ff]{0}[-]", PublicUIMethod.ApplyPercentString(profit.ToString())));
						}
						else
						{
							this.SetText(TradeCityRecommendGridItem.Components.Label_ProfitNum_BestStock, string.Format(NTextManager.Instance.GetText("UI_TRADE_CITY_PRICE"), "-"));
						}
					}
					// Distance is measured from the ship group's current city when there is a
					// group, or from the zero vector if that city's quote info is missing. Without
					// a group it is measured from the user's field position.
					Vector2 fromPosition = Vector2.zero;
					if (hasShipGroup)
					{
						QuotesTradeCity quotesTradingCityInfo = NrTSingleton<User>.Instance.GetQuotesTradingCityInfo(fromTradeCityKind);
						if (quotesTradingCityInfo != null)
						{
							fromPosition = new Vector2(quotesTradingCityInfo.GetPosition_X(), quotesTradingCityInfo.GetPosition_Y());
						}
					}
					else
					{
						fromPosition = new Vector2(NrTSingleton<User>.Instance.Field_Pos_X(NrTSingleton<User>.Instance.Field_Type), NrTSingleton<User>.Instance.Field_Pos_Y(NrTSingleton<User>.Instance.Field_Type));
					}
					// The distance is cut down to whole units before the kilometer suffix is
					// added.
					this.SetText(TradeCityRecommendGridItem.Components.Label_SellDistance_BestStock, string.Format("{0}{1}", this.CalcDistance(fromPosition, this._GridItemInfo.cityPosition), PublicUIMethod.GetKilometerString()));
					UIButton sailButton = this.GetControl<UIButton>(TradeCityRecommendGridItem.Components.Btn_Sailling_Sell);
					UISprite bgSprite = this.GetControl<UISprite>(TradeCityRecommendGridItem.Components.Sprite_Bg);
					// At the group's own city the background turns gray and the sail button is
					// disabled. This only happens when both controls exist.
					if (null != bgSprite && null != sailButton)
					{
						bgSprite.gray = isAtThisCity;
						sailButton.enabled = !isAtThisCity;
					}
					if (null != this._sprClock)
					{
						this._sprClock.UpdateAnchors();
					}
					if (null != this._lblSailTime)
					{
						this._lblSailTime.UpdateAnchors();
					}
					if (null != this._lblRecommandSailTime)
					{
						this._lblRecommandSailTime.UpdateAnchors();
					}
					// Negative sail times are shown as zero; see Update_SailTime.
					this.Update_SailTime(this._GridItemInfo.SailTime);
					// The sail button is shown only in ShipStockMode, and the recommended time
					// label only in BuyRecommendMode.
					sailButton.SetActive(popupType == TradeCityRecommendPopupDlg.PopupType.ShipStockMode);
					this._lblRecommandSailTime.gameObject.SetActive(popupType == TradeCityRecommendPopupDlg.PopupType.BuyRecommendMode);
					// The sail label text is set only when the popup type equals the enum's
					// default value.
					if (popupType == default(TradeCityRecommendPopupDlg.PopupType))
					{
						this.SetText(TradeCityRecommendGridItem.Components.Label_Sailling_Sell, string.Format("{0}", NTextManager.Instance.GetText("UI_FIELD_MENU_FLEET_SAIL_TRADE")));
					}
				}
			}
		}
	}

	/// <summary>
	/// Clears the TRADECITY_RECOMMAND tutorial step and moves the field view to the row's city,
	/// using y as the world z. It closes all UI forms last.
	/// </summary>
	private void MoveTradeCity(GameObject sender)
	{
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.TRADECITY_RECOMMAND, string.Empty, string.Empty);
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		NrTSingleton<User>.Instance.ForceMoveFieldStage(new Vector3(this._GridItemInfo.cityPosition.x, 0f, this._GridItemInfo.cityPosition.y));
		UIFormManager.Instance.Pop_UI_All();
	}

	/// <summary>
	/// Same truncated straight-line distance as the tax row, so (0,0) to (3,4) gives 5.
	/// </summary>
	public int CalcDistance(Vector2 startPosition, Vector2 endPosition)
	{
		return (int)Vector2.Distance(endPosition, startPosition);
	}

	public GameObject GetCoord()
	{
		return this.GetGameObject(TradeCityRecommendGridItem.Components.Button_Sell_BestStock);
	}

	public Vector2 GetPosition()
	{
		return this._GridItemInfo.cityPosition;
	}

	/// <summary>
	/// The ship group ID and current city come from the open popup, and both stay 0 if the popup is
	/// not found.
	/// </summary>
	private void OnClick_Sailing()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		long tradeShipGroupID = 0L;
		int fromTradeCityKind = 0;
		TradeCityRecommendPopupDlg tradeCityRecommendPopupDlg = UIFormManager.Instance.FindUIForm<TradeCityRecommendPopupDlg>("TradeCityRecommendCityPopupDlg");
		if (null != tradeCityRecommendPopupDlg)
		{
			tradeShipGroupID = tradeCityRecommendPopupDlg.Get_TradeShipGroupID();
			fromTradeCityKind = tradeCityRecommendPopupDlg.Get_CurTradeCityKind();
		}
		// Tutorial 52 is force-completed only when an existing ship group is sailing on.
		if (0L < tradeShipGroupID && 0 < fromTradeCityKind)
		{
			NrTSingleton<TutorialManager>.Instance.CompleteTutorialForce(52);
		}
		int tradeCityKind = 0;
		if (!(this._GridItemInfo == null))
		{
			if (!(this._GridItemInfo.TradeCity == null))
			{
				tradeCityKind = this._GridItemInfo.TradeCity.CityKind;
				// If the field-work check for the target city fails, an alarm is shown and nothing
				// else happens.
				if (!PublicMethod.Check_MyFieldWork_GotoOccupancy_TradeCity(tradeCityKind))
				{
					PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_SAILING_FLEET_EXISTS_TO_CITY"));
				}
				else
				{
					TradeCity tradeCity = NrTSingleton<User>.Instance.GetTradeCity(tradeCityKind);
					// A city known to the user whose occupation state is anything but none or
					// modified is refused with the city-war alarm. A city the user has no entry
					// for passes this check.
					if (tradeCity != null && tradeCity.eOccupationState != GameDefine.eTRADECITY_OCCUPATION.eTRADECITY_OCCUPATION_NONE_OCCUPATION && tradeCity.eOccupationState != GameDefine.eTRADECITY_OCCUPATION.eTRADECITY_OCCUPATION_MODIFIED)
					{
						PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_TRADE_ANNOUNCE_CITY_WAR"));
					}
					else
					{
						// An existing ship group sends the continue request from its current city.
						// Without a group, the freight dialog opens with the target city and the
						// group ID.
						if (0 < fromTradeCityKind && 0L < tradeShipGroupID)
						{
							this.Send_GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ(tradeShipGroupID, fromTradeCityKind, tradeCityKind);
						}
						else
						{
							TradeCityFreightDlg uiform = UIFormManager.Instance.GetUIForm<TradeCityFreightDlg>("TradeCityFreightDlg", "UI Root");
							if (null != uiform)
							{
								uiform.selectCityKind = tradeCityKind;
								uiform._tradeShipGroupID = tradeShipGroupID;
								uiform.Open();
							}
						}
						// The popup closes after either path, but not when one of the alarms above
						// was shown.
						UIFormManager.Instance.CloseUIForm<TradeCityRecommendPopupDlg>("TradeCityRecommendCityPopupDlg");
					}
				}
			}
		}
	}

	/// <summary>
	/// Reads both cities' port positions from the current field's map and builds the request lazily
	/// inside createPacket. Each coordinate is cast to short and back to int. The ACK packet ID is
	/// passed along with the REQ ID.
	/// </summary>
	private void Send_GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ(long shipGroupID, int fromCityKind, int toCityKind)
	{
		FieldType field_Type = NrTSingleton<User>.Instance.Field_Type;
		Vector2 fromCityPosition = FieldMapManager.Get(field_Type).fMap.GetTradePortPosition(fromCityKind);
		Vector2 toCityPosition = FieldMapManager.Get(field_Type).fMap.GetTradePortPosition(toCityKind);
		System.Func<object> createPacket = delegate
		{
			return GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ.CreateGS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ(NFlatBufferBuilder.FBB, fromCityKind, toCityKind, 4, 22, shipGroupID, (int)((short)fromCityPosition.x), (int)((short)fromCityPosition.y), (int)((short)toCityPosition.x), (int)((short)toCityPosition.y), false);
		};
		NFlatBufferBuilder.SendBytes<GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_FIELD_COMMAND_TRADECITY_CONTINUE_ACK, PROTOCOL.GAME.ID.ePACKET_ID.GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ, createPacket, false);
	}

	public GameObject GetSailingButtonObj()
	{
		return this.GetGameObject(TradeCityRecommendGridItem.Components.Btn_Sailling_Sell);
	}

	/// <summary>
	/// Negative times are clamped to 0 before formatting. The same text goes to both time labels,
	/// and a label that is missing is skipped.
	/// </summary>
	public void Update_SailTime(int sailTime)
	{
		if (sailTime < 0)
		{
			sailTime = 0;
		}
		string sailTimeText = PublicMethod.TimeToString(sailTime);
		if (null != this._lblSailTime)
		{
			this._lblSailTime.text = sailTimeText;
		}
		if (null != this._lblRecommandSailTime)
		{
			this._lblRecommandSailTime.text = sailTimeText;
		}
	}
}
