/*
 * Shows one package item in a gold-shop grid and keeps its buy button in step with the package's
 * cooldown. SetGridData receives the package info and fills the title, price and time labels from
 * the package data and its ShopPackageInfo definition. Update runs each frame and handles type 3
 * packages. While the cooldown is running it refreshes the countdown and disables the buy button.
 * Once the cooldown has passed it asks the server for the shop gold list. The Buy button hands the
 * package to StoreGoldDlg, and the More button opens StoreItemListDlg for it.
 */
using UnityEngine;

using Datas;
using ValtaNix;
using PROTOCOL.COMMON;

public class GridItem_Cpackage : InfinityGridItem
{
	/// <summary>
	/// Set by SetGridData. Both click handlers dereference it without a check, so a click must come
	/// after valid data has arrived. Update checks it for null.
	/// </summary>
	GridItem_CpackageInfo _info;

	public enum Components
	{
		Label_Crine_02,
		Button_Buy_02,
		Label_Sale_Buy_02,
		Label_Buy_02,
		Button_More_02,
		Label_More_02,
		Label_Time,
	}

	public override void BindControls()
	{
		base.BindControls();
		this.BindControl<Components>();
		this.BindEvent<UIButton>( Components.Button_Buy_02 , OnClick_BuyButton );
		this.BindEvent<UIButton>( Components.Button_More_02 , OnClick_MoreButton );
	}

	protected override void BindEvents()
	{
		base.BindEvents();
	}
	
	public override void SetGridData(params object[] obj)
	{
		base.SetGridData(obj);

		// The second argument must be a GridItem_CpackageInfo. With anything else _info becomes
		// null, the labels stay unchanged and Update does nothing.
		_info = obj[1] as GridItem_CpackageInfo;
		if(_info == null)
			return;

		// Without a package definition for this kind, no label or button state is changed.
		var shopPackageInfo = ShopPackageInfo.Find( _info.PackageItem.PackageKind );
		if( shopPackageInfo == null )
			return;

		SetActive( Components.Button_Buy_02 , true );

		// A positive CoolTime means the package is cooling down. Only the labels are set here, and
		// the buy button's disabled state is left to Update.
		if( _info.PackageItem.CoolTime > 0 )
		{
			SetText( Components.Label_Crine_02 , NTextManager.Instance.GetText("UI_GOLDSHOP_CPACK_COOLTIME") );
			SetText( Components.Label_Time , NTextManager.Instance.GetText("UI_GOLDSHOP_CPACK_COUNT_THE_HOURS") + " " + PublicMethod.leftGameTimeToUTCString( _info.PackageItem.CoolTime ) );
		}
		else
		{
			SetText( Components.Label_Crine_02 , NTextManager.Instance.GetText(shopPackageInfo.Tilte) );
			// Turns the buy collider back on and removes the gray, undoing the state Update
			// applies during a cooldown. The time label reads current/limit purchases, for example
			// "2/5".
			GetControl<BoxCollider>( Components.Button_Buy_02 ).enabled = true;
			GetControl<UISprite>( Components.Button_Buy_02 ).gray = false;
			SetText( Components.Label_Time , NTextManager.Instance.GetText("UI_GOLDSHOP_CPACK_PURCHASE_TIME") + " " + _info.PackageItem.PurchaseCurCount + "/" + _info.PackageItem.PurchaseLimitCount );
		}
		// The sale label shows the original price rebuilt from the discount and the shown price,
		// and the buy label shows the discounted price. Both are wrapped with the currency symbol.
		SetText( Components.Label_Sale_Buy_02 , PublicUIMethod.GetCurrenySimbol(PublicUIMethod.GetOriginPriceInfo( shopPackageInfo.Discount, _info.PackageItem.ShowDiscountPrice, _info.PackageItem.currency , false ) , _info.PackageItem.currency_symbol , _info.PackageItem.currency ) );
		SetText( Components.Label_Buy_02 , PublicUIMethod.GetCurrenySimbol(PublicUIMethod.GetPriceInfo(_info.PackageItem.ShowDiscountPrice , _info.PackageItem.currency) , _info.PackageItem.currency_symbol , _info.PackageItem.currency ) );
		SetText( Components.Label_More_02 , NTextManager.Instance.GetText("UI_GOLDSHOP_ITEM_DETAIL") );
	}

	void PurchaseShopPackageItem(int ShopID, int PackageKind)
	{
		// If the user's package shop has no entry for this shop ID and kind, the list dialog is
		// not opened.
		PackageShopItem info = NrTSingleton<User>.Instance.PackageShop.GetbyKind( ShopID , PackageKind );
		if( info == null )
			return;

		StoreItemListDlg itemsDlg = UIFormManager.Instance.GetUIForm<StoreItemListDlg>("StoreItemListDlg" , "UI Root" );

		// The kind and shop ID are assigned before OpenUIForm, so the dialog already has them when
		// it opens.
		itemsDlg.PackageKind = PackageKind;
		itemsDlg.ShopID = ShopID;

		UIFormManager.Instance.OpenUIForm<StoreItemListDlg>("StoreItemListDlg" ,"UI Root",true );
	}

	void OnClick_MoreButton()
	{
		PurchaseShopPackageItem(_info.PackageItem.ShopID , _info.PackageItem.PackageKind );
	}

	private void OnClick_BuyButton()
	{
		// Buying skips the list dialog and calls StoreGoldDlg's purchase directly, with null as
		// the last argument.
		StoreGoldDlg goldDlg = UIFormManager.Instance.GetUIForm<StoreGoldDlg>("StoreGoldDlg", "UI Root");
		goldDlg.PurchasePacakage( _info.PackageItem.ShopID, _info.PackageItem.PackageKind, null ) ;
	}

	public void Update()
	{
		if( _info == null )
			return;

		if( _info.PackageItem == null )
			return;

		// Packages of any other type are never changed by Update.
		if( _info.PackageItem.Packagetype == 3 )
		{
			if( _info.PackageItem.CoolTime > 0 )
			{
				// While GetUTCDueDay(0) is below CoolTime, the countdown is redrawn and the button
				// stays disabled and gray. Once it is no longer below, the gold shop list is
				// requested with the GOLD_BUTTON route.
				if( PublicMethod.GetUTCDueDay(0) < _info.PackageItem.CoolTime )
				{
					SetText( Components.Label_Time , NTextManager.Instance.GetText("UI_GOLDSHOP_CPACK_COUNT_THE_HOURS") + " " + PublicMethod.leftGameTimeToUTCString( _info.PackageItem.CoolTime ) );
					GetControl<BoxCollider>( Components.Button_Buy_02 ).enabled = false;
					GetControl<UISprite>( Components.Button_Buy_02 ).gray = true;
				}
				else
				{
					NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ( PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON );
				}
			}
			else
			{
				GetControl<BoxCollider>( Components.Button_Buy_02 ).enabled = true;
				GetControl<UISprite>( Components.Button_Buy_02 ).gray = false;
			}
		}
	}
}
