/*
 * Defines the serializable battle data types: assets, buffs, buildings, user snapshots, kill
 * tallies, per-participant battle results and recon views. JsonUser and RECON_USER count ships and
 * units. BATTLE_RESULT adds lookups over buildings, removed ships, carrier and missile power, and
 * BATTLE_KILLCOUNT can be summed field by field. MailContents_Battle fills BATTLE_RESULT and
 * BATTLE_KILLCOUNT values from a flat battle report. List fields are null until set, and most
 * helpers treat a null list as empty.
 */
using System;
using System.Collections.Generic;

namespace JsonBattle
{
	[Serializable]
	public class JsonAsset
	{
		[UnityEngine.SerializeField]
		public Int64 Food;
		public Int64 Iron;
		public Int64 Oil;
		public Int64 Silver;
	}

	[Serializable]
	public class JsonBuff
	{
		public int Kind;           // 버프 종류
		public double Percentage;  // 버프 수치 (곱)
		public int Value;          // 버프 수치 (합)
		public int Target;         // 적용 대상
		public int Situation;      // 발동 조건
		public int Gather;         // 결합 방법
	};

	[Serializable]
	public class JsonBuilding
	{
		// 상수
		[UnityEngine.SerializeField]
		public int Kind;
		public int Level;

		// 현재 값
		public int Durability;
		public int MaxDurability;
	}

	[Serializable]
	public class JsonUser
	{
		[UnityEngine.SerializeField]
		public Int64 ID;
		public string GuildName;
		public string LordName;
		public int LordLevel;
		public int LordImageID;
		public int CellX;
		public int CellY;
		public Int64 BattlePower;
		public Int64 CarrierID;

		[UnityEngine.SerializeField]
		public JsonAsset Asset;

		// 데이터
		[UnityEngine.SerializeField]
		public List<JsonSquadron> Squadrons;
		[UnityEngine.SerializeField]
		public List<JsonShip> Ships;
		[UnityEngine.SerializeField]
		public List<JsonUnit> Units;
		[UnityEngine.SerializeField]
		public List<JsonMissile> Missiles;
		[UnityEngine.SerializeField]
		public List<JsonSkill> Skills;
		[UnityEngine.SerializeField]
		public List<JsonBuilding> Buildings;


		/// <summary>
		/// Returns how many entries Ships holds, counting each ship once whatever its kind; a null
		/// list yields 0.
		/// </summary>
		public int ShipCount()
		{
			if (Ships != null)
			{
				return Ships.Count;
			}

			return 0;
		}

		/// <summary>
		/// Sums Count over the units rather than counting entries, so a stack of one kind adds its
		/// full size; a null list yields 0.
		/// </summary>
		public int UnitCount()
		{
			int count = 0;
			if (Units != null)
			{
				for (int i = 0; i < Units.Count; ++i)
				{
					// Entries whose Kind is zero or negative are skipped. Example: Kinds 3, 0, 7
					// with Counts 10, 5, 2 give 10 + 2 = 12.
					if (Units[i].Kind <= 0)
					{
						continue;
					}

					count += Units[i].Count;
				}
			}

			return count;
		}
	}

    /// <summary>
    /// Value type of battle tallies; MailContents_Battle fills one for each side from the report's
    /// kill counts.
    /// </summary>
    [Serializable]
	public struct BATTLE_KILLCOUNT
	{
		// 공격 측
		[UnityEngine.SerializeField]
		public int KillAircraftCount;  // 공군 토벌 수
		public int KillShipCount;		// 해군 토벌 수
		public int KillSoldierCount;	// 토벌 수
		public int KillMissileCount;    // 공격병기 토벌 수

		// 수비 측
		public int DeadAircraftCount;   // 공군 사망 수
		public int DeadShipCount;		// 해군 사망 수
		public int DeadSoldierCount;	// 수비 사망 수
		public int DeadMissileCount;    // 수비 병기 사망 수

		// 수비 측(사원)
		public int InjuriedCount;		// 부상 수
		public int SurvivedCount;		// 생존 수
		public int PowCount;            // 포로 수
		public int CaveCount;           // 소굴 수
		public int SurvivedMissileCount;// 생존 병기 수

