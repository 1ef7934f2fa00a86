/*
 * Drives one row of the premium package grid. SetGridData fills the title, discount, bonus points,
 * up to six reward slots, and the original and sale prices. Prices come from the user's month
 * reward shop item when one exists, and from the table entry otherwise. The More button opens the
 * monthly bonus list at this row's kind. The Purchase button runs PurchaseMonthlyBonus, which asks
 * for confirmation, then buys through the store, reports the payment key to the server and logs a
 * purchase event.
 */
using UnityEngine;
using DEFINE;
using PROTOCOL;
using Welmeza;
using ValtaNix;
using Datas;

public class GridItem_primium : InfinityGridItem
{
	/// <summary>
	/// The icon, volume and count members of each group must stay consecutive, because SetGridData
	/// reaches slot i by adding i to the _01 member.
	/// </summary>
	public enum Components
	{
		Label_BeforeMidTitle = 0,
		Button_More,
		Label_More,
		Button_Purchase,
		Label_Sale_Buy_02,
		Label_Purchase,
		Label_PrimiumPackage,
		Label_PrimiumPoint,
		Label_Bonus_01,
		
		Sprite_ItemIcon_01,
		Sprite_ItemIcon_02,
		Sprite_ItemIcon_03,
		Sprite_ItemIcon_04,
		Sprite_ItemIcon_05,
		Sprite_ItemIcon_06,
		Sprite_ReceiveGrade_01,
		Sprite_ReceiveGrade_02,
		Sprite_ReceiveGrade_03,
		Sprite_ReceiveGrade_04,
		Sprite_ReceiveGrade_05,
		Sprite_ReceiveGrade_06,
		Label_BVolum_01,
		Label_BVolum_02,
		Label_BVolum_03,
		Label_BVolum_04,
		Label_BVolum_05,
		Label_BVolum_06,
		Label_BIconNum_01,
		Label_BIconNum_02,
		Label_BIconNum_03,
		Label_BIconNum_04,
		Label_BIconNum_05,
		Label_BIconNum_06,
	}

