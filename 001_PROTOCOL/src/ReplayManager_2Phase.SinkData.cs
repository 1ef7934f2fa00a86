/*
 * Chooses which attacking ship's action the phase-2 replay should focus on when ships sink or take
 * damage. It takes attacker-side and defender-side lists that pair an attacking ship with the
 * ships it hit, and writes the chosen pair through SetSinkActionInfo into the ref argument.
 * Candidates are narrowed in stages: first to entries that sank a ship, then to entries whose hit
 * on that same target index dealt damage. The remaining list is sorted, and its first entry is
 * taken. The full and last-turn focus types run the same selection steps.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class ReplayManager_2Phase : MonoBehaviour
{
	/// <summary>
	/// The ref argument is left untouched for any other focus type, when both lists are empty, or
	/// when the last step picks nothing. Each pair's Value holds target ships, and
	/// Key.damage.m_AttackData is read at the same index, so it must have at least as many entries
	/// as the target list.
	/// </summary>
	public static void GetSinkData(ref ReplayScenePhase2Data.FocusViewInfo sinkActionInfo, ReplayScenePhase2Data.FocusViewInfo.eFocusViewType eSinkType, List<KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>> attackerDamageList, List<KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>> defenderDamageList)
	{
		// Full-view selection; the last-turn branch below repeats these steps exactly.
		if (eSinkType == ReplayScenePhase2Data.FocusViewInfo.eFocusViewType.eTypeFull)
		{
			// Nothing to focus on, so the caller keeps whatever sinkActionInfo it passed in.
			if (attackerDamageList.Count <= 0 && defenderDamageList.Count <= 0)
				return;

			// With exactly one entry across both sides, no ranking is needed.
			if (attackerDamageList.Count + defenderDamageList.Count == 1)
			{
				//그냥 단일 데미지
				if (attackerDamageList.Count > 0) sinkActionInfo = SetSinkActionInfo(attackerDamageList[0]);
				// The total is one here, so at most one of these two assignments runs.
				if (defenderDamageList.Count > 0) sinkActionInfo = SetSinkActionInfo(defenderDamageList[0]);
				return;
			}

			// Kill lists keep only entries where at least one target ended with durability at or
			// below zero.
			List<KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>> attackerKillList = new List<KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>>();
			List<KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>> defenderKillList = new List<KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>>();

			for (int n = 0; n < attackerDamageList.Count; n++)
			{
				var data = attackerDamageList[n];
				for (int s = 0; s < data.Value.Count; s++)
				{
					var ship = data.Value[s];
					// The break adds each attacking entry once, even if it sank several targets.
					if (ship.durability <= 0)
					{
						attackerKillList.Add(new KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>(data.Key, data.Value));
						break;
					}
				}
			}

			for (int n = 0; n < defenderDamageList.Count; n++)
			{
				var data = defenderDamageList[n];
				for (int s = 0; s < data.Value.Count; s++)
				{
					var ship = data.Value[s];
					if (ship.durability <= 0)
					{
						defenderKillList.Add(new KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>(data.Key, data.Value));
						break;
					}
				}
			}

			//양쪽 다 없으면 공격력 강한거 우선
			List<KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>> attackerDamageSortedList = new List<KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>>();
			List<KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>> defenderDamageSortedList = new List<KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>>();

			// If nothing sank, fall back to entries where any hit on a target index dealt positive
			// damage.
			if (attackerKillList.Count <= 0 && defenderKillList.Count <= 0)
			{
				for (int n = 0; n < attackerDamageList.Count; n++)
				{
					var data = attackerDamageList[n];
					for (int s = 0; s < data.Value.Count; s++)
					{
						var ship = data.Value[s];
						// Index s picks both the target and its matching attack record. A hit with
						// zero damage on every target excludes the entry.
						if (data.Key.damage.m_AttackData[s].m_iAttackDamage > 0)
						{
							attackerDamageSortedList.Add(new KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>(data.Key, data.Value));
							break;
						}
					}
				}

				for (int n = 0; n < defenderDamageList.Count; n++)
				{
					var data = defenderDamageList[n];
					for (int s = 0; s < data.Value.Count; s++)
					{
						var ship = data.Value[s];
						if (data.Key.damage.m_AttackData[s].m_iAttackDamage > 0)
						{
							defenderDamageSortedList.Add(new KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>(data.Key, data.Value));
							break;
						}
					}
				}

				// These assignments point the kill lists at the caller's own lists, not at copies.
				// If they are picked below, the Sort later reorders the caller's lists in place.
				attackerKillList = attackerDamageList;
				defenderKillList = defenderDamageList;
			}
			else
			{
				// Exactly one killing entry wins outright, without checking damage.
				if (attackerKillList.Count + defenderKillList.Count == 1)
				{
					//그냥 단일 데미지
					if (attackerKillList.Count > 0) sinkActionInfo = SetSinkActionInfo(attackerKillList[0]);
					if (defenderKillList.Count > 0) sinkActionInfo = SetSinkActionInfo(defenderKillList[0]);
					return;
				}
				for (int n = 0; n < attackerKillList.Count; n++)
				{
					var data = attackerKillList[n];
					for (int s = 0; s < data.Value.Count; s++)
					{
						var ship = data.Value[s];
						// The sunk target and the positive damage must sit at the same index s. An
						// entry that sank ship 0 but recorded damage only at index 1 does not
						// qualify.
						if (ship.durability <= 0 && data.Key.damage.m_AttackData[s].m_iAttackDamage > 0)
						{
							attackerDamageSortedList.Add(new KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>(data.Key, data.Value));
							break;
						}
					}
				}

				for (int n = 0; n < defenderKillList.Count; n++)
				{
					var data = defenderKillList[n];
					for (int s = 0; s < data.Value.Count; s++)
					{
						var ship = data.Value[s];
						if (ship.durability <= 0 && data.Key.damage.m_AttackData[s].m_iAttackDamage > 0)
						{
							defenderDamageSortedList.Add(new KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>(data.Key, data.Value));
							break;
						}
					}
				}
			}

			List<KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>> list = new List<KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>>();
			// If the damage filter left nothing, rank the kill lists instead, with the attacker
			// side first.
			if (attackerDamageSortedList.Count <= 0 && defenderDamageSortedList.Count <= 0)
			{
				// This list cannot end up empty. Either two or more entries killed, or, with no
				// kills, the kill lists are the original damage lists totalling at least two.
				if (attackerKillList.Count > 0) list = attackerKillList;
				else if (defenderKillList.Count > 0) list = defenderKillList;
			}
			else
			{
				// A single damaging candidate across both sides is used directly.
				if (attackerDamageSortedList.Count + defenderDamageSortedList.Count == 1)
				{
					//그냥 단일 데미지
					if (attackerDamageSortedList.Count > 0) sinkActionInfo = SetSinkActionInfo(attackerDamageSortedList[0]);
					if (defenderDamageSortedList.Count > 0) sinkActionInfo = SetSinkActionInfo(defenderDamageSortedList[0]);
					return;
				}

				// The defender side is only considered when the attacker side has no candidate.
				// For example, one attacker candidate and three defender candidates still yield
				// the attacker's entry.
				if (attackerDamageSortedList.Count > 0)
					list = attackerDamageSortedList;
				else if (defenderDamageSortedList.Count > 0)
					list = defenderDamageSortedList;
			}
			// The highest GetKind() value comes first, and ties go to the lower GetUID(). For
			// kinds 3 and 1, the kind-3 ship wins; for equal kinds with UIDs 20 and 7, UID 7 wins.
			list.Sort((first, second) =>
			{
				if (first.Key.combatShip.GetKind() > second.Key.combatShip.GetKind())
					return -1;
				if (first.Key.combatShip.GetKind() < second.Key.combatShip.GetKind())
					return 1;

				if (first.Key.combatShip.GetUID() < second.Key.combatShip.GetUID())
					return -1;
				if (first.Key.combatShip.GetUID() > second.Key.combatShip.GetUID())
					return 1;
				return 0;
			});

			// After sorting, the first entry is the focus; the list is non-empty by the reasoning
			// above.
			sinkActionInfo = SetSinkActionInfo(list[0]);
		}
		else if (eSinkType == ReplayScenePhase2Data.FocusViewInfo.eFocusViewType.eTypeLastTurn)
		{
			// Empty input leaves the ref value unchanged, as in the full branch.
			if (attackerDamageList.Count <= 0 && defenderDamageList.Count <= 0)
				return;

			if (attackerDamageList.Count + defenderDamageList.Count == 1)
			{
				//그냥 단일 데미지
				if (attackerDamageList.Count > 0) sinkActionInfo = SetSinkActionInfo(attackerDamageList[0]);
				if (defenderDamageList.Count > 0) sinkActionInfo = SetSinkActionInfo(defenderDamageList[0]);
				return;
			}

			// Collect entries that sank at least one target, one entry per attacker pair.
			List<KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>> attackerKillList = new List<KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>>();
			List<KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>> defenderKillList = new List<KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>>();

			for (int n = 0; n < attackerDamageList.Count; n++)
			{
				var data = attackerDamageList[n];
				for (int s = 0; s < data.Value.Count; s++)
				{
					var ship = data.Value[s];
					if (ship.durability <= 0)
					{
						attackerKillList.Add(new KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>(data.Key, data.Value));
						break;
					}
				}
			}

			for (int n = 0; n < defenderDamageList.Count; n++)
			{
				var data = defenderDamageList[n];
				for (int s = 0; s < data.Value.Count; s++)
				{
					var ship = data.Value[s];
					if (ship.durability <= 0)
					{
						defenderKillList.Add(new KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>(data.Key, data.Value));
						break;
					}
				}
			}

			//양쪽 다 없으면 공격력 강한거 우선
			List<KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>> attackerDamageSortedList = new List<KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>>();
			List<KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>> defenderDamageSortedList = new List<KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>>();

			// No ship sank, so entries with any positive-damage hit become the candidates.
			if (attackerKillList.Count <= 0 && defenderKillList.Count <= 0)
			{
				for (int n = 0; n < attackerDamageList.Count; n++)
				{
					var data = attackerDamageList[n];
					for (int s = 0; s < data.Value.Count; s++)
					{
						var ship = data.Value[s];
						if (data.Key.damage.m_AttackData[s].m_iAttackDamage > 0)
						{
							attackerDamageSortedList.Add(new KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>(data.Key, data.Value));
							break;
						}
					}
				}

				for (int n = 0; n < defenderDamageList.Count; n++)
				{
					var data = defenderDamageList[n];
					for (int s = 0; s < data.Value.Count; s++)
					{
						var ship = data.Value[s];
						if (data.Key.damage.m_AttackData[s].m_iAttackDamage > 0)
						{
							defenderDamageSortedList.Add(new KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>(data.Key, data.Value));
							break;
						}
					}
				}

				// As above, this makes the kill lists alias the caller's lists, which the later
				// Sort may reorder.
				attackerKillList = attackerDamageList;
				defenderKillList = defenderDamageList;
			}
			else
			{
				// One killing entry is chosen immediately.
				if (attackerKillList.Count + defenderKillList.Count == 1)
				{
					//그냥 단일 데미지
					if (attackerKillList.Count > 0) sinkActionInfo = SetSinkActionInfo(attackerKillList[0]);
					if (defenderKillList.Count > 0) sinkActionInfo = SetSinkActionInfo(defenderKillList[0]);
					return;
				}
				for (int n = 0; n < attackerKillList.Count; n++)
				{
					var data = attackerKillList[n];
					for (int s = 0; s < data.Value.Count; s++)
					{
						var ship = data.Value[s];
						// The sunk target and the positive damage must share index s.
						if (ship.durability <= 0 && data.Key.damage.m_AttackData[s].m_iAttackDamage > 0)
						{
							attackerDamageSortedList.Add(new KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>(data.Key, data.Value));
							break;
						}
					}
				}

				for (int n = 0; n < defenderKillList.Count; n++)
				{
					var data = defenderKillList[n];
					for (int s = 0; s < data.Value.Count; s++)
					{
						var ship = data.Value[s];
						if (ship.durability <= 0 && data.Key.damage.m_AttackData[s].m_iAttackDamage > 0)
						{
							defenderDamageSortedList.Add(new KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>(data.Key, data.Value));
							break;
						}
					}
				}
			}

			List<KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>> list = new List<KeyValuePair<BattleManager.Result.Ship, List<BattleManager.Result.Ship>>>();
			// Fall back to the kill lists, or the aliased damage lists, with the attacker side
			// first.
			if (attackerDamageSortedList.Count <= 0 && defenderDamageSortedList.Count <= 0)
			{
				if (attackerKillList.Count > 0) list = attackerKillList;
				else if (defenderKillList.Count > 0) list = defenderKillList;
			}
			else
			{
				if (attackerDamageSortedList.Count + defenderDamageSortedList.Count == 1)
				{
					//그냥 단일 데미지
					if (attackerDamageSortedList.Count > 0) sinkActionInfo = SetSinkActionInfo(attackerDamageSortedList[0]);
					if (defenderDamageSortedList.Count > 0) sinkActionInfo = SetSinkActionInfo(defenderDamageSortedList[0]);
					return;
				}

				// Attacker candidates take priority over defender candidates regardless of their
				// counts.
				if (attackerDamageSortedList.Count > 0)
					list = attackerDamageSortedList;
				else if (defenderDamageSortedList.Count > 0)
					list = defenderDamageSortedList;
			}
			// Higher kind first, then lower UID. For equal kinds with UIDs 12 and 4, UID 4 sorts
			// first.
			list.Sort((first, second) =>
			{
				if (first.Key.combatShip.GetKind() > second.Key.combatShip.GetKind())
					return -1;
				if (first.Key.combatShip.GetKind() < second.Key.combatShip.GetKind())
					return 1;

				if (first.Key.combatShip.GetUID() < second.Key.combatShip.GetUID())
					return -1;
				if (first.Key.combatShip.GetUID() > second.Key.combatShip.GetUID())
					return 1;
				return 0;
			});

			// The first sorted entry becomes the focused sink action.
			sinkActionInfo = SetSinkActionInfo(list[0]);
		}
	}
}
