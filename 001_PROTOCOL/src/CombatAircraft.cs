/*
 * Holds the combat stats of one aircraft: owner, level, durability, gun powers, speeds, armor and
 * critical rate. Set loads all of them at once and records the starting durability. Clone copies
 * them field by field, sharing the owner reference, and CompareAircraftTier gives a sort order.
 */
using UnityEngine;
using Datas;

public class CombatAircraft : CEachCombatObject, System.ICloneable{
		public long m_lordUid = 0;					// 주인 유저 uid, 본인 유저는 USER_INFO.iUD로 체크
		public string m_lordName = string.Empty;	// 주인 유저 이름, 본인 유저는 USER_INFO.szNickName으로 체크
		public short m_sLevel = 0;					// 전투기 레벨
		
		public int m_curCriticalRate = 0;			// 치명타 확률
		
		/// <summary>
		/// Fixes the object type to aircraft; Set leaves it unchanged and Clone copies it.
		/// </summary>
		public CombatAircraft()
		{
			m_i32EachCombatObjectType = eCOMBAT_OBJECT_TYPE.eTYPE_AIRCRAFT;
		}

		public short GetLevel()
		{
			return m_sLevel;
		}

		public int GetCurCriticalRate()
		{
			return m_curCriticalRate;
		}

		/// <summary>
		/// Field-by-field copy returned as object, so callers must cast it back to CombatAircraft.
		/// </summary>
		public object Clone()
		{
			var newCombatAircraft = new CombatAircraft();
			// The owner user reference is shared with the copy. Accuracy and
			// m_leftDurability are copied as well.
			newCombatAircraft.m_lordUid = m_lordUid;
			newCombatAircraft.m_lordName = m_lordName;
			newCombatAircraft.m_sLevel = m_sLevel;
			newCombatAircraft.m_curCriticalRate = m_curCriticalRate;
			newCombatAircraft.m_pOwnerUser = m_pOwnerUser;
			newCombatAircraft.m_i64UID = m_i64UID;
			newCombatAircraft.m_curDurability = m_curDurability;
			newCombatAircraft.m_leftDurability = m_leftDurability;
			newCombatAircraft.m_i32EachCombatObjectType = m_i32EachCombatObjectType;
			newCombatAircraft.m_i32Kind = m_i32Kind;
			newCombatAircraft.m_maxDurability = m_maxDurability;
			newCombatAircraft.m_oriDurability = m_oriDurability;
			newCombatAircraft.m_curGunPowerToAircraft = m_curGunPowerToAircraft;
			newCombatAircraft.m_curGunPowerToShip = m_curGunPowerToShip;
			newCombatAircraft.m_curGunPowerToTroop = m_curGunPowerToTroop;
			newCombatAircraft.m_curFireSpeed = m_curFireSpeed;
			newCombatAircraft.m_curArmor = m_curArmor;
			newCombatAircraft.m_baseTurn = m_baseTurn;
			newCombatAircraft.m_curTurnRate = m_curTurnRate;
			newCombatAircraft.m_baseAccuracy = m_baseAccuracy;
			newCombatAircraft.m_curAccuracyRate = m_curAccuracyRate;
			return newCombatAircraft;
		}

		// Sort Aircraft  by Kind number and UID
		public static int CompareAircraftTier(CombatAircraft a, CombatAircraft b)
		{
			// Sorts ascending by m_i32Kind, then by m_i64UID. For example, kind 3 comes before
			// kind 5, and for equal kinds UID 7 comes before UID 10. Returns 0 only when both
			// match, which fits List.Sort.
			if (a.m_i32Kind > b.m_i32Kind )
				return 1;
			if (a.m_i32Kind < b.m_i32Kind)
				return -1;
			if (a.m_i32Kind == b.m_i32Kind)
			{
				if (a.m_i64UID > b.m_i64UID)
					return 1;
				if (a.m_i64UID < b.m_i64UID)
					return -1;
			}
			return 0;
		}

		/// <summary>
		/// Overwrites every stat from the arguments; the accuracy fields keep their current values.
		/// </summary>
		public void Set(
			BattleUser pOwnerUser,
			long uid,
			string lordName,
			long i64UID,

			int aircraftKind,
			short sLevel,
			int aircraftDuability,
			int aircraftMaxDuability,
			int aircraftLeftDuability,
			int gunPowerToAircraft,
			int gunPowerToShip,
			int gunPowerToTroop,
			int fireSpeed,
			int Armor,
			int baseTurn,
			int TurnRate,

			int criticalRate)
		{
			// Stored by reference, so clones share the same owner.
			m_pOwnerUser = pOwnerUser;	
			m_lordUid = uid;
			m_lordName = lordName;

			m_i64UID = i64UID;
			m_i32Kind = aircraftKind;
			m_sLevel = sLevel;

			m_maxDurability = aircraftMaxDuability;
			m_curDurability= aircraftDuability;
			// m_oriDurability is taken from the current durability argument, not the maximum.
			m_oriDurability = m_curDurability;

			// Left durability is stored separately from current durability. Clone carries
			// it as well.
			m_leftDurability = aircraftLeftDuability;
			m_curGunPowerToAircraft = gunPowerToAircraft;
			m_curGunPowerToShip = gunPowerToShip;
			m_curGunPowerToTroop = gunPowerToTroop;
			m_curFireSpeed = fireSpeed;
			m_curArmor = Armor;
			m_baseTurn = baseTurn;
			m_curTurnRate = TurnRate;

			m_curCriticalRate = criticalRate;
			
		}
}
