using System.Collections.Generic;
using System;
using PROTOCOL.FLATBUFFERS;

/// <summary>
/// Prices are copied from LorrorixShop when Set runs. If the product has no entry there, the price
/// fields keep their previous values, which are 0 on a new item.
/// </summary>
public class MonthRewardShopItem
{
	public int ShopKind = 0;
	public int ShopGroup = 0;
	public long StartTime = 0;		//구매를 할수 있는 상태가 되는 시간.
	public long EndTime = 0;		//구매를 할수 있는 상태가 만료되는 시간.
	public long RewardTime = 0;		//보상이 정산되는 시간
	public int RemainDay = 0;       //잔여 일수
	public int RewardCheck = 0;		//보상수령여부
	public int PurchaseCheck = 0;	//구매여부
	public string ProductCode;	//분석키 값
	public int PriceType = 0;       //할인여부
	public int TotalDay = 0;
	public double ShowDiscountPrice = 0;
	public string currency_symbol = string.Empty;
	public string currency = string.Empty;

	public List<int> SaveMonthRewardDays = new List<int>();    //결제 보상일 리스트

	public MonthRewardShopItem(MONTH_REWARD_INFO buffer)
	{
		Set(buffer);
	}

	public MonthRewardShopItem()
	{
	}

	public void Set(MONTH_REWARD_INFO buffer)
	{
		ShopKind = buffer.ShopKind;
		ShopGroup = buffer.ShopGroup;
		StartTime = buffer.StartTime;
		EndTime = buffer.EndTime;
		RewardTime = buffer.RewardTime;
		RemainDay = buffer.RemainDay;

		RewardCheck = buffer.RewardCheck;
		PurchaseCheck = buffer.PurchaseCheck;
		PriceType = buffer.PriceType;

		ProductCode = TKString.BytesString(buffer.GetProductCodeBytes());

		// Cleared first so a repeated Set replaces the day list. TotalDay equals the number of
		// reward days.
		SaveMonthRewardDays.Clear();
		TotalDay = buffer.RewardDayLength;
		for (int i = 0; i < buffer.RewardDayLength; i++)
		{
			SaveMonthRewardDays.Add(buffer.GetRewardDay(i));
		}

		LorrorixShopInfo info = NrTSingleton<User>.Instance.LorrorixShop.GetbyProductCode(ProductCode);

		if (info == null)
			return;

		ShowDiscountPrice = info.ShowDiscountPrice;
		currency_symbol = info.currency_symbol;
		currency = info.currency;
	}
}

public class MonthRewardShop
{
	public long PurchaseGoldTotal = 0;
	List<MonthRewardShopItem> list = new List<MonthRewardShopItem>();

	public List<MonthRewardShopItem> GetList() { return list; }

	public int Count
	{
		get { return list.Count; }
	}
	public void Clear()
	{
		list.Clear();
	}

	public void Add(MONTH_REWARD_INFO buffer)
	{
		MonthRewardShopItem info = new MonthRewardShopItem(buffer);

		// Items are unique by ShopKind. A repeated kind updates the existing item in place, and
		// the new object is discarded.
		MonthRewardShopItem result = list.Find(i => i.ShopKind == info.ShopKind);//같은 종류가 이미 있으면 갱신한다.
		if (result == null)
		{
			list.Add(info);
		}
		else
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].ShopKind == result.ShopKind)
				{
					list[i].Set(buffer);
				}
			}
		}
	}

	public void RemoveKind(int kind)
	{
		MonthRewardShopItem result = list.Find(i => i.ShopKind == kind);

		if (result != null)
		{
			list.Remove(result);
		}
	}

	public MonthRewardShopItem GetbyIndex(int index)
	{
		if (index < 0)
			return null;

		if (index >= list.Count)
			return null;

		return list[index];
	}

	public MonthRewardShopItem GetbyKind(int kind)
	{
		if (kind < 0)
			return null;

		for (int i = 0; i < list.Count; ++i)
		{
			if (list[i].ShopKind == kind)
			{
				return list[i];
			}
		}

		return null;
	}

    /// <summary>
    /// 월간 보상 아이템중 구매하지 않은 아이템이 있는지 조사한다.
    /// </summary>
    /// <returns></returns>
    public bool IsNotPurchaseMonthly()
    {
        // An empty list yields false.
        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i].PurchaseCheck == 0)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 월간 보상 아이템중 수령하지 않은 아이템이 있는지 조사한다.
    /// </summary>
    /// <returns></returns>
    public bool IsNotRewardMonthly()
    {
        // An empty list yields false.
        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i].RewardCheck == 0)
            {
                return true;
            }
        }

        return false;
    }

    public void SendGS_SHOP_MONTHREWARD_LIST_GET_REQ()
    {
        
    }

    public void SendGS_PURCHASE_MONTH_REWARD_REQ(int shopItemId, string paymentKey, int userKey)
    {
       
    }

    public void SendGS_MONTH_REWARD_SET_REQ(int ShopKind)
    {
        
    }
    
}
