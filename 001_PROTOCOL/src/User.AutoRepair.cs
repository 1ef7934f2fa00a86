/*
 * Extends User with three jobs: finding the longest buffed strike distance among squadrons,
 * storing a per-user auto-repair flag, and holding small nested helper types. Strike distance
 * comes from two scans: one over independent squadrons, and one over squadrons tied to the current
 * carrier across both the squadron and bunker dictionaries. The auto-repair flag lives in
 * autoRepairDatas, keyed by UID, and is mirrored to a FlatBuffers file under
 * Application.persistentDataPath. IsAutoRepair is the entry point: it loads the file on a cache
 * miss, and creates the file when it is absent. PurchaseEventRollingInfo decides which purchase
 * promotion the main UI rotates to.
 */
using System.Collections.Generic;
using PROTOCOL;
using GameLogic;
using GameLogic.BuffEx;
using ValtaNix;
using UnityEngine;
using System;

using DateTime = System.DateTime;

public partial class User : NrTSingleton<User>
{
	/// <summary>
	/// Counts only squadrons that have no carrier, have both an aircraft kind and a position above
	/// zero, and belong to no ship group. Returns the largest GetBuffedDistanceLimit among them, or
	/// 0 when none qualify.
	/// </summary>
	public int GetMaxStrikeRange()
	{
		int result = 0;
		using (var e = m_DicSquadron.GetEnumerator())
		{
			while (e.MoveNext())
			{
				Squadron squadron = e.Current.Value;
				if (squadron == null)
					continue;

				if (squadron.m_lCarrierID > 0)
					continue;

				if (squadron.m_iAircraftKind <= 0 || squadron.m_sSquadronPosition <= 0 || squadron.m_lShipGroupID > 0)
					continue;

				if (squadron.GetBuffedDistanceLimit() > result)
					result = squadron.GetBuffedDistanceLimit();
			}
		}

		return result;
	}

	/// <summary>
	/// Scans both m_DicSquadron and m_DicSquadronBunkerInfo for squadrons outside any ship group
	/// whose m_lCarrierID equals User.Instance.CARRIERID. Returns the largest buffed distance
	/// found, or 0 when nothing matches.
	/// </summary>
	public int GetMaxStrikeRangeFromCarrier()
	{
		int result = 0;
		using (var e = m_DicSquadron.GetEnumerator())
		{
			while (e.MoveNext())
			{
				Squadron squadron = e.Current.Value;
				if (squadron == null)
					continue;

				if (squadron.m_lShipGroupID > 0)
					continue;

				if (squadron.m_lCarrierID == User.Instance.CARRIERID && squadron.GetBuffedDistanceLimit() > result)
					result = squadron.GetBuffedDistanceLimit();
			}
		}

		using (var e = m_DicSquadronBunkerInfo.GetEnumerator())
		{
			while (e.MoveNext())
			{
				Squadron squadron = e.Current.Value;
				if (squadron == null)
					continue;

				if (squadron.m_lShipGroupID > 0)
					continue;

				if (squadron.m_lCarrierID == User.Instance.CARRIERID && squadron.GetBuffedDistanceLimit() > result)
					result = squadron.GetBuffedDistanceLimit();
			}
		}

		return result;
	}

	/// <summary>
	/// On a cache miss it tries LoadAutoRepair and writes a default 0 entry only when the file is
	/// missing. If the file exists but lacks this UID, nothing is saved and the failed TryGetValue
	/// leaves val at 0. Either way a missing entry reads as 0.
	/// </summary>
	public byte IsAutoRepair()
	{
		byte val = 0;
		if(autoRepairDatas.TryGetValue(UID, out val) == false)
		{
			if(LoadAutoRepair() == false)
				SaveAutoRepair(0);
			autoRepairDatas.TryGetValue(UID, out val);
		}

		return val;
	}
	/// <summary>
	/// Updates the in-memory entry first, then rewrites the whole file from every entry in the
	/// dictionary, so other users' flags are kept.
	/// </summary>
	public void SaveAutoRepair(byte isAutoRepair)
	{
		string path = System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, "UserAutoRepair.bytes");
		if (autoRepairDatas.ContainsKey(UID) == false)
		{
			autoRepairDatas.Add(UID, isAutoRepair);
		}
		else
		{
			autoRepairDatas[UID] = isAutoRepair;
		}

