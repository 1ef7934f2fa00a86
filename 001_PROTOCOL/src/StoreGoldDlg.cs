/*
 * Runs the gold store dialog. It shows the user's gold and lifetime gold purchase total, five gold
 * packs read from GoldShop slots 0 to 4, a banner grid of package-shop items from shop 0 with bead
 * page markers, and a countdown for the accumulated-payment event. OpenStoreGold or Open fill the
 * view through UpdateData. OnEnable subscribes to resource changes and starts a one-second timer,
 * and OnDisable undoes both. A purchase goes from a confirm box to LorrorixShop.BuyItem, then to a
 * server purchase request carrying the payment key, then to an analytics log. IsTimeChecking is
 * shared by the timer and AckAccumPointGet, and restoreFormType tells OnClick_Exit which purchase
 * dialog to reopen.
 */
using System;
using System.Collections.Generic;
using NDream;
using ValtaNix;
using ScrollGrid;
using UnityEngine;

public class StoreGoldDlg : UIForm
{
	/// <summary>
	/// Bead code reaches the i-th marker as Sprite_On1 + i or Sprite_Black1 + i. Each group of 20
	/// members must therefore stay contiguous and in order, and must hold at least MaxBeadCount
	/// entries.
	/// </summary>
	public enum Components
	{
		// Label
		Label_Cash,
		Label_Amount,

		// Button
		Button_Return,
		Item_Box1,
		Item_Box2,
		Item_Box3,
		Item_Box4,
		Item_Box5,
		Label_Gold1,
		Label_Gold2,
		Label_Gold3,
		Label_Gold4,
		Label_Gold5,
		Button_Buy1,
		Button_Buy2,
		Button_Buy3,
		Button_Buy4,
		Button_Buy5,
		Label_Buy1,
		Label_Buy2,
		Label_Buy3,
		Label_Buy4,
		Label_Buy5,
		Resource_Gold,
		Sprite_Goldbox,
		Button_Gold,
		Tap_Button_02,
		Item,
		Tap_Button_01,
		Crine,
		Tap_Button_Equipment,
		Tap_Button_03,
		Gold,
		Grid_banner,
		Grid_Cpackage,
		Sprite_On1,
		Sprite_On2,
		Sprite_On3,
		Sprite_On4,
		Sprite_On5,
		Sprite_On6,
		Sprite_On7,
		Sprite_On8,
		Sprite_On9,
		Sprite_On10,
		Sprite_On11,
		Sprite_On12,
		Sprite_On13,
		Sprite_On14,
		Sprite_On15,
		Sprite_On16,
		Sprite_On17,
		Sprite_On18,
		Sprite_On19,
		Sprite_On20,
		Sprite_Black1,
		Sprite_Black2,
		Sprite_Black3,
		Sprite_Black4,
		Sprite_Black5,
		Sprite_Black6,
		Sprite_Black7,
		Sprite_Black8,
		Sprite_Black9,
		Sprite_Black10,
		Sprite_Black11,
		Sprite_Black12,
		Sprite_Black13,
		Sprite_Black14,
		Sprite_Black15,
		Sprite_Black16,
		Sprite_Black17,
		Sprite_Black18,
		Sprite_Black19,
		Sprite_Black20,

		/// <summary>
		/// 累计金额文字
		/// </summary>
		CumulativeAmount,

		/// <summary>
		/// 累计金额说明文字
		/// </summary>
		Label_Description,

		/// <summary>
		/// 累计金额结束时间
		/// </summary>
		Label_Close_Time,

		/// <summary>
		/// 累计金额元宝获得状态界面
		/// </summary>
		PayPointTab,

		Sprite_Time_Icon,
	}

	/// <summary>
	/// Chooses which purchase dialog RestoreForm reopens when this store is exited; None reopens
	/// nothing.
	/// </summary>
	public enum RestoreFormType
	{
		None,
		ShopResourceFood,
		ShopResourceIron,
		ShopResourceOil,
		ShopResourceSilver,
		ShopStamina,
	}

	/// <summary>
	/// Set by OpenStoreGold before the first UpdateData, and put back to None by RestoreForm after
	/// it reopens a dialog.
	/// </summary>
	public RestoreFormType restoreFormType = RestoreFormType.None;

	/// <summary>
	/// Acquired in Open only while this field is null, parented under Sprite_Goldbox, and handed
	/// back to FXManager in CloseProcess.
	/// </summary>
	private GameObject _goldBoxEffect = null;

	private InfinityGrid _BannerGrid = null;
	/// <summary>
	/// Index of the banner last reported by OnCenter, so repeated center callbacks for the same
	/// banner do not redraw the beads.
	/// </summary>
	private int _currentPage = 0;
	/// <summary>
	/// Caps how many beads are shown and looped over. It must not exceed the 20 Sprite_On and
	/// Sprite_Black members, or Components arithmetic would run past them.
	/// </summary>
	private int MaxBeadCount = 20;

	AccumPaymentPointSlider _AccumPaymentPointSlider = null;
	UILabel _AccumPaymentCloseTimeLabel = null;

