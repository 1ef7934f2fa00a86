/*
 * On entering this animator state, clears any pending Damage and Evade triggers so that they do
 * not fire a later transition.
 */
using UnityEngine;

public class AircraftAminatorIdleState : StateMachineBehaviour {
	public override void OnStateEnter( Animator animator , AnimatorStateInfo stateInfo , int layerIndex )
	{
		animator.ResetTrigger( "Damage" );
		animator.ResetTrigger( "Evade" );
	}
}
