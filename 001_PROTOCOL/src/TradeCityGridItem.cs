/*
 * Prices and shows trade-city goods in a list row, for buying and for selling. The tax item type
 * holds one entry's tax, slider and freight values and works out a unit purchase price from the
 * base price, a buff-based addition and the occupying guild's tax. SetGridData fills the row from
 * its info object and works out the buy cap maxFreightCount. After that, the slider, the plus and
 * minus buttons and the text input keep info.ItemCount and info.SliderValue in step.
 * UpdateSliderQuantity turns the slider fraction into a count and calls the info's profit
 * callback. A recommend popup and an extension window show where the item could be sold, the
 * profit percentage and the travel distance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ValtaNix;

/// <summary>
/// Row data for one trade item. Each constructor fills only its own side's fields: the first uses a
/// city's trade item (buy side), the second uses a ship group's cargo (sell side).
/// </summary>
public class TradeCityGridTaxItemInfo : InfinityGridItemInfo
{
	public int					TradeCityKind;
	public PROTOCOL.COMMON.TRADEITEM_INFO	TradeItemInfo;
	public PROTOCOL.COMMON.SHIPGROUP_TRADEINFO	ShipGroupTradeInfo;
	
	/// <summary>
	/// When built from a trade item this is curTax / maxTax, so it lies in 0..1 for taxes from 0 to
	/// 20.
	/// </summary>
	public float				SliderValue;
	public int					curTax;
	public int					maxTax;
	
	public TradeCityQuotes		tradeCityQuotes;
	public Datas.TradecityInfoData TradeCityDataInfo;
	public Datas.TradeitemInfoData TradeItemDataInfo;
	
	public int					maxFreight;
	public int					curShipGroupFreight;

	public bool					bRecommand;

	public delegate void VoidDelegate();

	public TradeCityGridTaxItemInfo( int pTradeCityKind, PROTOCOL.COMMON.TRADEITEM_INFO	pTradeItemInfo )
	{
		TradeCityKind		= pTradeCityKind;
		TradeItemInfo		= pTradeItemInfo;
		curTax = pTradeItemInfo.Tax;
		// The cap is fixed at 20, so an item tax of 5 gives SliderValue 5 / 20 = 0.25.
		maxTax = 20;
		SliderValue			= curTax / (float)maxTax;

		TradeCityDataInfo	= Datas.TradecityInfo.Find( TradeCityKind );
		TradeItemDataInfo	= Datas.TradeitemInfo.Find( TradeItemInfo.ItemKind );
	}

	/// <summary>
	/// Sell-side constructor: TradeItemInfo, maxTax and SliderValue are not assigned here, and the
	/// item data lookup uses the cargo's TradeItemKind.
	/// </summary>
	public TradeCityGridTaxItemInfo( int pTradeCityKind, PROTOCOL.COMMON.SHIPGROUP_TRADEINFO	pShipGroupTradeInfo )
	{
		TradeCityKind		= pTradeCityKind;
		ShipGroupTradeInfo	= pShipGroupTradeInfo;
		curTax				= 0;

		TradeCityDataInfo	= Datas.TradecityInfo.Find( TradeCityKind );
		TradeItemDataInfo	= Datas.TradeitemInfo.Find( ShipGroupTradeInfo.TradeItemKind );
	}

	/// <summary>
	/// A negative tax, including the default -1, falls back to the item's own Tax. Example: base
	/// 1000, buff 5100 total 10 gives addedPrice 100; an occupation tax of 5 gives tax2 50; the sum
	/// 1150 then goes through stat 5101's inverse total.
	/// </summary>
	public int GetBuyPricePerUnit(  int tax = -1 )
	{
		if( tax < 0 )
		{
			tax = TradeItemInfo.Tax;
		}
		
		// The percentage comes from buff stat 5100, using the city's Tax as the base value. It is
		// applied to the unit price and rounded to a whole number.
		int addedPrice	=	(int)Math.Round( TradeItemInfo.CurPricePerUnit * (float)( NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal( 5100, TradeCityDataInfo.Tax, default(GameLogic.BuffEx.BuffCondition), null ) * 0.01f ) );

		int tax2		= 0;
		
		TradeCity tradeCity	=	NrTSingleton<User>.Instance.GetTradeCity( TradeCityKind );
		
		if( tradeCity!= null)
		{
			tax2			= (int)Math.Round( (float)TradeItemInfo.CurPricePerUnit * tradeCity.GetOccupationTax( tax ) * 0.01f );
			// An occupying guild ID of zero or less means no guild holds the city, so the
			// occupation tax computed above is dropped.
			if( tradeCity.OccupationGuildID <= 0)
			{
				tax2 = 0;
			}
		}

		// The summed price goes through GetTotalInverse for stat 5101, and that result is
		// truncated to int.
		return (int)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotalInverse( 5101, TradeItemInfo.CurPricePerUnit + tax2 + addedPrice, default(GameLogic.BuffEx.BuffCondition), null );

	}
}

public class TradeCityGridItem : InfinityGridItem
{
	/// <summary>
	/// Keys used with GetControl, GetGameObject, SetText and SetSprite to reach the row's child
	/// controls after BindControl&lt;Components&gt;() has run.
	/// </summary>
	public enum Components
	{
		Label_Itemname,
		Label_ItemNum,
		
		Sprite_Itemicon,
		Slider_Quantity,
		Label_UseNum,
		
		Button_Plus,
		Button_Minus,
		Label_Profit01,
		Label_ProfitNum,
		Label_Price,
		Label_PriceNum,
		Button_DetailInfo,
		Label_Itemname01,
		Sprite_Itemicon01,
		Label_Quantity,
		Label_BuyPrice,
		Label_Cityname,
		Label_SellPrice,
		Button_Coordinate,
		Label_Coordinate,
		Label_Time,
		Label_Profit02,
		Label_Movedistance,
		Sprite_ProfitIcon,
		Label_Tax,
		ProfitWidget,
		Sprite_Price,
		Label_TradeItemProfit,
		Sprite_Profit_Up,
		Sprite_Profit_Down,
	}
	
	/// <summary>
	/// Assigned by SetGridData from obj[1]. It stays null until then, and the button and input
	/// handlers return early while it is null.
	/// </summary>
	private TradeCityGridItemInfo info;

	private bool	bShowExtensionWindow;

	/// <summary>
	/// Buy-tab cap on ItemCount, set in SetGridData to at least 1. It is the divisor for every
	/// buy-side slider fraction.
	/// </summary>
	public int		maxFreightCount;

	UIInput			inputLabelNum;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();

		// Cached for InputEvent, which looks the control up again if this returned null.
		inputLabelNum = GetControl<UIInput>( Components.Label_UseNum );
	}

	protected override void BindEvents()
	{
		base.BindEvents();
		BindEvent<UISlider>( Components.Slider_Quantity, OnSliderChange );
		
		BindEvent<UIButton>( Components.Button_Plus, OnPlus );
		BindEvent<UIButton>( Components.Button_Minus, OnMinus );
		BindEvent<UIButton>( Components.Button_DetailInfo, OnDetailInfo );

		// InputEvent runs on every change of the quantity text field.
		EventDelegate ed = new EventDelegate(InputEvent);
		inputLabelNum.onChange.Add( ed );
		
		CallBack_CloseExtensionWindow = CloseExtension;

		UIWidget profitWidget = GetControl<UIWidget>( Components.ProfitWidget);

		SetTooltip( profitWidget, "UI_HELP_TRADE_FLUCTUATION", "UI_HELP_TRADE_FLUCTUATION_DESC" , Datas.eHelpPivot.Left);
	}

	private void CloseExtension( params object[] pParams)
	{
	}

	/// <summary>
	/// Turns typed text into a slider position. Text that does not parse as an integer counts as 0.
	/// On the buy tab, typing 30 with a cap of 120 sets ItemCount 30 and the slider to 0.25. On the
	/// sell tab only the slider moves; ItemCount is not written here.
	/// </summary>
	public void InputEvent()
	{
		if ( inputLabelNum == null )
		{
			inputLabelNum = GetControl<UIInput>( Components.Label_UseNum );
		}

		if ( inputLabelNum == null )
		{
			return;
		}

		if( info == null )
		{
			return;
		}

		if( info.TabType == TradeCityLobbyDlg.TabType.TabType_Buy )
		{
			if( info.TradeItemInfo == null )
			{
				return;
			}
			int sliderValue = 0;
			int.TryParse( inputLabelNum.value, out sliderValue );

			info.ItemCount = sliderValue;

			GetControl<UISlider>( Components.Slider_Quantity ).value = info.ItemCount / (float)maxFreightCount;
		}
		else if( info.TabType == TradeCityLobbyDlg.TabType.TabType_Sell)
		{
			if( info.ShipGroupTradeInfo == null )
			{
				return;
			}

			int sliderValue = 0;
			int.TryParse( inputLabelNum.value, out sliderValue );

			GetControl<UISlider>( Components.Slider_Quantity ).value = sliderValue / (float)info.ShipGroupTradeInfo.TradeItemCount;
		}
	}

	/// <summary>
	/// Leaves without calling the base if the row's controls are not bound yet. The row info is
	/// taken from obj[1].
	/// </summary>
	public override void SetGridData( params object[] obj )
	{
		if( GetControl<UILabel>( Components.Label_Itemname ) == null )
		{
			return;
		}

		base.SetGridData( obj );

		info = obj[1] as TradeCityGridItemInfo;

		if( info == null )
		{
			return;
		}

		// The detail button starts hidden. It is shown only for recommended rows whose quoted
		// resale profit is above zero.
		GetGameObject( Components.Button_DetailInfo ).gameObject.SetActive( false );

		if( info.bRecommand )
		{
			int profit = CalcProfit( info.GetBuyPricePerUnit( true ), info.tradeCityQuotes.GetSellPricePerUnit( false ) );

			if( profit > 0 )
			{
				GetGameObject( Components.Button_DetailInfo ).gameObject.SetActive( true );
			}
		}

		GetGameObject( Components.Label_Tax ).gameObject.SetActive( true );

		int profitValue =0;
		
		if( info.TabType == TradeCityLobbyDlg.TabType.TabType_Buy )
		{
			long price = info.GetBuyPricePerUnit( true );

			int maxFreight = info.maxFreight;

			// Warehouse space left after current stock and the ship group's freight. Example: max
			// 1000, current 700, ship 100 gives 200, which lowers a maxFreight of 500 to 200. Zero
			// or less keeps the full info.maxFreight.
			int leftFreight = NrTSingleton<User>.Instance.GetWareHouseMaxAmount() - (NrTSingleton<User>.Instance.GetWareHouseCurAmount() + info.curShipGroupFreight);

			if (leftFreight < maxFreight && leftFreight>0)
				maxFreight = leftFreight;
			if (leftFreight <= 0)
				maxFreight = info.maxFreight;

			// Integer capacity divided by per-item volume, rounded down, plus one, then lowered by one. The
			// result is capped by the remaining stock and raised to at least 1, so the buy-tab
			// divisions by maxFreightCount never divide by zero.
			maxFreightCount = Mathf.FloorToInt( maxFreight / info.TradeItemDataInfo.Volume ) + 1;

			--maxFreightCount;

			// The cap cannot exceed the stock the city still has. For example, 200 / 10 = 20 units
			// drops to 15 if only 15 remain.
			if ( info.TradeItemInfo.CurRemainAmount < maxFreightCount )
			{
				maxFreightCount = (int)info.TradeItemInfo.CurRemainAmount;
			}

			if ( maxFreightCount <= 0 )
			{
				maxFreightCount = 1;
			}

			SetText( Components.Label_Itemname, NTextManager.Instance.GetText( info.TradeItemDataInfo.Name ) );
			SetText( Components.Label_UseNum, string.Format( "{0}", maxFreightCount ) );
			SetText( Components.Label_Profit01, NTextManager.Instance.GetText( "MEASURE_GOODS_VOLUMN" ) );
			SetText( Components.Label_ProfitNum, string.Format( "{0}", info.TradeItemDataInfo.Volume ) );
			SetText( Components.Label_Price, NTextManager.Instance.GetText( "UI_TRADE_PRICE_BUY" ) );
			SetText( Components.Label_PriceNum , string.Format( "{0}", price ) );
			GetGameObject( Components.Label_ItemNum ).gameObject.SetActive( true );
			SetText( Components.Label_ItemNum, string.Format( "{0}", info.CurRemainAmount ) );

			GetControl<UISlider>( Components.Slider_Quantity ).value = info.SliderValue;

			SetText( Components.Label_Tax, string.Format( "{0}", PublicUIMethod.GetTradeCityTaxString( info.tradeItemTax, NrTSingleton<User>.Instance.IsInGuild( info.TradeCityOccupationGuildID ) ) ) );

			// Rounding up turns the saved fraction into a count: 0.25 × 15 = 3.75 gives 4.
			info.ItemCount = Mathf.CeilToInt( info.SliderValue * maxFreightCount );

			profitValue = NrTSingleton<User>.Instance.GetTradeItemBuyPriceProfit( info.TradeCityKind, info.TradeItemInfo.ItemKind, info.TradeItemInfo.CurPricePerUnit, info.tradeItemTax );
		}
		else
		{
			SetText( Components.Label_Itemname, NTextManager.Instance.GetText( info.TradeItemDataInfo.Name ) );
			SetText( Components.Label_UseNum, string.Format( "{0}", info.ShipGroupTradeInfo.TradeItemCount ) );


			GetGameObject( Components.Label_ItemNum ).gameObject.SetActive( false );

			SetText( Components.Label_Profit01, NTextManager.Instance.GetText( "UI_TRADE_CITY_PROFIT" ) );
			// Per-unit profit is shown as the current sell price minus the recorded buy price.
			SetText( Components.Label_ProfitNum , string.Format( "{0}", ( info.GetSellPricePerUnit() - info.ShipGroupTradeInfo.m_i64BuyPrice ) ) );

			SetText( Components.Label_Price, NTextManager.Instance.GetText( "UI_TRADE_PRICE_SELL" ) );
			SetText( Components.Label_PriceNum,  string.Format( "{0}", info.GetSellPricePerUnit() ) );

			SetText( Components.Label_Tax, string.Format( "{0}", PublicUIMethod.GetTradeCityTaxString( info.tradeItemTax, NrTSingleton<User>.Instance.IsInGuild( info.TradeCityOccupationGuildID ) ) ) );

			// A sell row already at its full count only pins the slider; it is not pushed to the
			// maximum again.
			if( info.ItemCount == info.ShipGroupTradeInfo.TradeItemCount )
			{
				info.SliderValue = info.ItemCount / (float)info.ShipGroupTradeInfo.TradeItemCount;
				GetControl<UISlider>( Components.Slider_Quantity ).value = info.SliderValue;
			}
			else
			{
				GetControl<UISlider>( Components.Slider_Quantity ).value = info.SliderValue;
				
				info.ItemCount = Mathf.CeilToInt( info.SliderValue * info.ShipGroupTradeInfo.TradeItemCount );

				// This replaces the count just computed: the slider goes to 1.0 and
				// UpdateSliderQuantity sets ItemCount to the full cargo count.
				SetItemMaxSelect();
			}

			profitValue = CalcProfit( info.ShipGroupTradeInfo.m_i64BuyPrice, info.GetSellPricePerUnit() );
		}

		// At zero profit both arrows stay hidden.
		GetGameObject( Components.Sprite_Profit_Up).gameObject.SetActive( profitValue > 0);
		GetGameObject( Components.Sprite_Profit_Down).gameObject.SetActive( profitValue < 0);

		GetControl<UILabel>( Components.Label_TradeItemProfit).color = Color.white;

		// Loss is shown as its absolute value in red, gain in blue, and zero as a white dash.
		if( profitValue < 0 )
		{
			SetText( Components.Label_TradeItemProfit, string.Format("[FF2323]{0}[-]",PublicUIMethod.ApplyPercentString( Math.Abs(profitValue).ToString() ) ) );
		}
		else if( profitValue > 0 )
		{
			SetText( Components.Label_TradeItemProfit, string.Format("[23B7FD]{0}[-]", PublicUIMethod.ApplyPercentString( profitValue.ToString() ) ) );
		}
		else
		{
			SetText( Components.Label_TradeItemProfit, "[FFFFFF]-[-]" );
		}

		SetSprite( Components.Sprite_Itemicon, info.TradeItemDataInfo.Icon );
		// This final write replaces the Label_UseNum text set earlier in either branch.
		SetText( Components.Label_UseNum, string.Format( "{0}", info.ItemCount ) );

		if( info.TabType != TradeCityLobbyDlg.TabType.TabType_Buy )
		{
			HelpFormManager.SetHelpPopup ( gameObject, 1, info.FormName );
		}
	}

	/// <summary>
	/// Moves the slider to full and then runs the same conversion as a drag, so ItemCount and the
	/// profit callback follow.
	/// </summary>
	public void SetItemMaxSelect()
	{
		GetControl<UISlider>( Components.Slider_Quantity ).value = 1.0f;

		UpdateSliderQuantity();
	}

	public TradeCityGridItemInfo GetInfo()
	{
		return info;
	}

	/// <summary>
	/// Adds one, clamps to the tab's maximum, then sets the slider from the count. For example,
	/// with a cap of 15 and a count of 15, the count goes to 16, is clamped back to 15, and the
	/// slider reads 1.0.
	/// </summary>
	private void OnPlus()
	{
		if ( info == null )
		{
			return;
		}

		if ( info.TabType == TradeCityLobbyDlg.TabType.TabType_Buy )
		{
			if ( info.ItemCount > maxFreightCount )
			{
				return;
			}

			info.ItemCount += 1;

			if ( info.ItemCount > maxFreightCount )
			{
				info.ItemCount = maxFreightCount;
			}

			info.SliderValue = info.ItemCount / (float)maxFreightCount;

			GetControl<UISlider>( Components.Slider_Quantity ).value = info.SliderValue;
		}
		else if( info.TabType == TradeCityLobbyDlg.TabType.TabType_Sell)
		{
			if( info.ItemCount > info.ShipGroupTradeInfo.TradeItemCount )
			{
				return;
			}

			info.ItemCount += 1;

			if( info.ItemCount > info.ShipGroupTradeInfo.TradeItemCount )
			{
				info.ItemCount = info.ShipGroupTradeInfo.TradeItemCount;
			}

			info.SliderValue = info.ItemCount / (float)info.ShipGroupTradeInfo.TradeItemCount;

			GetControl<UISlider>( Components.Slider_Quantity ).value = info.SliderValue;
		}

	}

	/// <summary>
	/// Subtracts one with a floor of 0, then sets the slider from the new count over the same
	/// divisor OnPlus uses.
	/// </summary>
	private void OnMinus()
	{
		if( info == null )
		{
			return;
		}

		if( info.TabType == TradeCityLobbyDlg.TabType.TabType_Buy )
		{
			if( info.ItemCount < 0 )
			{
				return;
			}
			
			info.ItemCount -= 1;

			if( info.ItemCount < 0 )
			{
				info.ItemCount = 0;
			}
			
			info.SliderValue = info.ItemCount / (float)maxFreightCount;

			GetControl<UISlider>( Components.Slider_Quantity ).value = info.SliderValue;
		}
		else if( info.TabType == TradeCityLobbyDlg.TabType.TabType_Sell)
		{
			if( info.ItemCount < 0 )
			{
				return;
			}
			
			info.ItemCount -= 1;

			if( info.ItemCount < 0 )
			{
				info.ItemCount = 0;
			}
			
			info.SliderValue = info.ItemCount / (float)info.ShipGroupTradeInfo.TradeItemCount;
			
			GetControl<UISlider>( Components.Slider_Quantity ).value = info.SliderValue;
		}
	}

	private void OnSliderChange()
	{
		// A slider sound plays here, and UpdateSliderQuantity plays it again.
		PublicSoundMethod.PlaySliderMoveing();

		UpdateSliderQuantity();
	}

	/// <summary>
	/// Opens the buy-recommend popup for this city. It needs a field-work entry whose value1
	/// matches the city kind, and without one no popup is set up or opened.
	/// </summary>
	private void OnDetailInfo()
	{
		TradeCityRecommendPopupDlg dlg = UIFormManager.Instance.GetUIForm<TradeCityRecommendPopupDlg>("TradeCityRecommendCityPopupDlg","UI Root" );
		
		if( dlg != null )
		{
			Dictionary<long,FieldWorkInfo> fieldWorkdinfos = NrTSingleton<Territory>.Instance.GetFieldWorkInfos();

			if( fieldWorkdinfos == null )
			{
				return;
			}
			
			FieldWorkInfo workInfo = null;
			
			System.Collections.IEnumerator iter = fieldWorkdinfos.Values.GetEnumerator();
			
			// Takes the first match in the dictionary's enumeration order. workInfo is reset to
			// null after each miss so that it is null when nothing matches.
			while( iter.MoveNext() )
			{
				workInfo = iter.Current as FieldWorkInfo;
				
				if( workInfo.value1 == info.TradeCityKind )
				{
					break;
				}

				workInfo = null;
			}
			
			if( workInfo == null )
			{
				return;
			}

			dlg.Set_RecommandType( workInfo.shipGroupIDX , info.TradeCityKind, TradeCityRecommendPopupDlg.PopupType.BuyRecommendMode );
			
			dlg.Open();
			
			dlg.SetRecommendMode( info.TradeItemInfo.ItemKind, info.CurRemainAmount, info.GetBuyPricePerUnit( true ) );
		}
		
	}

	/// <summary>
	/// Reads the slider and rounds up, so any nonzero position selects at least one item: 0.01 × 15
	/// = 0.15 gives 1. It then refreshes the count label and calls the info's profit callback if
	/// one is set.
	/// </summary>
	private void UpdateSliderQuantity()
	{
		info.SliderValue = GetControl<UISlider>( Components.Slider_Quantity ).value;

		if( info.TabType == TradeCityLobbyDlg.TabType.TabType_Buy )
		{
			info.ItemCount = Mathf.CeilToInt( info.SliderValue * maxFreightCount );
		}
		else if( info.TabType == TradeCityLobbyDlg.TabType.TabType_Sell)
		{
			info.ItemCount = Mathf.CeilToInt( info.SliderValue * info.ShipGroupTradeInfo.TradeItemCount );
		}

		PublicSoundMethod.PlaySliderMoveing();

		SetText( Components.Label_UseNum, string.Format( "{0}", info.ItemCount ) );

		if (info != null && info.Update_ProfitAndSpendSilever!=null)
		{
			info.Update_ProfitAndSpendSilever();
		}
	}

	/// <summary>
	/// Only the sell tab reacts. The slider is set from whatever ItemCount holds after
	/// SellTradeItem_AllSelect.
	/// </summary>
	public void AllSelect()
	{
		if( info.TabType == TradeCityLobbyDlg.TabType.TabType_Sell)
		{
			info.SellTradeItem_AllSelect();

			info.SliderValue = info.ItemCount / (float)info.ShipGroupTradeInfo.TradeItemCount;
			
			GetControl<UISlider>( Components.Slider_Quantity ).value = info.SliderValue;
		}
	}

	protected override void UpdateExtWindowItem()
	{
		base.UpdateExtWindowItem();

		UpdateRecommandExtentionWindow();
	}

	/// <summary>
	/// FieldInfo 리스트 펼치기, 숨기기 버튼
	/// </summary>
	void UpdateTradeItemInfoList(GameObject pSender)
	{
		// Toggles the extension window. Closing it returns before the contents are refreshed, so
		// only an opening refreshes them.
		AudioManager.Instance.PlayUI( UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE );

		if (!bShowExtensionWindow)
			bShowExtensionWindow = true;
		else
			bShowExtensionWindow = false;

		SetExtensionWindow( bShowExtensionWindow );

		if ( bShowExtensionWindow == false)
			return;

		UpdateExtWindowItem();
	}

	/// <summary>
	/// Percentage change from buy to sell, rounded: buy 200 and sell 250 give 25, and buy 200 and
	/// sell 150 give -25.
	/// </summary>
	private int CalcProfit( long buyPrice , long sellPrice)
	{
		int profit	=	Mathf.RoundToInt(((sellPrice - buyPrice) / (float)buyPrice * 100f));

		return profit;
	}

	/// <summary>
	/// Fills the extension window with the recommended resale. It returns without changing anything
	/// if there are no quotes, or if the city or item data lookup fails.
	/// </summary>
	void UpdateRecommandExtentionWindow()
	{
		if( info.tradeCityQuotes == null )
		{
			return;
		}

		Datas.TradecityInfoData ti = Datas.TradecityInfo.Find(info.tradeCityQuotes.SellTradeCityInfo.CityKind);

		if (ti == null)
			return;

		Datas.TradeitemInfoData incommingItemInfo = Datas.TradeitemInfo.Find(info.TradeItemInfo.ItemKind);

		if (incommingItemInfo == null)
			return;

		SetText( Components.Label_Itemname01, string.Format( "{0}",NTextManager.Instance.GetText( incommingItemInfo.Name ) ) );
		SetSprite( Components.Sprite_Itemicon01, incommingItemInfo.Icon );
		SetText( Components.Label_BuyPrice, string.Format( "{0}", info.GetBuyPricePerUnit( true ) ) );
		SetText( Components.Label_Cityname, string.Format( "{0}", NTextManager.Instance.GetText( ti.Name ) ) );
		SetText( Components.Label_SellPrice, string.Format( "{0}", info.tradeCityQuotes.GetSellPricePerUnit( false ) ) );
		SetText( Components.Label_Coordinate, string.Format("{0},{1}",info.tradeCityQuotes.sellCityPosition.x, info.tradeCityQuotes.sellCityPosition.y ));
		
		// The same percentage shown in the main row's detail check, recomputed for the extension
		// window's own label and icon.
		int profit = CalcProfit( info.GetBuyPricePerUnit( true ), info.tradeCityQuotes.GetSellPricePerUnit( false ) );

		if( profit < 0 )
		{
			SetText( Components.Label_Profit02, string.Format( "[ff2626]{0}[-]", PublicUIMethod.ApplyPercentString( profit.ToString() ) ) );

			SetSprite( Components.Sprite_ProfitIcon, "Profit_Down" );
		}
		else if( profit > 0 )
		{
			SetText( Components.Label_Profit02, string.Format( "[26b7ff]{0}[-]", PublicUIMethod.ApplyPercentString( profit.ToString() ) ) );

			SetSprite( Components.Sprite_ProfitIcon, "Profit_Up" );
		}
		else 
		{
			SetText( Components.Label_Profit02, string.Format( NTextManager.Instance.GetText( "UI_TRADE_CITY_PRICE" ), "-" ) );

			SetSprite( Components.Sprite_ProfitIcon, string.Empty );
		}

		// Distance is measured from the quoted city's position when one exists. Otherwise it is
		// measured from the user's current field position.
		QuotesTradeCity quotesTradeCity = NrTSingleton<User>.Instance.GetQuotesTradingCityInfo( info.TradeCityKind );

		Vector2 position = Vector2.zero;

		if (quotesTradeCity != null)
		{
			position = new Vector2( quotesTradeCity.GetPosition_X(), quotesTradeCity.GetPosition_Y() );
		}
		else
		{
			position = new Vector2(NrTSingleton<User>.Instance.Field_Pos_X(NrTSingleton<User>.Instance.Field_Type), NrTSingleton<User>.Instance.Field_Pos_Y(NrTSingleton<User>.Instance.Field_Type));
		}

		SetText( Components.Label_Movedistance, string.Format("{0}{1}",CalcDistance( position, info.tradeCityQuotes.sellCityPosition) , PublicUIMethod.GetKilometerString() ) );
	}

	/// <summary>
	/// Closes every open UI form first, then moves the user. The 2D map y becomes the world z, with
	/// height 0.
	/// </summary>
	void MoveTradeCity( ExtWindowItem_TradeCityRecommandInfo info)
	{
		AudioManager.Instance.PlayUI( UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE );

		UIFormManager.Instance.Pop_UI_All();

		NrTSingleton<User>.Instance.ForceMoveFieldStage( new Vector3( info.cityPosition.x, 0f, info.cityPosition.y ) );
	}
	
	/// <summary>
	/// Straight-line distance truncated to an int: (0,0) to (3,4) gives 5.
	/// </summary>
	public int CalcDistance( Vector2 startPosition, Vector2 endPosition )
	{
		return (int)Vector2.Distance( endPosition, startPosition );
	}
}
