/*
 * The actor for one aircraft in the phase-2 replay. InitObject ties it to the current turn's
 * aircraft result, the camera and the head-up dialog. It also looks up the animation component
 * under "AirCraft_Root" and sets up that component's damage popup. Hit reports damage to the
 * head-up dialog, then plays either a hit or a death animation.
 */
using UnityEngine;

public class ReplayScenePhase2Aircraft : ReplayScenePhase2Object{
    public BattleManager.Result.Aircraft m_CurTurnAircraft;
    public Transform m_MissileParent;
    private bool m_isTargetAttacker;
	
	//----------------------------------------------------------------
	//		초기화
	//----------------------------------------------------------------
	public void InitObject(BattleManager.Result.Aircraft aircraft, bool isTargetAttacker, Camera curCamera, BattleReplayDlg02 curHeadUpDlg)
	{
        InitUID(aircraft.aircraft.GetUID());
        m_CurTurnAircraft = aircraft;

        m_isTargetAttacker = isTargetAttacker;
        m_CurCamera = curCamera;
		m_CurHeadUpDlg = curHeadUpDlg;

        // The animation component is looked up only on the first init and reused when InitObject
        // is called again.
        if (m_AniInfo == null)
        {
            m_AniInfo = m_myTransform.FindChildRecursive("AirCraft_Root").GetComponent<ReplayScenePhase2AircraftAni>();
        }
        if (m_AniInfo != null)
        {
            m_AniInfo.InitDamageDlg(m_CurCamera, isTargetAttacker);
        }
    }

	public void SetMissileParent(Transform missileParent)
	{
        m_MissileParent = missileParent;
    }

	//----------------------------------------------------------------
	//		Hit / Die
	//----------------------------------------------------------------
	public override void Hit(int iDamage, bool bCCDamage)
	{
		if(m_CurHeadUpDlg != null)
		{
			m_CurHeadUpDlg.Damage (m_lUID, iDamage);
		}
        // Death depends on the durability stored in the turn result. Hit never subtracts iDamage
        // itself.
        if (m_CurTurnAircraft.durability <= 0)
        {
            Die(iDamage);
        }
        else
        {
            m_AniInfo.PlayHit(iDamage, m_isTargetAttacker);
        }
        m_isUpdateDamage = true;
    }

	public override void Die(int iDamage)
	{
		m_AniInfo.PlayDie (iDamage, m_isTargetAttacker);
        m_isUpdateDamage = true;
    }
    
    /// <summary>
    /// Returns the damage record carried by the turn result set in InitObject.
    /// </summary>
    public Damage GetCurTurnDamage()
    {
        return m_CurTurnAircraft.damage;
    }
}
