/*
 * Keeps a list of popup shop items with one entry per CASHPACK_KIND, finds the item that fits a
 * trigger type and its values, opens the matching store dialog and runs the purchase flow.
 * ShowPopupShop needs the user's shop inventory query to be finished; if it is not, it shows a
 * loading spinner, requests the shop info and calls itself again from the callback. A shown item
 * may be registered for a rolling event or kept as the item behind the main UI shop button.
 * PurchasePopup asks for confirmation and buys through the store; on success OnReceivePurchase
 * closes the dialog, clears that shared state and drops items that can no longer be bought.
 */
using UnityEngine;
using System.Collections.Generic;
using ValtaNix;
using System;
using System.Linq;
using Welmeza;
using PROTOCOL.GAME;
using Assets.Scripts.Network.WAS;

public class PopupShop
{
    //! 일회성 팝업들을 미리 선언하고 스크립트 타입을 리스트에 담아 생성한다.
    public enum POPUP_SHOP_TYPE
    {
        NONE,
        BUILD_UPGRADE_POPUP,            // 건설 업그레이드(50-23)
        REVENGE_POPUP,                  // 복수하기(18-24)
        ARMADA_KEY_POPUP,               // 함대 발진 키(18-54)
        CASTLE_LEVEL_UP_POPUP,          // 성 레벨업(12-12)
        TERRITORY_STAGE_COME_POPUP,     // 전장 레벨 광고(60-18)
    }

    /// <summary>
    /// Item reachable through the main UI shop button. ShowPopupShop sets it for items with
    /// isSupportMainUI, and any successful purchase clears it and disables the button.
    /// </summary>
    private PopupShopItem mainUIShopItem;

    /// <summary>
    /// Time from PublicMethod.GetDueDay_UTC(0), recorded when a dialog open is logged.
    /// SendGS_PAYMENT_LOG_REQ uses it as the default p2 and to work out the elapsed p4.
    /// </summary>
    public long InShopTime = 0;

    // 로그용 진입 경로
    public long InRoute = 0;

    public PopupShop()
    {
    }

    private List<PopupShopItem> shopInfo = new List<PopupShopItem>();

    /// <summary>
    /// Items by trigger type that were shown while tied to a rolling event; an entry is removed
    /// when that event ends or the item is bought.
    /// </summary>
    private Dictionary<POPUP_SHOP_TYPE, PopupShopItem> shopItemRollingRegister = new Dictionary<POPUP_SHOP_TYPE, PopupShopItem>();

    /// <summary>
    /// Reservation flags by type, set by SerReservePopupShop and used up one at a time by
    /// ShowPopupShop when isCheckReserve is true.
    /// </summary>
    private Dictionary<POPUP_SHOP_TYPE, bool> reservePopup = new Dictionary<POPUP_SHOP_TYPE, bool>();

    #region Base
    public int GetShopItemCount()
    {
        return shopInfo.Count;
    }

    public PopupShopItem GetMainUIShopItem()
    {
        return mainUIShopItem;
    }

    public void Clear()
    {
        shopInfo.Clear();
        shopItemRollingRegister.Clear();
        reservePopup.Clear();
        mainUIShopItem = null;
    }

    /// <summary>
    /// Items whose IS_ENABLED is not 1 are ignored. An item whose CASHPACK_KIND is already stored
    /// replaces that entry in place, so the list keeps its order.
    /// </summary>
    public void Add(PopupShopItem item)
    {
        if (item.Info.IS_ENABLED != 1)
            return;

        PopupShopItem saveItem = shopInfo.Find(i => { return i.Info.CASHPACK_KIND == item.Info.CASHPACK_KIND; });
        
        if (saveItem == null)
        {
            shopInfo.Add(item);
        }
        else
        {
            for(int index = 0; index < shopInfo.Count; index++)
            {
                if (shopInfo[index].Info.CASHPACK_KIND == saveItem.Info.CASHPACK_KIND)
                    shopInfo[index] = item;
            }
        }
    }

    public PopupShopItem GetbyIndex(int index)
    {
        // An out-of-range index gives null rather than an exception.
        if (index < 0) return null;
        if (shopInfo.Count <= index) return null;

        return shopInfo[index];
    }

