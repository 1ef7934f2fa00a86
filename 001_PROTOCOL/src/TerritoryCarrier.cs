/*
 * Holds one territory carrier's data: fields copied from a server CARRIER_INFO, a Status, the
 * current WORK_INFO, and a construct progress value derived from a step and the epic quest count.
 */
using PROTOCOL;
using System.Runtime.CompilerServices;

public class TerritoryCarrier
{
	public long carrierID;

	public int carrierDurability;

	public int carrierMaxRepairDurability;

	public int carrierPosition;

	public int carrierLevel;

	/// <summary>
	/// Stays -1 until SetTerritoryCarrier copies a kind in.
	/// </summary>
	public int carrierKind = -1;

	public int carrierConstructProgress;

	public TerritoryCarrier.Status status;

	public PROTOCOL.COMMON.WORK_INFO workInfo;

	public TerritoryCarrier()
	{
	}

	public TerritoryCarrier.Status GetStatus()
	{
		return this.status;
	}

	/// <summary>
	/// A step below CarrierConstructStep02 gives 5, and a step below CarrierConstructStep03 gives
	/// 20. A step at or above Step03 gives 50, and then the epic quest count can raise it. With 0
	/// or 1 completed quests it stays 50, with 2 or 3 it becomes 70, and with 4 or more it becomes
	/// 90.
	/// </summary>
	public void SetConstructProgress(int Step)
	{
		if (Step >= Datas.ConstInfo.CarrierConstructStep03)
		{
			this.SetConstructProgressValue(0x32);
		}
		else if (Step >= Datas.ConstInfo.CarrierConstructStep02)
		{
			this.SetConstructProgressValue(0x14);
		}
		else
		{
			this.SetConstructProgressValue(5);
		}
		if (Step >= Datas.ConstInfo.CarrierConstructStep03)
		{
			int epicQuestCompltedeCount = NrTSingleton<QuestManager>.Instance.GetEpicQuestCompltedeCount();
			if (0 >= epicQuestCompltedeCount)
			{
				return;
			}
			if (4 <= epicQuestCompltedeCount)
			{
				this.SetConstructProgressValue(0x5A);
			}
			else if (2 <= epicQuestCompltedeCount)
			{
				this.SetConstructProgressValue(0x46);
			}
		}
	}

	public void SetConstructProgressValue(int value)
	{
		this.carrierConstructProgress = value;
	}

	public void SetState(TerritoryCarrier.Status statusData)
	{
		this.status = statusData;
	}

	/// <summary>
	/// Copies only id, kind, durability, max repair durability and level. Position, construct
	/// progress, status and work info keep their values.
	/// </summary>
	public void SetTerritoryCarrier(PROTOCOL.COMMON.CARRIER_INFO carrierInfo)
	{
		this.carrierID = carrierInfo.CarrierID;
		this.carrierKind = carrierInfo.CarrierKind;
		this.carrierDurability = carrierInfo.CarrierDuarbility;
		this.carrierMaxRepairDurability = carrierInfo.CarrierMaxRepaireDuarbility;
		this.carrierLevel = carrierInfo.CarrierLevel;
	}

	public void SetWorkInfo(PROTOCOL.COMMON.WORK_INFO work)
	{
		this.workInfo = work;
	}

	public enum ACCTYPE
	{
		ACCTYPE_NONE = -1,
		ACCTYPE_CARRIER1 = 0,
		ACCTYPE_CARRIER2 = 1,
		ACCTYPE_CARRIER3 = 2,
		ACCTYPE_CARRIER4 = 3,
		ACCTYPE_CARRIER5 = 4
	}

	public enum Status
	{
		NORMAL,
		REPAIR_ARMY,
		UPGRADING
	}
}
