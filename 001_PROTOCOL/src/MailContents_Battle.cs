/*
 * Turns a mail's battle-report param into flat per-participant records and answers lookups over
 * them. The constructor copies the FlatBuffers report bytes and passes the parsed
 * GS_MAIL_BATTLE_REPORT to SetBattleContents. That method fills battleInfo in order: base info and
 * both kill tallies, then the attacker list (which decides IsStrikeBattle), then the defender
 * list. Each user passes through CopyUser into a BATTLE_RESULT. The query methods read battleInfo,
 * so they reflect a report only after that fill has run. Lookups by ID or by leader fall back to
 * the side's first entry when no ID matches.
 */
using System;
using JsonBattle;
using PROTOCOL;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using System.Collections.Generic;
using BATTLE_RESULT = JsonBattle.BATTLE_RESULT;
using BATTLE_KILLCOUNT = JsonBattle.BATTLE_KILLCOUNT;

public class MailContents_Battle : IMailContents
{
	/// <summary>
	/// Flattened copy of the report that the query methods read; SetBattleContents fills it and
	/// replaces both participant lists on each call.
	/// </summary>
	public JsonBattleData	battleInfo;
	/// <summary>
	/// Holds the parsed FlatBuffers report itself, stored last in SetBattleContents after
	/// battleInfo is filled.
	/// </summary>
	public GS_MAIL_BATTLE_REPORT flatBattleData;
	/// <summary>
	/// Starts non-null and is filled only when the report's base carries plunder equipment;
	/// otherwise it keeps its freshly constructed state.
	/// </summary>
	public EQUIPMENT_INFO plunderEquip = new EQUIPMENT_INFO();
	/// <summary>
	/// Only a non-empty param is parsed. With no param, SetBattleContents never runs and battleInfo
	/// keeps its initial state.
	/// </summary>
	public MailContents_Battle(MAILCONTENTS contentsBuffer) : base(contentsBuffer)
	{
		// The param holds the battle's report, a GS_MAIL_BATTLE_REPORT table of its own.
		if (contentsBuffer.ParamLength > 0)
		{
			// The ParamLength check above is what allows .Value to be read here; the segment
			// points into the mail's buffer at some offset.
			ArraySegment<byte> param = contentsBuffer.GetParamBytes().Value;
			byte[] report = new byte[param.Count];
			// Copying the segment into a fresh array puts the report's root at position 0 of its
			// own ByteBuffer, which GetRootAsGS_MAIL_BATTLE_REPORT reads from. It also gives
			// flatBattleData a buffer separate from the mail's.
			Buffer.BlockCopy(param.Array, param.Offset, report, 0, param.Count);
			SetBattleContents(GS_MAIL_BATTLE_REPORT.GetRootAsGS_MAIL_BATTLE_REPORT(new FlatBuffers.ByteBuffer(report)));
		}
	}

	/// <summary>
	/// Picks the leader of the chosen side: the entry whose ID matches that side's leader ID, else
	/// the first entry, else a default BATTLE_RESULT when the side has no entries.
	/// </summary>
	public BATTLE_RESULT LeaderInfo(bool isAttacker)
	{
		if (isAttacker)
		{
			return FindAttackerLeader();
		}

		return FindDefenderLeader();
	}

	/// <summary>
	/// Looks up a participant by ID on the side given by isAttacker; EnemyInfo below searches the
	/// opposite side.
	/// </summary>
	public BATTLE_RESULT UserInfo(bool isAttacker, Int64 uid)
	{
		if (isAttacker)
		{
			return FindAttacker(uid);
		}

		return FindDefender(uid);
	}

	/// <summary>
	/// Swaps sides: with isAttacker true it searches the defenders, so isAttacker names the
	/// caller's side, not the side searched.
	/// </summary>
	public BATTLE_RESULT EnemyInfo(bool isAttacker, Int64 uid)
	{
		if (isAttacker)
		{
			return FindDefender(uid);
		}

		return FindAttacker(uid);
	}