	private GridItem_PrimiumInfo _info = null;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}
	
	protected override void BindEvents()
	{
		base.BindEvents();
		BindEvent<UIButton>(Components.Button_More, OnClick_Button_More);
		BindEvent<UIButton>(Components.Button_Purchase, OnClick_Button_Purchase);
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj); //무조건 호출

		_info = obj[1] as GridItem_PrimiumInfo;
		if (_info == null) 
		{
			return;
		}

		if (_info.MonthRewardInfo == null)
		{
			return;
		}

		int productDiscount = _info.MonthRewardInfo.ProductDiscount;
		// May be null when the shop has no item of this kind; the price branch below handles that
		// case.
		MonthRewardShopItem monthReward = NrTSingleton<User>.Instance.MonthRewardShop.GetbyKind(_info.MonthRewardInfo.Kind);
		
		SetText(Components.Label_Bonus_01, PublicUIMethod.ApplyPercentString(_info.MonthRewardInfo.ProductDiscount.ToString()));
		SetText(Components.Label_PrimiumPackage, NTextManager.Instance.GetText(_info.MonthRewardInfo.ProductTitle));
		SetText(Components.Label_PrimiumPoint, _info.MonthRewardInfo.PremiumBonusPoint.ToString());
		
		//아이템 이미지 및 수량 셋팅
		for (int i = 0; i < 6; ++i)
		{
			// Only reward group 0 is read, one pair per slot. An item id not found in ItemInfo
			// leaves that slot's controls unchanged.
			Datas.IntPair pair = _info.MonthRewardInfo.GetRewards(0).GetValues(i);
			Datas.ItemInfoData itemData = Datas.ItemInfo.Find(pair.Key);
			
			if (itemData == null)
			{
				continue;
			}

			// Offsets the enum by i, e.g. i = 2 selects Sprite_ItemIcon_03, Label_BVolum_03 and
			// Label_BIconNum_03.
			SetSprite((Components.Sprite_ItemIcon_01 + i), itemData.IconAtlas, itemData.Icon);
			SetText((Components.Label_BVolum_01 + i), ItemInfoDataExtensions.GetItemVolumnText(itemData));
			SetText((Components.Label_BIconNum_01 + i), pair.Value.ToString());
		}
		
		if (monthReward != null)
		{
			// Label_Sale_Buy_02 gets the pre-discount price derived from productDiscount, and
			// Label_Purchase gets the shop's discounted price. Both use the shop's currency
			// symbol.
			SetText(Components.Label_Sale_Buy_02, PublicUIMethod.GetCurrenySimbol(PublicUIMethod.GetOriginPriceInfo(productDiscount, monthReward.ShowDiscountPrice, monthReward.currency), monthReward.currency_symbol, monthReward.currency));
			SetText(Components.Label_Purchase, PublicUIMethod.GetCurrenySimbol(PublicUIMethod.GetPriceInfo(monthReward.ShowDiscountPrice, monthReward.currency), monthReward.currency_symbol, monthReward.currency));
		}
		else
		{
			// Without a shop item, both prices come from the table's ItemPrice and carry no
			// currency symbol.
			SetText(Components.Label_Sale_Buy_02, PublicUIMethod.GetOriginPriceInfo(_info.MonthRewardInfo.ItemPrice, productDiscount));
			SetText(Components.Label_Purchase, PublicUIMethod.GetPriceInfo(_info.MonthRewardInfo.ItemPrice));
		}
	}

	public GridItem_PrimiumInfo getInfo()
	{
		return _info;
	}

	void OnClick_Button_More()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		// SetIndex runs before UpdateData so the list is built for this row's kind.
		MonthlyBonusListDlg monthlyBonusDlg = UIFormManager.Instance.OpenUIForm<MonthlyBonusListDlg>("MonthlyBonusListDlg", "UI Root", true);
		monthlyBonusDlg.SetIndex(_info.PurchaseIndex);
		monthlyBonusDlg.UpdateData();
	}
	
	void OnClick_Button_Purchase()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		PurchaseMonthlyBonus(_info.PurchaseIndex);
	}

	public void PurchaseMonthlyBonus(int kind)
	{
		// Returns without feedback when the kind is not in the shop or when purchases are locked.
		MonthRewardShopItem shopItem = NrTSingleton<User>.Instance.MonthRewardShop.GetbyKind(kind);

		if (shopItem == null)
		{
			return;
		}

		if (NrTSingleton<User>.Instance.GetLockPurchase())
		{
			return;
		}
		
		// Runs only when the user confirms. The callback passed to BuyItem receives the payment
		// key and sends it to the server with the shop kind and the local user key, then logs the
		// purchase.
		MessageBoxDlg.VoidDelegate onConfirmBuy = () =>
		{
			string productSku = shopItem.ProductCode;
			PublicUIMethod.ShowLoadingSpin(true);
			PublicSoundMethod.PlayBuyGold();
			NrTSingleton<User>.Instance.LorrorixShop.BuyItem(productSku, (string paymentKey) =>
			{
				NrTSingleton<User>.Instance.MonthRewardShop.SendGS_PURCHASE_MONTH_REWARD_REQ(shopItem.ShopKind, paymentKey, Dradevo.User.LocalUser.UserKey);

				double logPrice = 0d;
				string logCurrency = string.Empty;
				bool hasUsdPrice = false;
				// A nonzero PriceType asks for a USD price. When that fails, or when PriceType is
				// 0 and hasUsdPrice stays false, the log falls back to the displayed discount
				// price and the shop currency.
				if (shopItem.PriceType != 0)
				{
					logPrice = PublicUIMethod.GetPriceUSD(shopItem.PriceType, out hasUsdPrice);
					logCurrency = "USD";
				}

				if (!hasUsdPrice)
				{
					logPrice = shopItem.ShowDiscountPrice;
					logCurrency = shopItem.currency;
				}

				InAppEventLogger.Instance.LogAppEvent(LogEventType.Purchase, new LogPurchaseInfo(paymentKey, productSku, Dradevo.User.LocalUser.UserKey.ToString(), logPrice, logCurrency, NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(1).ToString()));
			});
		};

		string confirmMessage;
		Datas.MonthlybonusInfoData bonusInfo = Datas.MonthlybonusInfo.Find(shopItem.ShopKind);
		// China and the default case share the _NOT_01 message; only devices reporting MCC "450"
		// use the other key.
		if (User.IsChina())
		{
			confirmMessage = string.Format(NTextManager.Instance.GetText("UI_GOLDSHOP_MESSAGE_BUY_CONFIRM_NOT_01"), NTextManager.Instance.GetText(bonusInfo.ProductTitle));
		}
		else if (Dradevo.Common.GetDeviceMCC() == "450")
		{
			confirmMessage = string.Format(NTextManager.Instance.GetText("UI_GOLDSHOP_MESSAGE_BUY_CONFIRM_NOT"), NTextManager.Instance.GetText(bonusInfo.ProductTitle));
		}
		else
		{
			confirmMessage = string.Format(NTextManager.Instance.GetText("UI_GOLDSHOP_MESSAGE_BUY_CONFIRM_NOT_01"), NTextManager.Instance.GetText(bonusInfo.ProductTitle));
		}

		string title = NTextManager.Instance.GetText("UI_COMMON_BUY");
		string yesText = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES");
		string noText = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO");
		MessageBoxDlg messageBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
		// The yes button is wired to onConfirmBuy; the no button has no handler.
		messageBox.Set(title, confirmMessage, yesText, onConfirmBuy, noText, null, MessageBoxDlg.DlgTypeFlag.None, null);
	}
}
