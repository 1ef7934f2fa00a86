/*
 * Runs its assigned EventDelegate when OnEvent is called, skipping a null or invalid one.
 */
using UnityEngine;

public class EventDeliverer : MonoBehaviour {
	public EventDelegate eventAction;
	
	public void OnEvent () {
		if( eventAction!=null && eventAction.isValid )
			eventAction.Execute();		
	}
}
