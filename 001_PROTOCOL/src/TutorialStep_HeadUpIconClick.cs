/*
 * Guides the player to tap a skill icon over a ship in a manual battle replay. SetTargetObject
 * must supply the ship, the icon object and optionally its camera before OnStep runs. OnStep opens
 * an input-blocking dummy dialog, starts CoStep and runs the start callback. CoStep blocks input,
 * places the dummy collider and spotlight over the icon, and attaches a button effect. It then
 * polls the ship until a skill is selected and reports MANUALBATTLE_SKILLICON with the step's
 * dialog and control names.
 */
using System.Collections;
using UnityEngine;
using static Util;

public class TutorialStep_HeadUpIconClick : TutorialStep
{
    string _dlgName = string.Empty;
    /// <summary>
    /// Alternate dialog name, set by SetDlgSourceName, which is accepted in place of _dlgName when
    /// matching values.
    /// </summary>
    string _dlgSourceName = string.Empty;
    string _controlName = string.Empty;
    int    m_iSizeX = 1;
    int    m_iSizeY = 1;
    
    Coroutine _step = null;

    float backupGuideRingScale = 0.0f;

    /// <summary>
    /// Collider taken from the input-block dialog. It is moved over the icon and sized m_iSizeX by
    /// m_iSizeY, so the spotlight has a target to track.
    /// </summary>
    BoxCollider m_DummyPosObject = null;

    GameObject _effect;

    System.Action m_OnStartCallBack = null;
    System.Action m_OnEndCallBack = null;

    ReplayScenePhase2Ship   m_TargetShip = null;
    GameObject              m_TargetObject = null;
    Camera                  m_TargetCamera = null;

    /// <summary>
    /// True when the effect came from its prefab path rather than the pool, so DetachEffect
    /// destroys it instead of releasing it.
    /// </summary>
    bool                    m_bManualLoadEffect = false;

    public TutorialStep_HeadUpIconClick(string dlgname, string controlname, int iSizeX, int iSizeY, System.Action onStartCallBack = null, System.Action onEndCallBack = null)
        : base(TutorialStep_Type.MANUALBATTLE_SKILLICON)
    {   
        _dlgName        = dlgname;        
        _controlName    = controlname;
        backupGuideRingScale = 0.0f;

        m_iSizeX = iSizeX;
        m_iSizeY = iSizeY;

        m_OnStartCallBack = onStartCallBack;
        m_OnEndCallBack = onEndCallBack;
    }

    public void SetDlgSourceName(string className)
    {
        _dlgSourceName = className;
    }

    public override void OnStep()
    {
        base.OnStep();
        InputBlockDlg inputBlockDlg = UIFormManager.Instance.OpenUIForm<InputBlockDlg>("InputDummyDlg", "UI Root");
        if (inputBlockDlg != null)
        {
            m_DummyPosObject = inputBlockDlg.GetDummyPosObject();
        }

        _step = StaticCoroutine.DoCoroutine(CoStep());

        if(m_OnStartCallBack != null)
        {
            m_OnStartCallBack();
        }
    }

    public override bool ClearStep(TutorialStep_Type steptype, string value1, string value2)
    {
        // A step that is already cleared returns false, so the dialog close and the end callback
        // below run only once.
        if (Clear == true)
        {
            return false;
        }
        if (ValidType(steptype) && ValidValue(value1, value2))
        {
            OnClear();
            UIFormManager.Instance.CloseUIForm<InputBlockDlg>("InputDummyDlg");
            if (m_OnEndCallBack != null)
            {
                m_OnEndCallBack();
            }
        }

        return Clear;
    }

    public override bool CancelStep(TutorialStep_Type steptype, string value1, string value2)
    {
        // Unlike ClearStep, cancelling neither closes the dummy dialog nor runs the end callback.
        if (ValidType(steptype) && ValidValue(value1, value2))
        {
            OnCancel();

            return true;
        }

        return false;
    }

    public override void OnClear()
    {        
        Release();        
        Clear = true;
    }

    public override void Release()
    {
        // AttachEffect starts the spotlight only when the dummy collider exists, so it is stopped
        // under the same condition.
        if (m_DummyPosObject != null)
        {
            NrTSingleton<TutorialManager>.Instance.StopSpotGuide();
        }
        PublicUIMethod.BlockInput(false);
        
        DetachEffect();

        if (_step != null)
        {
            StaticCoroutine.KillCoroutine(_step);
            _step = null;
        }
    }

    bool ValidValue(string value1, string value2)
    {
        // Example: with _dlgName "A", source name "B" and control "C", the values ("B","C") match
        // and ("A","D") do not.
        if (value1 == _dlgName || value1 == _dlgSourceName)
        {
            if (value2 == _controlName)
            {
                return true;
            }
        }

        return false;
    }

