/*
 * Records one manual-battle turn: its turn type, a selected skill index, and attacker-to-target ID
 * pairs kept in separate lists for the user and the enemy.
 */
using UnityEngine;
using System.Collections.Generic;

public class ManualBattleAttackData
{
	public long m_lAttackerID;
	public long m_lTargetID;

	public ManualBattleAttackData(long lAttackerID, long lTargetID)
	{
		m_lAttackerID = lAttackerID;
		m_lTargetID = lTargetID;
	}
}

public class ManualBattleTurnData
{
	//==============================
	// 수동전투 턴 정보 클래스
	//==============================

	public enum eManualBattleTurnType
	{
		eTypeNone = 0,

		eTypeNormalTurn = 1,                    // 일반 전투턴
		eTypeUserBehaviorSelectTurn = 2,        // 유저 선택 행동 턴
		eTypeAircraftBombingTurn = 3,           // 항공 폭격 턴
		
		/// <summary>
		/// eTypeMax marks the end of the range and is not a real turn type.
		/// </summary>
		eTypeMax = 4,		                    // 유효하지않은값
	}

	public ManualBattleTurnData()
	{
	}

	//==============================
	// MemberVar
	//==============================
    public eManualBattleTurnType m_TurnType = eManualBattleTurnType.eTypeNone;
	
	public int m_SelectedSkillIndex = -1;

	public List<ManualBattleAttackData> m_UserAttackData = new List<ManualBattleAttackData>();
	public List<ManualBattleAttackData> m_EnemyAttackData = new List<ManualBattleAttackData>();

	//==============================
	// Function
	//==============================
	public void SetAttackData(bool bAttacker, long lAttackerUID, long lTargetUID)
	{
		// When bAttacker is true the pair goes to the user list, otherwise to the enemy list.
		// Repeated pairs are all kept, in call order.
		ManualBattleAttackData attackData = new ManualBattleAttackData(lAttackerUID, lTargetUID);
		if (bAttacker)
			m_UserAttackData.Add(attackData);
		else
			m_EnemyAttackData.Add(attackData);
	}
}
