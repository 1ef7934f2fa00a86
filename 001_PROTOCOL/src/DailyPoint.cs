/*
 * Tracks a daily achievement point total, which achievement levels have been claimed, and a window
 * of five levels together with its first and last point values. Claims are kept per level as
 * DailyReward records. GetPointState combines a level's record, unless that record's day has
 * passed, with CurrentPoint and the level's Grade from the achievement table, and decides whether
 * the level is unreached, claimable or claimed. UpdateFirstAndLastPoint moves the window forward
 * or back and raises OnChangeFirstPoint each time the window actually shifts. The counting helpers
 * walk the whole achievement table in its stored order.
 */
using ValtaNix;
using System;
using System.Collections.Generic;
using UnityEngine;

public class DailyPoint
{
	public enum PointState
	{
		NOT_COMPLETED,
		COMPLEDTED,
		REWARDED
	}

	private int _currentPoint;

	private const int _itemnum = 5;

	private int _firstpoint;

	private int _lastpoint;

	private byte _firstlevel;

	private byte _lastlevel;

	public byte FistLevel;

	/// <summary>
	/// Claim records keyed by achievement level, at most one per level.
	/// </summary>
	private Dictionary<byte, DailyReward> _rewards = new Dictionary<byte, DailyReward>();

	/// <summary>
	/// Raised through ChangeFirstPoint after the level window moves.
	/// </summary>
	public event Action OnChangeFirstPoint;
	public byte FirstLevel
	{
		get
		{
			return this._firstlevel;
		}
		set
		{
			this._firstlevel = value;
		}
	}

	public byte LastLevel
	{
		get
		{
			return this._lastlevel;
		}
		set
		{
			this._lastlevel = value;
		}
	}

	public int CurrentPoint
	{
		get
		{
			return this._currentPoint;
		}
		set
		{
			this._currentPoint = value;
		}
	}

	public int FirstPoint
	{
		get
		{
			return this._firstpoint;
		}
	}

	public int LastPoint
	{
		get
		{
			return this._lastpoint;
		}
	}

	/// <summary>
	/// Clears points and claims, then places the window by moving forward from point 0.
	/// </summary>
	public void Init()
	{
		this.Release();
		this.UpdateFirstAndLastPoint(0, 0, true);
	}

	/// <summary>
	/// The level window and the first and last points keep their values.
	/// </summary>
	public void Release()
	{
		this._currentPoint = 0;
		this._rewards.Clear();
	}

	public void AddDailyPoint(int point)
	{
		this._currentPoint += point;
	}

	public void UpdateDailytPoint(int point)
	{
		this._currentPoint = point;
	}

	/// <summary>
	/// An existing record for the level is left untouched; Rewarded overwrites its time instead.
	/// </summary>
	public void AddRewardLevel(byte level, long time)
	{
		if (!this._rewards.ContainsKey(level))
		{
			this._rewards.Add(level, new DailyReward(level, time));
		}
	}

	/// <summary>
	/// A claim record counts only while it is not from a past day. A level missing from the table
	/// reads as not completed.
	/// </summary>
	public DailyPoint.PointState GetPointState(byte level)
	{
		DailyReward reward = this.GetReward(level);
		if (reward == null || reward.PastDay())
		{
			Datas.QuestDailyAchievementInfoData questDailyAchievementInfoData = Datas.QuestDailyAchievementInfo.Find(level);
			if (questDailyAchievementInfoData == null)
			{
				return DailyPoint.PointState.NOT_COMPLETED;
			}
			if (this.CurrentPoint >= questDailyAchievementInfoData.Grade)
			{
				return DailyPoint.PointState.COMPLEDTED;
			}
			return DailyPoint.PointState.NOT_COMPLETED;
		}
		else
		{
			return DailyPoint.PointState.REWARDED;
		}
	}