    //! 3-20 리스트 인덱스
    public int GetIndex(int kind)
    {
        // Both a negative kind and a kind that is not found return 0, so a result of 0 cannot tell
        // a miss from the first entry.
        if (kind < 0) return 0;

        for (int i = 0; i < shopInfo.Count; i++)
        {
            if (shopInfo[i].Info.CASHPACK_KIND == kind)
                return i;
        }

        return 0;
    }

    //! shopId 짱 박힌거 1라운드 리스트의 0번째 리턴
    public PopupShopItem GetFirstObjectbyShopId()
    {
        // Returns the earliest item still in the list, or null when the list is empty.
        if (shopInfo.Count > 0)
        {
            return shopInfo[0];
        }
        else
            return null;
    }

    //! 3-20 리스트 객체
    public PopupShopItem GetbyKind( int kind )
    {
        if (kind < 0) return null;
        if( shopInfo == null ) return null;

        for (int i = 0; i < shopInfo.Count; i++)
        {
            if (shopInfo[i].Info.CASHPACK_KIND == kind)
                return shopInfo[i];
        }
        
        return null;
    }

    //! 3-20 리스트 객체
    public PopupShopItem GetbyProductCode( string productCode )
    {
        if( shopInfo == null ) return null;
        for( int i = 0; i < shopInfo.Count; i++ )
        {
            if (shopInfo[i].ProductCode == productCode)
                return shopInfo[i];
        }
        return null;
    }
    #endregion 

    #region ShopTypeFind
    //! 모상점 이벤트 지정 놀잇꺼리
    private PopupShop.POPUP_SHOP_TYPE GetShopTypeByRollingEventType(uint eventType)
    { 
        switch(eventType)
        {
            default:
                return POPUP_SHOP_TYPE.NONE;
        }
    }

    private PopupShopItem GetShopItemByRollingEventType(uint eventType)
    {
        POPUP_SHOP_TYPE shopType = GetShopTypeByRollingEventType(eventType);
        return GetShopItemByShopType(shopType);
    }

    public PopupShopItem GetShopItemByShopType(POPUP_SHOP_TYPE shopType)
    {
        // NONE never matches. For other types the first item with that shopType is returned,
        // without checking whether it can still be bought.
        if (shopType == POPUP_SHOP_TYPE.NONE) return null;
        for (int i = 0; i < shopInfo.Count; i++)
        {
            if ( shopInfo[i] != null && shopInfo[i].shopType == shopType)
                return shopInfo[i];
        }
        return null;
    }

