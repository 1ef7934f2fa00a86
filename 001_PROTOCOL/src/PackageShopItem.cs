/*
 * Holds one package store entry built from the web server's string-valued ServerShopPackageInfo:
 * its reward items, its banner image and its localized price. Set parses each numeric field with
 * TryParse, so a value that does not parse becomes 0. It reads the rewards from a "(kind,count)"
 * list, starts the banner request, and then copies the price from LorrorixShop. If LorrorixShop
 * does not know the code yet, Set queues it as pending. RefreshPackagePrice copies the price once
 * the pending query has filled it.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Network.WAS;
using PROTOCOL.FLATBUFFERS;

public class PackageShopItem
{
	
	public int ShopID;
	public int ShopItemID;

	public int PackageKind;
	public string Title = string.Empty;
	public string SubText = string.Empty;
	public string ImageName = "Store_Baanner_Image_03";

	public int Packagetype;
	public int ItemCount;
	public long Price;
	public int PriceType;

	public long BuyLimitedTime;
	public string Buy_Limited = string.Empty;
	public string ProductCode;
	public string ProbabilityNoticeUrl;

	public double ShowDiscountPrice;
	public string currency_symbol = string.Empty;
	public string currency = string.Empty;

	public List<Item> item = new List<Item>();

	public long EndTime;
	public long CoolTime;
	public bool isCheckLimitedCount;
	public int PurchaseLimitCount;
	public int PurchaseCurCount;

	public int BannerIndex;	//상단 배너 위치

	public bool IsHighlight;	//상단 배너 하이라이트

    public int UsePlus;     //1 : Plus, 0 : Nomal
    public int In_Gold;     //골드.사용하지 않기로 했으나 일단 임시 저장하도록 함...
    public int Discount;    //할인.패키지 팝업 디자인 변경에 따름.
    public _ImageInfo ShopPackageImage = new _ImageInfo();

	public PackageShopItem()
	{
	}

    public PackageShopItem(ServerShopPackageInfo info, string items, string url, string productcode)
    {
        Set(info, items, url, productcode);
    }


    public void Set(ServerShopPackageInfo info, string items, string url, string productcode)
    {

        int.TryParse(info.Kind, out ShopItemID);
        int.TryParse(info.SHOP_ID, out ShopID);
        int.TryParse(info.CASHPACK_KIND, out PackageKind);
        int.TryParse(info.CASHPACK_TYPE, out Packagetype);
        int.TryParse(info.CASHPACK_COUNT, out ItemCount);
        long.TryParse(info.CASHPACK_PRICE, out Price);
        int.TryParse(info.PRICE_TYPE, out PriceType);
        int.TryParse(info.BUY_LIMITED_COUNT, out PurchaseLimitCount);
        long.TryParse(info.COOLTIME_RESET, out CoolTime);
        short isLimitd = 0;
        short.TryParse(info.CHECK_LIMITED_COUNT, out isLimitd);
        // Only the exact value 1 turns this flag on. Any other value, or text that does not parse,
        // leaves it off.
        isCheckLimitedCount = isLimitd == 1 ? true : false;
        ProbabilityNoticeUrl = info.PROBABILITY_NOTICE_URL;
        short hightLight = 0;
        short.TryParse(info.IS_HIGHLIGHT, out hightLight);
        IsHighlight = hightLight == 1 ? true : false;


        // Cleared first so that calling Set again replaces the rewards instead of adding to them.
        item.Clear();
        try
        {
            string str = items;
            if (items != null && string.Empty != str)
            {
                // Example: "(101,5),(202,1)" splits on ')' into "(101,5", ",(202,1" and an empty
                // piece. Stripping spaces, ",(" and "(" gives "101,5" and "202,1", so the rewards
                // are kind 101 with count 5 and kind 202 with count 1.
                string[] nums = str.Split(new char[] { ')' });
                for (int i = 0; i < nums.Length; ++i)
                {
                    if (!string.IsNullOrEmpty(nums[i]))
                    {
                        string[] sep_str = nums[i].Replace(" ", string.Empty).Replace(",(", string.Empty).Replace("(", string.Empty).Replace(")", string.Empty).Split(new char[] { ',' });
                        int kind = 0;
                        int count = 0;
                        int.TryParse(sep_str[0], out kind);
                        int.TryParse(sep_str[1], out count);

                        // Pairs with a kind or count of zero or less, or with a part that does not
                        // parse, are left out.
                        if (kind > 0 && count > 0)
                        {
                            item.Add(new Item(kind, count));
                        }
                    }
                }
            }
        }
        catch (Exception)
        {
        }
        Title = info.PACKAGE_TILTE;
        SubText = info.PACKAGE_SUBTEXT;
        ImageName = info.PACKAGE_IMAGE;

        int.TryParse(info.PACKAGE_IN_GOLD, out In_Gold);
        int.TryParse(info.PACKAGE_DISCOUNT, out Discount);

        ImageLoad(info, url);

        ProductCode = productcode;
        // If this runs before the store price is known, the price fields keep their defaults until
        // RefreshPackagePrice runs.
        LorrorixShopInfo shopInfo = NrTSingleton<User>.Instance.LorrorixShop.GetbyProductCode(productcode);
        if (shopInfo == null)
        {
            //핸드폰단에 저장이 안되어 있을수도있으니..
            NrTSingleton<User>.Instance.LorrorixShop.AddPendingProductCode(productcode);
            return;
        }

        ProductCode = shopInfo.ProductCode;
        ShowDiscountPrice = shopInfo.ShowDiscountPrice;
        currency_symbol = shopInfo.currency_symbol;
        currency = shopInfo.currency;
    }

	/// <summary>
	/// Call after LorrorixShop has gained the price. Does nothing while the code is still unknown.
	/// </summary>
	public void RefreshPackagePrice()
	{
		LorrorixShopInfo info = NrTSingleton<User>.Instance.LorrorixShop.GetbyProductCode(ProductCode);

		if (info == null)
			return;

		ProductCode = info.ProductCode;
		ShowDiscountPrice = info.ShowDiscountPrice;	
		currency_symbol = info.currency_symbol;
		currency = info.currency;
	}

	/// <summary>
	/// Turns the banner path into an asset bundle name: ".assetbundle" becomes "_and.assetbundle",
	/// and otherwise ".jpg" is replaced by "_and.assetbundle". For example, "a/b.jpg" becomes
	/// "a/b_and.assetbundle".
	/// </summary>
	void ImageLoad(SHOP_PACKAGE_ITEM buffer, bool isFreePackage)
	{
	    ShopPackageImage.image_path = TKString.BytesString(buffer.GetBannerImageBytes());

        if (ShopPackageImage.image_path.EndsWith(".assetbundle"))
	    {
	        ShopPackageImage.image_path = ShopPackageImage.image_path.Replace(".assetbundle", "_and.assetbundle");
	    }
        else
        {
            ShopPackageImage.image_path = ShopPackageImage.image_path.Replace(".jpg", "_and.assetbundle");
        }

        if(isFreePackage)
	    {
            // Free packages go through the URL cache in LorrorixShop.
            NrTSingleton<User>.Instance.LorrorixShop.LoadTexture(ShopPackageImage.image_path, null);
        }
	    else
	    {
	        // The title is the last path segment. A path ending in '/' falls back to the fixed
	        // default name.
	        string[] tempSplit = ShopPackageImage.image_path.Split('/');
	        if (tempSplit.Length > 0 && tempSplit[tempSplit.Length - 1].Length > 0)
	        {
	            ShopPackageImage.title = tempSplit[tempSplit.Length - 1];
	        }
	        else
	        {
	            ShopPackageImage.title = "Store_Baanner_Image_03.jpg";
	        }

            HttpRequest.Instance.RequestPackageImageAsync(ShopPackageImage, 1000.0f, (data, error) =>
            {
	            // Success ends here. On an error, the path is switched back to ".jpg" and the
	            // request is made once more, and the result of that second request is not
	            // inspected.
	            if (string.IsNullOrEmpty(error))
	            {
	                return;
	            }

	            ShopPackageImage.image_path = ShopPackageImage.image_path.Replace("_and.assetbundle", ".jpg");
	            string[] temp = ShopPackageImage.image_path.Split('/');
	            if (temp.Length > 0 && temp[temp.Length - 1].Length > 0)
	            {
	                ShopPackageImage.title = temp[temp.Length - 1];
	            }
	            else
	            {
	                ShopPackageImage.title = "Store_Baanner_Image_03.jpg";
	            }

	            HttpRequest.Instance.RequestPackageImageAsync(ShopPackageImage, 1000.0f, (data2, error2) =>
	            {
	                return;
	            });
	        });
	    }
	}

	/// <summary>
	/// Puts url in front of the image name. An ".assetbundle" name is changed to
	/// "_and.assetbundle", and any other name has ".jpg" added, so "base/" with "pkg" gives
	/// "base/pkg.jpg" and the title "pkg.jpg".
	/// </summary>
	void ImageLoad(ServerShopPackageInfo info, string url)
	{
		if(info.PACKAGE_IMAGE.EndsWith(".assetbundle"))
        {
            ShopPackageImage.image_path = url + info.PACKAGE_IMAGE.Replace(".assetbundle", "_and.assetbundle");
        }
        else
        {
            ShopPackageImage.image_path = url + info.PACKAGE_IMAGE + ".jpg";
        }

        string[] tempSplit = ShopPackageImage.image_path.Split('/');
        if (tempSplit.Length > 0 && tempSplit[tempSplit.Length - 1].Length > 0)
        {
            ShopPackageImage.title = tempSplit[tempSplit.Length - 1];
        }
        else
        {
            ShopPackageImage.title = "Store_Baanner_Image_03.jpg";
        }
        HttpRequest.Instance.RequestPackageImageAsync(ShopPackageImage, 1000.0f, 
            (data, error) =>
        {
            if (string.IsNullOrEmpty(error))
            {
                return;
            }
        });
    }

    /// <summary>
    /// Copies display text and flags from a flatbuffer package record, decoding each byte field
    /// with TKString.BytesString.
    /// </summary>
    void SetDisplayInfo(SHOP_PACKAGE_ITEM buffer)
	{
		Title = TKString.BytesString(buffer.GetTitleBytes());
		SubText = TKString.BytesString(buffer.GetSubTextBytes());
		ImageName = TKString.BytesString(buffer.GetBannerImageBytes());
        UsePlus = buffer.UsePlus;
        In_Gold = buffer.InGold;
        Buy_Limited = TKString.BytesString(buffer.GetBuyLimitedBytes());
		Discount = buffer.Discount;
	}

}