        /// <summary>
        /// Adds two tallies field by field into a new value; as a struct, neither operand changes.
        /// Example: KillShipCount 3 plus 4 gives 7, and the other twelve fields add the same way.
        /// </summary>
        public static BATTLE_KILLCOUNT operator +(BATTLE_KILLCOUNT lv, BATTLE_KILLCOUNT rv)
        {
			return new BATTLE_KILLCOUNT()
			{
				KillAircraftCount = lv.KillAircraftCount + rv.KillAircraftCount,
				KillShipCount = lv.KillShipCount + rv.KillShipCount,
				KillSoldierCount = lv.KillSoldierCount + rv.KillSoldierCount,
				KillMissileCount = lv.KillMissileCount + rv.KillMissileCount,
				DeadAircraftCount = lv.DeadAircraftCount + rv.DeadAircraftCount,
				DeadShipCount = lv.DeadShipCount + rv.DeadShipCount,
				DeadSoldierCount = lv.DeadSoldierCount + rv.DeadSoldierCount,
				DeadMissileCount = lv.DeadMissileCount + rv.DeadMissileCount,
				InjuriedCount = lv.InjuriedCount + rv.InjuriedCount,
				SurvivedCount = lv.SurvivedCount + rv.SurvivedCount,
				PowCount = lv.PowCount + rv.PowCount,
				CaveCount = lv.CaveCount + rv.CaveCount,
				SurvivedMissileCount = lv.SurvivedMissileCount + rv.SurvivedMissileCount
			};
        }
	}

	/// <summary>
	/// Value type for one participant in a battle report, built by CopyUser in MailContents_Battle.
	/// Because it is a struct, a copy taken from a list is independent of the stored entry, though
	/// its list fields still refer to the same lists.
	/// </summary>
	[Serializable]
	public struct BATTLE_RESULT
	{
		public Int64 ID;
		public string GuildName;
		public string LordName;
		public int LordImage;
		public int LordLevel;
		public int CellX;
		public int CellY;
		public Int64 CarrierID;
		public int RewardExp;