	public BATTLE_ASSET TotalAsset(bool isAttacker)
	{
		if (isAttacker)
		{
			return TotalAttackerAsset();
		}
		else
		{
			return TotalDefenderAsset();
		}
	}

	/// <summary>
	/// Adds Food, Oil, Iron and Silver over every attacker; a null list returns the new
	/// BATTLE_ASSET unsummed. Example: two attackers with Food 100 and 250 give Food 350.
	/// </summary>
	public BATTLE_ASSET TotalAttackerAsset()
	{
		BATTLE_ASSET asset = new BATTLE_ASSET();

		if (battleInfo.Attackers != null)
		{
			for (int i = 0; i < battleInfo.Attackers.Count; ++i)
			{
				BATTLE_RESULT result = battleInfo.Attackers[i];

				asset.Food = asset.Food + result.Asset.Food;
				asset.Oil = asset.Oil + result.Asset.Oil;
				asset.Iron = asset.Iron + result.Asset.Iron;
				asset.Silver = asset.Silver + result.Asset.Silver;
			}
		}

		return asset;
	}

	/// <summary>
	/// Same per-resource sum over the defenders' Asset values.
	/// </summary>
	public BATTLE_ASSET TotalDefenderAsset()
	{
		BATTLE_ASSET asset = new BATTLE_ASSET();

		if (battleInfo.Defenders != null)
		{
			for (int i = 0; i < battleInfo.Defenders.Count; ++i)
			{
				BATTLE_RESULT result = battleInfo.Defenders[i];

				asset.Food = asset.Food + result.Asset.Food;
				asset.Oil = asset.Oil + result.Asset.Oil;
				asset.Iron = asset.Iron + result.Asset.Iron;
				asset.Silver = asset.Silver + result.Asset.Silver;
			}
		}

		return asset;
	}

	/// <summary>
	/// Returns the attacker whose ID equals uid, scanning in report order. A null list gives a
	/// default BATTLE_RESULT, and with no match the first attacker is returned instead.
	/// </summary>
	public BATTLE_RESULT FindAttacker(Int64 uid)
	{
		if (battleInfo.Attackers == null)
		{
			return new BATTLE_RESULT();
		}

		for (int i = 0; i < battleInfo.Attackers.Count; ++i)
		{
			if (battleInfo.Attackers[i].ID == uid)
			{
				return battleInfo.Attackers[i];
			}
		}

		return battleInfo.Attackers[0];
	}

	/// <summary>
	/// Defender counterpart of FindAttacker, with the same null and no-match fallbacks.
	/// </summary>
	public BATTLE_RESULT FindDefender(Int64 uid)
	{
		if (battleInfo.Defenders == null)
		{
			return new BATTLE_RESULT();
		}

		for (int i = 0; i < battleInfo.Defenders.Count; ++i)
		{
			if (battleInfo.Defenders[i].ID == uid)
			{
				return battleInfo.Defenders[i];
			}
		}

		return battleInfo.Defenders[0];
	}

	/// <summary>
	/// Returns the stored list itself, not a copy, so changes made through it alter battleInfo.
	/// </summary>
	public List<BATTLE_RESULT> FindUsers(bool isAttacker)
	{
		if (isAttacker)
		{
			return battleInfo.Attackers;
		}
		else
		{
			return battleInfo.Defenders;
		}
	}

	/// <summary>
	/// Builds battleInfo from the report in three steps, then handles plunder equipment and finally
	/// keeps the report in flatBattleData. Calling it again rebuilds both participant lists from
	/// scratch.
	/// </summary>
	public void SetBattleContents(GS_MAIL_BATTLE_REPORT report)
	{
		SetBaseInfo(report);
		SetAttackers(report);
		SetDefenders(report);
		// Plunder equipment is optional in the report, so plunderEquip is filled only when it is
		// present.
		if (report.Base.PlunderEquip != null)
		{
			plunderEquip.Set(report.Base.PlunderEquip);
		}
		flatBattleData = report;
	}

	/// <summary>
	/// Returns the flag that SetAttackers computes, so it reflects a report only after
	/// SetBattleContents has run.
	/// </summary>
	public bool IsStrikeBattle()
	{
		return battleInfo.IsStrikeBattle;
	}