	/// <summary>
	/// Set when an expiry refresh request is sent and cleared by AckAccumPointGet, Open and Close.
	/// Without it, the one-second timer would send a new request on every tick after expiry.
	/// </summary>
	bool IsTimeChecking = false; //定时器中重复请求锁定

	public StoreGoldDlg()
	{
	}

	public override void BindUIControls()
	{
		base.BindUIControls();

		BindControl<Components>();

		// The slider component is attached only when the tab object exists; every
		// accumulated-point method checks the field for null.
		GameObject PayPointTab = GetGameObject(Components.PayPointTab);
		if(PayPointTab != null)
		{
			_AccumPaymentPointSlider = PayPointTab.SetComponent<AccumPaymentPointSlider>();
		}

		//text 셋팅
		SetText(Components.Label_Description, NTextManager.Instance.GetText("UI_ACCUMULATE_REWARD_PROMOTE_INFO"));
		// Cached before the check below, because CheckAccumPaymentExpireTime does nothing while
		// this label is null.
		_AccumPaymentCloseTimeLabel = GetControl<UILabel>(Components.Label_Close_Time);
		//초기화
		CheckAccumPaymentExpireTime();
	}

	public override void BindUIEvents()
	{
		// Buy1 to Buy5 reach PurchaseShopItem with GoldShop slots 0 to 4. Tap_Button_Equipment
		// opens the gold tab.
		BindEvent<UIButton>(Components.Button_Return, OnClick_Exit);
		BindEvent<UIButton>(Components.Button_Buy1, OnClick_Button_Buy1);
		BindEvent<UIButton>(Components.Button_Buy2, OnClick_Button_Buy2);
		BindEvent<UIButton>(Components.Button_Buy3, OnClick_Button_Buy3);
		BindEvent<UIButton>(Components.Button_Buy4, OnClick_Button_Buy4);
		BindEvent<UIButton>(Components.Button_Buy5, OnClick_Button_Buy5);
		BindEvent<UIButton>(Components.Tap_Button_Equipment, OnClick_Tap_Button_Gold);
	}

	public override void Init()
	{
		base.Init();
		// Shown only in debug builds at this point, but UpdateData later activates it
		// unconditionally.
		SetActive(Components.CumulativeAmount, WDebug.isDebugBuild);
		// Must be fetched before InitGrid, which uses _BannerGrid without a null check.
		_BannerGrid = GetControl<InfinityGrid>(Components.Grid_banner);

		InitGrid();
	}

	public override void Open()
	{
		// Skips the open tween when another form is already open beneath this one.
		if (UIFormManager.IsPrevUIFormOpen(this))
			IsPlayTweenOpenClose = ePlayTween.SkipTween;

		base.Open();

		IsTimeChecking = false; //열리면 UIUpdate에서 계속 타이머중으로 체크되어버리므로 IsTimeChecking이 해제될수 이하는 코드 작동하지 않는 문제 수정

		// Each open lands on the gold tab, whatever tab was visible when the dialog last closed.
		SetActive(Components.Item, false);
		SetActive(Components.Gold, true);
		SetActive(Components.Crine, false);

		if (null == _goldBoxEffect)
		{
			_goldBoxEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.e2343_Gold_Box, GetControl<UISprite>(Components.Sprite_Goldbox).gameObject);
		}
		// OpenStoreGold calls UpdateData again after opening, so one open through it refreshes the
		// view more than once.
		UpdateData();