		FlatBuffers.FlatBufferBuilder fb = new FlatBuffers.FlatBufferBuilder(1);
		// The array is sized to the dictionary count, so the loop below fills each slot exactly
		// once.
		FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.CLIENT_AUTO_REPAIR_DATA>[] datas = new FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.CLIENT_AUTO_REPAIR_DATA>[autoRepairDatas.Count];
		int count = 0;
		using (var e = autoRepairDatas.GetEnumerator())
		{
			while(e.MoveNext())
			{
				var pair = e.Current;
				FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.CLIENT_AUTO_REPAIR_DATA> data = PROTOCOL.FLATBUFFERS.CLIENT_AUTO_REPAIR_DATA.CreateCLIENT_AUTO_REPAIR_DATA(
					fb,
					pair.Key,
					pair.Value
					);
				datas[count] = data;
				++count;
			}
		}

		var packet = PROTOCOL.FLATBUFFERS.CLIENT_AUTO_REPAIR_DATAS.CreateCLIENT_AUTO_REPAIR_DATAS(
			fb,
			PROTOCOL.FLATBUFFERS.CLIENT_AUTO_REPAIR_DATAS.CreateAutoRepairDatasVector(
				fb, 
				datas)
		);
		// Finish must run before SizedByteArray, which returns only the finished bytes rather than
		// the builder's whole backing buffer.
		fb.Finish(packet.Value);

