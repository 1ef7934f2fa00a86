/*
 * Renders one cell of the shop package grid, either as a paid package with prices and a buy button
 * or as a free package with a claim button, chosen by the isFree flag of the bound info.
 * BindControls caches each slot's sprites and labels, and the resting positions of the five item
 * slots, by stepping through the Components enum. SetGridData clears the merge dictionaries and
 * then calls ShowShopPackage or ShowFreeItem. Both of those fill the item row through
 * SetPackageItemDisplay, which folds items sharing an AddingType into one slot and shifts the
 * slots that remain. The button handlers pass the bound package to the store dialogs or send the
 * reward request.
 */
using System.Collections.Generic;
using ValtaNix;
using UnityEngine;

public class GridItem_Package_Item : InfinityGridItem
{
	# region Enum

	/// <summary>
	/// Slot controls are found as the _01 member plus an offset of 0 to 4. Each numbered group must
	/// therefore stay five consecutive members in order, or BindControls and SetPackageItemDisplay
	/// will reach the wrong control.
	/// </summary>
	public enum Components
	{
		Package_Item,
		Label_Need,
		Label_Purchase,
		Label_Sale_Buy_02,
		Label_Item_Name_01, 
		Label_Item_Name_02, 
		Label_Item_Name_03, 
		Label_Item_Name_04, 
	    Label_Item_Name_05, 
		Label_Item_Number_01,
		Label_Item_Number_02,
		Label_Item_Number_03,
		Label_Item_Number_04,
		Label_Item_Number_05,
		Sprite_ItemIcon_01,
		Sprite_ItemIcon_02,
		Sprite_ItemIcon_03,
		Sprite_ItemIcon_04,
		Sprite_ItemIcon_05,
		Label_ItemVol_01,
		Label_ItemVol_02,
		Label_ItemVol_03,
		Label_ItemVol_04,
		Label_ItemVol_05,
		Sprite_Grade_01,
		Sprite_Grade_02,
		Sprite_Grade_03,
		Sprite_Grade_04,
		Sprite_Grade_05,
		Sprite_Dark01,
		Sprite_Dark02,
		Sprite_Dark03,
		Sprite_Dark04,
		Sprite_Dark05,
		Sprite_ItemFrame_01,
		Sprite_ItemFrame_02,
		Sprite_ItemFrame_03,
		Sprite_ItemFrame_04,
		Sprite_ItemFrame_05,
		Button_More,
		Label_More,
		CumulativeAmount,
		Label_Amount,
		Package_01,
		Button_Purchase,
		Sprite_Ribbon,
		Label_Bonus_01,
		Label_limit_01,
		Label_Gold_Price_01,
		Label_Service_01,
		Event_image_03,
		ItemList_01,
		ItemList_02,
		ItemList_03,
		ItemList_04,
		ItemList_05,
		Package_Free,
		Button_Get,
		Label_Get,
		Label_FreeItem_Name_01,
		Label_FreeItem_Name_02,
		Label_FreeItem_Name_03,
		Label_FreeItem_Name_04,
		Label_FreeItem_Name_05,
		Label_FreeItem_Number_01,
		Label_FreeItem_Number_02,
		Label_FreeItem_Number_03,
		Label_FreeItem_Number_04,
		Label_FreeItem_Number_05,
		Sprite_FreeItemIcon01,
		Sprite_FreeItemIcon02,
		Sprite_FreeItemIcon03,
		Sprite_FreeItemIcon04,
		Sprite_FreeItemIcon05,
		Label_ItemVol_Free01,
		Label_ItemVol_Free02,
		Label_ItemVol_Free03,
		Label_ItemVol_Free04,
		Label_ItemVol_Free05,
		Sprite_FreeGrade_01,
		Sprite_FreeGrade_02,
		Sprite_FreeGrade_03,
		Sprite_FreeGrade_04,
		Sprite_FreeGrade_05,
		Sprite_FreeDark01,
		Sprite_FreeDark02,
		Sprite_FreeDark03,
		Sprite_FreeDark04,
		Sprite_FreeDark05,
		FreePackage_01,
		Label_FreeGold_Price_01,
		Label_FreeService_01,
		Label_Freelimit_01,
		FreeItemList_01,
		FreeItemList_02,
		FreeItemList_03,
		FreeItemList_04,
		FreeItemList_05,
		Event_Freeimage_01,
		Button_FreeMore,
		Label_FreeItemMore,
	}