    bool Valid(UIForm dlg)
    {
        if (dlg == null)
        {
            return false;
        }

        if (dlg.name != _dlgName && dlg.name != _dlgSourceName)
        {
            return false;
        }

        return true;
    }

    void OnCancel()
    {
        OnClear();
    }

    void AttachEffect()
    {
        if (m_DummyPosObject != null)
        {
            if (m_TargetCamera != null)
            {
                // Projects the icon's world position to screen space with the target camera, then
                // back into NGUI world space. Setting z to zero keeps the collider on the UI
                // plane.
                Camera uiCamera = PublicMethod.GetNGUICamera();

                Vector3 HeadUpPos   = m_TargetCamera.WorldToScreenPoint(m_TargetObject.transform.position);
                Vector3 UIPosZero   = uiCamera.ScreenToWorldPoint(HeadUpPos);
                UIPosZero.z         = 0;

                m_DummyPosObject.transform.position = UIPosZero;
            }
            else
            {
                // Without a target camera, the icon's local position is copied directly.
                m_DummyPosObject.transform.localPosition = m_TargetObject.transform.localPosition;
            }

            m_DummyPosObject.size = new Vector3(m_iSizeX, m_iSizeY, 10.0f);            
            NrTSingleton<TutorialManager>.Instance.SpotGuide(null, SpotGuide.FOLLOW_TYPE.TRACKING, true, m_DummyPosObject.gameObject);
        }

        if (_effect == null)
        {
            // The child named _controlName is preferred; the target itself is used when no such
            // child exists.
            GameObject control = FindControl(m_TargetObject);
            if (control == null)
            {
                control = m_TargetObject;
            }

            // A DM_FX child, when present, anchors the effect; the pooled effect is tried first
            // and the prefab path is the fallback.
            Transform fxPoint = UnityEngine.TransformExtensionMethods.FindChildRecursive(control.transform, "DM_FX");
            if (null != fxPoint)
            {
                _effect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_UI_GUIDE_BTN, fxPoint.gameObject);
                if(_effect == null)
                {
                    _effect = FXManager.Instance.AcquireInstance("Assets/Bundles/Effects/Prefabs/UI/FX_UI_Strengthen_Button.prefab", fxPoint.gameObject);
                    if(_effect != null)
                    {
                        m_bManualLoadEffect = true;
                    }
                }
            }
            else
            {
                _effect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_UI_GUIDE_BTN, control);

                if(_effect == null)
                {
                    _effect = FXManager.Instance.AcquireInstance("Assets/Bundles/Effects/Prefabs/UI/FX_UI_Strengthen_Button.prefab", control);
                    if(_effect != null)
                    {
                        m_bManualLoadEffect = true;
                    }
                }
            }


            if (_effect == null)
                return;

            // The C4 layer set here is reset to NGUI_2D in DetachEffect before the effect is
            // pooled or destroyed.
            _effect.transform.SetLayersRecursively("C4");
            _effect.transform.localEulerAngles = Vector3.zero;
        }
    }

    void DetachEffect()
    {
        if (_effect != null)
        {
            _effect.transform.SetLayersRecursively("NGUI_2D");
            if(m_bManualLoadEffect)
            {
                GameObject.Destroy(_effect);
            }
            else
            {
                FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_UI_GUIDE_BTN, _effect);
            }
            _effect = null;
            m_bManualLoadEffect = false;
        }
    }

    IEnumerator CoStep()
    {
        yield return null;
        PublicUIMethod.BlockInput(true);

        if (m_TargetObject == null)
            yield return null;

        AttachEffect();

        // Polled each frame; a value of -1 means no skill has been selected on the target ship
        // yet.
        while (m_TargetShip.m_iSelectSkillIndex == -1)
        {
            yield return null;
        }

        // Reports with _dlgName and _controlName, the pair that ValidValue accepts.
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep_Type.MANUALBATTLE_SKILLICON, _dlgName, _controlName);
    }

    GameObject FindControl(GameObject go)
    {
        GameObject ret = null;

        if (go != null)
        {
            Transform t = go.transform.FindChildRecursive(_controlName);
            if (t != null)
            {
                ret = t.gameObject;
            }
        }

        return ret;
    }

    public void SetTargetObject(ReplayScenePhase2Ship targetShip, GameObject targetObject, Camera targetCamera)
    {
        m_TargetShip = targetShip;
        m_TargetObject = targetObject;
        m_TargetCamera = targetCamera;
    }

    public bool CheckTargetShip(long uid)
    {
        if (m_TargetShip.GetUID() != uid)
            return false;

        return true;
    }

}
