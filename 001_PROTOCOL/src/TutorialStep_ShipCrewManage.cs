/*
 * Marks a crew box on a ship whose crew can be managed. OnStep finds such a ship, takes the box of
 * any crew member, and puts a tracking spot guide and a pooled ring effect on it. With no such
 * ship, the current guide is reset; if the ship has no crew, or the crew has no box, nothing is
 * shown and the guide is left as it is. The ring's particle start size is 1 while in use and is
 * set back to 10 before the ring returns to the pool.
 */
using UnityEngine;
using DEFINE;

public class TutorialStep_ShipCrewManage : TutorialStep
{
    GameObject _effect;

    public TutorialStep_ShipCrewManage()
        : base(TutorialStep_Type.SHIPCREW_MANAGE, false)
    {
    }

    public override void OnStep()
    {
        base.OnStep();

        TerritoryObjectController ship = TerritoryController.Instance.FindManagableShip();
        if (ship != null)
        {
            TerritoryUnit_ShipCrew anyCrew = ship.GetAnyCrew();
            if (anyCrew != null)
            {
                GameObject box = anyCrew.GetBox();
                if (box != null)
                {
                    NrTSingleton<TutorialManager>.Instance.SpotGuide(box, SpotGuide.FOLLOW_TYPE.TRACKING, true, null);
                    AttachEffect(box);
                }
            }
        }
        else
        {            
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
        }
    }

    public override bool ClearStep(TutorialStep_Type steptype, string value1, string value2)
    {
        if (ValidType(steptype))
        {
            OnClear();
        }

        return Clear;
    }

    public override bool CancelStep(TutorialStep_Type steptype, string value1, string value2)
    {
        return false;
    }

    public override void OnClear()
    {        
        Release();
        Clear = true;
    }

    public override void Release()
    {
        ReleaseEffect();
    }

    void AttachEffect(GameObject go)
    {        
        if (_effect == null)
        {
            _effect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.PREFAB_COMMON_BUILDINGTILETYPE3, go, false);            
            // Shrinks the newly acquired ring to start size 1 to fit the crew box.
            ScalingGuideRingEffect(1);
        }      
    }

    void ReleaseEffect()
    {
        if (_effect != null)
        {
            // The size is set back to 10 before release, so the pooled instance goes back at that
            // size.
            ScalingGuideRingEffect(10);
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.PREFAB_COMMON_BUILDINGTILETYPE3, _effect);
            _effect = null;            
        }
    }

    /// <summary>
    /// Sets the start size on the first ParticleSystem found on the effect or its children; it does
    /// nothing if there is no effect or no particle system.
    /// </summary>
    void ScalingGuideRingEffect(int startsize)
    {
        if (_effect != null)
        {            
            ParticleSystem particle = _effect.GetComponentInChildren<ParticleSystem>();
            if (particle != null)
            {
                ParticleSystem.MainModule main = particle.main;
                main.startSize = startsize;                
            }            
        }
    }
}
