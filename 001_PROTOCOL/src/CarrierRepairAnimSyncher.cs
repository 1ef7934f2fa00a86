/*
 * Restarts the Play state from its beginning on both the body and crane Animators together, but
 * only when syncing is on and both are assigned.
 */
using UnityEngine;

public class CarrierRepairAnimSyncher : MonoBehaviour 
{
	public Animator carrierBodyAnim = null;
	public Animator carrierCrainAnim = null;
	public bool synchCrainAnim = false;
	string stateName = "Play";

	public void PlayCarrierRepairAnim()
	{
		if(synchCrainAnim == true)
		{
			if(carrierBodyAnim != null && carrierCrainAnim != null)
			{
				carrierBodyAnim.Play (stateName, 0, 0f);
				carrierCrainAnim.Play (stateName, 0, 0f);
			}
		}
	}
}
