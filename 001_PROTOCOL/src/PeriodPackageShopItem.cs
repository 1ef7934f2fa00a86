/*
 * Represents one period package entry: its server info, reward item IDs parsed from REWARD, and
 * store price data copied from LorrorixShop by product code. The price data is filled in Set, or
 * later by RefreshPackagePrice when the store did not yet know the code.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Network.WAS;

public class PeriodPackageShopItem
{
	public ServerShopPeriodPackageInfo Info;
	public string ProductCode = string.Empty;
	public string currency_symbol = string.Empty;
	public string currency = string.Empty;
	public double ShowDiscountPrice;
	public List<Item> item = new List<Item>(); // 가독성을 위해 한글자로 맞추었습니다.

	public void Set(ServerShopPeriodPackageInfo info, string productcode)
	{
		Info = info;

		{
			// Cleared first so that Set replaces the rewards. Example: "101,102" gives two items,
			// each with count 1. A token that fails to parse gives id 0 and is still added.
			item.Clear();

            try
            {
				if (!string.IsNullOrEmpty(Info.REWARD))
				{
					string[] temp = Info.REWARD.Replace(" ", "").Replace(",(", "").Replace("(", "").Replace(")", "").Split(',');
					for (int i = 0; i < temp.Length; ++i)
					{
						int id = 0;
						Int32.TryParse(temp[i], out id);
						item.Add(new Item(id, 1));
					}
				}
			}
			catch (Exception)
            {
            }
		}

		ProductCode = productcode;
		LorrorixShopInfo dradevo = NrTSingleton<User>.Instance.LorrorixShop.GetbyProductCode(productcode);
		// An unknown product code is passed to AddPendingProductCode, and the price fields keep
		// their current values until RefreshPackagePrice finds the code.
		if (dradevo == null)
		{
			NrTSingleton<User>.Instance.LorrorixShop.AddPendingProductCode(productcode);
		}
		else
		{
			ProductCode = dradevo.ProductCode;
			ShowDiscountPrice = dradevo.ShowDiscountPrice;
			currency_symbol = dradevo.currency_symbol;
			currency = dradevo.currency;
		}
	}

	/// <summary>
	/// Does nothing while the store still lacks the code.
	/// </summary>
	public void RefreshPackagePrice()
	{
		LorrorixShopInfo dradevo = NrTSingleton<User>.Instance.LorrorixShop.GetbyProductCode(ProductCode);

		if (dradevo == null)
		{
			return;
		}

		ProductCode = dradevo.ProductCode;
		ShowDiscountPrice = dradevo.ShowDiscountPrice;
		currency_symbol = dradevo.currency_symbol;
		currency = dradevo.currency;
	}
}
