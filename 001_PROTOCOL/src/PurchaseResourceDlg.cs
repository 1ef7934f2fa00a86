/*
 * Shows a resource-purchase form with four tabs (food, iron, oil, silver), each listing the items
 * of the matching kind that can be bought or are held. The static Open* entry points store the
 * needed amounts on the User singleton, open the form, and call SetState, which empties the
 * infinite grid and refills it through AddItems. While the form is enabled, User resource changes
 * refresh the labels and animate gold, and inventory changes set a flag. UIUpdate consumes that
 * flag and refreshes only the affected row, or rebuilds the list. Close runs the registered
 * callbacks once, and Close_End releases the gold-box effect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PurchaseResourceDlg : UIForm
{
	// control 선언
	public enum Components
	{
		Label_Cash,
		Button_Return,
		
		Tap_Button01,
		Tap_Button02,
		Tap_Button03,
		Tap_Button04,
		
		Button_Tap01,
		Button_Tap02,
		Button_Tap03,
		Button_Tap04,
		
		Sprite_Hide01,
		Sprite_Hide02,
		Sprite_Hide03,
		Sprite_Hide04,
		
		Label_Total01,
		Label_Total02,
		Label_Total03,
		Label_Total04,

		ScrollView_Resource,
		Grid_Resourcelist,

		Resource_Gold,
		Sprite_Goldbox,
		Button_GoldShop,
	}

	/// <summary>
	/// Fetched in BindUIControls. Init, SetState, CloseProcess, UpdateGridData and refreshData all
	/// read it.
	/// </summary>
	private ScrollGrid.InfinityGrid _resourceGrid;
	/// <summary>
	/// Acquired on the first Open and released in Close_End. A null value means no effect is held,
	/// so reopening does not acquire a second one.
	/// </summary>
	private GameObject	_goldBoxEffect;

	/// <summary>
	/// Multicast delegate built up by AddCloseCallback. Close invokes it once and then clears it.
	/// </summary>
	private Action		_closeCallBack;

	/// <summary>
	/// The tab currently shown. refreshData rebuilds the list for this value, and it starts on
	/// food.
	/// </summary>
	public DEFINE.GameDefine.eRESOURCE_TYPE	_state = DEFINE.GameDefine.eRESOURCE_TYPE.FOODRESOURCE;

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();

		_resourceGrid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Resourcelist);
	}
	
	public override void BindUIEvents()
	{
		BindEvent<UIButton>(Components.Button_Return, OnClick_Exit);
		BindEvent<UIButton>(Components.Tap_Button01, OnClick_TabFood);
		BindEvent<UIButton>(Components.Tap_Button02, OnClick_TabIron);
		BindEvent<UIButton>(Components.Tap_Button03, OnClick_TabOil);
		BindEvent<UIButton>(Components.Tap_Button04, OnClick_TabSilver);
		BindEvent<UIButton>(Components.Button_GoldShop, OnClick_Button_Gold);
	}

	public override void Init()
	{
		base.Init();

		// The template row gets the PurchaseResourceGridItem component that UpdateGridData later
		// reads back with GetComponent. The template is kept inactive, and the grid starts with an
		// empty data list; rows arrive only from AddItems.
		_resourceGrid._serializeInfo.item.name = "TestGridItem";
		_resourceGrid._serializeInfo.item.AddComponent<PurchaseResourceGridItem>();
		_resourceGrid._serializeInfo.item.SetActive(false);

		var list = new List<object>();

		_resourceGrid.Init(list, _resourceGrid._serializeInfo.item);

		// Fills the labels. refreshData rebuilds the current tab only if the grid's rolling list
		// already exists.
		UpdateData();
	}

	public override void Open()
	{
		if (UIFormManager.IsPrevUIFormOpen(this))
			IsPlayTweenOpenClose = ePlayTween.SkipTween;

		base.Open();

		// The effect is parented to the gold-box sprite and kept across Open calls until Close_End
		// gives it back.
		if (null == _goldBoxEffect)
			_goldBoxEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_innercircle_city, GetControl<UISprite>(Components.Sprite_Goldbox).gameObject);
	}

	public override void CloseProcess()
	{
		base.CloseProcess();

		// Empties the grid so a reopened form does not keep old rows. SetState also clears the
		// grid before it refills it.
		_resourceGrid.RemoveRange(0, _resourceGrid._dataManager._TotalDataCount);
	}

	public override void Close()
	{
		if (UIFormManager.IsPrevUIFormOpen(this))
			IsPlayTweenOpenClose = ePlayTween.SkipTween;

		// The callbacks run before base.Close and are then dropped, so callbacks added by one Open
		// call fire at most once.
		if (null != _closeCallBack)
		{
			_closeCallBack();
			_closeCallBack = null;
		}
		// base close
		base.Close();
	}

	public override void Close_End()
	{
	if (null != _goldBoxEffect)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_innercircle_city, _goldBoxEffect);
			_goldBoxEffect = null;
		}

		base.Close_End();

		PublicUIMethod.CheckShowMainUI(this);
	}

	void OnEnable()
	{
		// These subscriptions must stay paired with the removals in OnDisable; otherwise the
		// singletons keep calling a disabled dialog.
		NrTSingleton<User>.Instance.onChangeResource.Add(OnChangeUserResource);
		NrTSingleton<Inventory>.Instance.onUpateItem += Inventory_onUpateItem;

		// UseItemKind keeps the last item kind recorded by Inventory_onUpateItem. Zero means none
		// has been recorded yet, so a re-enable only refreshes a row once an inventory event has
		// arrived.
		if (0 != UseItemKind)
			UpdateGridData();
	}

	void OnDisable()
	{
		NrTSingleton<User>.Instance.onChangeResource.Remove(OnChangeUserResource);
		NrTSingleton<Inventory>.Instance.onUpateItem -= Inventory_onUpateItem;
	}

	/// <summary>
	/// Only GOLD plays the change animation, but any resource type refreshes all the labels.
	/// </summary>
	void OnChangeUserResource(DEFINE.GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
	{
		switch (resourceType)
		{
		case DEFINE.GameDefine.eRESOURCE_TYPE.GOLD:
			ResourceChange(changedValue);
			break;
		}

		SetResourceText();
	}
	
	private void Inventory_onUpateItem( int itemKind, int itemNum )
	{
		// Records the event only while the form is active. The refresh itself waits for the next
		// UIUpdate, and if several events arrive first, only the last item kind is kept.
		if (isActiveAndEnabled)
		{
			_isUpdatedInventory = true;
			UseItemKind = itemKind;
		}
	}

	int UseItemKind = 0;
	bool _isUpdatedInventory;

	public override void UIUpdate()
	{
		base.UIUpdate();

		if (_isUpdatedInventory)
		{
			_isUpdatedInventory = false;

			UpdateGridData();
		}
	}
		
	/// <summary>
	/// Scales to the given size over the given time, then plays the same tween backward to the
	/// starting scale. For example, 1.5 and 0.2 grows the object to 1.5x in 0.2 s and then shrinks
	/// it back.
	/// </summary>
	private void ItweenScaleOutIn(GameObject gameObj, float scale, float time)
	{
		TweenScale twscale = TweenScale.Begin(gameObj, time, new Vector3(scale, scale, scale));
		twscale.SetOnFinished(() =>
		{
			twscale.PlayReverse();
		});
	}

	/// <summary>
	/// Gold-change feedback. Zero does nothing. A positive value also spawns a plus effect on the
	/// gold shop button. Any non-zero value pulses the gold box and replays the floating label.
	/// </summary>
	public void ResourceChange(long goldChanged)
	{
		GameObject resin_obj = null;
		GameObject boxBg = null;

		long goldValue = 0;

		resin_obj = GetGameObject(Components.Resource_Gold).gameObject;
		boxBg = GetGameObject(Components.Sprite_Goldbox).gameObject;

		goldValue = goldChanged;

		if (goldValue > 0)
			FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_UI_ResourcePlus, GetGameObject(Components.Button_GoldShop).gameObject);

		if (goldValue != 0)
		{
			ItweenScaleOutIn(boxBg, 1.5f, 0.2f);

			if (resin_obj)
			{
				Animator animator = resin_obj.GetComponent<Animator>();
				// Deactivating and then reactivating the object restarts it, and Rebind resets the
				// Animator, so the chosen clip plays from the start even during a previous
				// animation.
				resin_obj.SetActive(false);
				resin_obj.SetActive(true);

				UILabel labelDamage = resin_obj.transform.FindChildRecursive("Label_UnitDamage").GetComponent<UILabel>();

				if (goldValue > 0)
				{
					if (animator != null)
					{
						animator.Rebind();
						animator.Play("MainTopResources_Plus");
					}

					// For example, goldChanged 1500 gives "+" followed by GetUnitizedString(1500)
					// in green. Negative values get no prefix and are shown in red.
					labelDamage.text = string.Format("+{0}", PublicUIMethod.GetUnitizedString((long)(int)goldValue));
					labelDamage.color = Color.green;
				}
				else
				{
					if (animator != null)
					{
						animator.Rebind();
						animator.Play("MainTopResources_Minus");
					}

					labelDamage.text = string.Format("{0}", PublicUIMethod.GetUnitizedString((long)(int)goldValue));
					labelDamage.color = Color.red;
				}
			}
		}
	}

	public void AddCloseCallback(Action closeCallBack)
	{
		_closeCallBack += closeCallBack;
	}

	/// <summary>
	/// Clears the grid and sets all four tabs to their hidden look, then reveals only the selected
	/// pair and loads its items. The number passed to AddItems, 1 to 4, is the value matched
	/// against ItemInfo.Value1. Any other enum value leaves every tab hidden and the grid empty.
	/// </summary>
	public void SetState(DEFINE.GameDefine.eRESOURCE_TYPE i_state)
	{
		_resourceGrid.RemoveRange(0, _resourceGrid._dataManager._TotalDataCount);

		SetActive(Components.Button_Tap01, false);
		SetActive(Components.Button_Tap02, false);
		SetActive(Components.Button_Tap03, false);
		SetActive(Components.Button_Tap04, false);

		SetActive(Components.Sprite_Hide01, true);
		SetActive(Components.Sprite_Hide02, true);
		SetActive(Components.Sprite_Hide03, true);
		SetActive(Components.Sprite_Hide04, true);

		_state = i_state;

		switch (_state)
		{
		case DEFINE.GameDefine.eRESOURCE_TYPE.FOODRESOURCE:
			SetActive(Components.Button_Tap01, true);
			SetActive(Components.Sprite_Hide01, false);
			AddItems(1);
			break;

		case DEFINE.GameDefine.eRESOURCE_TYPE.IRONRESOURCE:
			SetActive(Components.Button_Tap02, true);
			SetActive(Components.Sprite_Hide02, false);
			AddItems(2);
			break;

		case DEFINE.GameDefine.eRESOURCE_TYPE.OILRESOURCE:
			SetActive(Components.Button_Tap03, true);
			SetActive(Components.Sprite_Hide03, false);
			AddItems(3);
			break;

		case DEFINE.GameDefine.eRESOURCE_TYPE.SILVERRESOURCE:
			SetActive(Components.Button_Tap04, true);
			SetActive(Components.Sprite_Hide04, false);
			AddItems(4);
			break;
		}
	}

	/// <summary>
	/// Sorts ascending by Value2. List.Sort is not stable, so items with equal Value2 may come out
	/// in any order.
	/// </summary>
	Comparison<Datas.ItemInfoData> _ComparisonItemRank = delegate(Datas.ItemInfoData x, Datas.ItemInfoData y)
	{
		return x.Value2.CompareTo(y.Value2);
	};

	/// <summary>
	/// First collects the shop-table items of Type 1 whose Value1 equals itemKind, keeping only
	/// those whose RequireDepotLevel is at most the castle level. Then it adds held inventory items
	/// of the same filter with no level check. ItemSortList removes duplicates by Kind, so an item
	/// that is both sold and held appears once.
	/// </summary>
	void AddItems(int itemKind)
	{
		var list = new List<object>();
		
		list.Clear();

		var ItemSortList = new List<int>();
		var DataList = new List<Datas.ItemInfoData>();

		for (int i = 0, max = Datas.ShopResourceInfo.Length; i < max; ++i)
		{
			Datas.ShopResourceInfoData ShopResourceinfo = Datas.ShopResourceInfo.Get(i);

			Datas.ItemInfoData item_info = Datas.ItemInfo.Find(ShopResourceinfo.ItemKind);

			if (item_info == null)
				continue;

			if (item_info.Type == 1 && item_info.Value1 == itemKind)
			{
				if (ShopResourceinfo.RequireDepotLevel <= NrTSingleton<Territory>.Instance.GetCastleLevel())
				{
					if (!ItemSortList.Contains(item_info.Kind))
					{
						ItemSortList.Add(item_info.Kind);
						DataList.Add(item_info);
					}
				}
			}
		}

		List<Item> itemList = NrTSingleton<Inventory>.Instance.GetAllItem();
		
		foreach (var item in itemList)
		{
			Datas.ItemInfoData ItemInfo = Datas.ItemInfo.Find(item.kind);

			if (ItemInfo == null)
				continue;

			if (ItemInfo.Type == 1 && ItemInfo.Value1 == itemKind)
			{
				if (!ItemSortList.Contains(ItemInfo.Kind))
				{
					ItemSortList.Add(ItemInfo.Kind);
					DataList.Add(ItemInfo);
				}
			}
		}

		DataList.Sort(_ComparisonItemRank);

		foreach (var data in DataList)
			list.Add(new PurchaseResourceGridItemInfo(data.Kind));

		// The grid was emptied by SetState, so inserting at index 0 makes this the whole list.
		// ResetPosition then scrolls the view back to its start.
		_resourceGrid.InsertRange(0, list);

		var spr = GetControl<UIScrollViewEx>(Components.ScrollView_Resource);

		spr.ResetPosition();
	}

	/// <summary>
	/// Shows gold with thousands separators. For each resource, a zero need shows just the stock.
	/// Otherwise it shows stock, a line break and "/ need", with the stock's colour tag chosen by
	/// whether stock is below need. For example, Food 800 with NeedFood 1000 takes the below-need
	/// tag.
	/// </summary>
	public void SetResourceText()
	{
		SetText(Components.Label_Cash, PublicUIMethod.ThousandSeparateString((int)NrTSingleton<User>.Instance.Gold));

		// Shared by the four blocks, but each block assigns it before use, so no colour carries
		// over between them.
		string ColorString = string.Empty;

		if (NrTSingleton<User>.Instance.NeedFood == 0)
			SetText(Components.Label_Total01, PublicUIMethod.GetUnitizedString((long)(int)NrTSingleton<User>.Instance.Food));
		else
		{
			if (NrTSingleton<User>.Instance.Food < NrTSingleton<User>.Instance.NeedFood)
				ColorString = "[E14F4F]";
			else
				ColorString = "[FFFFFF]";

			SetText(Components.Label_Total01, ColorString + PublicUIMethod.GetUnitizedString((long)(int)NrTSingleton<User>.Instance.Food) + "[-]\n/ [828A99]" + PublicUIMethod.GetUnitizedString((long)(int)NrTSingleton<User>.Instance.NeedFood));
		}

		if (NrTSingleton<User>.Instance.NeedIron == 0)
			SetText(Components.Label_Total02, PublicUIMethod.GetUnitizedString((long)(int)NrTSingleton<User>.Instance.Iron));
		else
		{
			if (NrTSingleton<User>.Instance.Iron < NrTSingleton<User>.Instance.NeedIron)
				ColorString = "[E14F4F]";
			else
				ColorString = "[FFFFFF]";

			SetText(Components.Label_Total02, ColorString + PublicUIMethod.GetUnitizedString((long)(int)NrTSingleton<User>.Instance.Iron) + "[-]\n/ [828A99]" + PublicUIMethod.GetUnitizedString((long)(int)NrTSingleton<User>.Instance.NeedIron));
		}

		if (NrTSingleton<User>.Instance.NeedOil == 0)
			SetText(Components.Label_Total03, PublicUIMethod.GetUnitizedString((long)(int)NrTSingleton<User>.Instance.Oil));
		else
		{
			if (NrTSingleton<User>.Instance.Oil < NrTSingleton<User>.Instance.NeedOil)
				ColorString = "[E14F4F]";
			else
				ColorString = "[FFFFFF]";

			SetText(Components.Label_Total03, ColorString + PublicUIMethod.GetUnitizedString((long)(int)NrTSingleton<User>.Instance.Oil) + "[-]\n/ [828A99]" + PublicUIMethod.GetUnitizedString((long)(int)NrTSingleton<User>.Instance.NeedOil));
		}

		if (NrTSingleton<User>.Instance.NeedSilver == 0)
			SetText(Components.Label_Total04, PublicUIMethod.GetUnitizedString((long)(int)NrTSingleton<User>.Instance.Silver));
		else
		{
			if (NrTSingleton<User>.Instance.Silver < NrTSingleton<User>.Instance.NeedSilver)
				ColorString = "[E14F4F]";
			else
				ColorString = "[FFFFFF]";

			SetText(Components.Label_Total04, ColorString + PublicUIMethod.GetUnitizedString((long)(int)NrTSingleton<User>.Instance.Silver) + "[-]\n/ [828A99]" + PublicUIMethod.GetUnitizedString((long)(int)NrTSingleton<User>.Instance.NeedSilver));
		}
	}

	public void UpdateData()
	{
		SetResourceText();

		refreshData();
	}
	
	/// <summary>
	/// Refreshes the labels, then looks for the first row whose itemKind equals UseItemKind. It
	/// stops if there is no such row, or if the row is not bound to a visible grid item. Otherwise
	/// it updates that data, then finds the rolling object showing the same kind and redraws it.
	/// </summary>
	public void UpdateGridData()
	{
		SetResourceText();

		PurchaseResourceGridItemInfo info = null;

		for (int i = 0; i < _resourceGrid._dataManager._TotalDataCount; ++i)
		{
			if (_resourceGrid._dataManager._TotalDataList[i] == null)
				continue;

			PurchaseResourceGridItemInfo listInfo = _resourceGrid._dataManager._TotalDataList[i] as PurchaseResourceGridItemInfo;

			if (listInfo == null)
				continue;

			if (listInfo.itemKind == UseItemKind)
			{
				info = listInfo;
				break;
			}
		}

		if (info == null)
			return;

		if (info != null)
		{
			if (null == info.gridItem)
				return;

			if (info.gridItem.GetInfinityGridItemInfo() == null)
				return;

			info.Update();

			for (int i = 0; i < _resourceGrid._rollingObjManager.RollingObjList.Count; ++i)
			{
				if (_resourceGrid._rollingObjManager.RollingObjList[i] == null || null == _resourceGrid._rollingObjManager.RollingObjList[i]._obj)
					continue;
				
				PurchaseResourceGridItem infinity = _resourceGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<PurchaseResourceGridItem>();
				
				if (infinity == null || infinity.getInfo() == null)
					continue;

				if (infinity.getInfo().itemKind == info.itemKind)
				{
					infinity.UpdateData();
					break;
				}
			}

			// Items missing from the shop table reach the list only through the inventory pass in
			// AddItems, so a full rebuild reapplies that filter.
			Datas.ShopResourceInfoData info_resource = Datas.ShopResourceInfo.Find(info.itemKind);

			if (info_resource == null) // 소멸가능한 아이템이 모두 사라졌을 때
				refreshData(); // 그리드를 갱신해준다
		}
	}

	/// <summary>
	/// Returns without rebuilding until the grid and its rolling list exist. Otherwise it re-runs
	/// SetState for the current tab, which clears and refills the list.
	/// </summary>
	void refreshData()
	{
		if (_resourceGrid == null)
			return;

		if (_resourceGrid._rollingObjManager == null)
			return;

		if (_resourceGrid._rollingObjManager.RollingObjList == null)
			return;
		
		SetState(_state);
	}

	void OnClick_TabFood()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		SetState(DEFINE.GameDefine.eRESOURCE_TYPE.FOODRESOURCE);
	}

	void OnClick_TabOil()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		SetState(DEFINE.GameDefine.eRESOURCE_TYPE.OILRESOURCE);
	}

	void OnClick_TabIron()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		SetState(DEFINE.GameDefine.eRESOURCE_TYPE.IRONRESOURCE);
	}
	
	void OnClick_TabSilver()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		SetState(DEFINE.GameDefine.eRESOURCE_TYPE.SILVERRESOURCE);
	}

	/// <summary>
	/// Requests the gold shop list, tagged with the gold-button entry route. No click sound is
	/// played here.
	/// </summary>
	void OnClick_Button_Gold()
	{
		NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
	}

	/// <summary>
	/// Closes this form by name, then asks TradeCityLobbyDlg, if one is found, to refresh its
	/// resource display.
	/// </summary>
	void OnClick_Exit()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		
		UIFormManager.Instance.CloseUIForm<PurchaseResourceDlg>("PurchaseResourceDlg");

		var dlg = UIFormManager.Instance.GetUIForm<TradeCityLobbyDlg>("TradeCityLobbyDlg", "UI Root");
		
		if (dlg)
			dlg.UpdateResource();
	}
	
	/// <summary>
	/// Forwards to the single-resource opener, which stores needResource for that type and zeroes
	/// the other three needs. Other enum values open nothing.
	/// </summary>
	public static void OpenPurchaseDlg(DEFINE.GameDefine.eRESOURCE_TYPE type, long needResource = 0, bool isPlaySfx = true, Action closeCallBack = null)
	{
		if (type == DEFINE.GameDefine.eRESOURCE_TYPE.FOODRESOURCE)
			OpenFood(needResource, isPlaySfx, closeCallBack);
		else if (type == DEFINE.GameDefine.eRESOURCE_TYPE.IRONRESOURCE)
			OpenIron(needResource, isPlaySfx, closeCallBack);
		else if (type == DEFINE.GameDefine.eRESOURCE_TYPE.OILRESOURCE)
			OpenOil(needResource, isPlaySfx, closeCallBack);
		else if (type == DEFINE.GameDefine.eRESOURCE_TYPE.SILVERRESOURCE)
			OpenSilver(needResource, isPlaySfx, closeCallBack);
	}

	/// <summary>
	/// The only opener that sets all four needs at once, so the labels can show several targets
	/// together. The needs live on the User singleton, where SetResourceText reads them.
	/// </summary>
	public static void OpenPurchaseResourceDlg (	DEFINE.GameDefine.eRESOURCE_TYPE resourceType,
													long needFood = 0, long needIron = 0, long needOil = 0, long needSilver = 0,
													bool isPlaySfx = true, Action closeCallBack = null )
	{
		MainBuildSelectDlg.CloseBuildingMenu();

		NrTSingleton<User>.Instance.NeedFood = needFood;
		NrTSingleton<User>.Instance.NeedIron = needIron;
		NrTSingleton<User>.Instance.NeedOil = needOil;
		NrTSingleton<User>.Instance.NeedSilver = needSilver;

		var dlg = UIFormManager.Instance.OpenUIForm<PurchaseResourceDlg>("PurchaseResourceDlg", "UI Root", true);

		if (dlg != null)
		{
			dlg.SetState(resourceType);
			dlg.AddCloseCallback(closeCallBack);

			// A click sound plays either way: an overlapping UI click when isPlaySfx is true,
			// otherwise the forced common click.
			if (isPlaySfx)
				AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.OVERLAP, 0f, 0f, 1f);
			else
				PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		}
	}

	/// <summary>
	/// The other needs are zeroed so a target from an earlier opening does not stay on their
	/// labels.
	/// </summary>
	public static void OpenFood (long needFood = 0, bool isPlaySfx = true, Action closeCallBack = null)
	{
		MainBuildSelectDlg.CloseBuildingMenu();

		NrTSingleton<User>.Instance.NeedFood = needFood;
		NrTSingleton<User>.Instance.NeedIron = 0;
		NrTSingleton<User>.Instance.NeedOil = 0;
		NrTSingleton<User>.Instance.NeedSilver = 0;

		var dlg = UIFormManager.Instance.OpenUIForm<PurchaseResourceDlg>("PurchaseResourceDlg", "UI Root", true);

		if (dlg != null)
		{
			dlg.SetState(DEFINE.GameDefine.eRESOURCE_TYPE.FOODRESOURCE);

			dlg.AddCloseCallback(closeCallBack);

			if (isPlaySfx)
				AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.OVERLAP, 0f, 0f, 1f);
			else
				PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		}
	}

	public static void OpenOil (long needOil = 0, bool isPlaySfx = true, Action closeCallBack = null)
	{
		MainBuildSelectDlg.CloseBuildingMenu();

		NrTSingleton<User>.Instance.NeedFood = 0;
		NrTSingleton<User>.Instance.NeedIron = 0;
		NrTSingleton<User>.Instance.NeedOil = needOil;
		NrTSingleton<User>.Instance.NeedSilver = 0;

		var dlg = UIFormManager.Instance.OpenUIForm<PurchaseResourceDlg>("PurchaseResourceDlg", "UI Root", true);

		if (dlg != null)
		{
			dlg.SetState(DEFINE.GameDefine.eRESOURCE_TYPE.OILRESOURCE);

			dlg.AddCloseCallback(closeCallBack);
		}

		if (isPlaySfx)
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.OVERLAP, 0f, 0f, 1f);
		else
			PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
	}

	public static void OpenIron (long needIron = 0, bool isPlaySfx = true, Action closeCallBack = null)
	{
		MainBuildSelectDlg.CloseBuildingMenu();

		NrTSingleton<User>.Instance.NeedFood = 0;
		NrTSingleton<User>.Instance.NeedIron = needIron;
		NrTSingleton<User>.Instance.NeedOil = 0;
		NrTSingleton<User>.Instance.NeedSilver = 0;

		var dlg = UIFormManager.Instance.OpenUIForm<PurchaseResourceDlg>("PurchaseResourceDlg", "UI Root", true);

		if (dlg != null)
		{
			dlg.SetState(DEFINE.GameDefine.eRESOURCE_TYPE.IRONRESOURCE);

			dlg.AddCloseCallback(closeCallBack);
		}

		if (isPlaySfx)
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.OVERLAP, 0f, 0f, 1f);
		else
			PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
	}
	
	public static void OpenSilver (long needSilver = 0, bool isPlaySfx = true, Action closeCallBack = null)
	{
		MainBuildSelectDlg.CloseBuildingMenu();

		NrTSingleton<User>.Instance.NeedFood = 0;
		NrTSingleton<User>.Instance.NeedIron = 0;
		NrTSingleton<User>.Instance.NeedOil = 0;
		NrTSingleton<User>.Instance.NeedSilver = needSilver;

		var dlg = UIFormManager.Instance.OpenUIForm<PurchaseResourceDlg>("PurchaseResourceDlg", "UI Root", true);
		
		if (dlg != null)
		{
			dlg.SetState(DEFINE.GameDefine.eRESOURCE_TYPE.SILVERRESOURCE);

			dlg.AddCloseCallback(closeCallBack);
		}

		if (isPlaySfx)
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.OVERLAP, 0f, 0f, 1f);
		else
			PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
	}
}