	/// <summary>
	/// Matches by AttackerLeaderID. A null or empty list gives a default BATTLE_RESULT, and no
	/// match gives the first attacker.
	/// </summary>
	private BATTLE_RESULT FindAttackerLeader()
	{
		if (battleInfo.Attackers == null || battleInfo.Attackers.Count == 0)
		{
			return new BATTLE_RESULT();
		}

		for (int i = 0; i < battleInfo.Attackers.Count; ++i)
		{
			if (battleInfo.Attackers[i].ID == battleInfo.AttackerLeaderID)
			{
				return battleInfo.Attackers[i];
			}
		}

		return battleInfo.Attackers[0];
	}

	/// <summary>
	/// Matches by DefenderLeaderID with the same fallbacks, except that Defenders must already be a
	/// list, because only its Count is checked.
	/// </summary>
	private BATTLE_RESULT FindDefenderLeader()
	{
		if (battleInfo.Defenders.Count == 0)
		{
			return new BATTLE_RESULT();
		}

		for (int i = 0; i < battleInfo.Defenders.Count; ++i)
		{
			if (battleInfo.Defenders[i].ID == battleInfo.DefenderLeaderID)
			{
				return battleInfo.Defenders[i];
			}
		}

		return battleInfo.Defenders[0];
	}

	/// <summary>
	/// Copies the battle ID, leader IDs, winner flag, participant types and trophy reward, and both
	/// sides' kill tallies field by field.
	/// </summary>
	private void SetBaseInfo(GS_MAIL_BATTLE_REPORT report)
	{
		battleInfo.BattleID = report.Base.BattleID;
		battleInfo.AttackerLeaderID = report.Base.AttackerLeaderID;
		battleInfo.DefenderLeaderID = report.Base.DefenderLeaderID;
		battleInfo.IsAttackerWin = report.Base.IsAttackerWin;

		// AttKillCount comes from KillCountAtt and DefKillCount from KillCountDef; each is reset
		// to a fresh value first, so no count from an earlier report remains.
		battleInfo.AttKillCount = new BATTLE_KILLCOUNT();
		battleInfo.AttKillCount.KillAircraftCount = report.Base.KillCountAtt.KillAircraftCount;
		battleInfo.AttKillCount.KillShipCount = report.Base.KillCountAtt.KillShipCount;
		battleInfo.AttKillCount.KillSoldierCount = report.Base.KillCountAtt.KillSoldierCount;
		battleInfo.AttKillCount.KillMissileCount = report.Base.KillCountAtt.KillMissileCount;
		battleInfo.AttKillCount.DeadAircraftCount = report.Base.KillCountAtt.DeadAircraftCount;
		battleInfo.AttKillCount.DeadShipCount = report.Base.KillCountAtt.DeadShipCount;
		battleInfo.AttKillCount.DeadSoldierCount = report.Base.KillCountAtt.DeadSoldierCount;
		battleInfo.AttKillCount.DeadMissileCount = report.Base.KillCountAtt.DeadMissileCount;
		battleInfo.AttKillCount.InjuriedCount = report.Base.KillCountAtt.InjuriedCount;
		battleInfo.AttKillCount.SurvivedCount = report.Base.KillCountAtt.SurvivedCount;
		battleInfo.AttKillCount.PowCount = report.Base.KillCountAtt.PowCount;
		battleInfo.AttKillCount.CaveCount = report.Base.KillCountAtt.CaveCount;
		battleInfo.AttKillCount.SurvivedMissileCount = report.Base.KillCountAtt.SurvivedMissileCount;

		battleInfo.DefKillCount = new BATTLE_KILLCOUNT();
		battleInfo.DefKillCount.KillAircraftCount = report.Base.KillCountDef.KillAircraftCount;
		battleInfo.DefKillCount.KillShipCount		 = report.Base.KillCountDef.KillShipCount;
		battleInfo.DefKillCount.KillSoldierCount = report.Base.KillCountDef.KillSoldierCount;
		battleInfo.DefKillCount.KillMissileCount = report.Base.KillCountDef.KillMissileCount;
		battleInfo.DefKillCount.DeadAircraftCount = report.Base.KillCountDef.DeadAircraftCount;
		battleInfo.DefKillCount.DeadShipCount = report.Base.KillCountDef.DeadShipCount;
		battleInfo.DefKillCount.DeadSoldierCount = report.Base.KillCountDef.DeadSoldierCount;
		battleInfo.DefKillCount.DeadMissileCount = report.Base.KillCountDef.DeadMissileCount;
		battleInfo.DefKillCount.InjuriedCount = report.Base.KillCountDef.InjuriedCount;
		battleInfo.DefKillCount.SurvivedCount = report.Base.KillCountDef.SurvivedCount;
		battleInfo.DefKillCount.PowCount = report.Base.KillCountDef.PowCount;
		battleInfo.DefKillCount.CaveCount = report.Base.KillCountDef.CaveCount;
		battleInfo.DefKillCount.SurvivedMissileCount = report.Base.KillCountDef.SurvivedMissileCount;

		// Participant types come from the report root, not from its Base table.
		battleInfo.AttackerType = report.AttackerType;
		battleInfo.DefenderType = report.DefenderType;
		battleInfo.TrophyReward = report.Base.TrophyPoint;
	}

