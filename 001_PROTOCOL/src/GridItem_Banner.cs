/*
 * Shows one package shop banner in an infinite grid. The info carries the package, its list index,
 * a sold-out flag and a banner index. SetGridData switches between two layouts. The for-sale
 * layout shows title, original and discounted price with currency symbol, bonus percent, limit,
 * gold, subtext and banner image. The sold-out layout shows only a localized notice. The banner
 * button is bound in BindControls, and a click opens StoreItemListDlg set up with the package's
 * shop ID and kind.
 */
using UnityEngine;

using PROTOCOL;
using ValtaNix;


#region : 인피니티 그리드(1줄짜리) 인포 클래스
public class GridItem_BannerInfo : InfinityGridItemInfo
{
	public PackageShopItem PackageItem;
	public int Index;
	public bool IsSoldOut;			// 패키지가 다 팔려서 없는지 여부

	public int BannerIndex = 0;
	public GridItem_BannerInfo(PackageShopItem packageItem, int index, int _BannerIndex, bool isSoldOut = false)
	{
		PackageItem = packageItem;
		Index = index;
		IsSoldOut = isSoldOut;

		BannerIndex = _BannerIndex;
	}
}
#endregion

public class GridItem_Banner : InfinityGridItem
{
	public enum Components
	{
		CumulativeAmount = 0,
		Label_Time,
		Package_01,
		Package_No,
		Button_Banner_01,
		Event_image_03,
		Event_image_04,
		Event_image_05,
		Label_Tittle_01,
		Label_Banner_Sale_Buy_01,
		Label_Banner_Buy_01,
		Label_Bonus_01,
		Label_limit_01,
		Label_Gold_Price_01,
		Label_Service_01,
		Label_Tittle_11
	}

	GridItem_BannerInfo _info = null;

	private bool isALinePackage = false;
	public int Index	= 0; //자기 자신의 인덱스

	private const int PackageStartKind = 1000000;

	public override void BindControls()
	{
		base.BindControls();

		this.BindControl<Components>();

		this.BindEvent<UIButton>( Components.Button_Banner_01, OnClick_Button );

	}
	protected override void BindEvents()
	{
		base.BindEvents();

	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as GridItem_BannerInfo;
		if (null == _info)
			return;

		// A null info or package returns before any control is touched, so the row keeps its
		// previous display.
		if (null == _info.PackageItem)
			return;

		// 판매중과 판매종료를 구분한다
		if(!_info.IsSoldOut)
		{
			isALinePackage = false;

			SetActive(Components.CumulativeAmount, isALinePackage);
			SetActive(Components.Package_No, false);
			SetActive(Components.Package_01, true);
			
			SetText(Components.Label_Tittle_01, _info.PackageItem.Title);

			// The price is refreshed before the labels below read ShowDiscountPrice.
			_info.PackageItem.RefreshPackagePrice();

			// The struck-through original price is rebuilt from Discount and the discounted price,
			// then given the currency symbol.
			SetText(Components.Label_Banner_Sale_Buy_01, 
				PublicUIMethod.GetCurrenySimbol(
				PublicUIMethod.GetOriginPriceInfo(_info.PackageItem.Discount, _info.PackageItem.ShowDiscountPrice, _info.PackageItem.currency, false),
				_info.PackageItem.currency_symbol, 
				_info.PackageItem.currency));

			SetText(Components.Label_Banner_Buy_01, 
				PublicUIMethod.GetCurrenySimbol(
				PublicUIMethod.GetPriceInfo(_info.PackageItem.ShowDiscountPrice, _info.PackageItem.currency),
				_info.PackageItem.currency_symbol, 
				_info.PackageItem.currency));
			

			SetText(Components.Label_Bonus_01, PublicUIMethod.ApplyPercentString(_info.PackageItem.Discount, PublicUIMethod.GetPercentString()));
			SetText(Components.Label_limit_01, _info.PackageItem.Buy_Limited);
			SetText(Components.Label_Gold_Price_01, _info.PackageItem.In_Gold.ToString());
			SetText(Components.Label_Service_01, _info.PackageItem.SubText);

			// Hides the three consecutive image controls Event_image_03 to 05, then shows only 03.
			for (int i = 0; i < 3; ++i)
			{
				SetActive(Components.Event_image_03 + i, false);
			}

			SetActive(Components.Event_image_03, true);

			// Uses Unity's object truth test, so a null or destroyed texture skips this block. A
			// present texture is drawn by enabling the UITexture and disabling the UISprite on the
			// same control.
			if (_info.PackageItem.ShopPackageImage.realImageTexture1)
			{
				GetControl<UITexture>(Components.Event_image_03).enabled = true;
				GetControl<UISprite>(Components.Event_image_03).enabled = false;
				GetControl<UITexture>(Components.Event_image_03).mainTexture = _info.PackageItem.ShopPackageImage.realImageTexture1;
			}

			// Index is only updated in the for-sale branch; a sold-out row keeps its previous
			// value.
			Index = _info.Index;
		}
		else
		{
			SetActive(Components.Package_No, true);
			SetActive(Components.Package_01, false);

			SetText(Components.Label_Tittle_11, NTextManager.Instance.GetText("UI_GOLDSHOP_NO_PACKAGE"));
		}

	}

	private void PurchaseShopPackageItem(int shopID, int PackageKind)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

		// The package is looked up again by shop ID and kind; if it is gone, only the click sound
		// plays.
		PackageShopItem packageShopItem = NrTSingleton<User>.Instance.PackageShop.GetbyKind(shopID, PackageKind);
		if (packageShopItem == null)
			return;

		// The dialog's PackageKind and ShopID are set before OpenUIForm so they are in place when
		// it opens.
		StoreItemListDlg storeItemListDlg = UIFormManager.Instance.GetUIForm<StoreItemListDlg>("StoreItemListDlg", "UI Root");
		storeItemListDlg.PackageKind = PackageKind;
		storeItemListDlg.ShopID = shopID;
		UIFormManager.Instance.OpenUIForm<StoreItemListDlg>("StoreItemListDlg", "UI Root", true);
	}

	private void OnClick_Button()
	{
		// Relies on SetGridData having stored an info with a non-null package.
		PurchaseShopPackageItem(_info.PackageItem.ShopID, _info.PackageItem.PackageKind);
	}

	public void Update()
	{
	}

	public GridItem_BannerInfo getInfo()
	{
		return _info;
	}
}
