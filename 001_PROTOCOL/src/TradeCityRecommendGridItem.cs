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

/// <summary>
/// One recommended-goods row: the goods, the best city to sell in, profit, distance and sail time.
/// From here the player can jump to that city or send a fleet there.
/// </summary>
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

	public TradeCityRecommendGridItemItemInfo _GridItemInfo;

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
		UIEventListener.Get(this.GetGameObject(TradeCityRecommendGridItem.Components.Button_Sell_BestStock)).onClick = new UIEventListener.VoidDelegate(this.MoveTradeCity);
		this.BindEvent<UIButton>(TradeCityRecommendGridItem.Components.Btn_Sailling_Sell, new EventDelegate.Callback(this.OnClick_Sailing));
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);
		this._GridItemInfo = (obj[1] as TradeCityRecommendGridItemItemInfo);
		bool flag = this._GridItemInfo == null;
		if (!flag)
		{
			// The city data is cached on the info object so that GetSellPricePerUnit can use it.
			// The local lookup repeats the same search.
			this._GridItemInfo.TradeCityDataInfo = TradecityInfo.Find(this._GridItemInfo.TradeCity.CityKind);
			TradecityInfoData tradecityInfoData = TradecityInfo.Find(this._GridItemInfo.TradeCity.CityKind);
			bool flag2 = tradecityInfoData == null;
			if (!flag2)
			{
				TradeitemInfoData tradeitemInfoData = TradeitemInfo.Find(this._GridItemInfo.TradeItem.TradeItemKind);
				bool flag3 = tradeitemInfoData == null;
				if (!flag3)
				{
					bool flag4 = false;
					long num = 0L;
					int fromTradeCityKind = 0;
					// If the popup is not open, the ship group and the source city both stay 0 and
					// the mode stays BuyRecommendMode.
					TradeCityRecommendPopupDlg tradeCityRecommendPopupDlg = UIFormManager.Instance.FindUIForm<TradeCityRecommendPopupDlg>("TradeCityRecommendCityPopupDlg");
					TradeCityRecommendPopupDlg.PopupType popupType = TradeCityRecommendPopupDlg.PopupType.BuyRecommendMode;
					bool flag5 = null != tradeCityRecommendPopupDlg;
					if (flag5)
					{
						num = tradeCityRecommendPopupDlg.Get_TradeShipGroupID();
						fromTradeCityKind = tradeCityRecommendPopupDlg.Get_CurTradeCityKind();
						popupType = tradeCityRecommendPopupDlg.GetPopupType();
					}
					bool flag6 = false;
					// Ship-group context applies only when both the source city kind and the group
					// id are positive. The row for the city the group is already at is greyed out,
					// and its sail button is disabled.
					bool flag7 = 0 < fromTradeCityKind && 0L < num;
					if (flag7)
					{
						flag4 = true;
						bool flag8 = fromTradeCityKind == this._GridItemInfo.TradeCity.CityKind;
						if (flag8)
						{
							flag6 = true;
						}
					}
					this.SetText(TradeCityRecommendGridItem.Components.Label_TradeGoodsname, string.Format("{0}", NTextManager.Instance.GetText(tradeitemInfoData.Name)));
					this.SetSprite(TradeCityRecommendGridItem.Components.Sprite_TradeGoodsIcon, tradeitemInfoData.Icon, false);
					this.SetText(TradeCityRecommendGridItem.Components.Label_TradeGoodsNum, string.Format("{0}", this._GridItemInfo.TradeItemCount));
					this.SetText(TradeCityRecommendGridItem.Components.Label_TradeGoodsPrice, string.Format("{0}", this._GridItemInfo.GetBuyPricePerUnit()));
					this.SetText(TradeCityRecommendGridItem.Components.Label_SellCityname_BestStock, string.Format("{0}", NTextManager.Instance.GetText(tradecityInfoData.Name)));
					this.SetText(TradeCityRecommendGridItem.Components.Label_SellPrice_BestStock, string.Format("{0}", this._GridItemInfo.GetSellPricePerUnit()));
					this.SetText(TradeCityRecommendGridItem.Components.Label_SellLocation_BestStock, string.Format("{0},{1}", this._GridItemInfo.cityPosition.x, this._GridItemInfo.cityPosition.y));
					int num2 = this._GridItemInfo.CalcProfit();
					this.GetGameObject(TradeCityRecommendGridItem.Components.Sprite_Down_BestStock).SetActive(num2 < 0);
					this.GetGameObject(TradeCityRecommendGridItem.Components.Sprite_Up_BestStock).SetActive(num2 > 0);
					// A negative profit is shown in red and a positive one in blue. Zero shows the
					// city-price text with "-".
					bool flag9 = num2 < 0;
					if (flag9)
					{
						this.SetText(TradeCityRecommendGridItem.Components.Label_ProfitNum_BestStock, string.Format("[ff2626]{0}[-]", PublicUIMethod.ApplyPercentString(num2.ToString())));
					}
					else
					{
						bool flag10 = num2 > 0;
						if (flag10)
						{
							this.SetText(TradeCityRecommendGridItem.Components.Label_ProfitNum_BestStock, string.Format("[26b7ff]{0}[-]", PublicUIMethod.ApplyPercentString(num2.ToString())));
						}
						else
						{
							this.SetText(TradeCityRecommendGridItem.Components.Label_ProfitNum_BestStock, string.Format(NTextManager.Instance.GetText("UI_TRADE_CITY_PRICE"), "-"));
						}
					}
					// With ship-group context, distance is measured from the group's current city.
					// If that city has no quote, the vector stays at zero. Without the context,
					// distance is measured from the player's field position.
					Vector2 vector = Vector2.zero;
					bool flag11 = flag4;
					if (flag11)
					{
						QuotesTradeCity quotesTradingCityInfo = NrTSingleton<User>.Instance.GetQuotesTradingCityInfo(fromTradeCityKind);
						bool flag12 = quotesTradingCityInfo != null;
						if (flag12)
						{
							vector = new Vector2((float)quotesTradingCityInfo.GetPosition_X(), (float)quotesTradingCityInfo.GetPosition_Y());
						}
					}
					else
					{
						vector = new Vector2((float)NrTSingleton<User>.Instance.Field_Pos_X(NrTSingleton<User>.Instance.Field_Type), (float)NrTSingleton<User>.Instance.Field_Pos_Y(NrTSingleton<User>.Instance.Field_Type));
					}
					this.SetText(TradeCityRecommendGridItem.Components.Label_SellDistance_BestStock, string.Format("{0}{1}", this.CalcDistance(vector, this._GridItemInfo.cityPosition), PublicUIMethod.GetKilometerString()));
					UIButton control = this.GetControl<UIButton>(TradeCityRecommendGridItem.Components.Btn_Sailling_Sell);
					UISprite control2 = this.GetControl<UISprite>(TradeCityRecommendGridItem.Components.Sprite_Bg);
					bool flag13 = null != control2 && null != control;
					if (flag13)
					{
						control2.gray = flag6;
						control.enabled = !flag6;
					}
					bool flag14 = null != this._sprClock;
					if (flag14)
					{
						this._sprClock.UpdateAnchors();
					}
					bool flag15 = null != this._lblSailTime;
					if (flag15)
					{
						this._lblSailTime.UpdateAnchors();
					}
					bool flag16 = null != this._lblRecommandSailTime;
					if (flag16)
					{
						this._lblRecommandSailTime.UpdateAnchors();
					}
					this.Update_SailTime(this._GridItemInfo.SailTime);
					// The sail button appears only in ShipStockMode. The recommended sail-time
					// label appears only in BuyRecommendMode.
					control.SetActive(popupType == TradeCityRecommendPopupDlg.PopupType.ShipStockMode);
					this._lblRecommandSailTime.gameObject.SetActive(popupType == TradeCityRecommendPopupDlg.PopupType.BuyRecommendMode);
					// This compares against the enum's zero value.
					bool flag17 = popupType == default(TradeCityRecommendPopupDlg.PopupType);
					if (flag17)
					{
						this.SetText(TradeCityRecommendGridItem.Components.Label_Sailling_Sell, string.Format("{0}", NTextManager.Instance.GetText("UI_FIELD_MENU_FLEET_SAIL_TRADE")));
					}
				}
			}
		}
	}

	private void MoveTradeCity(GameObject sender)
	{
		// The tutorial step is cleared before the field moves and all UI is closed.
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.TRADECITY_RECOMMAND, string.Empty, string.Empty);
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		NrTSingleton<User>.Instance.ForceMoveFieldStage(new Vector3(this._GridItemInfo.cityPosition.x, 0f, this._GridItemInfo.cityPosition.y));
		UIFormManager.Instance.Pop_UI_All();
	}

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
	/// Sends a fleet to this row's city. With ship-group context, a continue request is sent
	/// directly. Otherwise the freight dialog opens so the player can choose.
	/// </summary>
	private void OnClick_Sailing()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		long num = 0L;
		int num2 = 0;
		TradeCityRecommendPopupDlg tradeCityRecommendPopupDlg = UIFormManager.Instance.FindUIForm<TradeCityRecommendPopupDlg>("TradeCityRecommendCityPopupDlg");
		bool flag = null != tradeCityRecommendPopupDlg;
		if (flag)
		{
			num = tradeCityRecommendPopupDlg.Get_TradeShipGroupID();
			num2 = tradeCityRecommendPopupDlg.Get_CurTradeCityKind();
		}
		// Tutorial 52 is forced complete whenever ship-group context exists, even if a later check
		// blocks sailing.
		bool flag2 = 0L < num && 0 < num2;
		if (flag2)
		{
			NrTSingleton<TutorialManager>.Instance.CompleteTutorialForce(52);
		}
		int tradeCityKind = 0;
		bool flag3 = this._GridItemInfo == null;
		if (!flag3)
		{
			bool flag4 = this._GridItemInfo.TradeCity == null;
			if (!flag4)
			{
				tradeCityKind = this._GridItemInfo.TradeCity.CityKind;
				// Sailing is refused, with a message, when this check fails for the target city.
				bool flag6 = !PublicMethod.Check_MyFieldWork_GotoOccupancy_TradeCity(tradeCityKind);
				if (flag6)
				{
					PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_SAILING_FLEET_EXISTS_TO_CITY"));
				}
				else
				{
					TradeCity tradeCity = NrTSingleton<User>.Instance.GetTradeCity(tradeCityKind);
					// Any occupation state other than NONE_OCCUPATION or MODIFIED blocks sailing
					// with the city-war message. If the city is not found, sailing is not blocked.
					bool flag7 = tradeCity != null && tradeCity.eOccupationState != GameDefine.eTRADECITY_OCCUPATION.eTRADECITY_OCCUPATION_NONE_OCCUPATION && tradeCity.eOccupationState != GameDefine.eTRADECITY_OCCUPATION.eTRADECITY_OCCUPATION_MODIFIED;
					if (flag7)
					{
						PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_TRADE_ANNOUNCE_CITY_WAR"));
					}
					else
					{
						bool flag8 = 0 < num2 && 0L < num;
						if (flag8)
						{
							this.Send_GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ(num, num2, tradeCityKind);
						}
						else
						{
							TradeCityFreightDlg uiform = UIFormManager.Instance.GetUIForm<TradeCityFreightDlg>("TradeCityFreightDlg", "UI Root");
							bool flag9 = null != uiform;
							if (flag9)
							{
								uiform.selectCityKind = tradeCityKind;
								uiform._tradeShipGroupID = num;
								uiform.Open();
							}
						}
						// The popup closes after either path. It stays open when an error message
						// was shown.
						UIFormManager.Instance.CloseUIForm<TradeCityRecommendPopupDlg>("TradeCityRecommendCityPopupDlg");
					}
				}
			}
		}
	}

	private void Send_GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ(long shipGroupID, int fromCityKind, int toCityKind)
	{
		FieldType field_Type = NrTSingleton<User>.Instance.Field_Type;
		Vector2 fromCityPosition = FieldMapManager.Get(field_Type).fMap.GetTradePortPosition(fromCityKind);
		Vector2 toCityPosition = FieldMapManager.Get(field_Type).fMap.GetTradePortPosition(toCityKind);
		System.Func<object> createPacket = delegate
		{
			// Port coordinates are narrowed to short before widening to int, so values outside
			// -32768..32767 wrap. For example, 40000 becomes -25536.
			object packet = GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ.CreateGS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ(NFlatBufferBuilder.FBB, fromCityKind, toCityKind, 4, 22, shipGroupID, (int)((short)fromCityPosition.x), (int)((short)fromCityPosition.y), (int)((short)toCityPosition.x), (int)((short)toCityPosition.y), false);
			return packet;
		};
		// The packet is built lazily through createPacket. The ACK id is passed before the REQ id.
		NFlatBufferBuilder.SendBytes<GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_FIELD_COMMAND_TRADECITY_CONTINUE_ACK, PROTOCOL.GAME.ID.ePACKET_ID.GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ, createPacket, false);
	}

	public GameObject GetSailingButtonObj()
	{
		return this.GetGameObject(TradeCityRecommendGridItem.Components.Btn_Sailling_Sell);
	}

	public void Update_SailTime(int sailTime)
	{
		// A negative time is shown as zero. Both labels get the same text.
		bool flag = sailTime < 0;
		if (flag)
		{
			sailTime = 0;
		}
		string text = PublicMethod.TimeToString(sailTime);
		bool flag2 = null != this._lblSailTime;
		if (flag2)
		{
			this._lblSailTime.text = text;
		}
		bool flag3 = null != this._lblRecommandSailTime;
		if (flag3)
		{
			this._lblRecommandSailTime.text = text;
		}
	}
}
