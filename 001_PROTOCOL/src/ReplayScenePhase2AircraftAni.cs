/*
 * Drives the aircraft animator and its floating damage popup. InitDamageDlg creates a 3D popup
 * attached to the parent's "H_AirCraft_Anikey" child and keeps it hidden. The evade, hit and die
 * calls each play a named animator state and show a miss or a damage number on the first popup in
 * the list. DieEvent deactivates the whole object.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReplayScenePhase2AircraftAni : ReplayScenePhase2ObjectAni{
	
	public override void InitDamageDlg(Camera cameraN3d, bool isAttacker)
	{
		base.InitDamageDlg (cameraN3d, isAttacker);
		
		// The if statement guards only the list creation. The brace block below runs on every
		// call, so each InitDamageDlg call adds one more popup, while the methods here only use
		// index 0.
		if( m_DamageDlgList == null)
			m_DamageDlgList = new List<N3DFReplayShipDamageDlg>();
		{
			N3DFReplayShipDamageDlg tempDlg = UIFormManager.Instance.InstantiateUIForm3D<N3DFReplayShipDamageDlg>("N3DFReplayShipDamageDlg01", NkUtil.GetChild(transform.parent.gameObject, "H_AirCraft_Anikey"), cameraN3d, "DM_Headup", "UI Root", true);

			if(tempDlg != null)
			{
				// The popup is shrunk to a tenth of its size, hidden, and given the same camera
				// that was passed to the UI form factory.
				tempDlg.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
				tempDlg.gameObject.SetActive(false);
				tempDlg.SetCamera(cameraN3d);
				m_DamageDlgList.Add(tempDlg);
			}
		}
	}

    public override void PlayEvadeMissile(Transform missileTransform)
	{
		if(m_Animator != null)
			m_Animator.Play("H_AirCraft_Evade");
		
		if(m_DamageDlgList != null && m_DamageDlgList.Count > 0)
		{
			// MISS, FAIL 설정
			m_DamageDlgList[0].setMiss();
		}
	}

	public override void PlayHit(int iDamage, bool isTargetAttacker)
	{
		if(m_Animator != null)
			m_Animator.Play("H_AirCraft_Damage");
		
		// A hit with zero damage still plays the damage animation but shows no number.
		if(m_DamageDlgList != null && m_DamageDlgList.Count > 0 && iDamage > 0)
		{
			// 데미지 표시
			m_DamageDlgList[0].setDamage(isTargetAttacker, 0.0f, iDamage);
		}
	}

    public override void PlayDie(int iDamage, bool isTargetAttacker)
	{
        if (m_Animator != null)
            m_Animator.Play("H_AirCraft_Die");

        if (m_DamageDlgList != null && m_DamageDlgList.Count > 0 && iDamage > 0)
        {
            // 데미지 표시
            m_DamageDlgList[0].setDamage(isTargetAttacker, 0.0f, iDamage);
        }
    }

	//----------------------------------------------------------------
	//		애니메이션
	//----------------------------------------------------------------
	public void DieEvent()
	{
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Only forwards to the base class.
    /// </summary>
    public override void SetCurCamera(Camera curCamera)
    {
        base.SetCurCamera(curCamera);
    }
}
