/*
 * Shows the player's gold and stamina and lists buyable items in a scrolling grid, in one of two
 * modes chosen by STATE. One mode lists stamina potions, the other change items whose Value1
 * matches ItemKind. OpenStamina and OpenItme open the form, set the mode and call UpdateData,
 * which writes the labels and rebuilds the grid through the matching builder. Each builder merges
 * shop entries with inventory items, keeps one entry per Kind and sorts by Value2. Init acquires a
 * gold box effect that CloseProcess releases, and ChangeGold plays a gold-spend animation.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ScrollGrid;
using Datas;
using Vector3 = UnityEngine.Vector3;

public class PurchaseStaminaDlg : UIForm 
{
	public const string DLG_NAME = "PurchaseStaminaDlg";
	public enum Components
	{
		Label_Cash = 0,
		Button_Return,
		Tap_Button01,
		Tap_Button02,
		Tap_Button03,
		Tap_Button04,
		Button_Gold_00,
		Button_Tap01,
		Button_Tap02,
		Button_Tap03,
		Button_Tap04,
		Label_Total01,
		Label_Total02,
		Label_Total03,
		Label_Total04,
		ScrollView_Resource,
		Grid_Resourcelist,
		Sprite_Goldbox,
		Sprite_Icon01,
		Resource_Gold,
	}

	/// <summary>
	/// Selects which list UpdateData builds. STAMINA is the field's initial value, and OpenStamina
	/// also sets it explicitly.
	/// </summary>
	public enum STATE
	{
		STAMINA = 0,
		ITEM,
	}

	private STATE _state = STATE.STAMINA;
    private ScrollGrid.InfinityGrid _resourceGrid;

    private GameObject _goldBoxEffect;

	/// <summary>
	/// Matched against ItemInfoData.Value1 in ITEM mode. Init and CloseProcess reset it to 0, and
	/// OpenItme assigns it after opening the form and before UpdateData.
	/// </summary>
	private	int	_itemkind = 0;



    public PurchaseStaminaDlg()
    { }

	public STATE State
	{
		set { _state = value; }
		get { return _state; }
	}

	public int ItemKind
	{
		set { _itemkind = value; }
		get { return _itemkind; }
	}

    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();
        _resourceGrid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Resourcelist);
    }

    public override void BindUIEvents()
    {
        BindEvent<UIButton>(Components.Button_Return, OnClick_Exit);
		BindEvent<UIButton>(Components.Button_Gold_00, OnClick_GoldBox);
    }

    public override void Init()
    {
        base.Init();

        _resourceGrid._serializeInfo.item.name = "TestGridItem";
        _resourceGrid._serializeInfo.item.AddComponent<PurchaseStaminaGridItem>();
        _resourceGrid._serializeInfo.item.SetActive(false);
        List<System.Object> initDatas = new List<System.Object>();
        _resourceGrid.Init(initDatas, _resourceGrid._serializeInfo.item);

        // The null check keeps repeated Init calls from acquiring a second effect. CloseProcess
        // releases the effect and nulls the field, so the next Init acquires a new one.
        if (null == _goldBoxEffect)
        {
            _goldBoxEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.eKIND_UI_RESULT_CASH, GetControl<UISprite>(Components.Sprite_Goldbox).gameObject);
        }

		_itemkind = 0;
        // Builds with whatever mode _state holds at this point. OpenStamina and OpenItme call
        // UpdateData again after setting the mode.
        UpdateData();
    }

    public override void CloseProcess()
    {
        if (null != _goldBoxEffect)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.eKIND_UI_RESULT_CASH, _goldBoxEffect);
            _goldBoxEffect = null;
        }

        base.CloseProcess();

        // Rows are removed here so the next opening starts from an empty grid.
        _resourceGrid.RemoveRange(0, _resourceGrid._dataManager._TotalDataCount);

		_itemkind = 0;
    }

    /// <summary>
    /// Unity calls OnEnable each time the GameObject becomes active. The labels and list are then
    /// rebuilt using the mode and item kind still stored.
    /// </summary>
    void OnEnable()
    {
        UpdateData();
    }

    public void UpdateData()
    {
		SetText(Components.Label_Cash, PublicUIMethod.ThousandSeparateString((int)NrTSingleton<User>.Instance.Gold));

        string stamina = string.Empty;
		// Label_Total01 shows current and maximum stamina, for example 50 and 120 become "50/120".
		stamina = string.Format("{0}/{1}", PublicUIMethod.ThousandSeparateString(NrTSingleton<User>.Instance.LORD.GetStamina()),  
			PublicUIMethod.ThousandSeparateString(NrTSingleton<User>.Instance.LORD.GetMaxStamina()));

			// Both builders clear and refill the whole grid, so repeated UpdateData calls do not
			// accumulate rows.
			if (_state == STATE.ITEM) UpdateData_Items_item();
			else UpdateData_Items_stamina();
			SetText(Components.Label_Total01, stamina);
    }


	//------------------------------------------------------------------------------------------------------
	private void UpdateData_Items_stamina()
	{
		if (_resourceGrid == null)
		{
			return;
		}


		// Existing rows must go first, because the new list is inserted at index 0.
		_resourceGrid.RemoveRange(0, _resourceGrid._dataManager._TotalDataCount);

		List<System.Object> initDatas = new List<System.Object>();
		initDatas.Clear();


		// shopList records the Kinds already taken. An item that is sold in the shop and also held
		// in the inventory therefore gets one row.
		List<int> shopList = new List<int>();
		List<ItemInfoData> itemData = new List<ItemInfoData>();

		// 상점에서 팔고 있는 스테미너 아이템..
		for (int i = 0, count = ShopStaminaInfo.Length; i < count; ++i)
		{
			ShopStaminaInfoData data = ShopStaminaInfo.Get(i);

			ItemInfoData itinfoData = ItemInfo.Find(data.ItemKind);
			if (itinfoData == null)		continue;

			// Only USE_POTION items whose Value1 equals the STAMINA potion type qualify. Entries
			// with no ItemInfo record are skipped.
			if (itinfoData.Type == ITEM_TYPE.USE_POTION && 
				itinfoData.Value1 == (int)ITEM_USE_POTION_TYPE.STAMINA)
			{
				if (!shopList.Contains(itinfoData.Kind))
				{
					shopList.Add(itinfoData.Kind);
					itemData.Add(itinfoData);
				}
			}
		}

		// 가지고 있는 스테미너 아이템..
		List<Item> allItem = NrTSingleton<Inventory>.Instance.GetAllItem();
		// Inventory items pass the same filter, so stamina potions the player owns but the shop
		// does not list still get a row.
		foreach (Item invenitem in allItem)
		{
			ItemInfoData itinfoData = ItemInfo.Find(invenitem.kind);
			if (itinfoData == null)		continue;

			if (itinfoData.Type == ITEM_TYPE.USE_POTION && 
				itinfoData.Value1 == (int)ITEM_USE_POTION_TYPE.STAMINA)
			{
				if (!shopList.Contains(itinfoData.Kind))
				{
					shopList.Add(itinfoData.Kind);
					itemData.Add(itinfoData);
				}
			}
		}


		// Get the items in the right order.
		itemData.Sort(delegate (ItemInfoData x, ItemInfoData y) { return x.Value2.CompareTo(y.Value2) ; });


		// After the sort, rows run by ascending Value2, for example Value2 of 3, 1, 2 gives rows
		// 1, 2, 3. List.Sort is unstable, so entries with equal Value2 may come out in either
		// order.
		foreach (ItemInfoData itemInfo in itemData)
		{
			// Each row is built from the item Kind alone.
			PurchaseStaminaGridItemInfo item = new PurchaseStaminaGridItemInfo(itemInfo.Kind);
			initDatas.Add(item);
		}

		_resourceGrid.InsertRange(0, initDatas);
		_resourceGrid.MoveOnTarget(0, false);
	}


	//------------------------------------------------------------------------------------------------------
	void UpdateData_Items_item()
	{
		_resourceGrid.RemoveRange(0, _resourceGrid._dataManager._TotalDataCount);

		List<System.Object> initDatas = new List<System.Object>();
		initDatas.Clear();


		List<int> shopList = new List<int>();
		List<ItemInfoData> itemData = new List<ItemInfoData>();

		// 상점에서 팔고 있는 유니크 아이템 ( 모든 옵션 )
		for (int i = 0, count = ShopStaminaInfo.Length; i < count; ++i)
		{
			ShopStaminaInfoData data = ShopStaminaInfo.Get(i);

			ItemInfoData itinfoData = ItemInfo.Find(data.ItemKind);
			if (itinfoData == null)		continue;

			// ITEM mode keeps USE_ITEM entries of use type CHANGE_ITEM whose Value1 equals
			// ItemKind. For example, OpenItme(500) lists only change items with Value1 500.
			if (itinfoData.Type == ITEM_TYPE.USE_ITEM && 
				itinfoData.UseType == ITEM_USE_POTION_TYPE.CHANGE_ITEM && 
				itinfoData.Value1 == ItemKind)
			{
				if (!shopList.Contains(itinfoData.Kind))
				{
					shopList.Add(itinfoData.Kind);
					itemData.Add(itinfoData);
				}
			}
		}

		// 가지고 있는 유니크 아이템 ( 모든 옵션 )
		List<Item> allItem = NrTSingleton<Inventory>.Instance.GetAllItem();
		foreach (Item invenitem in allItem)
		{
			ItemInfoData itinfoData = ItemInfo.Find(invenitem.kind);
			if (itinfoData == null)		continue;

			if (itinfoData.Type == ITEM_TYPE.USE_ITEM && 
				itinfoData.UseType == ITEM_USE_POTION_TYPE.CHANGE_ITEM && 
				itinfoData.Value1 == ItemKind)
			{
				if (!shopList.Contains(itinfoData.Kind))
				{
					shopList.Add(itinfoData.Kind);
					itemData.Add(itinfoData);
				}
			}
		}


		// 오름차순으로 정렬..
		itemData.Sort(delegate (ItemInfoData x, ItemInfoData y) { return x.Value2.CompareTo(y.Value2) ; });


		foreach (ItemInfoData itemInfo in itemData)
		{
			PurchaseStaminaGridItemInfo item = new PurchaseStaminaGridItemInfo(itemInfo.Kind);
			initDatas.Add(item);
		}

		_resourceGrid.InsertRange(0, initDatas);
		_resourceGrid.MoveOnTarget(0, false);
	}






    void refreshData()
    {
        if (_resourceGrid == null) { return; }
        if (_resourceGrid._rollingObjManager == null) { return; }
        if (_resourceGrid._rollingObjManager.RollingObjList == null) { return; }

        UpdateData();
    }


    /// <summary>
    /// Only sends the gold shop list request, tagged with the GOLD_BUTTON entry route. No field or
    /// label of this form changes here.
    /// </summary>
    void OnClick_GoldBox()
    {
		NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
    }


	// 스테미너
    void OnClick_TabStamina()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        UpdateData();
    }

    void OnClick_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        // After closing, TradeCityLobbyDlg, if found, refreshes its resources so its stamina count
        // reflects purchases made here.
        UIFormManager.Instance.CloseUIForm<PurchaseStaminaDlg>("PurchaseStaminaDlg");

		// 스테미너 숫자 갱신.
		TradeCityLobbyDlg Dlg = UIFormManager.Instance.GetUIForm<TradeCityLobbyDlg>("TradeCityLobbyDlg", "UI Root");
		if( Dlg ) Dlg.UpdateResource();
    }

	/// <summary>
	/// isPlaySfx lets a caller open without the click sound. If OpenUIForm returns null, nothing
	/// else happens.
	/// </summary>
	public static void OpenStamina(bool isPlaySfx = true)
	{
		PurchaseStaminaDlg dlg = UIFormManager.Instance.OpenUIForm<PurchaseStaminaDlg>("PurchaseStaminaDlg", "UI Root", true);
		if (dlg != null)
		{
			dlg._state = PurchaseStaminaDlg.STATE.STAMINA;
			dlg.UpdateData();

			if(isPlaySfx)
				AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.OVERLAP);
		}
	}

	public static void OpenItme(int itemkind)
	{
		PurchaseStaminaDlg dlg = UIFormManager.Instance.OpenUIForm<PurchaseStaminaDlg>("PurchaseStaminaDlg", "UI Root", true);
		if (dlg != null)
		{
			// Mode and kind are set before UpdateData so the item builder filters by the new kind.
			dlg._state = PurchaseStaminaDlg.STATE.ITEM;
			dlg._itemkind = itemkind;

			dlg.UpdateData();
		}
	}




	//---------------------------------------------------------------------------------------------------------
	void ItweenScaleOutIn(GameObject gameObj, float scale, float time)
	{
		// Scales the object up over time seconds, then plays the tween in reverse when it
		// finishes. ChangeGold passes 1.5 and 0.2 to pulse the gold box.
		TweenScale twscale = TweenScale.Begin(gameObj, time, new Vector3(scale, scale, scale));
		twscale.SetOnFinished(() => 
		{
			twscale.PlayReverse();
		});
	}


	public void ChangeGold(long goldChanged)
	{
		GameObject resourceGold = null;
		GameObject goldSpriteBtn = null;

		long gold = 0;

		resourceGold = GetGameObject(Components.Resource_Gold).gameObject;
		goldSpriteBtn = GetGameObject(Components.Sprite_Goldbox).gameObject;
		
		gold = goldChanged;

		// A zero change does nothing. Any other amount pulses the gold box and shows the label
		// with a leading minus in red.
		if (gold != 0)
		{
			ItweenScaleOutIn(goldSpriteBtn, 1.5f, 0.2f);

			if (resourceGold)
			{
				Animator goldAnim = resourceGold.GetComponent<Animator>();
			
				// Turning the object off and on restarts it, and Rebind resets the Animator before
				// MainTopResources_Minus plays on layer 0.
				resourceGold.SetActive(false);
				resourceGold.SetActive(true);

				UILabel label = resourceGold.transform.FindChildRecursive("Label_UnitDamage").GetComponent<UILabel>();
			
				if (goldAnim != null)
				{
					goldAnim.Rebind();
					goldAnim.Play("MainTopResources_Minus", 0);
				}

				label.text = string.Format("-{0}", PublicUIMethod.GetUnitizedString((int)gold));
				label.color = Color.red;
			}
		}
	}

}
