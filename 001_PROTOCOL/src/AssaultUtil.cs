/*
 * Answers assault questions for the current user: whether the free-assault cooldown has run out,
 * and how many assault and assault-block ticket items the inventory holds. Each ticket type is
 * resolved to an item kind through ItemInfo before the inventory lookup.
 */
using Datas;
using DEFINE;

public static class AssaultUtil
{
	public static bool IsAvailableFreeAssault()
	{
		long lastAssaultTime = NrTSingleton<User>.Instance.GetUserLimitRefreshTime(1000);	// LIMIT_REFRESH_TIME_ASSAULT
		long defaultTime = ConstInfo.AssaultCooltimeSec;
		int assaultCooltimeSecId = 1601;

		// The base cooldown is run through buff stat 1601 and then PublicMethod.REVISE_WAITINGTIME
		// before it is added to the last assault time.
		defaultTime = PublicMethod.REVISE_WAITINGTIME(NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal(assaultCooltimeSecId, defaultTime, new GameLogic.BuffEx.BuffCondition(), null));

		float remain = PublicMethod.leftUTCDueDay(lastAssaultTime + defaultTime);


		// A zero refresh time means no assault is on record, so the free assault is available even
		// if remain is positive.
		if (remain > 0 && lastAssaultTime != 0)
			return false;

		return true;
	}

	public static int GetAssaultTicketCount()
	{
		return GetItemCount(GameDefine.eTICKET_TYPE.ASSAULT);
	}

	public static int GetAssaultBlockCount()
	{
		return GetItemCount(GameDefine.eTICKET_TYPE.ASSAULT_BLOCK);
	}

	private static int GetItemCount(GameDefine.eTICKET_TYPE ticketType)
	{
		ItemInfoData data = ItemInfo.GetFromItemTicketType(ticketType);
		if (data == null)
			return 0;

		Item item = NrTSingleton<Inventory>.Instance.GetItem(data.Kind);

		// A missing ticket definition and a missing item both count as 0.
		return (item != null) ? item.num : 0;
	}

	public static int GetAssaultTicketKind()
	{
		ItemInfoData data = ItemInfo.GetFromItemTicketType(GameDefine.eTICKET_TYPE.ASSAULT);
		return (data != null) ? data.Kind : 0;
	}
}
