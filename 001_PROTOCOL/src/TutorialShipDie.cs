/*
 * Plays a ship's death. TutorialShipDieAction stops the end particles from emitting and, after
 * waitForDying seconds, calls ClearShip. ClearShip flags the grandparent's mover as dead and
 * destroys the parent object. makeDyingEffect spawns a separate death effect.
 */
using UnityEngine;


public class TutorialShipDie : MonoBehaviour
{
    public ParticleSystem[] endParticles;
    public GameObject effectDie = null;
    public float waitForDying;

    public void ClearShip()
    {
        // Requires both a parent and a grandparent. The deadOn flag stops that mover and keeps
        // TutorialReGroupForAttack from picking it.
        MoveUnitToTargetObject deadFlag = this.gameObject.transform.parent.gameObject.transform.parent.GetComponent<MoveUnitToTargetObject>();
        if(deadFlag != null)
        {
            deadFlag.deadOn = true;
        }

        Destroy(this.gameObject.transform.parent.gameObject);
    }

    public void TutorialShipDieAction()
    {
        for (int i = 0; i < endParticles.Length; i++)
        {
            endParticles[i].emissionRate = 0f;
        }
        // Invoked by name, so ClearShip must keep exactly that name.
        Invoke("ClearShip", waitForDying);
    }

    public void makeDyingEffect()
    {
        if (effectDie != null)
        {
            GameObject dyingEfx = Instantiate(effectDie, transform.position, transform.rotation);
            dyingEfx.SetActive(true);
        }
    }
}