	/// <summary>
	/// Converts each attacker through CopyUser into a new list, adding up ship and squadron counts
	/// across all attackers as it goes.
	/// </summary>
	private void SetAttackers(GS_MAIL_BATTLE_REPORT report)
	{
		battleInfo.Attackers = new List<BATTLE_RESULT>();
		int shipCount = 0;
		int squadronCount = 0;
		for (int i = 0; i < report.AttackersLength; ++i)
		{
			MAIL_USER user = report.GetAttackers(i);
			BATTLE_RESULT result = new BATTLE_RESULT();
			CopyUser(user, ref result);

			shipCount = shipCount + user.ShipLength;
			squadronCount = squadronCount + user.SquadronLength;
			battleInfo.Attackers.Add(result);
		}

		// A strike battle means the attackers together sent no ships but at least one squadron.
		// Example: two attackers with 0 ships and 1 and 2 squadrons give 0 <= 0 and 3 > 0, so
		// true; any single attacking ship makes it false.
		battleInfo.IsStrikeBattle = (shipCount <= 0 && squadronCount > 0);
	}

	/// <summary>
	/// Same conversion for the defenders, without ship or squadron totals.
	/// </summary>
	private void SetDefenders(GS_MAIL_BATTLE_REPORT report)
	{
		battleInfo.Defenders = new List<BATTLE_RESULT>();
		for (int i = 0; i < report.DefendersLength; ++i)
		{
			MAIL_USER user = report.GetDefenders(i);
			BATTLE_RESULT result = new BATTLE_RESULT();
			CopyUser(user, ref result);
			battleInfo.Defenders.Add(result);
		}
	}