	# endregion

	/// <summary>
	/// Set by SetGridData from the second grid argument. It stays null when that argument is not a
	/// GridItem_packageItemInfo, and then nothing is drawn.
	/// </summary>
	private GridItem_packageItemInfo	_info;

	private const int PackageStartKind = 1000000;
	/// <summary>
	/// Number of item slots in a row; SetPackageItemDisplay shows at most this many items.
	/// </summary>
	private const int MaxItemCount = 5;

	UISprite[] _gradeSprite = new UISprite[MaxItemCount];
	UISprite[] _itemframeSprite = new UISprite[MaxItemCount];
	UISprite[] _backSprite = new UISprite[MaxItemCount];
	UILabel[] _volumeLabel = new UILabel[MaxItemCount];

	UISprite[] Free_gradeSprite = new UISprite[MaxItemCount];
	UISprite[] Free_backSprite = new UISprite[MaxItemCount];
	UILabel[] Free_volumeLabel = new UILabel[MaxItemCount];
	/// <summary>
	/// Resting local positions of ItemList_01 to ItemList_05, captured once at bind time. The
	/// centring offset is applied to these saved positions, so it does not build up across rebinds.
	/// </summary>
	Vector3[] OriginPosition = new Vector3[MaxItemCount];

    /// <summary>
    /// Keyed by AddingType. Holds the sum of Value2 times count over every package item of that
    /// type, rebuilt on each bind.
    /// </summary>
    Dictionary<int, int> dicAddingItem = new Dictionary<int, int>();
    /// <summary>
    /// Keyed by AddingType. Holds the kind of the first item of that type that took a slot, so
    /// later items of the same type are folded into it.
    /// </summary>
    Dictionary<int, int> dicduplItem = new Dictionary<int, int>();

