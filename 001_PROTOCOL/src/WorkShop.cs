/*
 * Builds, when constructed, a list of unlock conditions for each workshop slot type: one
 * building-level step for each rise in slot count across the workshop building levels, followed by
 * a VIP entry. SatisfiedCount adds up the open counts of satisfied conditions, passes the sum
 * through a slot buff and caps it at 6. NotSatisfiedList returns the conditions still pending.
 * Each condition derives from WorkshopSlotOpenCondition and carries its slot count and display
 * text.
 */
using UnityEngine;
using System.Collections.Generic;
using GameLogic.BuffEx;

// 공장 슬롯 해금은 공장 레벨과 VIP 레벨로 제어된다.
public class WorkShop
{
	/// <summary>
	/// Keyed by the slot type cast to int; each list keeps the order in which conditions were
	/// added.
	/// </summary>
	private Dictionary<int, List<WorkshopSlotOpenCondition>> _openConditions = new Dictionary<int, List<WorkshopSlotOpenCondition>>();

	public WorkShop()
	{
		InitOpenConditions();
	}

	/// <summary>
	/// Creates the list the first time a slot type is seen.
	/// </summary>
	public void AddOpenCondition(int slottype, WorkshopSlotOpenCondition condition)
	{
		List<WorkshopSlotOpenCondition> conditionList = null;
		_openConditions.TryGetValue(slottype, out conditionList);

		if (conditionList == null)
		{
			conditionList = new List<WorkshopSlotOpenCondition>();
			_openConditions.Add(slottype, conditionList);
		}

		conditionList.Add(condition);
	}

	public int SatisfiedCount(int slottype)
	{
		List<WorkshopSlotOpenCondition> conditionList = null;
		_openConditions.TryGetValue(slottype, out conditionList);

		if (conditionList == null)
		{
            return 0;
		}

		int openCount = 0;
		foreach (WorkshopSlotOpenCondition condition in conditionList)
		{
			if (condition.Satisfied())
			{
				openCount += condition.OpenCount;
			}
		}

		// 버프 추가 개방 슬롯 수
		DEFINE.GameDefine.eBUFF_STAT_KIND kind = DEFINE.GameDefine.eBUFF_STAT_KIND.BUFF_INDUSTRY_SUB_2500;
		// Slot types 0 to 5 each pick their own buff kind; any other value keeps the default set
		// just above.
		switch (slottype+1)
		{
		case 1:
			kind = DEFINE.GameDefine.eBUFF_STAT_KIND.BUFF_INDUSTRY_SUB_2500;
			break;
		case 2:
			kind = DEFINE.GameDefine.eBUFF_STAT_KIND.BUFF_INDUSTRY_SUB_2600;
			break;
		case 3:
			kind = DEFINE.GameDefine.eBUFF_STAT_KIND.BUFF_INDUSTRY_SUB_2700;
			break;
		case 4:
			kind = DEFINE.GameDefine.eBUFF_STAT_KIND.BUFF_INDUSTRY_SUB_2800;
			break;
		case 5:
			kind = DEFINE.GameDefine.eBUFF_STAT_KIND.BUFF_INDUSTRY_SUB_2900;
			break;
		case 6:
			kind = DEFINE.GameDefine.eBUFF_STAT_KIND.BUFF_INDUSTRY_SUB_3000;
			break;
		default :
			break;
		}
		// The condition total is passed through GetTotal, so the buff can add slots; for example,
		// 4 from conditions could become 5.
		openCount = (int)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal((int)kind, openCount);

		// However many conditions and buffs apply, the result never exceeds 6.
		if (openCount > 6)
		{
			openCount = 6;
		}

		return openCount;
	}

	/// <summary>
	/// Returns null for an unknown slot type, and an empty list when every condition is met.
	/// </summary>
	public List<WorkshopSlotOpenCondition> NotSatisfiedList(int slottype)
	{
		List<WorkshopSlotOpenCondition> conditionList = null;
		_openConditions.TryGetValue(slottype, out conditionList);

		if (conditionList == null)
		{
			return null;
		}

		List<WorkshopSlotOpenCondition> ret = new List<WorkshopSlotOpenCondition>();
		foreach (WorkshopSlotOpenCondition condition in conditionList)
		{
			if (condition.Satisfied() == false)
			{
				ret.Add(condition);
			}
		}

		return ret;
	}