    //! 3-20 리스트 객체
    /// <summary>
    /// 상점 검색 - 상점의 판매 타입과, 조건(value)를 받아옴. 아래의 case의 조건에 들어가는 value도 경우에 따라 다름.
    /// </summary>
    /// <param name="type">타입</param>
    /// <param name="value1">검색 조건1</param>
    /// <param name="value2">검색 조건2</param>
    /// <param name="value3">검색 조건3</param>
    /// <param name="value4">검색 조건4</param>
    /// <param name="value5">검색 조건5</param>
    /// <returns>조건에 해당하는 상점</returns>
    public PopupShopItem GetbyCondition(POPUP_SHOP_TYPE type, long value1 = 0, long value2 = 0, long value3 = 0, long value4 = 0, long value5 = 0)
    {
        // Scans in list order and returns the first item that has the given type, can still be
        // bought and passes that type's rule; returns null if none does.
        bool bRet = false;
        for (int i = 0; i < shopInfo.Count; i++)
        {
            // a3는 purchaseCheck가 없는 상점이 다수 존재한다.
            if (shopInfo[i] != null && shopInfo[i].shopType == type && shopInfo[i].IsAvailableForPurchase())
            {
                switch (type)
                {
                    case POPUP_SHOP_TYPE.BUILD_UPGRADE_POPUP: //! 건물 업그레이드 x레벨 까지
                        {
                            // Matches while the item's VALUE1 is below value1: VALUE1 10 matches
                            // value1 12 but not value1 10.
                            bRet = shopInfo[i].Info.VALUE1 < value1;
                            break;
                        }
                    case POPUP_SHOP_TYPE.REVENGE_POPUP: //! 복수하기
                        {
                            bRet = true;
                            break;
                        }
                    case POPUP_SHOP_TYPE.ARMADA_KEY_POPUP: //! 함대 발진 키 
                        {
                            bRet = true;
                            break;
                        }
                    case POPUP_SHOP_TYPE.CASTLE_LEVEL_UP_POPUP: //! 성 레벨업 시
                        {
                            // One match among the first four values is enough; value5 is not
                            // compared.
                            bRet = ((shopInfo[i].Info.VALUE1 == value1) || (shopInfo[i].Info.VALUE2 == value2) || (shopInfo[i].Info.VALUE3 == value3) || (shopInfo[i].Info.VALUE4 == value4));
                            break;
                        }
                    case POPUP_SHOP_TYPE.TERRITORY_STAGE_COME_POPUP: //! 전장 입장시
                        {
                            // Random.Range(0, 10000) yields 0 to 9999, so VALUE1 works as a chance
                            // out of 10000. VALUE1 2500 passes about a quarter of the time, and a
                            // fresh number is drawn for each candidate item.
                            int randomValueTemp = UnityEngine.Random.Range(0, 10000) % (10000);
                            bRet = (randomValueTemp < shopInfo[i].Info.VALUE1); // 값은 실제로 5칸이 다 넘어오나 상점에서 밸런스 1칸만 사용함. 이후 많아질경우 5칸 다 사용 가능. 이하 동문
                            break;
                        }
                    default:
                        {
                            // Any other type needs all five values to match exactly.
                            bRet = ((shopInfo[i].Info.VALUE1 == value1) && (shopInfo[i].Info.VALUE2 == value2) && (shopInfo[i].Info.VALUE3 == value3) && (shopInfo[i].Info.VALUE4 == value4) && (shopInfo[i].Info.VALUE5 == value5));
                            break;
                        }
                }

                if ( bRet )
                {
                    return shopInfo[i];
                }
            }
        }
        return null;
    }
    #endregion

    #region Show
    /// <summary>
    /// 판매 타입에 맞는 상점 팝업 Dialog를 가져옴.
    /// </summary>
    /// <param name="type">판매 타입 ex) BUILD_UPGRADE_POPUP, ARMADA_KEY_POPUP</param>
    /// <param name="isFind">true면 이미 생성된 Dialog만 찾음</param>
    public PopupStoreDlg GetShopDlg(POPUP_SHOP_TYPE type, bool isFind = false)
    {
        // With isFind true, only an already open dialog is looked up; with false, the dialog is
        // fetched or created under UI Root. NONE gives null. REVENGE_POPUP does return a dialog
        // here, but the type-based ShowPopupShop never opens it.
        PopupStoreDlg dlg = null;
        switch (type)
        {
            case POPUP_SHOP_TYPE.BUILD_UPGRADE_POPUP:
            case POPUP_SHOP_TYPE.REVENGE_POPUP:
            case POPUP_SHOP_TYPE.CASTLE_LEVEL_UP_POPUP:
            case POPUP_SHOP_TYPE.TERRITORY_STAGE_COME_POPUP:
                if (isFind)
                    dlg = UIFormManager.Instance.FindUIForm<PopupStore02Dlg>("PopupStore02Dlg");
                else
                    dlg = UIFormManager.Instance.GetUIForm<PopupStore02Dlg>("PopupStore02Dlg", "UI Root");
                break;
            case POPUP_SHOP_TYPE.ARMADA_KEY_POPUP:
                if (isFind)
                    dlg = UIFormManager.Instance.FindUIForm<PopupStore01Dlg>("PopupStore01Dlg");
                else
                    dlg = UIFormManager.Instance.GetUIForm<PopupStore01Dlg>("PopupStore01Dlg", "UI Root");
                break;

            default:
                break;
        }

        return dlg;
    }