		var buff = fb.DataBuffer;
		byte[] dataBuffer = fb.SizedByteArray();
		System.IO.File.WriteAllBytes(path, dataBuffer);
	}
	/// <summary>
	/// Returns false only when the file does not exist; a null root also counts as success. File
	/// entries are merged into autoRepairDatas and overwrite in-memory values for the same user ID.
	/// Read exceptions propagate, but the pool is disposed first in the finally block.
	/// </summary>
	public bool LoadAutoRepair()
	{
		string path = System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, "UserAutoRepair.bytes");

		FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.CLIENT_AUTO_REPAIR_DATAS> fb = new FlatBuffers.PacketPool<PROTOCOL.FLATBUFFERS.CLIENT_AUTO_REPAIR_DATAS>();
		try
		{
			Dictionary<short, OrgData> orgDataList = new Dictionary<short, OrgData>();

			if (System.IO.File.Exists(path) == false)
				return false;

			byte[] dataBuffer = System.IO.File.ReadAllBytes(path);
			FlatBuffers.ByteBuffer fbBuf = new FlatBuffers.ByteBuffer(dataBuffer);
			PROTOCOL.FLATBUFFERS.CLIENT_AUTO_REPAIR_DATAS packet = PROTOCOL.FLATBUFFERS.CLIENT_AUTO_REPAIR_DATAS.GetRootAsCLIENT_AUTO_REPAIR_DATAS(fbBuf);
			if (packet == null)
				return true;

			for (int i = 0; i < packet.AutoRepairDatasLength; i++)
			{
				PROTOCOL.FLATBUFFERS.CLIENT_AUTO_REPAIR_DATA info = packet.GetAutoRepairDatas(i);
				if (info == null)
					continue;

				byte val = info.IsAutoRepair;
				if (autoRepairDatas.ContainsKey(info.UserID) == false)
				{
					autoRepairDatas.Add(info.UserID, val);
				}
				else
				{
					autoRepairDatas[info.UserID] = val;
				}
			}
		}
		finally
		{
			fb.Dispose();
		}

		return true;
	}

	private static System.Text.StringBuilder localstr = new System.Text.StringBuilder(128);
	public static event Action OnLoginEvent = null;

	/// <summary>
	/// One destination city and the sail time to reach it.
	/// </summary>
	public class SailTimeGoalInfo
	{
		public int cityKind;
		public int sailTime;
	}

	public partial class SailTimeStartInfo
	{
		/// <summary>
		/// The ship group and start position that the goal list below belongs to.
		/// </summary>
		public long shipGroupID;
		public Vector2 startPosition;
		public List<SailTimeGoalInfo> goalInfo = new List<SailTimeGoalInfo>();

		/// <summary>
		/// Linear search that returns the first entry with a matching cityKind, skipping null
		/// entries; returns null when there is no match.
		/// </summary>
		public SailTimeGoalInfo FindGoalInfo(int cityKind)
		{
			for (int i = 0; i < goalInfo.Count; i++)
			{
				var info = goalInfo[i];
				if (info == null)
					continue;

				if (info.cityKind == cityKind)
					return info;
			}

			return null;
		}

		/// <summary>
		/// Appends without checking for an existing cityKind, so for duplicates FindGoalInfo
		/// returns the earliest one.
		/// </summary>
		public void AddGoalInfo(int cityKind, int sailTime)
		{
			SailTimeGoalInfo goal = new SailTimeGoalInfo();
			goal.cityKind = cityKind;
			goal.sailTime = sailTime;

			goalInfo.Add(goal);
		}
	}

	public enum TutorialStep
	{
		Intro = 0,
		Marigold,
	}

	/// <summary>
	/// Chooses which purchase event the main UI shows. Persistent events (first purchase, mission
	/// purchase) come from User state; one-time events are bits in oneTimeRollingEventType. A
	/// refresh timer controls when the display rotates to the next active event.
	/// </summary>
	public class PurchaseEventRollingInfo
	{
		/// <summary>
		/// Values are single bits so they can be OR-ed into masks; End is the bound where rotation
		/// wraps back to FirstPurchase.
		/// </summary>
		public enum EventType
		{
			None = 0x0,
			FirstPurchase = 0x1,
			MissionPurchase = 0x2,
			End = 0x3,

		};

		/// <summary>
		/// Number of left shifts UpdateEventType tries when looking for the next active event bit.
		/// </summary>
		private const int TOTAL_ROLLING_COUNT = 2;

		public uint _rollingEventType;
		/// <summary>
		/// If the type being replaced is a one-time event, its bit is cleared and PopupShop is told
		/// it ended. Assigning that same one-time type again sets the value to None instead of
		/// keeping it.
		/// </summary>
		public uint rollingEventType
		{
			get
			{
				return this._rollingEventType;
			}
			set
			{
				if ((this.oneTimeRollingEventType & this._rollingEventType) != 0)
				{
					this.oneTimeRollingEventType &= ~this._rollingEventType;
					User.Instance.PopupShop.OnPurchaseEventRollingEnd(this._rollingEventType);

					if (this._rollingEventType == value)
					{
						this._rollingEventType = (uint)User.PurchaseEventRollingInfo.EventType.None;
						return;
					}
				}

				this._rollingEventType = value;
			}
		}

		public uint oneTimeRollingEventType;	// 지속적인 타입을 제외한 일회성 이벤트 타입.
		public long refreshTime;

		/// <summary>
		/// The assignment goes through the property setter, so a one-time type being replaced is
		/// ended first. The timer is cleared only when addType is persistent and is the sole active
		/// event, because GetEventType must equal it exactly. Otherwise the rotation timer restarts
		/// from today plus MainUiFirstPurchaseEventRollingTime.
		/// </summary>
		public void SetCurrentEventType(EventType addType, bool isOneTime = false)
		{
			if (this.rollingEventType == (uint)addType)
				return;
			rollingEventType = (uint)addType;

			if (this.GetEventType() == (uint)addType && isOneTime == false)  // addType 이 지속이벤트 (첫구매, 미션구매) 일경우.
			{
				refreshTime = 0;
			}
			else  /// 일회성 이벤트 
			{
				refreshTime = PublicMethod.GetUTCDueDay() + Datas.ConstInfo.MainUiFirstPurchaseEventRollingTime;
			}
		}

		public void AddOneTimeEventType(EventType addType)
		{
			oneTimeRollingEventType |= (uint)addType;
		}
		/// <summary>
		/// The bit is cleared before Reset, so the setter inside Reset does not raise a second end
		/// notification for this type.
		/// </summary>
		public void RemoveOneTimeEventType(EventType removeType)
		{
			oneTimeRollingEventType &= ~(uint)removeType;

			if(this.rollingEventType == (uint)removeType)
			{
				this.Reset();
			}
		}

		private void Reset()
		{
			this.rollingEventType = (uint)PurchaseEventRollingInfo.EventType.None;
			this.refreshTime = 0;
			this.UpdateEventType();
		}

		public bool IsIncludeType(EventType CheckType)
		{
			return ((rollingEventType & (uint)CheckType) != 0);
		}

		/// <summary>
		/// The result is the union of the persistent events the user still qualifies for and the
		/// pending one-time bits.
		/// </summary>
		public uint GetEventType()
		{
			uint eventType = (uint)EventType.None;
			if (User.Instance.IsPossibleFirstPurchaseReward == true)
			{
				eventType |= (uint)EventType.FirstPurchase;
			}

			if (User.Instance.IsAlreadyBonusPurchasePackageAll() == false)
			{
				eventType |= (uint)EventType.MissionPurchase;
			}

			eventType |= oneTimeRollingEventType;

			return eventType;
		}

		/// <summary>
		/// Keeps the current event while it is still active and its timer runs; a single active
		/// flag is shown with no timer; otherwise it shifts to the next active bit. Example with
		/// both events active (3) and the current event 1 after its timer expires: the shift gives
		/// 2, which matches, so the timer restarts. From 2, the shift gives 4, which is at or above
		/// End, so it wraps to 1.
		/// </summary>
		public void UpdateEventType()
		{
			var eventType = GetEventType();
			if (eventType <= (uint)PurchaseEventRollingInfo.EventType.None)
			{
				rollingEventType = (uint)PurchaseEventRollingInfo.EventType.None;
				refreshTime = 0;
				return;
			}

			if ((eventType & rollingEventType) != 0 && PublicMethod.leftUTCDueDay(refreshTime) > 0)  // 꼴 같은 전환은 갱신 타이머가 끝나는 날 체크.
				return;

			switch (eventType)
			{
				case (uint)EventType.FirstPurchase:
				case (uint)EventType.MissionPurchase:
					rollingEventType = eventType;
					refreshTime = 0;
					return;
			}

			var temp = rollingEventType;
			var currentEvent = rollingEventType;
			for (int i = 0; i < TOTAL_ROLLING_COUNT; i++)
			{
				currentEvent <<= 1;

				// Covers starting from None, where the shift gives 0, and shifting past the last
				// real flag; both restart at FirstPurchase.
				if (currentEvent == 0 || currentEvent >= (uint)EventType.End)
				{
					currentEvent = (uint)EventType.FirstPurchase;
				}

				if ((eventType & currentEvent) != 0)
				{
					rollingEventType = currentEvent;
					break;
				}
			}

			// The timer restarts only when the shown event actually changed; otherwise it is
			// cleared.
			if (rollingEventType != temp)
				refreshTime = PublicMethod.GetUTCDueDay() + Datas.ConstInfo.MainUiFirstPurchaseEventRollingTime;
			else
				refreshTime = 0;
		}
	}

	/// <summary>
	/// Pairs a parking position index with a flag saying whether that position exists.
	/// </summary>
	private class squadronParkingSlot
	{
		public int PosIndex;
		public bool PosExist;

		public squadronParkingSlot(int pos, bool exist)
		{
			PosIndex = pos;
			PosExist = exist;
		}
	};

}
