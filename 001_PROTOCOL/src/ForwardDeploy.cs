/*
 * Static helpers for forward deploy: whether the buffed cooldown has passed, and how many ticket
 * items of the remote-build and teach-block types the inventory holds.
 */
using UnityEngine;
using DEFINE;

public static class ForwardDeploy
{
	/// <summary>
	/// Free when limit 4000 was never refreshed (time 0), or when refresh time plus the buffed
	/// cooldown (kind 1601) has passed. A refresh at 1000 with a 3600 cooldown is free from UTC
	/// 4600 on.
	/// </summary>
	public static bool IsFreeForwardDeploy()
	{
		long userLimitRefreshTime = User.Instance.GetUserLimitRefreshTime(4000);
		long coolTime = Datas.ConstInfo.AssaultCooltimeSec;
		int kind = 1601;
		coolTime = PublicMethod.REVISE_WAITINGTIME(User.Instance.GetBuffStatManager().GetTotal(kind, coolTime, default(GameLogic.BuffEx.BuffCondition), null));
		float leftTime = PublicMethod.leftUTCDueDay(userLimitRefreshTime + coolTime);
		return leftTime <= 0f || userLimitRefreshTime == 0;
	}

	/// <summary>
	/// Returns 0 when no item is defined for the ticket type or the inventory has none.
	/// </summary>
	private static int GetItemCount(GameDefine.eTICKET_TYPE ticketType)
	{
		Datas.ItemInfoData fromItemTicketType = Datas.ItemInfo.GetFromItemTicketType(ticketType);
		if (fromItemTicketType == null)
		{
			return 0;
		}
		Item item = Inventory.Instance.GetItem(fromItemTicketType.Kind);
		if (item != null)
		{
			return item.num;
		}
		return 0;
	}

	public static int GetForwardDeployTicketCount()
	{
		return GetItemCount(GameDefine.eTICKET_TYPE.eTICKET_REMOTEBUILD);
	}

	public static int GetForwardDeployBlockCount()
	{
		return GetItemCount(GameDefine.eTICKET_TYPE.eTICKET_TEACHBLOCK);
	}

	public static int GetForwardDeployTicketKind()
	{
		Datas.ItemInfoData fromItemTicketType = Datas.ItemInfo.GetFromItemTicketType(GameDefine.eTICKET_TYPE.eTICKET_REMOTEBUILD);
		if (fromItemTicketType == null)
		{
			return 0;
		}
		return fromItemTicketType.Kind;
	}
}