    /// <summary>
    /// Returns true once an item has passed every check, even if no dialog ends up opening. Returns
    /// false if the inventory query is pending (the retry then runs later and its result is
    /// dropped), no item matches, AppearTime blocks it, its rolling event type is already included,
    /// a needed reservation is missing, or it is already the main UI item.
    /// </summary>
    public bool ShowPopupShop(POPUP_SHOP_TYPE type, long value1 = 0, long value2 = 0, long value3 = 0, long value4 = 0, long value5 = 0, bool isCheckReserve = false)
    {
        //! RequestShopPopupInfoSet에 예외처리 완료함.
        if (NrTSingleton<User>.Instance.ShopStatus != DradevoShopStatus.eDradevoShopQueryInventory)
        {
            PublicUIMethod.ShowLoadingSpin(true);
            NrTSingleton<User>.Instance.LorrorixShop.GetJoplyShopInfo(() =>
            {
                ShowPopupShop(type, value1, value2, value3, value4, value5, isCheckReserve);
            });

            return false;
        }

        PopupShopItem item = GetbyCondition(type, value1, value2, value3, value4, value5);
        if (item == null) return false;

        // A positive leftUTCDueDay for AppearTime keeps the popup from showing.
        if (PublicMethod.leftUTCDueDay(item.AppearTime) > 0) return false;

        if (item.rollingEventType != 0 && NrTSingleton<User>.Instance.purchaseEventRollingInfo.IsIncludeType(item.rollingEventType)) return false;

        // With isCheckReserve set, the popup shows only if this type was reserved. The flag is
        // removed here, so one reservation allows one show.
        if (isCheckReserve)
        {
            if (reservePopup.ContainsKey(type) == true)
            {
                if (reservePopup[type] == true)
                {
                    reservePopup.Remove(type);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        // A rolling-event item is registered by type and marked as the current one-time event.
        // Otherwise a main-UI item is kept for the bottom button, which is enabled here only on
        // TerritoryStage.
        if (item.rollingEventType != 0)
        {
            shopItemRollingRegister[type] = item;
            NrTSingleton<User>.Instance.purchaseEventRollingInfo.AddOneTimeEventType(item.rollingEventType);
            NrTSingleton<User>.Instance.purchaseEventRollingInfo.SetCurrentEventType(item.rollingEventType, true);
        }
        else if (item.isSupportMainUI)
        {
            // If the same kind is already the main UI item, the method returns false before any
            // dialog opens.
            if (mainUIShopItem != null && mainUIShopItem.Info.CASHPACK_KIND == item.Info.CASHPACK_KIND)  return false;

            mainUIShopItem = item;
            if (GameMain.Instance.mainStage.Equals("TerritoryStage"))
            {
                MainBottomDlg md = UIFormManager.Instance.FindUIForm<MainBottomDlg>("MainBottomDlg");
                if (md != null)
                {
                    md.GetBottomBmPopupShop().SetTryEnable(true);
                }
            }
        }

        PopupStoreDlg dlg = GetShopDlg(type);
        if (dlg != null && type != POPUP_SHOP_TYPE.REVENGE_POPUP)
        {
            dlg.SetShopItem(item);
            dlg.Open();
            // Route 0 marks an open through this trigger path, while ShowPopupShop(item) logs
            // route 1. The log also carries the shop type, the current time and the kind.
            SendGS_PAYMENT_LOG_INSHOP_REQ(0, (int)item.shopType, PublicMethod.GetDueDay_UTC(0), item.Info.CASHPACK_KIND);
        }
        
        // Items with a SHOW_COOLTIME report their appearance with false; a successful purchase
        // reports the same kind with true.
        if (item.Info.SHOW_COOLTIME > 0)
            HttpRequest.Instance.RequestShopPopupAppearSet(item.Info.CASHPACK_KIND, false);

        return true;
    }

    public void ShowRollingRegisterPopupShop(uint eventType)
    {
        PopupShopItem item = GetShopItemByRollingEventType(eventType);
        // Shows the item only while it is still registered from an earlier rolling-event show.
        if (shopItemRollingRegister.ContainsKey(item.shopType))
            ShowPopupShop(item);
    }

    public void ShowRollingPopupShop(uint eventType)
    {
        PopupShopItem item = GetShopItemByRollingEventType(eventType);
        ShowPopupShop(item);
    }

    public void ShowMainUIPopupShop()
    {
        ShowPopupShop(mainUIShopItem);
    }

    /// <summary>
    /// 상점 팝업 보여줌
    /// </summary>
    /// <param name="item">상점 상품</param>
    public void ShowPopupShop(PopupShopItem item)
    {
        // Skips the type, value, reservation and cooldown checks of the other overload; the only
        // requirement is that the item can still be bought.
        if (item == null) return;

        //! 만료 및 구매횟수 감소랑 스위치문에 Visible 넣음.
        if ( item.IsAvailableForPurchase() == false)
            return;

        PopupStoreDlg dlg = GetShopDlg(item.shopType);
        if (dlg != null)
        {
            dlg.SetShopItem(item);
            dlg.Open();
            SendGS_PAYMENT_LOG_INSHOP_REQ(1, (int)item.shopType, PublicMethod.GetDueDay_UTC(0), item.Info.CASHPACK_KIND);
        }
    }

    #endregion
    /// <summary>
    /// Ends the rolling event of the item mapped to this event type by removing its one-time event
    /// and its registration; returns false when no item maps to the type.
    /// </summary>
    public bool OnPurchaseEventRollingEnd(uint eventType)
    {
        PopupShopItem item = GetShopItemByRollingEventType(eventType);
        if (item == null) return false;

        NrTSingleton<User>.Instance.purchaseEventRollingInfo.RemoveOneTimeEventType((User.PurchaseEventRollingInfo.EventType)eventType);
        shopItemRollingRegister.Remove(item.shopType);
        return true;
    }

    // 상점 팝업 정보 요청
    public void SendGS_SHOP_POPUP_LIST_GET_REQ()
    {
        HttpRequest.Instance.RequestShopPopupInfo();
    }

	//8-12 상점 구매 요청
	public void SendGS_SHOP_POPUP_PURCHASE_REQ(int shopItemId, string paymentKey, int userKey, Action<PurchaseStatus, string> onReceive = null)
	{
		//! was 쪽의 판매타입 로그 처리 위해서 상품코드 동봉. shopItemId로 밖에 검색이 안되어 이렇게 처리함. 
		LorrorixShopInfo joyplShop = NrTSingleton<User>.Instance.LorrorixShop.GetbyKind(shopItemId);
		// The product code comes from the LorrorixShop entry of the same kind; without such an
		// entry the request goes out with a null code.
		if( joyplShop == null )
			HttpRequest.Instance.RequestShopPurchase(null, paymentKey, false, onReceive);
		else
			HttpRequest.Instance.RequestShopPurchase(joyplShop.ProductCode, paymentKey, false, onReceive);
		// The payment key is recorded through AddRestorePaymentKey once the request has been sent.
		LorrorixShop.AddRestorePaymentKey(paymentKey);
    }

	//! 팝업을 통해 구매 요청.
    public void PurchasePopup(PopupShopItem shopItem)
    {
		if (shopItem == null)
		{
			return;
		}

		// 상점 구매 플래그 걸려있을 때는 호출하지 않고 리턴한다.
		if(NrTSingleton<User>.Instance.GetLockPurchase())
		{
			// While the user's purchase lock is set, no confirmation is shown.
			return;
		}

		// Runs only after the user confirms in the message box. It starts the store purchase and,
		// once a payment key comes back, sends the purchase request with OnReceivePurchase as the
		// reply handler and logs the purchase event.
		MessageBoxDlg.VoidDelegate _okCancel = () =>
		{
			string productCode = shopItem.ProductCode;
			PublicUIMethod.ShowLoadingSpin(true);
			
			PublicSoundMethod.PlayBuyGold();

			NrTSingleton<User>.Instance.LorrorixShop.BuyItem(productCode, (paymentKey) =>
			{
				SendGS_SHOP_POPUP_PURCHASE_REQ(shopItem.Info.CASHPACK_KIND, paymentKey, Dradevo.User.LocalUser.UserKey, (status,productId) =>
				{
					OnReceivePurchase(status,productId);
				});

				/// @InApp Revision Start
				double price = 0;
				String currency = string.Empty;
				bool isFixed = false;

				// A nonzero PRICE_TYPE gives a USD price, but unless GetPriceUSD reports it as
				// fixed, the item's discounted price and currency replace it. For example,
				// PRICE_TYPE 0 always logs ShowDiscountPrice with the item's currency.
				if (shopItem.Info.PRICE_TYPE != 0)
				{
					price = PublicUIMethod.GetPriceUSD(shopItem.Info.PRICE_TYPE, out isFixed);
					currency = "USD";
				}

				if (isFixed == false)
				{
					price = shopItem.ShowDiscountPrice;
					currency = shopItem.currency;
				}

				// InApp 결제 Event 로깅을 위한 이벤트 로깅 정보 공유
				InAppEventLogger.Instance.LogAppEvent(LogEventType.Purchase,
					new LogPurchaseInfo(paymentKey, productCode,
						Dradevo.User.LocalUser.UserKey.ToString(), price, currency,
						NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(1).ToString()
					) { }
				);
				/// @InApp Revision End
			});
		};

		// Device MCC "450" uses the UI_GOLDSHOP_MESSAGE_BUY_CONFIRM text; China and every other
		// case use the _01 text.
		string message = string.Empty;
		if (User.IsChina())
			message = string.Format( NTextManager.Instance.GetText("UI_GOLDSHOP_MESSAGE_BUY_CONFIRM_01") , (NTextManager.Instance.GetText(shopItem.Info.PACKAGE_TILTE))) ;
		else if (Dradevo.Common.GetDeviceMCC() == "450")
            message = string.Format(NTextManager.Instance.GetText("UI_GOLDSHOP_MESSAGE_BUY_CONFIRM"), (NTextManager.Instance.GetText(shopItem.Info.PACKAGE_TILTE)));
        else 
			message = string.Format(NTextManager.Instance.GetText("UI_GOLDSHOP_MESSAGE_BUY_CONFIRM_01"), (NTextManager.Instance.GetText(shopItem.Info.PACKAGE_TILTE)));

		string title = NTextManager.Instance.GetText("UI_GOLDSHOP_TITLE");
		string ok_Text = NTextManager.Instance.GetText("UI_COMMON_BUY");
		MessageBoxDlg messagBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
		messagBox.SetPurchasePopup(title, message,
			ok_Text, _okCancel, string.Empty);
    }

	//! 상품 구매 후 각 팝업 별 처리하는게 여기야! 잘 떨어져 나가있어! 
    private void OnReceivePurchase( PurchaseStatus purchaseStatus , string productId)
    {
		// The item is found by the product id in the reply. All follow-up work happens only on
		// eSuccess; any other status does nothing.
		PopupShopItem item = GetbyProductCode(productId);
		//! 판매 완료됨
		if (purchaseStatus == PurchaseStatus.eSuccess)
        {
			//! 로컬에 팝업 노출 쿨타임 기록
			HttpRequest.Instance.RequestShopPopupAppearSet(item.Info.CASHPACK_KIND, true);

			// The store dialog for the item's type is closed, and any rolling-event state for the
			// item is cleared so it is no longer registered.
			PopupStoreDlg dlg = GetShopDlg(item.shopType);
			if (dlg != null)
				dlg.Close();

			if ( item.rollingEventType != 0 )
				NrTSingleton<User>.Instance.purchaseEventRollingInfo.RemoveOneTimeEventType(item.rollingEventType);

			if (item.rollingEventType != 0)
				shopItemRollingRegister.Remove(item.shopType);

			//! 로그 보내자!
			if (item != null)
				SendGS_PAYMENT_LOG_REQ(50308, -1, (int)item.shopType, -1, item.Info.CASHPACK_KIND, PublicMethod.GetDueDay_UTC(0));

			//! 팝업 노출이 아닌 메인 UI 상에 서포트하는 상점 버튼을 누르면 값이 들어가는데, 메인 UI에서 상점 누르면 넣으면 BM 문제가 생김!
			if (mainUIShopItem != null)
			{
				// Cleared after every successful purchase, not only when the bought item is the
				// main UI item.
				mainUIShopItem = null;
				MainBottomDlg md = UIFormManager.Instance.FindUIForm<MainBottomDlg>("MainBottomDlg");
				if (md != null)
				{
					md.GetBottomBmPopupShop().SetTryEnable(false);
				}
			}

			//! 팝업별 후속 처리
			switch (item.shopType)
            {
				// ARMADA_KEY_POPUP also refreshes the resource data of an open MainItemPopupDlg;
				// other types need no extra step.
				case POPUP_SHOP_TYPE.ARMADA_KEY_POPUP: //! 팝업마다 처리방식이 다름
				{
					MainItemPopupDlg itemPopup = UIFormManager.Instance.FindUIForm<MainItemPopupDlg>("MainItemPopupDlg");
					if (itemPopup != null)
						itemPopup.UpdateResourceData();
				}
				break;
				default:
				break;
            }

			// The purchase is applied to the item before the availability check, so a single-sale
			// item, or one that reached its limit, leaves shopInfo right away.
			item.Purchase(); //! 선 판매 후 결제
			
			//! 1회 판매 상점이거나 소지 허용개수를 넘을 경우 배열에서 삭제. 상점 리스트는 업데이트를 따로 받는게 없고
			//! 상점마다 판매 체크를 별도로 넣어줬음. 밑의 인벤토리 처리도 그렇고.
			if (item.IsAvailableForPurchase() == false)
				shopInfo.Remove(item);

			return;
		}
	}

    //! 예약 상점 팝업 True
    public void SerReservePopupShop(POPUP_SHOP_TYPE type)
    {
        // Reserves a type so the next ShowPopupShop call with isCheckReserve can show it once.
        reservePopup[type] = true;
    }

    #region log
    /// <summary>
    /// Sends a payment log with reason 50307 and remembers p2 as InShopTime and p0 as InRoute,
    /// which later purchase logs reuse.
    /// </summary>
    public void SendGS_PAYMENT_LOG_INSHOP_REQ(long p0 = 0, long p1 = 0, long p2 = 0, long p3 = 0, long p4 = 0, long p5 = 0, long p6 = 0, long p7 = 0)
    {
        InShopTime = p2;
        InRoute = p0;
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_PAYMENT_LOG_REQ>((PROTOCOL.GAME.ID.ePACKET_ID)994, (PROTOCOL.GAME.ID.ePACKET_ID)995,
        () => PROTOCOL.FLATBUFFERS.GS_PAYMENT_LOG_REQ.CreateGS_PAYMENT_LOG_REQ(FlatBuffers.NFlatBufferBuilder.FBB, 50307, p0, p1, p2, p3, p4, p5, p6, p7));
    }

    /// <summary>
    /// A -1 argument falls back to a default: p0 becomes InRoute, p2 becomes InShopTime and p4
    /// becomes the time elapsed since InShopTime. For example, InShopTime 1000 and a current time
    /// of 1060 give p4 = 60. The purchase log passes -1 only for p0 and p2.
    /// </summary>
    public void SendGS_PAYMENT_LOG_REQ(int reason, long p0 = -1, long p1 = 0, long p2 = -1, long p3 = 0, long p4 = -1, long p5 = 0, long p6 = 0, long p7 = 0)
    {
        if (p2 == -1)
            p2 = InShopTime;

        if (p4 == -1)
            p4 = PublicMethod.GetDueDay_UTC(0) - InShopTime;

        if (p0 == -1)
            p0 = InRoute;

        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_PAYMENT_LOG_REQ>((PROTOCOL.GAME.ID.ePACKET_ID)994, (PROTOCOL.GAME.ID.ePACKET_ID)995,
        () => PROTOCOL.FLATBUFFERS.GS_PAYMENT_LOG_REQ.CreateGS_PAYMENT_LOG_REQ(FlatBuffers.NFlatBufferBuilder.FBB, reason, p0, p1, p2, p3, p4, p5, p6, p7));
    }
    #endregion
} //! class PopupShop
