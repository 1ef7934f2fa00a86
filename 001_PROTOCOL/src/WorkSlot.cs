/*
 * Models a construction queue slot whose State is derived from its Work and its ExpireTime. Hiring
 * extends the slot for gold. SetHireTimeAndNeedGold must run before HireWorkSlot, which sends
 * NeedDay and checks NeedGold.
 */
using UnityEngine;
using PROTOCOL.GAME;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;

public class WorkSlot
{

    public enum WORKSLOT_STATE
    {
        SLEEPING = 0,
        WAITING,
        WORKING,
        EMPTY = -1,
    }

    public WorkSlot()
    {
        ExpireTime = 0;
        State = WORKSLOT_STATE.SLEEPING;
        Work = null;
        NeedHireTime = 0;
        NeedGold = 0;
    }

	public long ExpireTime { get; set; }

	public WORKSLOT_STATE State { get; private set; }

	public int index { get; private set; }

	public PROTOCOL.COMMON.WORK_INFO Work { get; set; }

	/// <summary>
	/// An assigned work takes priority over expiry. An idle slot waits while ExpireTime has not
	/// passed, and sleeps afterwards.
	/// </summary>
	public void UpdateState()
	{
		long currentTime = PublicMethod.GetUTCDueDay(0);
		if (Work != null)
		{
			State = WORKSLOT_STATE.WORKING;
		}
		else if (ExpireTime >= currentTime)
		{
			State = WORKSLOT_STATE.WAITING;
		}
		else
		{
			State = WORKSLOT_STATE.SLEEPING;
		}
		
	}

	public void RemoveWork()
	{
		Work = null;
		UpdateState();
	}

	public void SetWork(PROTOCOL.COMMON.WORK_INFO work)
	{
		Work = work;
		UpdateState();
	}

	public void Release()
	{
		ExpireTime = 0;
		State = WORKSLOT_STATE.SLEEPING;
		Work = null;
	}

	public long RemainTime()
	{
		long currentTime = PublicMethod.GetUTCDueDay(0);

		long time = System.Math.Max(0, ExpireTime - currentTime);

		// The remaining time is clamped between 0 and 9999999999.
		return System.Math.Min(9999999999, time);
	}

	public long HireTime { get; set; }
	public long NeedHireTime{ get; set; }
	public long NeedGold { get; set; }
	public long NeedDay { get; set; }

	/// <summary>
	/// HireTime is requireTime shortened by the build speed buff. NeedHireTime is either one day
	/// (86400) or 0, so the ceiling is 1 or 0. Max(1, …) then makes NeedDay 86400 and NeedGold a
	/// single ConstructionQueueGold in every case.
	/// </summary>
	public void SetHireTimeAndNeedGold( long requireTime )
	{
		HireTime = BuffCalculator.GetTimeWithSpeedBuff( User.Instance.GetBuffStatManager(), (int)DEFINE.GameDefine.eBUFF_STAT_KIND.SPEED_BUILD, requireTime );

		int day = 24 * 60 * 60;
		NeedHireTime = ( RemainTime() < HireTime ) ? day : 0;
		var upDay = System.Math.Ceiling((float)NeedHireTime / day);
		var day2 = UnityEngine.Mathf.Max(1, (int)upDay);

		NeedDay = day2 * day;
		NeedGold = day2 * Datas.ConstInfo.ConstructionQueueGold;
	}


	/// <summary>
	/// Warns and stops when gold is below NeedGold. The request is built lazily inside the delegate
	/// and carries current gold and NeedDay.
	/// </summary>
	public void HireWorkSlot()
	{
		if( User.Instance.Gold < NeedGold )
		{
			PublicUIMethod.WarningEnoughGold();
			return;
		}

		FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;
		System.Func<object> func = delegate
		{
			return GS_WORKSLOT_HIRE_REQ.CreateGS_WORKSLOT_HIRE_REQ(fbb, User.Instance.Gold, NeedDay);
		};
		NFlatBufferBuilder.SendBytes<GS_WORKSLOT_HIRE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_WORKSLOT_HIRE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_WORKSLOT_HIRE_REQ, func, false);
	}
}
