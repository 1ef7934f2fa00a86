using UnityEngine;

/// <summary>
/// The shipyard's build animation: the ship under construction loops (DevLoop), waits finished
/// (FinLoop) and slides out (Launching). Each state plays the animation of the same name on the
/// shipyard model; None stops it.
/// </summary>
public class ShipCreateAniController : MonoBehaviour
{
	public enum ShipAniState
	{
		None,
		DevLoop,
		FinLoop,
		Launching,
	}

	public void SetAniState(ShipAniState state)
	{
		Animator animator = GetComponentInChildren<Animator>();
		Animation animation = GetComponentInChildren<Animation>();
		if (state == ShipAniState.None)
		{
			if (animation != null) animation.Stop();
			if (animator != null) animator.enabled = false;
			return;
		}
		if (animator != null)
		{
			animator.enabled = true;
			animator.Play(state.ToString());
		}
		else if (animation != null)
		{
			animation.Play(state.ToString());
		}
	}
}
