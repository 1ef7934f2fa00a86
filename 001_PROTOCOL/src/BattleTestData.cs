/*
 * Serializable container holding the attacker and defender user lists for one battle test.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class BattleTestData
{
	public List<BattleTest.User> attackers;

	public List<BattleTest.User> defenders;

	public BattleTestData()
	{
	}
}
