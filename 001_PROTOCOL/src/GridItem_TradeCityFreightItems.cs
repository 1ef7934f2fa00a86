/*
 * Lets the player choose how many units of one bought trade item to load as freight, using a
 * slider, a number input and plus/minus buttons that are kept in step.
 * TradeCityFreightGridItemInfo is the row's shared state. The grid item writes the chosen count
 * and slider fraction back into it, so SetGridData can restore the selection when the row is shown
 * again. Every change goes through Calc_TradeItemData, which turns the slider fraction into a
 * count and asks the parent TradeCityFreightDlg to recalculate ship freight.
 */
using UnityEngine;

public class TradeCityFreightGridItemInfo : InfinityGridItemInfo
{
	public long TradeID;
	public int TradeItemKind;
	public long BuyPrice;
	public int TradeItemCount;
	public int BuyTradeCityKind;
	public int selectItemCount;
	public float volume;
	public long buyTime;
	public float SliderValue;
	public int ItemCount;

}

public class TradeCityFreightGridItem : InfinityGridItem
{
	#region Components
	public enum Components
	{
		Label_Itemname = 0,
		Sprite_Itemicon,
		Label_PriceNum,
		Label_LoadageNum,
		Label_BuyTime,
		
		Slider_Quantity,
		Label_UseNum,
		Label_TimeText,
		Label_ItemNum,
		
		Button_Minus,
		Button_Plus,
		Thumb,
	}
	#endregion

	/// <summary>
	/// Looked up once in BindEvents. Calc_TradeItemData skips the recalculation call while this is
	/// null.
	/// </summary>
	TradeCityFreightDlg parentDlg = null;
	TradeCityFreightGridItemInfo info= null;

	int selectTradeItemNum;
	int maxOwnTradeItemNum;
	/// <summary>
	/// While this is true, each slider change snaps the slider to the fraction computed in
	/// OnSliderChange. Releasing a press clears it.
	/// </summary>
	bool bLockSlider= false;
	float volume = 0;

	UISlider sliderFreightTrade;
	UIInput InputUseNum;

	public override void BindControls()
	{
		base.BindControls();

		this.BindControl<Components>();

		sliderFreightTrade = GetControl<UISlider>(Components.Slider_Quantity);
		InputUseNum = GetControl<UIInput>(Components.Label_UseNum);
	}

	protected override void BindEvents()
	{
		base.BindEvents();

		if (parentDlg == null)
			parentDlg = UIFormManager.Instance.GetUIForm<TradeCityFreightDlg>("TradeCityFreightDlg", "UI Root");

		// When a drag ends, the slider value is stored into info. Text edits in the input go
		// through OnSubmitRecruit.
		BindEvent<UISlider>(Components.Slider_Quantity, OnSliderChange);

		UIProgressBar temp = sliderFreightTrade;
		temp.onDragFinished += OndragFinished;

		BindEvent<UIButton> (Components.Button_Minus, OnClick_Minus);       //-버튼 
		BindEvent<UIButton> (Components.Button_Plus, OnClick_Plus);       //+버튼   
		
		EventDelegate.Add(GetControl<UIInput>(Components.Label_UseNum).onChange, OnSubmitRecruit);
	}

	public void OnPress(bool press)
	{
		if(press == false)
			bLockSlider = false;
	}

	void OnClick_Minus()
	{
		PublicUIMethod.SliderButtonMinus0(sliderFreightTrade, maxOwnTradeItemNum, selectTradeItemNum);
	}
	
	void OnClick_Plus()
	{
		PublicUIMethod.SliderButtonPlus0(sliderFreightTrade, maxOwnTradeItemNum, selectTradeItemNum);
	}


	void OnSliderChange()
	{
		sliderFreightTrade.value = Mathf.Clamp(sliderFreightTrade.value, 0f, 1f);

		PublicSoundMethod.PlaySliderMoveing(AudioManager.ePlayType.NONE);
		Calc_TradeItemData();
		
		float maxLoadage = 0f;

		Datas.ShipInfoData data = Datas.ShipInfo.Find(1);
		if (data != null)
		{
			maxLoadage = data.SpecMaxloadge;
		}
		
		// The fraction of the owned units that fits ship kind 1's SpecMaxloadge. For example, a
		// capacity of 1000 for 50 units of volume 40 gives 1000 / 2000 = 0.5. A volume of zero
		// keeps the fraction at 1.
		float calculatedValue = 1.0f;
		if(volume!=0)
			calculatedValue = System.Math.Min(1.0f, (float)maxLoadage / (float)(maxOwnTradeItemNum*volume));
		
		if (bLockSlider)
			sliderFreightTrade.value = calculatedValue;
		
	}

	public GameObject GetSlider()
	{
		return GetGameObject(Components.Thumb);
	}

