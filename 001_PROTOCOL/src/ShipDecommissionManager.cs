/*
 * Tracks decommission progress per ship kind and keeps the user's buffs in step with each kind's
 * level. Set stores a fresh record for a kind and, when the level rises, swaps the buffs of the
 * old level's table row for those of the new level's row. The getters return 0 for kinds never
 * set, and the buff lookups join the current level with the ShipDecommissionInfo table.
 */
using Datas;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 함선 퇴역 정보 관리
/// </summary>
public class ShipDecommissionManager
{
	/// <summary>
	/// Keyed by ship kind; each Set replaces the whole record rather than editing fields in place.
	/// </summary>
	private Dictionary<int, DecommissionInfo> m_DecommissionInfo = new Dictionary<int, DecommissionInfo>();

	/// <summary>
	/// Returns the live dictionary, so callers see and can change the stored records.
	/// </summary>
	public Dictionary<int, DecommissionInfo> GetDecommissionInfo()
	{
		return m_DecommissionInfo;
	}

	public DecommissionInfo GetDecommissionInfo(int shipKind)
	{
		if (m_DecommissionInfo.ContainsKey(shipKind))
			return m_DecommissionInfo[shipKind];

		return null;
	}

	public void Clear()
	{
		m_DecommissionInfo.Clear();
	}

	/// <summary>
	/// 퇴역 정보 설정, 레벨이 오르면 버프 갱신
	/// </summary>
	public void Set(int shipKind, int level, long point, int decommissionCount)
	{
		// The old level is read before the record is overwritten so a rise can be detected.
		// Example: level 2 to 3 removes the level-2 buffs and adds the level-3 ones; 0 to 1 only
		// adds; 3 to 3 or 3 to 2 leaves buffs unchanged.
		int prevLevel = 0;
		if (m_DecommissionInfo.ContainsKey(shipKind))
			prevLevel = m_DecommissionInfo[shipKind].m_Level;

		DecommissionInfo info = new DecommissionInfo();
		info.m_Point = point;
		info.m_DecommissionCount = decommissionCount;
		info.m_Level = level;
		m_DecommissionInfo[shipKind] = info;

		if (prevLevel > 0 && prevLevel < level)
			BuffRemoveByLevel(shipKind, prevLevel);

		if (level > 0 && prevLevel < level)
			BuffInsertByLevel(shipKind, level);
	}

	public long GetPoint(int shipKind)
	{
		if (!m_DecommissionInfo.ContainsKey(shipKind))
			return 0;

		return m_DecommissionInfo[shipKind].m_Point;
	}

	public int GetLevel(int shipKind)
	{
		if (!m_DecommissionInfo.ContainsKey(shipKind))
			return 0;

		return m_DecommissionInfo[shipKind].m_Level;
	}

	public int GetCommissionPoint(int shipKind)
	{
		if (!m_DecommissionInfo.ContainsKey(shipKind))
			return 0;

		return m_DecommissionInfo[shipKind].m_DecommissionCount;
	}

	private GameLogic.BuffEx.BuffTable Buffs
	{
		get
		{
			// Looked up anew on every access from the current user's buff stat manager.
			return NrTSingleton<User>.Instance.GetBuffStatManager()[49];
		}
	}

	private void BuffRemoveByLevel(int shipKind, int level)
	{
		ShipDecommissionInfoData data = ShipDecommissionInfo.Find(shipKind, level);
		if (data == null)
			return;

		// Each uid missing from BuffInfo is logged and skipped, and the rest of the row is still
		// processed.
		for (int i = 0; i < data.BuffUidLength; ++i)
		{
			int buffUid = data.GetBuffUid(i);
			BuffInfoData buffInfo = BuffInfo.Find(buffUid);
			if (buffInfo == null)
				Debug.LogErrorFormat("Buff uid ({0}) not found in BuffInfo table.", buffUid);
			else
				Buffs.DeleteBuff(buffUid);
		}
	}

	private void BuffInsertByLevel(int shipKind, int level)
	{
		ShipDecommissionInfoData data = ShipDecommissionInfo.Find(shipKind, level);
		if (data == null)
			return;

		for (int i = 0; i < data.BuffUidLength; ++i)
		{
			int buffUid = data.GetBuffUid(i);
			BuffInfoData buffInfo = BuffInfo.Find(buffUid);
			if (buffInfo == null)
				Debug.LogErrorFormat("Buff uid ({0}) not found in BuffInfo table.", buffUid);
			else
				Buffs.AddBuff(buffUid, data.Level);
		}
	}

	public int GetBuffUid(int shipKind)
	{
		// An unknown kind gives level 0; a missing table row or a row with no buffs gives 0,
		// otherwise only the row's first buff uid is returned.
		int level = GetLevel(shipKind);
		ShipDecommissionInfoData data = ShipDecommissionInfo.Find(shipKind, level);
		if (data == null)
			return 0;

		int buffUid = 0;
		if (data.BuffUidLength > 0)
			buffUid = data.GetBuffUid(0);

		return buffUid;
	}

	public string GetBuffTextKey(int shipKind)
	{
		int level = GetLevel(shipKind);
		ShipDecommissionInfoData data = ShipDecommissionInfo.Find(shipKind, level);
		if (data == null)
			return string.Empty;

		return data.BuffText;
	}

	public class DecommissionInfo
	{
		public long m_Point;
		public int m_Level;
		public int m_DecommissionCount;
	}
}
