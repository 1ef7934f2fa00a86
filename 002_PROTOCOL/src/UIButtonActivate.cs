/*
 * On click, sets the target object's active state to the state field, which defaults to true; with
 * no target nothing happens.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class UIButtonActivate : MonoBehaviour
{
	public UIButtonActivate()
	{
	}

	private void OnClick()
	{
		if (this.target != null)
		{
			NGUITools.SetActive(this.target, this.state);
		}
	}

	public GameObject target;

	public bool state = true;
}