	public bool AlreadyMax()
	{
		float maxValue = 1.0f;
		return sliderFreightTrade.value >=maxValue;
	}

	void OndragFinished()
	{
		info.SliderValue = sliderFreightTrade.value; 
	}


	void OnChangeRecruit()
	{
		int igetChangeInputText = 0;
		if (!int.TryParse(InputUseNum.value, out igetChangeInputText))
			igetChangeInputText = 0;
		
		if (igetChangeInputText != selectTradeItemNum)
		{
			selectTradeItemNum = Mathf.Clamp(igetChangeInputText, 0, maxOwnTradeItemNum);
			InputUseNum.value = string.Format("{0}", selectTradeItemNum);
			sliderFreightTrade.value = PublicUIMethod.SliderValueFrom0(selectTradeItemNum, maxOwnTradeItemNum);
			Calc_TradeItemData();
		}
	}


	void OnSubmitRecruit()
	{
		// Unparsable text counts as 0, and the value is clamped to 0..maxOwnTradeItemNum, so
		// typing 45 with 30 owned yields 30 and a full slider. Calc_TradeItemData then derives the
		// count again from the slider.
		int igetChangeInputText = 0;
		if (!int.TryParse(InputUseNum.value, out igetChangeInputText))
			igetChangeInputText = 0;
		
		if (igetChangeInputText != selectTradeItemNum)
		{
			selectTradeItemNum = Mathf.Clamp(igetChangeInputText, 0, maxOwnTradeItemNum);
			InputUseNum.value = string.Format("{0}", selectTradeItemNum);
			sliderFreightTrade.value = PublicUIMethod.SliderValueFrom0(selectTradeItemNum, maxOwnTradeItemNum);
			Calc_TradeItemData();
		}
	}

	void Calc_TradeItemData()
	{
		// The count is truncated, so a fraction of 0.5 with 7 owned gives 3.
		selectTradeItemNum = (int)(sliderFreightTrade.value * maxOwnTradeItemNum);
		info.selectItemCount = selectTradeItemNum;
		InputUseNum.value = string.Format("{0}", selectTradeItemNum);

		// info.selectItemCount is updated before the parent dialog recalculates.
		if(parentDlg)
			parentDlg.CalcShipFreightInfo();

		info.SliderValue = sliderFreightTrade.value;
	}
	
	public override void SetGridData (object[] obj)
	{
		// Rows whose controls were not bound are left untouched.
		if(this.GetControl<UILabel>(Components.Label_Itemname) == null)
		{
			return;
		}

		base.SetGridData (obj);
		
		info = obj[1] as TradeCityFreightGridItemInfo;

		if(info==null)
		{
			return;
		}

		// Captured first because setting the slider can raise its change event, and that handler
		// overwrites info.SliderValue.
		float storedSliderValue = info.SliderValue;
		sliderFreightTrade.value = 0f;


		Datas.TradeitemInfoData TradeitemData = Datas.TradeitemInfo.Find(info.TradeItemKind);
		Datas.TradecityInfoData tradecityData = Datas.TradecityInfo.Find(info.BuyTradeCityKind);

		SetText(Components.Label_Itemname, string.Format("{0}", ValtaNix.NTextManager.Instance.GetText(TradeitemData.Name)));
		SetSprite(Components.Sprite_Itemicon, TradeitemData.Icon, false);
		SetText(Components.Label_PriceNum, string.Format("{0}", info.BuyPrice.ToString()));
		SetText(Components.Label_LoadageNum, string.Format("{0}",TradeitemData.Volume));
		SetText(Components.Label_TimeText, GetBuyTime(info.buyTime));
		SetText(Components.Label_ItemNum, string.Format("{0}", info.TradeItemCount));
		
		// This text is replaced by Calc_TradeItemData in either branch below.
		InputUseNum.value = string.Format("{0}", selectTradeItemNum);

		volume = TradeitemData.Volume;


		maxOwnTradeItemNum = info.TradeItemCount;

		// A stored fraction of 0 is treated as no saved choice, so the row starts with all owned
		// units selected.
		if (storedSliderValue > 0.0f)
		{
			sliderFreightTrade.value = storedSliderValue;
			Calc_TradeItemData();
		}
		else
			SetItemMaxSelect();
	}

	public void SetItemMaxSelect()
	{
		sliderFreightTrade.value = 1f;
		Calc_TradeItemData();
	}
	
	public TradeCityFreightGridItemInfo GetInfo()
	{
		return this.info;
	}
	
	private string GetBuyTime(long pUTC)
	{
		return PublicUIMethod.GetRelativeTimeString(pUTC);
	}


	public int GetSelectTradeItemNum()
	{
		return selectTradeItemNum;
	}

	private class tempDictionaryInfo
	{
		public long  tradeID;
		public int 	tradeCount;
	}

}