	private void InitOpenConditions()
	{
		InitOpenCondition(DEFINE.eWORKSHOP_SLOT_TYPE.SPACE);
		InitOpenCondition(DEFINE.eWORKSHOP_SLOT_TYPE.METAL);
		InitOpenCondition(DEFINE.eWORKSHOP_SLOT_TYPE.CHEMICAL);
		InitOpenCondition(DEFINE.eWORKSHOP_SLOT_TYPE.PARTS);
		InitOpenCondition(DEFINE.eWORKSHOP_SLOT_TYPE.FIREARMS);
		InitOpenCondition(DEFINE.eWORKSHOP_SLOT_TYPE.MISSILE);
	}

	private void InitOpenCondition(DEFINE.eWORKSHOP_SLOT_TYPE slottype)
	{
		int openCondIndex = 0;
		switch (slottype)
		{
		case DEFINE.eWORKSHOP_SLOT_TYPE.SPACE:
			openCondIndex = 5;
			break;

		case DEFINE.eWORKSHOP_SLOT_TYPE.METAL:
			openCondIndex = 1;
			break;

		case DEFINE.eWORKSHOP_SLOT_TYPE.CHEMICAL:
			openCondIndex = 3;
			break;

		case DEFINE.eWORKSHOP_SLOT_TYPE.PARTS:
			openCondIndex = 2;
			break;

		case DEFINE.eWORKSHOP_SLOT_TYPE.FIREARMS:
			openCondIndex = 0;
			break;

		case DEFINE.eWORKSHOP_SLOT_TYPE.MISSILE:
			openCondIndex = 4;
			break;
		}

		int currentOpenSlotCount = 0;

		// BuildingLevel
		for (int level=1; level<=24; ++level)
		{
			Datas.BuildingInfoData data = Datas.BuildingInfo.Find(DEFINE.GameDefine.KIND_BUILD_WORKSHOP, level);
			if (data == null)
			{
				continue;
			}

			if ((data.WorkShopSlotLength > openCondIndex) && (currentOpenSlotCount < data.GetWorkShopSlot(openCondIndex)))
			{
				int newOpenSlotCount = data.GetWorkShopSlot(openCondIndex) - currentOpenSlotCount;
				currentOpenSlotCount = data.GetWorkShopSlot(openCondIndex);

				AddOpenCondition((int)slottype, new Open_BuildingLevel(DEFINE.GameDefine.KIND_BUILD_WORKSHOP, data.Level, newOpenSlotCount));
			}
		}

		// VIP
		AddOpenCondition((int)slottype, new Open_VIP((int)DEFINE.eVIP_LEVEL.VIP3, 1));
	}
}

public class Open_BuildingLevel : WorkshopSlotOpenCondition
{
	private int _buildingkind;
	private int _buildinglevel;

	public Open_BuildingLevel(int buildingkind, int buildinglevel, int opencount)
		: base(opencount)
	{
		_buildingkind = buildingkind;
		_buildinglevel = buildinglevel;

		OpenText = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_WORKSHOP_SLOT_CONDITION_RESEARCH"), buildinglevel);
	}

	public override bool Satisfied()
	{
		int nowBuildingLevel = NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(_buildingkind);
		if (nowBuildingLevel >= _buildinglevel)
		{
			return true;
		}

		return false;
	}
}

public class Open_VIP : WorkshopSlotOpenCondition
{
	public Open_VIP(int viplevel, int opencount)
		: base(opencount)
	{
		OpenText = ValtaNix.NTextManager.Instance.GetText("UI_WORKSHOP_SLOT_CONDITION_VIP_LEVEL");
	}

	/// <summary>
	/// Always returns false, so this condition adds nothing to SatisfiedCount and always appears in
	/// NotSatisfiedList.
	/// </summary>
	public override bool Satisfied()
	{
		return false;
	}
}

public abstract class WorkshopSlotOpenCondition
{
	public int OpenCount;
	public string OpenText = string.Empty;

	public abstract bool Satisfied();

	public WorkshopSlotOpenCondition(int opencount)
	{
		OpenCount = opencount;
	}
}
