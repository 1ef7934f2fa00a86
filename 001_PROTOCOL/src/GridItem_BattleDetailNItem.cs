/*
 * Holds the data for one side's row in a battle or recon detail view. One constructor takes a
 * battle result and merges its own units with its carrier's units. The other takes a recon report
 * and builds a new BATTLE_RESULT from its names, image, ships, units, buildings, missiles,
 * squadrons, power and profile path, setting IsRecon and diffLevel. Both collapse units of the
 * same kind into combineUnit, one entry per kind with summed counts.
 */
using System.Collections.Generic;
using ValtaNix;
using PROTOCOL;
using UnityEngine;
using Datas;

#region 정보 묶음 클래스
/// 정보 묶음 클래스
public class GridItem_BattleDetailNItem : InfinityGridItemInfo
{
	public JsonBattle.BATTLE_RESULT User;
	public List<JsonBattle.JsonUnit> combineUnit = new List<JsonBattle.JsonUnit>();

	public bool IsEnemy;
	public bool IsTitle;
	public bool IsRecon;
	public bool IsAttack;
	public bool IsLeader = false;

	public bool IsBattleGap = false;
	public int diffLevel;

	public GridItem_BattleDetailNItem(JsonBattle.BATTLE_RESULT user, bool isEnemy, bool isTitle, bool isAttack, int extwndindex, bool isLeader = false, bool isBattleGap = false)
	{
		combineUnit.Clear();
		CombineUnit(user.Units);
		// user.Carrier must be non-null here, while a null Units list is simply skipped by
		// CombineUnit.
		CombineUnit(user.Carrier.Units);

		User = user;

		IsEnemy = isEnemy;
		IsTitle = isTitle;
		IsRecon = false;
		IsAttack = isAttack;
		IsLeader = isLeader;
		IsBattleGap = isBattleGap;

		User.ProfilePath = user.ProfilePath;

		ExtWndIndex = extwndindex;
	}

	public GridItem_BattleDetailNItem(JsonBattle.RECON_USER user, bool isEnemy, bool isTitle, bool isAttack, int extwndindex, int difflevel, bool isLeader = false, bool isBattleGap = false)
	{
		combineUnit.Clear();
		CombineUnit(user.Units);

		User = new JsonBattle.BATTLE_RESULT();
		User.GuildName = user.GuildName;
		User.LordName = user.LordName;
		User.LordImage = user.LordImage;
		User.Ship = user.Ships;

		IsEnemy = isEnemy;
		IsTitle = isTitle;
		IsRecon = true;
		IsAttack = isAttack;
		IsLeader = isLeader;

		User.Units = user.Units;
		User.Buildings = user.Buildings;
		User.Missiles = user.Missiles;
		User.Squadrons = user.Squadrons;

		IsBattleGap = false;

		User.BattlePower = user.BattlePower;

		User.ProfilePath = user.ProfilePath;

		ExtWndIndex = extwndindex;

		diffLevel = difflevel;
	}

	private void CombineUnit(List<JsonBattle.JsonUnit> units)
	{
		if (units == null)
			return;

		for (int i = 0; i < units.Count; ++i)
		{
			var newUnit = units[i];
			JsonBattle.JsonUnit unit = null;
			// The entry already in combineUnit with the same kind is picked; this method adds only
			// one entry per kind, so at most one matches.
			for (int j = 0; j < combineUnit.Count; ++j)
			{
				var filledUnit = combineUnit[j];
				if (newUnit.Kind == filledUnit.Kind)
				{
					unit = filledUnit;
				}
			}

			if (unit != null)
			{
				unit.Count += newUnit.Count;
				unit.TotalCount += newUnit.TotalCount;
				unit.DeadCount += newUnit.DeadCount;
				unit.InjuredCount += newUnit.InjuredCount;
				unit.SurvivedCount += newUnit.SurvivedCount;
				unit.PowCount += newUnit.PowCount;
				unit.CaveCount += newUnit.CaveCount;
			}
			else
			{
				// A new unit is created instead of storing newUnit, so later sums never change the
				// source lists. For example, kind 7 with count 3 in units and count 2 in the
				// carrier's units gives one entry with count 5, while the source entry keeps 3.
				var addUnit = new JsonBattle.JsonUnit();
				addUnit.Kind = newUnit.Kind;
				addUnit.Count = newUnit.Count;
				addUnit.TotalCount = newUnit.TotalCount;
				addUnit.DeadCount = newUnit.DeadCount;
				addUnit.InjuredCount = newUnit.InjuredCount;
				addUnit.SurvivedCount = newUnit.SurvivedCount;
				addUnit.PowCount = newUnit.PowCount;
				addUnit.CaveCount = newUnit.CaveCount;
				combineUnit.Add(addUnit);
			}
		}
	}
}
#endregion
