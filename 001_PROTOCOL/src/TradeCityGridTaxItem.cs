/*
 * Shows one trade item in a grid row and lets the user pick a tax between 0 and the row info's
 * maxTax with a slider, plus and minus buttons, or a typed number. SetGridData takes its
 * TradeCityGridTaxItemInfo from obj[1] and fills the name, amount and price labels. The handlers
 * keep the slider, info.SliderValue and info.curTax in step, and curTax is taken as the ceiling of
 * slider value times maxTax. Typed input is stored in info.TradeItemInfo.Tax instead. BindControls
 * must run before BindEvents, because BindEvents attaches to the input field that BindControls
 * finds. The volume button opens a price history popup, using data from the open tax dialog.
 */
using DEFINE;
using GameLogic.BuffEx;
using ValtaNix;
using PROTOCOL;
using Datas;
using UnityEngine;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

public class TradeCityGridTaxItem : InfinityGridItem
{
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
		Button_Volume,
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
		Sprite_ProfitIcon
	}

	/// <summary>
	/// Row data set from obj[1] in SetGridData; holds the tax range (maxTax), the current tax and
	/// the saved slider position that every handler reads and writes.
	/// </summary>
	private TradeCityGridTaxItemInfo info;

	/// <summary>
	/// Open or closed state of the extension window, flipped by UpdateTradeItemInfoList.
	/// </summary>
	private bool bShowExtensionWindow;

	/// <summary>
	/// Editable field on the Label_UseNum control; its changes drive InputEvent.
	/// </summary>
	private UIInput inputLabelNum;

	public TradeCityGridTaxItem()
	{
	}

	public override void BindControls()
	{
		base.BindControls();
		this.BindControl<TradeCityGridTaxItem.Components>();
		this.inputLabelNum = this.GetControl<UIInput>(TradeCityGridTaxItem.Components.Label_UseNum);
		if (this.inputLabelNum != null)
		{
			// Makes text that is being typed look the same as text in an unfocused field.
			this.inputLabelNum.activeTextColor = this.inputLabelNum.defaultColor;
		}
	}

	protected override void BindEvents()
	{
		base.BindEvents();
		this.BindEvent<UISlider>(TradeCityGridTaxItem.Components.Slider_Quantity, new EventDelegate.Callback(this.OnSliderChange));
		this.BindEvent<UIButton>(TradeCityGridTaxItem.Components.Button_Plus, new EventDelegate.Callback(this.OnPlus));
		this.BindEvent<UIButton>(TradeCityGridTaxItem.Components.Button_Minus, new EventDelegate.Callback(this.OnMinus));
		this.BindEvent<UIButton>(TradeCityGridTaxItem.Components.Button_Volume, new EventDelegate.Callback(this.OnVolume));
		// The input's onChange list is filled directly rather than through BindEvent, so
		// inputLabelNum must already be set by BindControls or this line throws.
		EventDelegate item = new EventDelegate(new EventDelegate.Callback(this.InputEvent));
		this.inputLabelNum.onChange.Add(item);
	}

	/// <summary>
	/// Clamps the typed number to 0..maxTax, writes it back to the field, stores it as the item's
	/// Tax and moves the slider to Tax/maxTax. For example, with maxTax 50 a typed 80 becomes 50
	/// and the slider goes to 1.0.
	/// </summary>
	public void InputEvent()
	{
		if (this.inputLabelNum == null)
		{
			this.inputLabelNum = this.GetControl<UIInput>(TradeCityGridTaxItem.Components.Label_UseNum);
		}
		if (!(this.inputLabelNum == null))
		{
			if (!(this.info == null))
			{
				if (!(this.info.TradeItemInfo == null))
				{
					int typedTax = 0;
					// When parsing fails (empty or non-numeric text), typedTax ends up 0, so the tax
					// becomes 0.
					int.TryParse(this.inputLabelNum.value, out typedTax);
					if (typedTax > this.info.maxTax)
					{
						typedTax = this.info.maxTax;
					}
					if (typedTax < 0)
					{
						typedTax = 0;
					}
					this.inputLabelNum.value = typedTax.ToString();
					this.info.TradeItemInfo.Tax = typedTax;
					UIProgressBar slider = this.GetControl<UISlider>(TradeCityGridTaxItem.Components.Slider_Quantity);
					slider.value = (float)this.info.TradeItemInfo.Tax / (float)this.info.maxTax;
				}
			}
		}
	}

	public override void SetGridData(object[] obj)
	{
		if (!(this.GetControl<UILabel>(TradeCityGridTaxItem.Components.Label_Itemname) == null))
		{
			base.SetGridData(obj);
			// If obj[1] is not a TradeCityGridTaxItemInfo, info is null and only the base data is
			// applied.
			this.info = (obj[1] as TradeCityGridTaxItemInfo);
			if (!(this.info == null))
			{
				int freightLimit = this.info.maxFreight;
				int wareHouseSpace = NrTSingleton<User>.Instance.GetWareHouseMaxAmount() - (NrTSingleton<User>.Instance.GetWareHouseCurAmount() + this.info.curShipGroupFreight);
				if (wareHouseSpace < freightLimit && wareHouseSpace > 0)
				{
					freightLimit = wareHouseSpace;
				}
				if (wareHouseSpace <= 0)
				{
					freightLimit = this.info.maxFreight;
				}
				this.SetText(TradeCityGridTaxItem.Components.Label_Itemname, NTextManager.Instance.GetText(this.info.TradeItemDataInfo.Name));
				this.GetGameObject(TradeCityGridTaxItem.Components.Label_ItemNum).gameObject.SetActive(true);
				this.SetText(TradeCityGridTaxItem.Components.Label_ItemNum, string.Format("{0}", this.info.TradeItemInfo.CurRemainAmount));
				UIProgressBar slider = this.GetControl<UISlider>(TradeCityGridTaxItem.Components.Slider_Quantity);
				// The saved slider position is restored first and curTax is derived from it by
				// rounding up, so the row shows the state kept in its info. For example,
				// SliderValue 0.31 with maxTax 10 gives ceil(3.1) = 4.
				slider.value = this.info.SliderValue;
				this.info.curTax = Mathf.CeilToInt(this.info.SliderValue * (float)this.info.maxTax);
				this.SetSprite(TradeCityGridTaxItem.Components.Sprite_Itemicon, this.info.TradeItemDataInfo.Icon, false);
				this.SetText(TradeCityGridTaxItem.Components.Label_UseNum, string.Format("{0}", this.info.curTax));
				this.SetText(TradeCityGridTaxItem.Components.Label_Profit01, NTextManager.Instance.GetText("UI_TRADE_PRICE_BUY"));
				// The first price label passes -1 instead of curTax, and the second passes the
				// current tax. Both labels use the same text key.
				this.SetText(TradeCityGridTaxItem.Components.Label_ProfitNum, string.Format("{0}", this.info.GetBuyPricePerUnit(-1)));
				this.SetText(TradeCityGridTaxItem.Components.Label_Price, NTextManager.Instance.GetText("UI_TRADE_PRICE_BUY"));
				this.SetText(TradeCityGridTaxItem.Components.Label_PriceNum, string.Format("{0}", this.info.GetBuyPricePerUnit(this.info.curTax)));
			}
		}
	}

	/// <summary>
	/// Moves the slider to its end and recomputes, so curTax becomes ceil(1 × maxTax) = maxTax.
	/// </summary>
	public void SetItemMaxSelect()
	{
		UIProgressBar slider = this.GetControl<UISlider>(TradeCityGridTaxItem.Components.Slider_Quantity);
		slider.value = 1f;
		this.UpdateSliderQuantity();
	}

	public TradeCityGridTaxItemInfo GetInfo()
	{
		return this.info;
	}

	/// <summary>
	/// Raises curTax by one, capped at maxTax, and moves SliderValue and the slider to
	/// curTax/maxTax. For example, 9 of 10 gives 10 and 1.0, and a further press stays at 10.
	/// </summary>
	private void OnPlus()
	{
		if (!(this.info == null))
		{
			if (!(this.info.curTax > this.info.maxTax))
			{
				this.info.curTax++;
				if (this.info.curTax > this.info.maxTax)
				{
					this.info.curTax = this.info.maxTax;
				}
				this.info.SliderValue = (float)this.info.curTax / (float)this.info.maxTax;
				UIProgressBar slider = this.GetControl<UISlider>(TradeCityGridTaxItem.Components.Slider_Quantity);
				slider.value = this.info.SliderValue;
			}
		}
	}

	/// <summary>
	/// Mirror of OnPlus with a floor of 0: 1 of 10 gives 0 and a slider of 0.0, and further presses
	/// stay at 0.
	/// </summary>
	private void OnMinus()
	{
		if (!(this.info == null))
		{
			if (!(this.info.curTax < 0))
			{
				this.info.curTax--;
				if (this.info.curTax < 0)
				{
					this.info.curTax = 0;
				}
				this.info.SliderValue = (float)this.info.curTax / (float)this.info.maxTax;
				UIProgressBar slider = this.GetControl<UISlider>(TradeCityGridTaxItem.Components.Slider_Quantity);
				slider.value = this.info.SliderValue;
			}
		}
	}

	private void OnSliderChange()
	{
		PublicSoundMethod.PlaySliderMoveing(AudioManager.ePlayType.NONE);
		this.UpdateSliderQuantity();
	}

	/// <summary>
	/// Acts only while TradeCityTaxDlg is found. It opens the history popup with the city kind, the
	/// item kind and that dialog's history list for the item.
	/// </summary>
	private void OnVolume()
	{
		TradeCityTaxDlg tradeCityTaxDlg = UIFormManager.Instance.FindUIForm<TradeCityTaxDlg>("TradeCityTaxDlg");
		if (tradeCityTaxDlg != null)
		{
			TradeCityHistoryPopupDlg tradeCityHistoryPopupDlg = UIFormManager.Instance.OpenUIForm<TradeCityHistoryPopupDlg>("TradeCityHistoryPopupDlg", "UI Root", true);
			tradeCityHistoryPopupDlg.SetHistoryData(this.info.TradeCityKind, this.info.TradeItemInfo.ItemKind, tradeCityTaxDlg.GetHistoryList(this.info.TradeItemInfo.ItemKind));
		}
	}

	/// <summary>
	/// Reads the slider into SliderValue and derives curTax by rounding up slider × maxTax, so 0.25
	/// × 10 = 2.5 gives 3. It then refreshes the tax label and the per-unit price label. It reads
	/// info without a null check, so info must already be set.
	/// </summary>
	private void UpdateSliderQuantity()
	{
		this.info.SliderValue = this.GetControl<UISlider>(TradeCityGridTaxItem.Components.Slider_Quantity).value;
		this.info.curTax = Mathf.CeilToInt(this.info.SliderValue * (float)this.info.maxTax);
		PublicSoundMethod.PlaySliderMoveing(AudioManager.ePlayType.NONE);
		this.SetText(TradeCityGridTaxItem.Components.Label_UseNum, string.Format("{0}", this.info.curTax));
		this.SetText(TradeCityGridTaxItem.Components.Label_PriceNum, string.Format("{0}", this.info.GetBuyPricePerUnit(this.info.curTax)));
	}

	protected override void UpdateExtWindowItem()
	{
		base.UpdateExtWindowItem();
	}

	/// <summary>
	/// Flips the window flag, applies it through SetExtensionWindow and refreshes the window
	/// contents only when it opens.
	/// </summary>
	private void UpdateTradeItemInfoList(GameObject pSender)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		if (!this.bShowExtensionWindow)
		{
			this.bShowExtensionWindow = true;
		}
		else
		{
			this.bShowExtensionWindow = false;
		}
		this.SetExtensionWindow(this.bShowExtensionWindow, 0);
		if (this.bShowExtensionWindow)
		{
			this.UpdateExtWindowItem();
		}
	}

	/// <summary>
	/// Percent change from buy to sell, rounded to the nearest integer. For example, buy 200 and
	/// sell 250 give 25. The subtraction is done in long before the float division.
	/// </summary>
	private int CalcProfit(long buyPrice, long sellPrice)
	{
		return Mathf.RoundToInt((sellPrice - buyPrice) / (float)buyPrice * 100f);
	}

	/// <summary>
	/// Closes every UI form, then moves the field view to the city, using the 2D position's y as
	/// the world z.
	/// </summary>
	private void MoveTradeCity(ExtWindowItem_TradeCityRecommandInfo info)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		UIFormManager.Instance.Pop_UI_All();
		NrTSingleton<User>.Instance.ForceMoveFieldStage(new Vector3(info.cityPosition.x, 0f, info.cityPosition.y));
	}

	/// <summary>
	/// Straight-line distance cut down to an integer: (0,0) to (3,4) gives 5, and (0,0) to (1,1),
	/// which is about 1.41, gives 1.
	/// </summary>
	public int CalcDistance(Vector2 startPosition, Vector2 endPosition)
	{
		return (int)Vector2.Distance(endPosition, startPosition);
	}
}
