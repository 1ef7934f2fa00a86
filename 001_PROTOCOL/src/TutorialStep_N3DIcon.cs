/*
 * Points the player at the confirm button of the work-info dialog held by MainFieldSelectDlg. A
 * coroutine waits frame by frame for both forms, then GuideObject puts a tracking spot guide and a
 * pooled tutorial arrow on "Button_Confirm_2". Any HEADUP_ICON clear event ends the step, and
 * Release stops the spot guide and returns the arrow to the pool.
 */
using DEFINE;
using System.Collections;
using UnityEngine;

public class TutorialStep_N3DIcon : TutorialStep
{
    public TutorialStep_N3DIcon()
        : base(TutorialStep_Type.HEADUP_ICON, false)
    {        
    }

    public override void OnStep()
    {
        base.OnStep();
        Util.StaticCoroutine.DoCoroutine(CoStep());
    }

    IEnumerator CoStep()
    {
        MainFieldSelectDlg mfsDlg = UIFormManager.Instance.FindUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");

        // Waits with no timeout; if the form never opens, this coroutine keeps polling.
        while (mfsDlg == null)
        {
            mfsDlg = UIFormManager.Instance.FindUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
            yield return null;
        }

        // WorkinfoDlg can still be null for some frames after the parent form is found, so it is
        // read again every frame.
        while (_wiDlg == null)
        {
            _wiDlg = mfsDlg.WorkinfoDlg;
            yield return null;
        }

        GuideObject();
    }

    public override bool ClearStep(TutorialStep_Type steptype, string value1, string value2)
    {
        if (ValidType(steptype))
        {
            OnClear();
        }

        return Clear;
    }

    public override bool CancelStep(TutorialStep_Type StepType, string value1, string value2)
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
        NrTSingleton<TutorialManager>.Instance.StopSpotGuide();
        DetachEffect();
        _wiDlg = null;
    }
    
    GameObject      _effect;

    N3DWorkInfoDlg  _wiDlg;
    
    void GuideObject()
    {        
        GameObject confirmButton = _wiDlg.GetGameObject("Button_Confirm_2");

        // Without the button there is nothing to point at, so the whole current guide is cleared
        // by force.
        if ( confirmButton == null )
        {
            NrTSingleton<TutorialManager>.Instance.ClearCurrentGuideByForce();
            return;
        }

        AttachEffect(confirmButton);          
    }

    void AttachEffect(GameObject guideTarget)
    {        
        NrTSingleton<TutorialManager>.Instance.SpotGuide(guideTarget, SpotGuide.FOLLOW_TYPE.TRACKING, true, null);

        // Only one arrow is acquired; a repeated call keeps the existing instance.
        if (_effect == null)
        {
            _effect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.PREFAB_IGUI_TUTORIAL_ARROW, guideTarget, Vector3.zero, null, null);
            // The arrow sits on the "C4" layer while shown; DetachEffect sets it back to "NGUI_2D"
            // before returning it, so pooled instances go back on that layer.
            _effect.transform.SetLayersRecursively("C4");
            _effect.transform.localEulerAngles = Vector3.zero;
        }
    }

    /// <summary>
    /// arrow effect obj 제거 
    /// </summary>
    void DetachEffect()
    {
        if (_effect != null)
        {
            _effect.transform.SetLayersRecursively("NGUI_2D");
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.PREFAB_IGUI_TUTORIAL_ARROW, _effect);
            _effect = null;            
        }
    }

    public enum OBJ_TYPE
    {
        BUILDING, 
        SHIP, 
        TERRITORYOBJ
    }
}
