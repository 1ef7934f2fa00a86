/*
 * Keeps one slot's aircraft object. UpdateSquadronObject acquires a pooled instance of the given
 * kind and parents it under this slot. It shows the instance only for certain squadron states and
 * refreshes its damage effect from the user's squadron data. ReleaseObject returns the instance to
 * RecycleManager and clears the IDs that IsEmpty checks.
 */
using UnityEngine;

// 부대 아이콘들이 붙을 자식 클래스
// 상속한 항공기를 관리한다.

public class SquadronPlate : MonoBehaviour 
{
	public int m_iPos = 0;	
	public long m_lSquadronID = 0;
	public int m_iRecycleKind;
	public GameObject m_AircraftObject = null;
	
	private Transform m_AircraftTransform = null;
	private AircraftAniController m_AircraftAniController = null;
	
	// 부대 정보를 저장한다.
	public void SetTerritorySquadron( Squadron squadronData )
	{
		m_lSquadronID = squadronData.m_lSquadronID;
	}
	
	/// <summary>
	/// Calls for another position are ignored. The instance is replaced only when none exists or
	/// the kind changed, so an update with the same kind keeps the current object.
	/// </summary>
	public void UpdateSquadronObject( Squadron squadron, int iPos, int iRecycleKind )
	{
		if (iPos != m_iPos)
			return;
		
		bool bNeedtoGetKind = false;
		if( null == m_AircraftObject || m_iRecycleKind != iRecycleKind )
		{
			bNeedtoGetKind = true;
		}
		
		if(null != m_AircraftObject && true == bNeedtoGetKind)
		{
			ReleaseObject();
		}
		
		m_lSquadronID = squadron.m_lSquadronID;
		m_iPos = iPos;
		m_iRecycleKind = iRecycleKind;
		
		if( true == bNeedtoGetKind )
		{
			m_AircraftObject = RecycleManager.Instance.AcquireInstance(m_iRecycleKind);
			if( null == m_AircraftObject )
				return;
			
			m_AircraftTransform = m_AircraftObject.transform;
			
			m_AircraftTransform.parent = this.transform;			
			m_AircraftTransform.localPosition = Vector3.zero;
			m_AircraftTransform.localRotation = Quaternion.identity;
			
			m_AircraftAniController = m_AircraftObject.GetComponent<AircraftAniController>();
		}
		
		if( null == m_AircraftObject )
			return;
		
		
		// Visible only when the squadron has no ship group or carrier, an aircraft kind above 0,
		// and a position below CaveShipPositionindex. Otherwise the object is kept but hidden.
		if( 0 >= squadron.m_lShipGroupID && 0 >= squadron.m_lCarrierID && 0 < squadron.m_iAircraftKind && Datas.ConstInfo.CaveShipPositionindex > squadron.m_sSquadronPosition )
		{
			m_AircraftObject.SetActive(true);			
		}
		else
		{
			m_AircraftObject.SetActive(false);
		}
		
		UpdateDamageEffect();
	}
	
	public void UpdateDamageEffect()
	{		
		if(null != m_AircraftAniController)
		{
			Squadron Data = NrTSingleton<User>.Instance.GetSquadron(m_lSquadronID);
			if( Data != null )
			{
				// The thresholds are inclusive. A rate of at most 1000 shows fire, 1001 to 6000
				// shows smoke, and anything above shows no effect, so 4500 gives SMOKE.
				if(Data.m_iHPRate <= 1000)
				{
					m_AircraftAniController.SetDamageLevel(AircraftAniController.DamageState.FIRE, true);
				}
				else if(Data.m_iHPRate <= 6000)
				{
					m_AircraftAniController.SetDamageLevel(AircraftAniController.DamageState.SMOKE, true);
				}
				else
				{
					m_AircraftAniController.SetDamageLevel(AircraftAniController.DamageState.OFF, true);
				}
			}			
		}
	}

	public void ReleaseDamageEffect()
	{
		if(null == m_AircraftAniController)
			return;

		m_AircraftAniController.ReleaseAllEffect();
	}
	
	public void ReleaseObject()
	{
		if( null != m_AircraftAniController)
		{
			m_AircraftAniController.ReleaseAllEffect();
		}
		
		if(null != m_AircraftObject)
			RecycleManager.Instance.ReleaseInstance(m_iRecycleKind, m_AircraftObject);
		
		m_lSquadronID = 0;
		m_iRecycleKind = 0;
		m_AircraftObject = null;
		m_AircraftTransform = null;
		m_AircraftAniController = null;
	}
	
	/// <summary>
	/// Checks only the IDs. ReleaseObject zeroes both, but a failed acquire in UpdateSquadronObject
	/// has already set them, so that plate reports not empty.
	/// </summary>
	public bool IsEmpty()
	{
		if(0 == m_lSquadronID || 0 == m_iRecycleKind)
			return true;
		
		return false;
	}	
}