	/// <summary>
	/// right picks the direction: true rebuilds the window from the first point, false from the
	/// last. Example for true: if GetLevel(first) is 2, the window becomes levels 3 to 7. It is
	/// accepted only when 7 is within GetMaxCount for the current castle level; otherwise only the
	/// last point is stored.
	/// </summary>
	public void UpdateFirstAndLastPoint(int first, int last, bool right)
	{
		if (right)
		{
			this._firstpoint = first;
			byte newFirstLevel = (byte)(Datas.QuestDailyAchievementInfo.GetLevel(first) + 1);
			if (newFirstLevel != this._firstlevel && newFirstLevel + 4 <= Datas.QuestDailyAchievementInfo.GetMaxCount(NrTSingleton<Territory>.Instance.GetCastleLevel()))
			{
				this._firstlevel = newFirstLevel;
				this._lastlevel = (byte)(newFirstLevel + 4);
				Datas.QuestDailyAchievementInfoData lastLevelInfo = Datas.QuestDailyAchievementInfo.Find((int)this._lastlevel);
				// If the last level has no table entry, _lastpoint keeps its old value.
				if (lastLevelInfo != null)
				{
					this._lastpoint = lastLevelInfo.Grade;
				}
				this.ChangeFirstPoint();
			}
			else
			{
				this._lastpoint = last;
			}
		}
		else
		{
			this._lastpoint = last;
			byte newLastLevel = (byte)(Datas.QuestDailyAchievementInfo.GetLevel(last) - 1);
			// Requiring newLastLevel >= 4 keeps the derived first level from going below zero.
			if (newLastLevel != this._lastlevel && newLastLevel - 4 >= 0)
			{
				this._lastlevel = newLastLevel;
				this._firstlevel = (byte)(newLastLevel - 4);
				Datas.QuestDailyAchievementInfoData firstLevelInfo = Datas.QuestDailyAchievementInfo.Find((int)this._firstlevel);
				// If the first level has no table entry, _firstpoint keeps its old value.
				if (firstLevelInfo != null)
				{
					this._firstpoint = firstLevelInfo.Grade;
				}
				this.ChangeFirstPoint();
			}
			else
			{
				this._firstpoint = first;
			}
		}
	}

	public void ChangeFirstPoint()
	{
		if (this.OnChangeFirstPoint != null)
		{
			this.OnChangeFirstPoint();
		}
	}

	public void Rewarded(byte level, long utctime)
	{
		DailyReward reward;
		if ((reward = this.GetReward(level)) == null)
		{
			this._rewards.Add(level, new DailyReward(level, utctime));
		}
		else
		{
			reward.utctime = utctime;
		}
	}

	/// <summary>
	/// Returns the Kind of the first table entry not claimed today. Returns 1 when every entry is
	/// claimed or the table is empty.
	/// </summary>
	public byte GetFirstCompleteItem()
	{
		for (int i = 0; i < Datas.QuestDailyAchievementInfo.Length; i++)
		{
			Datas.QuestDailyAchievementInfoData questDailyAchievementInfoData = Datas.QuestDailyAchievementInfo.Get(i);
			DailyPoint.PointState pointState = this.GetPointState((byte)questDailyAchievementInfoData.Kind);
			if (pointState != DailyPoint.PointState.REWARDED)
			{
				return (byte)questDailyAchievementInfoData.Kind;
			}
		}
		return 1;
	}

	/// <summary>
	/// Counts levels that are reached but not yet claimed.
	/// </summary>
	public int DailyRewardBoxCount()
	{
		int claimableCount = 0;
		for (int i = 0; i < Datas.QuestDailyAchievementInfo.Length; i++)
		{
			Datas.QuestDailyAchievementInfoData questDailyAchievementInfoData = Datas.QuestDailyAchievementInfo.Get(i);
			DailyPoint.PointState pointState = this.GetPointState((byte)questDailyAchievementInfoData.Kind);
			if (pointState == DailyPoint.PointState.COMPLEDTED)
			{
				claimableCount++;
			}
		}
		return claimableCount;
	}

	public bool HasDailyRewardBox()
	{
		return this.DailyRewardBoxCount() > 0;
	}

	/// <summary>
	/// TryGetValue leaves result null when the level has no record.
	/// </summary>
	private DailyReward GetReward(byte level)
	{
		DailyReward result = null;
		this._rewards.TryGetValue(level, out result);
		return result;
	}
}
