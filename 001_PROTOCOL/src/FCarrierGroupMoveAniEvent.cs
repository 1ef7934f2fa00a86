/*
 * Relays RunChildShipEvent to the linked controller's RunChildShipAnimation, and does nothing when
 * no controller is set.
 */
using UnityEngine;

public class FCarrierGroupMoveAniEvent : MonoBehaviour
{
	public FCarrierGroupMoveAniController m_FCarrierAniController;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void RunChildShipEvent()
	{
		if (!(m_FCarrierAniController == null))
		{
			m_FCarrierAniController.RunChildShipAnimation();
		}
	}
}