		/// <summary>
		/// Scans Buildings in order and returns the first non-null building whose Kind is 16, or
		/// null if none matches. Buildings must be non-null before calling, since it is read
		/// without a check.
		/// </summary>
		public JsonBuilding GetWall()
		{
			for (int i = 0; i < Buildings.Count; ++i)
			{
				var building = Buildings[i];
				if (building == null)
				{
					continue;
				}

				if (building.Kind == 16)
				{
					return building;
				}
			}

			return null;
		}
		/// <summary>
		/// Linear search of RemoveShipID for the given ship ID; a null or empty list returns false
		/// at once.
		/// </summary>
		public bool IsRemovedShip(Int64 shipid)
		{
			if (RemoveShipID == null)
				return false;
			if (RemoveShipID.Count == 0)
				return false;
			for (int i = 0; i < RemoveShipID.Count; i++)
			{
				if (RemoveShipID[i] == shipid)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True only when both the participant's CarrierID and the copied Carrier's UID are
		/// positive; either value at 0 or below gives false.
		/// </summary>
		public bool IsCarrierDefender()
		{
			if (CarrierID > 0 && this.Carrier.UID > 0)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Sums Power as a 64-bit total over missiles with a positive Kind; a null Missiles list
		/// gives 0. Example: Powers 100 and 50 plus a Kind 0 entry of 30 give 150.
		/// </summary>
		public Int64 GetMissilePower()
		{
			Int64 missilePower = 0;
			if (Missiles != null)
			{
				for (int missileIndex = 0; missileIndex < this.Missiles.Count; missileIndex++)
				{
					if (Missiles[missileIndex].Kind <= 0)
						continue;
					missilePower += Missiles[missileIndex].Power;
				}
			}
			return missilePower;
		}

		[UnityEngine.SerializeField]
		public BATTLE_ASSET Asset;
		[UnityEngine.SerializeField]
		public BATTLE_KILLCOUNT KillCount;
		[UnityEngine.SerializeField]
		public List<JsonSquadron> Squadrons;
		[UnityEngine.SerializeField]
		public List<JsonShip> Ship;
		[UnityEngine.SerializeField]
		public List<JsonBuff> Buffs;
		[UnityEngine.SerializeField]
		public List<JsonBuilding> Buildings;
		[UnityEngine.SerializeField]
		public List<JsonUnit> Units;
		[UnityEngine.SerializeField]
		public List<JsonMissile> Missiles;
		[UnityEngine.SerializeField]
		public Int64 BattlePower;
		/// <summary>
		/// CopyUser fills this from the report's AfterBattlePower, alongside BattlePower from
		/// BeforeBattlePower.
		/// </summary>
		[UnityEngine.SerializeField]
		public Int64 LostBattlePower;
		/// <summary>
		/// Ship IDs copied from the report's RemoveShipID list; CopyUser always sets it to a list,
		/// possibly empty, and IsRemovedShip searches it.
		/// </summary>
		[UnityEngine.SerializeField]
		public List<Int64> RemoveShipID;
		[UnityEngine.SerializeField]
		public BATTLE_CARRIER Carrier;
		[UnityEngine.SerializeField]
		public string ProfilePath;
	}

    /// <summary>
    /// Value type for a scouted user. Its ship and unit counters work like JsonUser's, and it adds
    /// a building lookup by kind and a missile total.
    /// </summary>
    [Serializable]
	public struct RECON_USER
	{
		[UnityEngine.SerializeField]
		public Int64 ID;
		public string GuildName;
		public short GuildSymbolID;
		public short GuildFlagID;
		public string LordName;
		public int LordImage;
		public int LordLevel;
		public int CellX;
		public int CellY;
		public long BattlePower;
		public int WatchTowerLevel;
		public int ReConBuffLevel;
		public Int64 CarrierID;

		public int ShipCount()
		{
			if (Ships != null)
			{
				return Ships.Count;
			}

			return 0;
		}

		public int UnitCount()
		{
			int count = 0;
			if (Units != null)
			{
				for (int i = 0; i < Units.Count; ++i)
				{
					if (Units[i].Kind <= 0)
					{
						continue;
					}

					count += Units[i].Count;
				}
			}

			return count;
		}

		[UnityEngine.SerializeField]
		public JsonAsset Asset;

		// 데이터
		[UnityEngine.SerializeField]
		public List<JsonSquadron> Squadrons;
		[UnityEngine.SerializeField]
		public List<JsonShip> Ships;
		[UnityEngine.SerializeField]
		public List<JsonUnit> Units;
		[UnityEngine.SerializeField]
		public List<JsonMissile> Missiles;
		[UnityEngine.SerializeField]
		public List<JsonBuff> Buffs;
		[UnityEngine.SerializeField]
		public List<JsonBuilding> Buildings;
		[UnityEngine.SerializeField]
		public string ProfilePath;

		/// <summary>
		/// Returns the first building whose Kind equals kind, or null. A kind of 0 or less, or a
		/// null Buildings list, returns null without scanning.
		/// </summary>
		public JsonBuilding GetBuilding(int kind)
		{
			if (kind <= 0)
			{
				return null;
			}

			if (Buildings == null)
			{
				return null;
			}

			for (int i = 0; i < Buildings.Count; ++i)
			{
				if (Buildings[i].Kind == kind)
				{
					return Buildings[i];
				}
			}

			return null;
		}

		/// <summary>
		/// Sums Count over missiles with a positive Kind, so the result is a number of missiles,
		/// not of entries; a null list gives 0.
		/// </summary>
		public int MissileCount()
		{
			int missileCount = 0;
			if (Missiles != null)
			{
				for (int missileIndex = 0; missileIndex < this.Missiles.Count; missileIndex++)
				{
					if (Missiles[missileIndex].Kind <= 0)
						continue;
					missileCount += Missiles[missileIndex].Count;
				}
			}
			return missileCount;
		}
	}
}
