/*
 * Holds the client-side state of one territory building: its slot, kind, code, status, work info,
 * level and durability. Setting Level clamps it and looks up the building table row for the
 * current kind and level. Setting Durability on the castle makes the territory controller recheck
 * the castle's fire display. Because the Level setter reads kind, kind should be assigned before
 * Level.
 */
using DEFINE;
using UnityEngine;
using PROTOCOL;
using PROTOCOL.COMMON;
using Datas;
using GameLogic.Buff;


public class TerritoryBuilding
{
	public enum Status
	{
		NORMAL = 0,
		BUILDING,
		UPGRADING,
		REMOVING,
		REMOVED,
		LOCK,
		WORKING,
		WORKREWARDSTANDBY,
		INPUT,
		/// <summary>
		/// IDLE shares the value 0 with NORMAL, so a status check for either one also matches the
		/// other.
		/// </summary>
		IDLE = NORMAL, // a building doing nothing: MainDetailDlg offers an idle resource building's demolition
	};

	public long idx;
	public int posIndex;
	public int kind;
	public string buildingcode;
	public Status status = Status.NORMAL;
	public GameDefine.eCOMMON_UNIT_TYPE inputUnitkind;

	public WORK_INFO workInfo;

	private int level;
	public int Level
	{
		get { return level; }
		set
		{
			level = value;

			// 레벨 제한.
			if(24 < level) 
				level = 24;

			// Runs after clamping, so the table lookup uses the clamped level together with
			// whatever kind holds at that moment.
			_initBuffStat();
		}
	}

	private int durability;
	public int Durability
	{
		get { return durability; }
		set
		{
			durability = value;

			// The castle check runs on every assignment, even when the new value equals the old
			// one.
			if((int)GameDefine.BUILDINGINDEX.CASTLE == kind)
				TerritoryController.Instance.CheckCastleDurability_ForShowFire();
		}
	}

	public bool IsBuildingUpgrading()
	{
		return GetStatus() == Status.UPGRADING;
	}

	public bool IsBuildingWorking()
	{
		return GetStatus() == Status.WORKING;
	}

	public bool IsBuildingInput()
	{
		return GetStatus() == Status.INPUT;
	}

	public void SetCompleteTime(long completetime)
	{
		workInfo.COMPLETETIME = completetime;
	}

	public void SetWorkInfo(WORK_INFO work)
	{
		workInfo = work;
	}

	public void SetState(Status statusData)
	{
		if(statusData == status)
			return;

		status = statusData;
	}

	public Status GetStatus()
	{
		return status;
	}

	public void SetUnitKind(GameDefine.eCOMMON_UNIT_TYPE unitType)
	{
		inputUnitkind = unitType;
	}

	public GameDefine.eCOMMON_UNIT_TYPE GetUnitKind()
	{
		return inputUnitkind;
	}

	public float GetBuffStatValue()
	{
		float val = 0;

		return val;
	}

	public float GetBuffStatPercentage()
	{
		float per = 0;

		return per;
	}

	public float GetBuffStatTotal()
	{
		float total = 0;

		return total;
	}

	private void _initBuffStat()
	{
		BuildingInfoData bData = BuildingInfo.Find(kind, Level);
		// With no table row for this kind and level, nothing further happens.
		if(bData == null)
			return;

		StatData _statData = new StatData ();
		_statData.kind = (int)_getBuffStatKind ();
		_statData.value = bData.Value0;
		_statData.percentage = 0.0f;
	}

	private GameDefine.eBUFF_STAT_KIND _getBuffStatKind()
	{
		GameDefine.eBUFF_STAT_KIND buffKind = GameDefine.eBUFF_STAT_KIND.NONE;

		// Only barrack, training camp, bank and forge map to a buff stat kind; every other kind
		// gives NONE.
		switch((GameDefine.BUILDINGINDEX)kind)
		{
			case GameDefine.BUILDINGINDEX.BARRACK:		buffKind = GameDefine.eBUFF_STAT_KIND.BUILDING_BARRACK;		break;
			case GameDefine.BUILDINGINDEX.TRAININGCAMP:	buffKind = GameDefine.eBUFF_STAT_KIND.BUILDING_TRAININGCAMP;	break;
			case GameDefine.BUILDINGINDEX.BANK:			buffKind = GameDefine.eBUFF_STAT_KIND.BUILDING_BANK;			break;
			case GameDefine.BUILDINGINDEX.FORGE:		buffKind = GameDefine.eBUFF_STAT_KIND.BUILDING_FORGE;			break;
			default:
				break;
		}

		return buffKind;
	}
}
