/// <summary>
/// What the item and sale screens ask of the territory: the resources an item or a sale adds against the depot,
/// and whether a shield item may be used.
/// </summary>
public partial class Territory
{
	/// <summary>
	/// The resource of a resource item (Value1: 1 food, 2 iron, 3 oil, 4 silver) after adding appendCount,
	/// against what the depot at its level holds; the limit format when it goes past it, as ToStaminaFormat
	/// does for stamina. For example, 800 iron + 300 against a depot of 1,000 shows 1,100 and 1,000 in the limit format.
	/// </summary>
	public string ToResourceFormat(Datas.ItemInfoData itemInfo, long appendCount)
	{
		Datas.DepotInfoData depotInfo = Datas.DepotInfo.Find(GetBuildLevelFromKind(9));
		User user = NrTSingleton<User>.Instance;

		long have = 0;
		long max = 0;
		switch (itemInfo.Value1)
		{
			case 1: have = user.Food; max = depotInfo.MaxFood; break;
			case 2: have = user.Iron; max = depotInfo.MaxIron; break;
			case 3: have = user.Oil; max = depotInfo.MaxOil; break;
			case 4: have = user.Silver; max = depotInfo.MaxSilver; break;
		}

		long afterCount = have + appendCount;
		string key = afterCount > max ? "UI_SHOP_USE_RESOURCE_MAX_LIMIT_FORMAT" : "UI_SHOP_USE_RESOURCE_FORMAT";
		return string.Format(ValtaNix.NTextManager.Instance.GetText(key), PublicUIMethod.ThousandSeparateString(afterCount), PublicUIMethod.ThousandSeparateString(max));
	}

	/// <summary>
	/// A shield item may be used unless the time that bars raising a shield again still runs.
	/// </summary>
	public bool IsUseShieldItem()
	{
		return GetShieldRestrictionRemainTime() <= 0;
	}

	/// <summary>
	/// True when adding those amounts would take any resource past what the depot at its level holds.
	/// </summary>
	public bool IsOverResouce(long food, long iron, long oil, long silver)
	{
		Datas.DepotInfoData depotInfo = Datas.DepotInfo.Find(GetBuildLevelFromKind(9));
		User user = NrTSingleton<User>.Instance;
		return user.Food + food > depotInfo.MaxFood
			|| user.Iron + iron > depotInfo.MaxIron
			|| user.Oil + oil > depotInfo.MaxOil
			|| user.Silver + silver > depotInfo.MaxSilver;
	}
}
