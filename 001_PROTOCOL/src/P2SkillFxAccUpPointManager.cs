/*
 * Moves the speed-up effect to its dummy point on enable and can restart its animation on request.
 */
using UnityEngine;

public class P2SkillFxAccUpPointManager : MonoBehaviour
{
    public Transform effectObject;
    public Transform pointDummy;

    public Animator accUpAnimator;

    private void OnEnable()
    {
        effectObject.position = pointDummy.position;
    }

    public void RebindAnimation()
    {
        if(accUpAnimator != null)
        {
            // Rebind resets the animator to its default state, so Play starts the effect from the
            // beginning.
            accUpAnimator.Rebind();
            accUpAnimator.Play("Fx_ShipSkill_AccUp");
        }
    }
}