		//	복원처리
        LorrorixShop.RestoreItems();
	}

	public override void Close()
	{
		if (UIFormManager.IsPrevUIFormOpen(this))
			IsPlayTweenOpenClose = ePlayTween.SkipTween;

		base.Close();

		IsTimeChecking = false; //열리면 UIUpdate에서 계속 타이머중으로 체크되어버리므로 IsTimeChecking이 해제될수 이하는 코드 작동하지 않는 문제 수정
	}

	/// <summary>
	/// Empties the banner grid and returns the gold-box effect to FXManager once the close has
	/// finished.
	/// </summary>
	public override void CloseProcess()
	{
		base.CloseProcess();
		ClearGrid();
		if (null != _goldBoxEffect)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.e2343_Gold_Box, _goldBoxEffect);
		}
	}

	void OnEnable()
	{
		//여기에서 등록을 거는것은 어떤 경우에 User.Resource 가 바뀌었는지 경로가 수많음으로 꺼진 상태에서도 들어오기 때문입니다.
		//OnCloseProcess 같은 경우도 되지만 .. 혹시 모른다고. 예로 들어 Resource Purchase 창에서 Financial 을 들어갔다가 다시 구매를 하고 Financial 에 들어왔을 경우.
		//Resource Purchase 창을 거치지 않고는 들어갈 수 없기 때문에 OnCloseProcess 의 경우도 유효하기는 합니다.
		NrTSingleton<User>.Instance.onChangeResource.Add(new Action<DEFINE.GameDefine.eRESOURCE_TYPE, long, long>(OnChangeUserResource));
		UpdateData();
		// The timer is found by method name, so renaming CheckAccumPaymentExpireTime breaks it
		// without a compile error. It first runs one second after enabling and then every second.
		InvokeRepeating("CheckAccumPaymentExpireTime", 1f, 1f);
	}

	void OnDisable()
	{
		// Removal works through delegate equality: a new Action over the same instance method
		// compares equal to the one added in OnEnable.
		NrTSingleton<User>.Instance.onChangeResource.Remove(new Action<DEFINE.GameDefine.eRESOURCE_TYPE, long, long>(OnChangeUserResource));
		CancelInvoke("CheckAccumPaymentExpireTime");
	}

	/// <summary>
	/// Reacts only to gold, passing on the signed change amount; totalValue is not used.
	/// </summary>
	void OnChangeUserResource(DEFINE.GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
	{
		if (resourceType != DEFINE.GameDefine.eRESOURCE_TYPE.eR_GOLD)
			return;

		ResourceChange(changedValue);
	}

	/// <summary>
	/// Prepares the grid's template item by naming it, adding a GridItem_Banner component and
	/// hiding it, then starts the grid empty. OnCenter is registered so that scrolling moves the
	/// bead marker.
	/// </summary>
	void InitGrid()
	{
		_BannerGrid._serializeInfo.item.name = "GridItem_Banner";
		_BannerGrid._serializeInfo.item.AddComponent<GridItem_Banner>();

		_BannerGrid._serializeInfo.item.SetActive(false);
		_BannerGrid.Init(new List<object>() { }, _BannerGrid._serializeInfo.item, new Type[0]);
		_BannerGrid.AddOnCenterCallback(OnCenter);
	}

	void ClearGrid()
	{
		if (null == _BannerGrid)
			return;

		// Removes every item from position 0 through the grid's current total data count.
		_BannerGrid.RemoveRange(0, _BannerGrid._dataManager._TotalDataCount);
	}

	/// <summary>
	/// Rebuilds the banners from scratch on each call, clearing the grid first so that repeated
	/// UpdateData calls do not stack duplicates.
	/// </summary>
	private void UpdateBannerGrid()
	{
		if (null == _BannerGrid)
			return;

		ClearGrid();

		// 배너 뿌리기
		List<object> lists = new List<object>();

		int index = 0;
		// index counts only non-null items, so banner indexes stay contiguous even when GetbyIndex
		// skips a slot; BannerIndex is passed separately.
		for (int i = 0; i < NrTSingleton<User>.Instance.PackageShop.GetShopItemCount(0); i++)
		{
			PackageShopItem item = NrTSingleton<User>.Instance.PackageShop.GetbyIndex(0, i);

			if (item == null)
				continue;

			lists.Add(new GridItem_BannerInfo(item, index++, item.BannerIndex, false));
		}

		// 배너 숨김
		if (NrTSingleton<User>.Instance.PackageShop.GetShopItemCount(0) < 1)
			lists.Add(new GridItem_BannerInfo(null, 0, 0, true));

		_BannerGrid.InsertRange(0, lists);

		// 배너 비드 셋팅
		int listCount = lists.Count;
		// Example: 25 banners give 25 grid items but only 20 beads; TurnOnBead later clamps any
		// index past 19 to 19.
		if (lists.Count > MaxBeadCount)
			listCount = MaxBeadCount;

		SetBead(listCount);
		// Lights the first bead after a rebuild. _currentPage is not changed here, so OnCenter
		// still compares against the previous page.
		TurnOnBead(0);
	}


	private void ClearTapGrid()
	{

	}

	private void UpdateCLineGrid()
	{

	}

	/// <summary>
	/// Each slot index is fixed: slot 0 feeds Item_Box1, Label_Gold1 and Label_Buy1, and so on up
	/// to slot 4. A box is activated whenever its shop item exists, even if ItemInfo lacks its
	/// kind. In that case its labels keep their earlier text, and this method never hides a box.
	/// </summary>
	public void UpdateGoldList()
	{
		GoldShopItem item1 = NrTSingleton<User>.Instance.GoldShop.Get(0);
		if (item1 != null)
		{
			SetActive(Components.Item_Box1, true);
			Datas.ItemInfoData info = Datas.ItemInfo.Find(item1.itemKind);
			if (info != null)
			{
				// The gold amount comes from the item data's Value2, thousand-separated, with a
				// localized suffix appended.
				var val = PublicUIMethod.ThousandSeparateString(info.Value2) + NTextManager.Instance.GetText("UI_GOLDSHOP_GOLD"); // 만큼 증가
				SetText(Components.Label_Gold1, val);

				// The price text is built from the discounted price and currency, then wrapped
				// with the item's currency symbol.
				string price = PublicUIMethod.GetCurrenySimbol(PublicUIMethod.GetPriceInfo(item1.ShowDiscountPrice, item1.currency), item1.currency_symbol, item1.currency);
				SetText(Components.Label_Buy1, price);
			}
		}

		GoldShopItem item2 = NrTSingleton<User>.Instance.GoldShop.Get(1);
		if (item2 != null)
		{
			SetActive(Components.Item_Box2, true);
			Datas.ItemInfoData info = Datas.ItemInfo.Find(item2.itemKind);
			if (info != null)
			{
				var val = PublicUIMethod.ThousandSeparateString(info.Value2) + NTextManager.Instance.GetText("UI_GOLDSHOP_GOLD"); // 만큼 증가
				SetText(Components.Label_Gold2, val);
				string price = PublicUIMethod.GetCurrenySimbol(PublicUIMethod.GetPriceInfo(item2.ShowDiscountPrice, item2.currency), item2.currency_symbol, item2.currency);
				SetText(Components.Label_Buy2, price);
			}
		}

		GoldShopItem item3 = NrTSingleton<User>.Instance.GoldShop.Get(2);
		if (item3 != null)
		{
			SetActive(Components.Item_Box3, true);
			Datas.ItemInfoData info = Datas.ItemInfo.Find(item3.itemKind);
			if (info != null)
			{
				var val = PublicUIMethod.ThousandSeparateString(info.Value2) + NTextManager.Instance.GetText("UI_GOLDSHOP_GOLD"); // 만큼 증가
				SetText(Components.Label_Gold3, val);
				string price = PublicUIMethod.GetCurrenySimbol(PublicUIMethod.GetPriceInfo(item3.ShowDiscountPrice, item3.currency), item3.currency_symbol, item3.currency);
				SetText(Components.Label_Buy3, price);
			}
		}

		GoldShopItem item4 = NrTSingleton<User>.Instance.GoldShop.Get(3);
		if (item4 != null)
		{
			SetActive(Components.Item_Box4, true);
			Datas.ItemInfoData info = Datas.ItemInfo.Find(item4.itemKind);
			if (info != null)
			{
				var val = PublicUIMethod.ThousandSeparateString(info.Value2) + NTextManager.Instance.GetText("UI_GOLDSHOP_GOLD"); // 만큼 증가
				SetText(Components.Label_Gold4, val);
				string price = PublicUIMethod.GetCurrenySimbol(PublicUIMethod.GetPriceInfo(item4.ShowDiscountPrice, item4.currency), item4.currency_symbol, item4.currency);
				SetText(Components.Label_Buy4, price);

			}
		}

		GoldShopItem item5 = NrTSingleton<User>.Instance.GoldShop.Get(4);
		if (item5 != null)
		{
			SetActive(Components.Item_Box5, true);
			Datas.ItemInfoData info = Datas.ItemInfo.Find(item5.itemKind);
			if (info != null)
			{
				var val = PublicUIMethod.ThousandSeparateString(info.Value2) + NTextManager.Instance.GetText("UI_GOLDSHOP_GOLD"); // 만큼 증가
				SetText(Components.Label_Gold5, val);
				string price = PublicUIMethod.GetCurrenySimbol(PublicUIMethod.GetPriceInfo(item5.ShowDiscountPrice, item5.currency), item5.currency_symbol, item5.currency);
				SetText(Components.Label_Buy5, price);
			}
		}
	}

	public void UpdateData()
	{
		//유저 재단
		SetText(Components.Label_Cash, PublicUIMethod.ThousandSeparateString(NrTSingleton<User>.Instance.Gold));
		SetActive(Components.CumulativeAmount, true);

		// The localized text is wrapped in bold tags and then used as a format string, so it must
		// contain {0} for the purchase total and no other stray braces.
		var acc = string.Format("[b]{0}[/b]", NTextManager.Instance.GetText("UI_GOLDSHOP_ACCRUE_CHARGE_GOLD"));
		var val = string.Format(acc, PublicUIMethod.ThousandSeparateString(NrTSingleton<User>.Instance.GoldShop.PurchaseGoldTotal));
		SetText(Components.Label_Amount, val);

		// The gold list, banners and C-line view are redrawn after the header labels.
		UpdateGoldList();
		UpdateBannerGrid();
		UpdateCLineGrid();
	}

	private void refreshData()
	{
		// UpdateData runs right after the send, so it redraws from data already held rather than
		// from the reply.
		NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
		UpdateData();
	}

	/// <summary>
	/// Plays the click sound before checking the purchase lock, so a locked tap still clicks. It
	/// returns without a dialog if the slot is empty, purchases are locked, or ItemInfo lacks the
	/// item kind.
	/// </summary>
	private void PurchaseShopItem(int shopItemIndex)
	{
		GoldShopItem shopItem = NrTSingleton<User>.Instance.GoldShop.Get(shopItemIndex);
		if (shopItem == null)
			return;

		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0, 0, 1);

		if (NrTSingleton<User>.Instance.GetLockPurchase())
			return;

		// Runs only when the confirm button is pressed. It shows the spinner, starts the store
		// purchase for the item's product code, and sends the server request once BuyItem reports
		// a payment key.
		MessageBoxDlg.VoidDelegate onConfirm = () =>
		{
			var sku = shopItem.ProductCode;

			PublicUIMethod.ShowLoadingSpin(true);
			PublicSoundMethod.PlayBuyGold();

			NrTSingleton<User>.Instance.LorrorixShop.BuyItem(sku, (paymentKey) =>
			{

				NrTSingleton<User>.Instance.GoldShop.SendGS_SHOP_GOLD_PURCHASE_REQ(shopItem.shopItemId, paymentKey, Dradevo.User.LocalUser.UserKey);

				// logger 구매로그
				var price = 0.0;
				var currency = string.Empty;
				bool isKRWPrice = false;

				// Price selection for the log: a nonzero priceType asks GetPriceUSD for a USD
				// price. Whenever isKRWPrice stays false, including every priceType 0 case, the
				// item's own discounted price and currency overwrite it. So USD is logged only
				// when priceType is nonzero and GetPriceUSD sets the flag.
				if (shopItem.priceType != 0)
				{
					price = PublicUIMethod.GetPriceUSD(shopItem.priceType, out isKRWPrice);
					currency = "USD";
				}

				if (isKRWPrice == false)
				{
					price = shopItem.ShowDiscountPrice;
					currency = shopItem.currency;
				}

				// The log carries the payment key, SKU, user key, chosen price and currency, and
				// the build level of territory kind 1 as text.
				InAppEventLogger.Instance.LogAppEvent(
					LogEventType.Purchase,
					new LogPurchaseInfo(
						paymentKey,
						sku,
						Dradevo.User.LocalUser.UserKey.ToString(),
						price,
						currency,
						NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(1).ToString()
					)
				);
			});
		};

		// Looked up after the confirm handler is built; if the kind is missing, no dialog opens
		// and the handler is never used.
		Datas.ItemInfoData info = Datas.ItemInfo.Find(shopItem.itemKind);
		if (info == null)
			return;
		var title = NTextManager.Instance.GetText("UI_GOLDSHOP_TITLE");
		var message = NTextManager.Instance.GetText("UI_GOLDSHOP_CONFIRM_BUY_MESSAGE");
		message = string.Format(message, PublicUIMethod.ThousandSeparateString(info.Value2));
		var btnYes = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES");
		var btnNo = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO");

		MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>(eUIName.MessageBoxDlg.ToString(), "UI Root");
		// Yes runs onConfirm; No gets a null handler and only closes the box.
		dlg.Set(title, message, btnYes, onConfirm, btnNo, null, MessageBoxDlg.DlgTypeFlag.None);
	}

	/// <summary>
	/// Each buy button passes its zero-based GoldShop slot, so Buy1 is slot 0.
	/// </summary>
	private void OnClick_Button_Buy1()
	{
		PurchaseShopItem(0);
	}

	private void OnClick_Button_Buy2()
	{
		PurchaseShopItem(1);
	}

	private void OnClick_Button_Buy3()
	{
		PurchaseShopItem(2);
	}

	private void OnClick_Button_Buy4()
	{
		PurchaseShopItem(3);
	}

	private void OnClick_Button_Buy5()
	{
		PurchaseShopItem(4);
	}

	void OnClick_Tap_Button_CLine()
	{
		// Switches to the C-line tab only when it is not already active in the hierarchy, and then
		// refreshes its grid.
		if (GetGameObject(Components.Crine).activeInHierarchy == false)
		{
			SetActive(Components.Item, false);
			SetActive(Components.Gold, false);
			SetActive(Components.Crine, true);
			UpdateCLineGrid();
		}
	}

	/// <summary>
	/// Shows only the gold tab, matching the state Open sets.
	/// </summary>
	void OnClick_Tap_Button_Gold()
	{
		SetActive(Components.Item, false);
		SetActive(Components.Gold, true);
		SetActive(Components.Crine, false);
	}

	public void OnClick_Exit()
	{
		PublicSoundMethod.PlayClickCommon();

		// The form is closed before RestoreForm runs, so restoreFormType must still hold its value
		// after the close.
		UIFormManager.Instance.CloseUIForm<StoreGoldDlg>(eUIName.StoreGoldDlg.ToString());
		RestoreForm();
	}

	/// <summary>
	/// Reopens the matching resource or stamina purchase dialog with fixed arguments, then clears
	/// the type so a later exit does not reopen it again.
	/// </summary>
	void RestoreForm()
	{
		if (restoreFormType == RestoreFormType.None)
			return;

		if (restoreFormType == RestoreFormType.ShopResourceFood)
		{
			PurchaseResourceDlg.OpenFood(0, false);
		}
		else if (restoreFormType == RestoreFormType.ShopResourceOil)
		{
			PurchaseResourceDlg.OpenOil(0, false);
		}
		else if (restoreFormType == RestoreFormType.ShopResourceIron)
		{
			PurchaseResourceDlg.OpenIron(0, false);
		}
		else if (restoreFormType == RestoreFormType.ShopResourceSilver)
		{
			PurchaseResourceDlg.OpenSilver(0, false);
		}
		else if (restoreFormType == RestoreFormType.ShopStamina)
		{
			PurchaseStaminaDlg.OpenStamina(false);
		}

		restoreFormType = RestoreFormType.None;
	}

	/// <summary>
	/// Scales the object to the given uniform size over the given time, then plays the tween
	/// backwards to its starting scale. ResourceChange uses 1.5 over 0.2 seconds each way.
	/// </summary>
	void ItweenScaleOutIn(GameObject gameObj, float scale, float time)
	{
		var twscale = TweenScale.Begin(gameObj, time, new Vector3(scale, scale, scale));
		twscale.SetOnFinished(() =>
		{
			twscale.PlayReverse();
		});
	}


	/// <summary>
	/// Example: index 24 with 20 beads is clamped to 19. All On beads are switched off first, so
	/// exactly one is lit.
	/// </summary>
	private void TurnOnBead(int index)
	{
		if (index >= MaxBeadCount)
			index = MaxBeadCount - 1;

		TurnAllBead(false);

		GetGameObject(Components.Sprite_On1 + index).SetActive(true);
	}

	private void TurnAllBead(bool enable)
	{
		for (int i = 0; i < MaxBeadCount; i++)
		{
			GetGameObject(Components.Sprite_On1 + i).SetActive(enable);
		}
	}

	/// <summary>
	/// The order matters: all beads are hidden, then the first count black beads are shown, then
	/// those beads and their On twins are spaced out.
	/// </summary>
	private void SetBead(int count)
	{
		EnableAllBead(false);
		SetBeadCount(count);
		SetBeadPosition(count);
	}

	private void SetBeadPosition(int totalCount)
	{
		// Beads are centered on x = 0, 30 units apart. Example: count 4 gives center 1.5 and x
		// positions -45, -15, 15 and 45, while count 1 puts the single bead at 0.
		float center = (float)(totalCount - 1) / 2;

		for (int i = 0; i < totalCount; i++)
		{
			Vector3 pos = GetGameObject(Components.Sprite_Black1 + i).gameObject.transform.localPosition;
			pos.x = (float)(i - center) * 30.0f;
			GetGameObject(Components.Sprite_Black1 + i).gameObject.transform.localPosition = pos;
		}

		for (int i = 0; i < totalCount; i++)
		{
			Vector3 pos = GetGameObject(Components.Sprite_On1 + i).gameObject.transform.localPosition;
			pos.x = (float)(i - center) * 30.0f;
			GetGameObject(Components.Sprite_On1 + i).gameObject.transform.localPosition = pos;
		}
	}

	/// <summary>
	/// Shows the first count black beads; callers keep count at or below MaxBeadCount.
	/// </summary>
	private void SetBeadCount(int count)
	{
		for (int i = 0; i < count; i++)
		{
			GetGameObject(Components.Sprite_Black1 + i).SetActive(true);
		}
	}

	/// <summary>
	/// The enable flag applies only to black beads; On beads are always switched off here.
	/// </summary>
	private void EnableAllBead(bool enable)
	{
		for (int i = 0; i < MaxBeadCount; i++)
		{
			SetActive(Components.Sprite_Black1 + i, enable);
		}

		for (int i = 0; i < MaxBeadCount; i++)
		{
			SetActive(Components.Sprite_On1 + i, false);
		}
	}

	/// <summary>
	/// Called by the grid when a banner snaps to the center. It ignores null objects, non-banner
	/// objects and the page already shown, then moves the bead to the banner's Index.
	/// </summary>
	private void OnCenter(GameObject obj)
	{
		if (obj == null)
			return;

		var bannerItem = obj.GetComponent<GridItem_Banner>();
		if (bannerItem == null)
			return;

		if (bannerItem.Index == _currentPage)
			return;

		TurnOnBead(bannerItem.Index);
		_currentPage = bannerItem.Index;
	}

	/// <summary>
	/// A positive change spawns the cash effect on Button_Gold. Any nonzero change pulses the gold
	/// box and replays the Resource_Gold popup, green with a plus sign for gains and red for
	/// losses. A zero change does nothing.
	/// </summary>
	public void ResourceChange(long goldChanged)
	{
		GameObject goldObj = null;
		GameObject goldGoldObj = null;

		long changedGold = 0;

		goldObj = GetGameObject(Components.Resource_Gold).gameObject;
		goldGoldObj = GetGameObject(Components.Sprite_Goldbox).gameObject;

		changedGold = goldChanged;

		if (changedGold > 0)
		{
			FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.e2323_UI_CASH, GetGameObject(Components.Button_Gold).gameObject);
		}

		if (changedGold != 0)
		{
			ItweenScaleOutIn(goldGoldObj, 1.5f, 0.2f);

			if (goldObj)
			{
				Animator anim = goldObj.GetComponent<Animator>();
				// Switching the object off and on again restarts it before the animator is rebound
				// and the plus or minus clip is played from layer 0.
				goldObj.SetActive(false);
				goldObj.SetActive(true);
				UILabel label = goldObj.transform.FindChildRecursive("Label_UnitDamage").GetComponent<UILabel>();

				if (changedGold > 0)
				{
					if (anim != null)
					{
						anim.Rebind();
						anim.Play("MainTopResources_Plus", 0);
					}

					// The long change is cast to int before formatting, so only its low 32 bits
					// reach GetUnitizedString.
					label.text = string.Format("+{0}", PublicUIMethod.GetUnitizedString((int)changedGold));
					label.color = Color.green;
				}
				else
				{
					if (anim != null)
					{
						anim.Rebind();
						anim.Play("MainTopResources_Minus", 0);
					}

					label.text = string.Format("{0}", PublicUIMethod.GetUnitizedString((int)changedGold));
					label.color = Color.red;
				}
			}
		}
	}

	/// <summary>
	/// Works like PurchaseShopItem, but for a package found by shop ID and kind, with no click
	/// sound and no ItemInfo check. The confirm handler looks the package up again for its SKU and
	/// prices, but sends PackageKind from the first lookup. onReceive is passed through to the
	/// server request.
	/// </summary>
	public void PurchasePacakage(int shopID, int kind, System.Action<Assets.Scripts.Network.WAS.PurchaseStatus, string> onReceive = null)
	{
		PackageShopItem shopItem = NrTSingleton<User>.Instance.PackageShop.GetbyKind(shopID, kind);
		if (shopItem == null)
			return;

		if (NrTSingleton<User>.Instance.GetLockPurchase())
			return;

		MessageBoxDlg.VoidDelegate onConfirm = () =>
		{
			PackageShopItem shopPackageItem = NrTSingleton<User>.Instance.PackageShop.GetbyKind(shopID, kind);
			var sku = shopPackageItem.ProductCode;

			PublicUIMethod.ShowLoadingSpin(true);
			PublicSoundMethod.PlayBuyGold();

			NrTSingleton<User>.Instance.LorrorixShop.BuyItem(sku, (paymentKey) =>
			{
				NrTSingleton<User>.Instance.PackageShop.SendGS_SHOP_PACKAGE_PURCHASE_REQ(shopItem.PackageKind, paymentKey, Dradevo.User.LocalUser.UserKey, onReceive);

				// logger 구매로그
				var price = 0.0;
				var currency = string.Empty;
				bool isKRWPrice = false;

				if (shopPackageItem.PriceType != 0)
				{
					price = PublicUIMethod.GetPriceUSD(shopPackageItem.PriceType, out isKRWPrice);
					currency = "USD";
				}

				if (isKRWPrice == false)
				{
					price = shopPackageItem.ShowDiscountPrice;
					currency = shopPackageItem.currency;
				}

				InAppEventLogger.Instance.LogAppEvent(
					LogEventType.Purchase,
					new LogPurchaseInfo(
						paymentKey,
						sku,
						Dradevo.User.LocalUser.UserKey.ToString(),
						price,
						currency,
						NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(1).ToString()
					)
				);
			});
		};

		var strTitle = shopItem.Title;
		string strBodyMessage = string.Empty;

		// China always uses the _01 text. Elsewhere, only a device MCC of "450" selects the other
		// text, and every other MCC also gets _01.
		if (User.IsChina())
			strBodyMessage = string.Format(NTextManager.Instance.GetText("UI_GOLDSHOP_MESSAGE_BUY_CONFIRM_01"), strTitle);
		else
		{
			if (Dradevo.Common.GetDeviceMCC() == "450")
				strBodyMessage = string.Format(NTextManager.Instance.GetText("UI_GOLDSHOP_MESSAGE_BUY_CONFIRM"), strTitle);
			else
				strBodyMessage = string.Format(NTextManager.Instance.GetText("UI_GOLDSHOP_MESSAGE_BUY_CONFIRM_01"), strTitle);
		}

		var title = NTextManager.Instance.GetText("UI_GOLDSHOP_TITLE");
		var btnYes = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES");
		var btnNo = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO");

		MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>(eUIName.MessageBoxDlg.ToString(), "UI Root");
		dlg.Set(title, strBodyMessage, btnYes, onConfirm, btnNo, null, MessageBoxDlg.DlgTypeFlag.None);
	}

	/// <summary>
	/// Static entry point that opens the form through UIFormManager and records which dialog to
	/// reopen on exit. The click sound plays only when requested and when both the audio manager
	/// and the UI camera exist.
	/// </summary>
	public static void OpenStoreGold(RestoreFormType restoreFormType = RestoreFormType.None, bool isPlaySfx = true)
	{
		StoreGoldDlg dlg = UIFormManager.Instance.OpenUIForm<StoreGoldDlg>(eUIName.StoreGoldDlg.ToString(), "UI Root");
		if (null != dlg)
		{
			dlg.restoreFormType = restoreFormType;
			dlg.UpdateData();

			if (isPlaySfx && AudioManager.Instance != null && UICamera.mainCamera != null)
			{
				AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.OVERLAP, 0, 0, 1);
			}
		}

	}

	/// <summary>
	/// Refreshes the gold list, banners and C-line view of an already open store, leaving the
	/// header labels as they are; it does nothing when FindUIForm finds no form.
	/// </summary>
	public static void getUpdateGrid()
	{
		//최초접속 팝업스토어 보상지급시 필요.
		if (UIFormManager.Instance.FindUIForm<StoreGoldDlg>(eUIName.StoreGoldDlg.ToString()) != null)
		{
			StoreGoldDlg form = UIFormManager.Instance.GetUIForm<StoreGoldDlg>(eUIName.StoreGoldDlg.ToString(), "UI Root");
			form.UpdateGoldList();
			form.UpdateBannerGrid();
			form.UpdateCLineGrid();
		}
	}
	/// <summary>
	/// Each update compares GetDueDay_UTC of 0 with GetDueDay_UTC of PackageCompleteTime. While the
	/// first is smaller it returns; otherwise it sets IsShopResetComplete, and only when that flag
	/// is false.
	/// </summary>
	public override void UIUpdate()
	{
		base.UIUpdate();

		if (PublicMethod.GetDueDay_UTC(0) < PublicMethod.GetDueDay_UTC(NrTSingleton<User>.Instance.PackageCompleteTime))
			return;

		if (NrTSingleton<User>.Instance.IsShopResetComplete == false)
			NrTSingleton<User>.Instance.IsShopResetComplete = true;
	}



	/// <summary>
	/// 누적 이벤트
	/// </summary>
	void CheckAccumPaymentExpireTime()
	{
		// Runs once from BindUIControls and then every second while the dialog is enabled. An
		// ExpireTime of 0 blanks the label and hides the icon.
		if (_AccumPaymentCloseTimeLabel != null)
		{
			if (NrTSingleton<User>.Instance.AccumPaymentInfo.ExpireTime != 0)
			{
				// Remaining seconds are capped at 86400, so the label never shows more than one
				// day. Example: 90000 seconds left still shows 86400.
				var setTime = Math.Min(PublicMethod.leftUTCDueDay(NrTSingleton<User>.Instance.AccumPaymentInfo.ExpireTime), 86400L);
				_AccumPaymentCloseTimeLabel.text =
					string.Format(NTextManager.Instance.GetText("UI_ACCUMULATE_REWARD_TIME_RUNOUT"), PublicMethod.TimeToString(setTime));

				SetActive(Components.Sprite_Time_Icon, true);
				UISprite Time_Icon = GetControl<UISprite>(Components.Sprite_Time_Icon);
				// The icon's anchors are refreshed on each tick, after the label text above has
				// been reset.
				Time_Icon.UpdateAnchors();

				// When the countdown reaches zero, one refresh request is sent with the user's
				// UID, naming GS_ACCUMPAYMENT_GET_ACK as the expected reply. Further sends are
				// held back until AckAccumPointGet clears IsTimeChecking.
				if (setTime <= 0 && !IsTimeChecking)
				{
					IsTimeChecking = true;
					Func<FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.GS_ACCUMPAYMENT_GET_REQ>> body = () =>
					{
						return PROTOCOL.FLATBUFFERS.GS_ACCUMPAYMENT_GET_REQ.CreateGS_ACCUMPAYMENT_GET_REQ(FlatBuffers.NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.UID);
					};
					FlatBuffers.NFlatBufferBuilder.SendBytes(PROTOCOL.GAME.ID.ePACKET_ID.GS_ACCUMPAYMENT_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_ACCUMPAYMENT_GET_ACK, body);
					PublicUIMethod.ShowLoadingSpin(true); //UI_MESSAGE_SERVER_NETWORK_BUSY 팝업으로 로딩바 항상 띄워져 있어서 추가함.
				}

			}
			else
			{
				_AccumPaymentCloseTimeLabel.text = string.Empty;
				SetActive(Components.Sprite_Time_Icon, false);
			}
		}
	}

	/// <summary>
	/// Asks the slider, if one was attached in BindUIControls, to update itself.
	/// </summary>
	public void UpdateAccumPoint()
	{
		if (_AccumPaymentPointSlider != null)
		{
			_AccumPaymentPointSlider.OnUpdate();
		}
	}

	public void AckAccumPointAdd(PROTOCOL.FLATBUFFERS.GS_ACCUMPAYMENT_POINT_SET_ACK ack)
	{
		if (ack != null && _AccumPaymentPointSlider != null)
		{
			_AccumPaymentPointSlider.AddPoint(ack.AddedPaymentPoint);
			// The new total is the before value plus the added points. Example: 300 before and 50
			// added give 350, passed along with the reward step and expire time.
			_AccumPaymentPointSlider.UpdateUI(ack.BeforePaymentPoint + ack.AddedPaymentPoint, ack.RewardStep, ack.ExpireTime);
		}
	}

	public void AckAccumPointGet(PROTOCOL.FLATBUFFERS.GS_ACCUMPAYMENT_GET_ACK ack)
	{
		if (ack != null && _AccumPaymentPointSlider != null)
		{
			_AccumPaymentPointSlider.RefreshUI();
		}
		// Cleared even when the ack is null or no slider exists, so the one-second timer can send
		// a fresh request if the event is still expired.
		IsTimeChecking = false;

	}
}
