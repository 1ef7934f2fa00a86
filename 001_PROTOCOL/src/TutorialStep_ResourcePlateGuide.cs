/*
 * Focuses the first empty resource plate found in the territory and marks it with a tracking spot
 * guide and a pooled tile ring effect. When no empty plate exists, the current guide is cleared by
 * force and an alarm popup shows the localized "ERROR_NO_EMPTY_PLATE" text. This step can also be
 * cancelled: a cancel of the same type tears down the same things a clear does, but leaves Clear
 * false.
 */
using DEFINE;
using UnityEngine;
using ValtaNix;

public class TutorialStep_ResourcePlateGuide : TutorialStep
{
    GameObject      _effect;
    GameObject      _spotGuideEffect;
    Coroutine       _camFollowingRoutine;

    public TutorialStep_ResourcePlateGuide(bool ignorePrecondition)
        : base(TutorialStep_Type.RESOURCEPLATE, ignorePrecondition)
    {
        
    }

    public override void OnStep()
    {
        base.OnStep();

        TerritoryEmptyDummy plate = TerritoryController.Instance.FindEmptyResourcePlate();
        if (plate != null)
        {
            plate.Focus();            
        }
        else
        {
            NrTSingleton<TutorialManager>.Instance.ClearCurrentGuideByForce();
            PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
            alarmDlg.Set(NTextManager.Instance.GetText("ERROR_NO_EMPTY_PLATE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");            
            // Returns before any effect is attached, so in this case there is nothing for a later
            // release to free.
            return;
        }

        AttachEffectToObject(plate.gameObject);                
    }

    public override bool ClearStep(TutorialStep_Type steptype, string value1, string value2)
    {
        if (ValidType(steptype))
        {
            OnClear();
        }

        return Clear;
    }

    public override void OnClear()
    {        
        DetachGuideArrow();        
        ReleaseEffect();
        StopCoroutines();
        Clear = true;
    }

    public override bool CancelStep(TutorialStep_Type steptype, string value1, string value2)
    {
        if (ValidType(steptype))
        {
            DetachGuideArrow();            
            ReleaseEffect();
            StopCoroutines();
            return true;
        }

        return false;
    }

    /// <summary>
    /// Release only drops the effects and the spot guide; the coroutine handle is stopped by
    /// OnClear and CancelStep through StopCoroutines.
    /// </summary>
    public override void Release()
    {
        ReleaseEffect();
    }

    void AttachEffectToObject(GameObject go)
    {       
        NrTSingleton<TutorialManager>.Instance.SpotGuide(go, SpotGuide.FOLLOW_TYPE.TRACKING, true, null);

        // A repeated call keeps the existing ring rather than acquiring a second one.
        if (_effect == null)
        {
            _effect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.PREFAB_COMMON_BUILDINGTILETYPE3, go, false);
        }
    }
    
    void DetachGuideArrow()
    {
    }

    /// <summary>
    /// Returns each held effect to its pool under the same kind it was acquired with, then stops
    /// the spot guide. Every part is null-guarded, so a second call only stops the spot guide
    /// again.
    /// </summary>
    void ReleaseEffect()
    {
        if (_effect != null)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.PREFAB_COMMON_BUILDINGTILETYPE3, _effect);
            _effect = null;
        }

        if (_spotGuideEffect != null)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.PREFAB_IGUI_SPOT_GUIDE_ARROW, _spotGuideEffect);
            _spotGuideEffect = null;
        }

        NrTSingleton<TutorialManager>.Instance.StopSpotGuide();
    }

    void StopCoroutines()
    {
        if (_camFollowingRoutine != null)
        {
            Util.StaticCoroutine.KillCoroutine(_camFollowingRoutine);
            _camFollowingRoutine = null;
        }
    }
}
