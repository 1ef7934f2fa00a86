/*
 * Counts reserved hits on an aircraft and picks an animation as each one lands. Once dead it plays
 * Damage or Die; otherwise it plays Evade when the attack's first entry has a positive hit type,
 * and Damage in any other case.
 */
using UnityEngine;

public class ReplayAircraftAction : MonoBehaviour {
	public enum AnimationTrigger
	{
		Idle = 0,
		Damage = 1,
		Evade = 2,
		Die = 3
	}

	public ReplayAircraftBase	aircraft;
	public int					hp;
	public int					totalDamage = 0;
	public int					hitCount = 0;
	public bool					isDead = false;

    public int lastDamage = 0;

    public void ReserveHit()
	{
		hitCount++;
	}

	/// <summary>
	/// Does nothing unless a hit was reserved. Death is checked against totalDamage plus this hit,
	/// but totalDamage only grows when the last reserved hit lands, and then only by that hit's
	/// value. Die plays only on that last hit.
	/// </summary>
	public void OnHit(
		Damage								attack,
		Damage								hit,
        IReplayObjectMaker                  maker)
	{
		if (hitCount == 0)
		{
			return;
		}

		hitCount--;
        lastDamage = hit.m_decHPObject;

        if (!isDead && hp <= totalDamage + lastDamage)
		{
			isDead = true;
		}

		if (isDead)
		{
			if (hitCount == 0)
			{
				SetAnimation(AnimationTrigger.Die, maker);
			}
			else
			{
				SetAnimation(AnimationTrigger.Damage, maker);
			}
		}
		else if (0 < attack.m_AttackData[0].m_eTargetHitType)
		{
			SetAnimation(AnimationTrigger.Evade, maker);
		}
		else
		{
			SetAnimation(AnimationTrigger.Damage, maker);
		}

		if (hitCount == 0)
		{
			totalDamage += lastDamage;
			ShowDamage();
		}
	}

	public void ShowDamage() { }

	private void SetAnimation(AnimationTrigger trigger, IReplayObjectMaker maker)
	{
        aircraft.SetAnimation((int)trigger);
    }
}
