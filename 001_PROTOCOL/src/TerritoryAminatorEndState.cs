/*
 * Sets the Animator integer haveCarrier to 3 whenever the attached state is entered.
 */
using UnityEngine;

public class TerritoryAminatorEndState : StateMachineBehaviour
{
	override public void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (animator != null) {
			animator.SetInteger("haveCarrier", 3);
		}
	}
}