	/// <summary>
	/// Copies one report user into a BATTLE_RESULT. It is passed by ref because BATTLE_RESULT is a
	/// struct, so the writes land in the caller's local, which is then copied into the list. Every
	/// list field is replaced with a new list, empty when the report has no entries of that kind.
	/// </summary>
	private void CopyUser(MAIL_USER user, ref BATTLE_RESULT clone)
	{
		clone.ID = user.UID;
		clone.GuildName = TKString.BytesString(user.GetGuildNameBytes());
		clone.LordName = TKString.BytesString(user.GetLordNameBytes());
		clone.LordLevel = user.LordLevel;
		clone.LordImage = user.LordImage;
		clone.ProfilePath = TKString.BytesString(user.GetProfilePathBytes());
		clone.CellX = user.CellX;
		clone.CellY = user.CellY;
		// Pre-battle power goes to BattlePower, and the report's AfterBattlePower goes to
		// LostBattlePower.
		clone.BattlePower = user.BeforeBattlePower;
		clone.LostBattlePower = user.AfterBattlePower;
		clone.CarrierID = user.CarrierId;
		clone.RewardExp = user.RewardExp;
		clone.RemoveShipID = new List<Int64>();
		for (int RemoveIndex = 0; RemoveIndex < user.RemoveShipIDLength; ++RemoveIndex)
		{
			clone.RemoveShipID.Add(user.GetRemoveShipID(RemoveIndex));
		}
		clone.Asset.Food = user.Asset.Food;
		clone.Asset.Oil = user.Asset.Oil;
		clone.Asset.Iron = user.Asset.Iron;
		clone.Asset.Silver = user.Asset.Silver;

		// 출격 부대(비행선)
		clone.Squadrons = new List<JsonSquadron>();
		// Each squadron keeps its UID, its priority, its crowd-control entries (index and kind)
		// and its aircraft, all in report order.
		for (int i = 0; i < user.SquadronLength; ++i)
		{
			MAIL_SQUADRON squadron = user.GetSquadron(i);
			JsonSquadron squadronInfo = new JsonSquadron();

			squadronInfo.UID = squadron.UID;
			squadronInfo.Priority = squadron.Priority;

			squadronInfo.CCList = new List<Crowd>();
			for (int CCIndex = 0; CCIndex < squadron.CrowdControlLength; ++CCIndex)
			{
				MAIL_CROWD_CONTROL crowd_control = squadron.GetCrowdControl(CCIndex);
				Crowd crow = new Crowd();
				crow.CrowdIndex = crowd_control.Index;
				crow.CrowdKind = crowd_control.Kind;
				squadronInfo.CCList.Add(crow);
			}


			squadronInfo.Aircrafts = new List<JsonAircraft>();
			for (int aircraftIndex = 0; aircraftIndex < squadron.AircraftLength; ++aircraftIndex)
			{
				MAIL_AIRCRAFT aircraft = squadron.GetAircraft(aircraftIndex);
				JsonAircraft aircraftInfo = new JsonAircraft();
				aircraftInfo.UID = aircraft.UID;
				// Aircraft and ships are stamped with the owning user's UID, so each entry can be
				// traced to its owner on its own.
				aircraftInfo.UserID = user.UID;
				aircraftInfo.Kind = aircraft.Kind;
				aircraftInfo.Level = aircraft.Level;
				aircraftInfo.Durability = aircraft.LeftDurability;
				aircraftInfo.MaxDurability = aircraft.MaxDurability;

				squadronInfo.Aircrafts.Add(aircraftInfo);
			}
			clone.Squadrons.Add(squadronInfo);
		}

		// 출격 부대(배)
		clone.Ship = new List<JsonShip>();
		// Ships copy their base fields and sail painting into the SailPainting object that
		// JsonShip creates in its initializer; upgrades go into a new list for each ship.
		for (int i = 0; i < user.ShipLength; ++i)
		{
			MAIL_SHIP ship = user.GetShip(i);
			JsonShip shipInfo = new JsonShip();
			shipInfo.UID = ship.Base.UID;
			shipInfo.UserID = user.UID;
			shipInfo.Kind = ship.Base.Kind;
			shipInfo.Durability = ship.Base.LeftDurability;
			shipInfo.MaxDurability = ship.Base.MaxDurability;
			shipInfo.SailPainting.ShipType = ship.Base.ShipType;
			shipInfo.SailPainting.ShipPattern = ship.Base.ShipPattern;
			shipInfo.SailPainting.ShipColor = ship.Base.ShipColor;
			shipInfo.SailPainting.ShipScale = ship.Base.ShipScale;

			shipInfo.Upgrades = new List<JsonShipUpgrade>();
			for (int upgradeIndex = 0; upgradeIndex < ship.UpgradesLength; ++upgradeIndex)
			{
				MAIL_SHIP_UPGRADE upgradeBuffer = ship.GetUpgrades(upgradeIndex);
				JsonShipUpgrade upgrade = new JsonShipUpgrade();
				upgrade.Kind = upgradeBuffer.Kind;
				upgrade.Level = upgradeBuffer.Level;

				shipInfo.Upgrades.Add(upgrade);
			}
			clone.Ship.Add(shipInfo);
		}

		// 유저 버프
		clone.Buffs = new List<JsonBuff>();
		for (int i = 0; i < user.BuffsLength; ++i)
		{
			MAIL_BUFF buffer = user.GetBuffs(i);
			JsonBuff buffInfo = new JsonBuff();
			buffInfo.Kind = buffer.Kind;
			buffInfo.Percentage = buffer.Percentage;
			buffInfo.Value = buffer.Value;
			buffInfo.Target = buffer.Target;
			buffInfo.Gather = buffer.Gather;
			buffInfo.Situation = buffer.Situation;
			clone.Buffs.Add(buffInfo);
		}

		// 저장소
		clone.Buildings = new List<JsonBuilding>();
		// Buildings copy Kind and Level, and take LeftDurability as Durability.
		for (int i = 0; i < user.BuildingsLength; ++i)
		{
			MAIL_BUILDING buffer = user.GetBuildings(i);
			JsonBuilding buildingInfo = new JsonBuilding();
			buildingInfo.Kind = buffer.Kind;
			buildingInfo.Level = buffer.Level;
			buildingInfo.Durability = buffer.LeftDurability;
			clone.Buildings.Add(buildingInfo);
		}

		// 유닛
		clone.Units = new List<JsonUnit>();
		// For units, OriginCount maps to TotalCount, and the injured, dead, survived and cave
		// counts are copied as they are.
		for (int i = 0; i < user.UnitsLength; ++i)
		{
			MAIL_UNIT unit = user.GetUnits(i);
			JsonUnit unitInfo = new JsonUnit();
			unitInfo.Kind = unit.Kind;
			unitInfo.TotalCount = unit.OriginCount;
			unitInfo.InjuredCount = unit.InjuredCount;
			unitInfo.DeadCount = unit.DeadCount;
			unitInfo.SurvivedCount = unit.SurvivedCount;
			unitInfo.CaveCount = unit.CaveCount;
			clone.Units.Add(unitInfo);
		}

		// 병기
		clone.Missiles = new List<JsonMissile>();
		// Missiles likewise map OriginCount to TotalCount and copy the dead, survived and attacked
		// counts.
		for (int i = 0; i < user.MissileLength; ++i)
		{
			MAIL_MISSILE missile = user.GetMissile(i);
			JsonMissile missileInfo = new JsonMissile();
			missileInfo.Kind = missile.Kind;
			missileInfo.TotalCount = missile.OriginCount;
			missileInfo.DeadCount = missile.DeadCount;
			missileInfo.SurvivedCount = missile.SurvivedCount;
			missileInfo.AttackedCount = missile.AttackedCount;
			clone.Missiles.Add(missileInfo);
		}

		//운송선
		if(user.Carrier != null)
		{
			// The carrier is copied only when the report has one. Its unit list is built the same
			// way as the user's units; otherwise clone.Carrier is left as it was.
			clone.Carrier.UID = user.Carrier.UID;
			clone.Carrier.Kind = user.Carrier.Kind;
			clone.Carrier.MaxDurability = user.Carrier.MaxDurability;
			clone.Carrier.OriginDurability = user.Carrier.OriginDurability;
			clone.Carrier.DamageReductionRatio = user.Carrier.DamageReductionRatio;
			clone.Carrier.CurDurability = user.Carrier.CurDurability;
			clone.Carrier.MaxRepairDurability = user.Carrier.MaxRepairDurability;
			clone.Carrier.Units = new List<JsonUnit>();

			for (int i = 0; i < user.Carrier.UnitsLength; ++i)
			{
				MAIL_UNIT unit = user.Carrier.GetUnits(i);
				JsonUnit unitInfo = new JsonUnit();
				unitInfo.Kind = unit.Kind;
				unitInfo.TotalCount = unit.OriginCount;
				unitInfo.InjuredCount = unit.InjuredCount;
				unitInfo.DeadCount = unit.DeadCount;
				unitInfo.SurvivedCount = unit.SurvivedCount;
				unitInfo.CaveCount = unit.CaveCount;
				clone.Carrier.Units.Add(unitInfo);
			}
		}
	}
}