    public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
		// Both the paid and the free row are cached here. Only the paid ItemList objects supply
		// OriginPosition, and the free row positions its slots from those same values.
		for (int i = 0; i < MaxItemCount; i++)
		{
			_gradeSprite[i] 		= GetControl<UISprite>((Components)((int)Components.Sprite_Grade_01 + i));
			_itemframeSprite[i]		= GetControl<UISprite>((Components)((int)Components.Sprite_ItemFrame_01 + i));
			_backSprite[i] 			= GetControl<UISprite>((Components)((int)Components.Sprite_Dark01 + i));
			_volumeLabel[i] 		= GetControl<UILabel>((Components)((int)Components.Label_ItemVol_01 + i));

			Free_gradeSprite[i]		= GetControl<UISprite>((Components)((int)Components.Sprite_FreeGrade_01 + i));
			Free_backSprite[i] 		= GetControl<UISprite>((Components)((int)Components.Sprite_FreeDark01 + i));
			Free_volumeLabel[i] 		= GetControl<UILabel>((Components)((int)Components.Label_ItemVol_Free01 + i));

			OriginPosition[i] = GetGameObject((Components)((int)Components.ItemList_01 + i)).transform.localPosition;
		}
	}

	protected override void BindEvents()
	{
		base.BindEvents();
		BindEvent<UIButton>(Components.Button_More, OnClick_Button_More);
		BindEvent<UIButton>(Components.Button_Purchase, OnClick_Button_Purchase);
		BindEvent<UIButton>(Components.Button_Get, OnClick_Button_Get);

		BindEvent<UIButton>(Components.Button_FreeMore,OnClick_Button_FreeMore);

	}

	public override void SetGridData(params object[] obj)
	{
		base.SetGridData(obj);
		// Only obj[1] is read here.
		_info = obj[1] as GridItem_packageItemInfo;
		if (_info == null)
		{
            return;
		}

		// Cleared on every bind because the same cell can be bound again and the merge pass adds
		// into these dictionaries.
		dicAddingItem.Clear();
		dicduplItem.Clear();

        if ( _info.isFree == false )
        {
            ShowShopPackage();
        }
        else
        {
            ShowFreeItem();
        }
	}


    void PurchaseShopPackageItem(int shopID, int PackageKind)
    {
        // Returns without opening anything when the player's package shop has no entry for this
        // shop ID and kind.
        PackageShopItem shopitem = NrTSingleton<User>.Instance.PackageShop.GetbyKind(shopID, PackageKind);
        
        if(null == shopitem)
        {
            return;
        }

        // The dialog instance is fetched and given this package's kind, shop and paid mode before
        // OpenUIForm is called.
        StoreItemListDlg itemlist = UIFormManager.Instance.GetUIForm<StoreItemListDlg>("StoreItemListDlg", "UI Root");
        itemlist.PackageKind = PackageKind;
        itemlist.ShopID = shopID;
        itemlist.isFree = false;

        UIFormManager.Instance.OpenUIForm<StoreItemListDlg>("StoreItemListDlg", "UI Root", true);
    }

    /// <summary>
    /// Unlike the paid path, no shop lookup is made. The package type is passed as the shop ID and
    /// the list opens in free mode.
    /// </summary>
    void ShowFreePackageItem(int shopType, int PackageKind)
    {
        StoreItemListDlg itemlist = UIFormManager.Instance.GetUIForm<StoreItemListDlg>("StoreItemListDlg", "UI Root");
        itemlist.PackageKind = PackageKind;
        itemlist.ShopID = shopType;
        itemlist.isFree = true;

        UIFormManager.Instance.OpenUIForm<StoreItemListDlg>("StoreItemListDlg", "UI Root", true);
    }


    void OnClick_Button_More()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if(_info.PackageItem != null)
        {
            PurchaseShopPackageItem(_info.PackageItem.ShopID, _info.PackageItem.PackageKind);
        }
	}

	void OnClick_Button_Purchase()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        // Does nothing on a free cell. A paid cell hands purchasing to StoreApackageDlg with this
        // package's shop ID and kind.
        if ( _info.isFree == false )
        {
            StoreApackageDlg Dlg = UIFormManager.Instance.GetUIForm<StoreApackageDlg>("StoreApackageDlg", "UI Root");
            Dlg.PurchasePacakage(_info.PackageItem.ShopID, _info.PackageItem.PackageKind);
        }
	}

	void OnClick_Button_Get()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        // Claiming works only on a free cell, and the reward request carries no identifiers from
        // this cell.
        if ( _info.isFree == true )
        {
            NrTSingleton<User>.Instance.SendShopRewardReq();
        }
	}

	void OnClick_Button_FreeMore()
    {
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if(_info.PackageItem != null)
            ShowFreePackageItem(_info.PackageItem.Packagetype, _info.PackageItem.PackageKind);
    }


	public void Update()
	{
	}

	public void ShowShopPackage()
    {
		// The layout roots are switched before the null check, so a cell with no package still
		// hides the free layout.
		SetActive(Components.Package_Item, true);
		SetActive(Components.Package_Free, false);

		if(null == _info.PackageItem)
			return;

        // Prices are refreshed before formatting, so both price labels use the current discounted
        // price.
        _info.PackageItem.RefreshPackagePrice();

		// The sale label shows the price before discount, derived from Discount and
		// ShowDiscountPrice. The purchase label below shows the discounted price.
		SetText(Components.Label_Sale_Buy_02,
			PublicUIMethod.GetCurrenySimbol(PublicUIMethod.GetOriginPriceInfo(_info.PackageItem.Discount, _info.PackageItem.ShowDiscountPrice, _info.PackageItem.currency, false)
												,_info.PackageItem.currency_symbol, _info.PackageItem.currency));
		SetText(Components.Label_Purchase,
			PublicUIMethod.GetCurrenySimbol(PublicUIMethod.GetPriceInfo(_info.PackageItem.ShowDiscountPrice,_info.PackageItem.currency),
			_info.PackageItem.currency_symbol,_info.PackageItem.currency));
		SetText(Components.Label_More,NTextManager.Instance.GetText("UI_COMMON_SEE_DETAIL"));
		if(null == _info.PackageItem)
			return;
		
		SetPackageItemDisplay(false);

		SetActive(Components.CumulativeAmount, false);

		SetText(Components.Label_Need,_info.PackageItem.Title);

		SetActive(Components.Package_01, true);
		
		SetText(Components.Label_Bonus_01,PublicUIMethod.ApplyPercentString(_info.PackageItem.Discount,PublicUIMethod.GetPercentString()));
		SetText(Components.Label_limit_01,_info.PackageItem.Buy_Limited);

		SetActive(Components.Sprite_Ribbon,false);
		
		// The gold label appears only for a positive In_Gold; zero or a negative value hides it.
		if( _info.PackageItem.In_Gold > 0 )
		{
			SetActive(Components.Label_Gold_Price_01, true);
			SetText(Components.Label_Gold_Price_01, _info.PackageItem.In_Gold.ToString());
		}
		else
		{
			SetActive(Components.Label_Gold_Price_01, false);
		}
		
		SetText(Components.Label_Service_01, _info.PackageItem.SubText);
		SetActive(Components.Event_image_03, true);

		// A null or destroyed texture fails this test and leaves the image widget showing whatever
		// it had before.
		if( _info.PackageItem.ShopPackageImage.realImageTexture1 )
		{
			GetControl<UITexture>(Components.Event_image_03).enabled	= true;
			GetControl<UITexture>(Components.Event_image_03).mainTexture = _info.PackageItem.ShopPackageImage.realImageTexture1;
		}
	}

	public void ShowFreeItem()
    {
		// As in the paid layout, the roots are switched before the package null check.
		SetActive(Components.Package_Item, false);
		SetActive(Components.Package_Free, true);

		SetActive(Components.Label_Freelimit_01,false);
		SetText(Components.Label_Get,NTextManager.Instance.GetText("UI_FACEBOOK_BUTTON_GET_GIFT"));
		SetText(Components.Label_FreeItemMore,NTextManager.Instance.GetText("UI_COMMON_SEE_DETAIL"));

		if(null == _info.PackageItem)
			return;
		
		SetPackageItemDisplay(true);
		SetText(Components.Label_Need,_info.PackageItem.Title);

		SetActive(Components.FreePackage_01, true);
		
		// Here Buy_Limited is used as a text key and localised, while the paid layout writes it
		// directly.
		SetText(Components.Label_limit_01,NTextManager.Instance.GetText(_info.PackageItem.Buy_Limited));
		
		if( _info.PackageItem.In_Gold > 0 )
		{
			SetActive(Components.Label_FreeGold_Price_01, true);
			SetText(Components.Label_FreeGold_Price_01, _info.PackageItem.In_Gold.ToString());
		}
		else
		{
			SetActive(Components.Label_FreeGold_Price_01, false);
		}
		
		SetText(Components.Label_FreeService_01, _info.PackageItem.SubText);
		SetActive(Components.Event_Freeimage_01, true);

		// The texture loads asynchronously. The callback compares the returned URL with the
		// package's current image path, so if the cell was rebound to a different image before the
		// load finished, the old texture is not applied.
		NrTSingleton<User>.Instance.LorrorixShop.LoadTexture(_info.PackageItem.ShopPackageImage.image_path, (string url, Texture tex) =>
		{
			if (_info.PackageItem.ShopPackageImage.image_path == url)
			{
				GetControl<UITexture>(Components.Event_Freeimage_01).enabled	= true;
				GetControl<UITexture>(Components.Event_Freeimage_01).mainTexture = tex;
			}
		});
	}

	/// <summary>
	/// Places obj at OriginPos plus the offset. Because the base is the cached origin, repeated
	/// calls with the same offset give the same position.
	/// </summary>
	public void SetPositionCenter(GameObject obj, Vector3 OriginPos, float x, float y, float z)
	{
		obj.transform.localPosition = new Vector3(OriginPos.x + x, OriginPos.y + y, OriginPos.z + z );
	}

	/// <summary>
	/// Fills up to five item slots in the paid row (false) or the free row (true). Items sharing a
	/// non-zero AddingType become one slot that shows a grade derived from their summed value.
	/// Every other item gets its own slot with its count. Unused slots are hidden, and visible
	/// slots shift by half a frame width for each unused slot.
	/// </summary>
	public void SetPackageItemDisplay(bool IsFreePackage)
	{
		var Label_ItemName = Components.Label_Item_Name_01;
		var Label_ItemNumber = Components.Label_Item_Number_01;
		var Sprite_ItemIcon = Components.Sprite_ItemIcon_01;
		var ItemList = Components.ItemList_01;
		UISprite[] arrUISprite_grade = _gradeSprite;
		UISprite[] arrUISprite_Style = _itemframeSprite;
		UISprite[] arrUISprite_back = _backSprite;
		UILabel[] arrUILabel_volume = _volumeLabel;
		// Frame widths for the centring offset are read from _itemframeSprite in both modes.
		if(IsFreePackage)
		{
			Label_ItemName = Components.Label_FreeItem_Name_01;
			Label_ItemNumber = Components.Label_FreeItem_Number_01;
			Sprite_ItemIcon = Components.Sprite_FreeItemIcon01;
			ItemList = Components.FreeItemList_01;
			arrUISprite_grade = Free_gradeSprite;
			arrUISprite_back = Free_backSprite;
			arrUILabel_volume = Free_volumeLabel;
		}

		// Number of slots to try to fill: the item count capped at MaxItemCount. For example, 7
		// items give 5 and 3 items give 3.
		int presetCount = 0;
		if (_info.PackageItem.item.Count > MaxItemCount)
		{
			presetCount = MaxItemCount;
		}
		else
		{
			presetCount = _info.PackageItem.item.Count;
		}

		//dicAddingItem을 세팅한다.
		for (int i = 0; i < _info.PackageItem.item.Count; ++i)
		{
			if (_info.PackageItem.item[i] == null)
			{
				continue;
			}

			// Every item is summed here, including those past the fifth slot. Example: two items
			// of AddingType 4 with Value2 10 and counts 2 and 3 give dicAddingItem[4] = 10×2 +
			// 10×3 = 50.
			var baseItemInfo = Datas.ItemInfo.Find(_info.PackageItem.item[i].kind);

			if (baseItemInfo != null)
			{
				if (baseItemInfo.AddingType != 0)
				{
					if (!dicAddingItem.ContainsKey(baseItemInfo.AddingType))
					{
						dicAddingItem.Add(baseItemInfo.AddingType, 0);
					}

					dicAddingItem[baseItemInfo.AddingType] += baseItemInfo.Value2 * _info.PackageItem.item[i].num;
				}
			}
		}

		// Counts the merged duplicates skipped so far. Slot i shows item i + plusNum, so each
		// skipped duplicate pulls the following items one slot forward.
		int plusNum = 0;

		for (int i = 0; i < presetCount; ++i)
		{
			var j = i + plusNum;

			// Once merging has used up the item list, the remaining slots up to presetCount are
			// hidden and filling stops.
			if (j >= _info.PackageItem.item.Count)
			{
				for (int k = i; k < presetCount; ++k)
				{
					SetActive((Components)((int)ItemList + k), false);
				}
				break;
			}

			if (_info.PackageItem.item[j] != null)
			{
				SetActive((Components)((int)ItemList + i), true);

				// The offset is half a frame width times the number of unused slots. With a
				// 120-wide frame and 3 items, x = 60 × 2 = 120.
				var baseWidth = (float)_itemframeSprite[i].localSize.x / 2;

				float x = baseWidth * (MaxItemCount - presetCount);

				SetPositionCenter(GetGameObject((Components)((int)ItemList + i)), OriginPosition[i], x, 0.0f, 0.0f);

				// AddingType이 있는 아이템은 하나로 처리
				// AddingType이 없는 것은 기존대로. 개별 출력.

				var itemInfo = Datas.ItemInfo.Find(_info.PackageItem.item[j].kind);
				if (itemInfo != null)
				{
					// 1개의 아이템이 여러개의 연산되어야 할 아이템을 가진 경우 패키지 상품 출력시 따로 보여주지 않야야함.
					if (itemInfo.AddingType != 0)
					{
                        if( !dicAddingItem.ContainsKey(itemInfo.AddingType))
                        {
                            continue;
                        }
                            
						// The first item of each AddingType claims the slot. A later one raises
						// plusNum and lowers i, so the same slot is retried with the next item.
						// Trace for types [X, plain, X] with 3 slots: slot 0 shows merged X, slot
						// 1 the plain item, and slot 2 meets the second X, retries with j = 3,
						// finds the list exhausted and is hidden.
						if (!dicduplItem.ContainsKey(itemInfo.AddingType))
						{
							dicduplItem.Add(itemInfo.AddingType, itemInfo.Kind);
						}
						else
						{
							plusNum++;
							i--;

							// Keeps i from going negative before the loop's increment.
							if (i < 0)
							{
								i = 0;
							}
							continue;
						}

						// The grade comes from the AddingType and the summed value. A result of 0
						// skips the slot, leaving its icon and texts unchanged.
						int itemGrade = Datas.ItemInfo.GetItemByAddingTypeAndLimitValue(itemInfo.AddingType, dicAddingItem[itemInfo.AddingType]);

						if (itemGrade == 0)
						{
							continue;
						}

						// A merged slot shows the summed amount through the grade widgets and
						// hides the per-item count label.
						PublicUIMethod.UpdateSumItemGrade(itemGrade, arrUISprite_grade[i], arrUILabel_volume[i], arrUISprite_back[i], dicAddingItem[itemInfo.AddingType]);

						SetText((Components)((int)Label_ItemName + i), NTextManager.Instance.GetText(itemInfo.Name));
						SetActive((Components)((int)Label_ItemNumber + i), false);

						UIAtlas atlasItemIcon = AtlasManager.Instance.Get(itemInfo.IconAtlas);
						if (atlasItemIcon != null)
						{
							SetSprite((Components)((int)Sprite_ItemIcon + i), atlasItemIcon, itemInfo.Icon, false);
						}
					}
					else
					{
						// A plain item gets its own grade and a thousand-separated count.
						PublicUIMethod.UpdateItemGrade(itemInfo.Kind, arrUISprite_grade[i], arrUILabel_volume[i], arrUISprite_back[i]);

						SetText((Components)((int)Label_ItemName + i), NTextManager.Instance.GetText(itemInfo.Name));
						SetActive((Components)((int)Label_ItemNumber + i), true);
						SetText((Components)((int)Label_ItemNumber + i), PublicUIMethod.ThousandSeparateString(_info.PackageItem.item[j].num));

						UIAtlas atlasItemIcon = AtlasManager.Instance.Get(itemInfo.IconAtlas);
						if (atlasItemIcon != null)
						{
							SetSprite((Components)((int)Sprite_ItemIcon + i), atlasItemIcon, itemInfo.Icon, false);
						}
					}
				}
			}
		}

		// Hides the slots past presetCount, which covers packages with fewer than five items.
		if (presetCount < MaxItemCount)
		{
			for (int i = presetCount; i < MaxItemCount; ++i)
			{
				SetActive((Components)((int)ItemList + i), false);
			}
		}
	}
}
