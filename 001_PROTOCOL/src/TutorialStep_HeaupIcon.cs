/*
 * Highlights a named control on an in-world object with a spotlight and a guide button effect.
 * OnStep optionally blocks input, resolves the object from its type and finds the child whose name
 * matches the control name. It then attaches the guide or, if nothing is found, clears the current
 * guide by force. Only BUILDING, looked up by kind, and MANUAL_OBJECT, which reads the object
 * given to SetManualObject, resolve to an object; SHIP and TERRITORYOBJ always give null. The step
 * clears on any ClearStep of its type and can't be cancelled.
 */
using UnityEngine;

public class TutorialStep_HeaupIcon : TutorialStep
{
    public enum OBJ_TYPE
    {
        BUILDING,
        SHIP,
        TERRITORYOBJ,
        MANUAL_OBJECT,
    }

    OBJ_TYPE _objType;
    int _objectKind;
    string _controlName = string.Empty;
    GameObject _effect;

    /// <summary>
    /// When true, input is blocked in OnStep and unblocked in Release.
    /// </summary>
    bool m_bBlock = false;

    System.Action m_OnStartCallBack = null;
    System.Action m_OnEndCallBack = null;

    GameObject m_ManualObject;

    bool m_bManualLoadEffect = false;

    public TutorialStep_HeaupIcon(OBJ_TYPE objtype, int objectKind, string controlName, bool bBlock = false, System.Action onStartCallBack = null, System.Action onEndCallBack = null)
        : base(TutorialStep_Type.HEADUP_ICON)
    {
        _objType = objtype;
        _objectKind = objectKind;
        _controlName = controlName;
        m_bBlock = bBlock;
        m_OnStartCallBack = onStartCallBack;
        m_OnEndCallBack = onEndCallBack;
        m_bManualLoadEffect = false;
    }

    public override void OnStep()
    {
        base.OnStep();
        if(m_bBlock == true)
        {
            PublicUIMethod.BlockInput(true);
        }

        GameObject targetObject = FindObject();

        GameObject control = FindControl(targetObject);

        GuideObject(control);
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
        // Reset only after Release has run, so input is unblocked once and later Release calls
        // leave it alone.
        m_bBlock = false;        
    }

    public override void Release()
    {
        if(m_bBlock == true)
        {
            PublicUIMethod.BlockInput(false);
        }
        NrTSingleton<TutorialManager>.Instance.StopSpotGuide();
        DetachEffect();
    }

    GameObject FindObject()
    {
        GameObject ret = null;

        switch (_objType)
        {
            case OBJ_TYPE.BUILDING:
                TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController_ByKind(_objectKind);
                if (controller != null)
                {
                    ret = controller._goBuilding;
                }
                break;

            // These types have no lookup, so they leave ret null and GuideObject clears the guide
            // by force.
            case OBJ_TYPE.SHIP:
                break;

            case OBJ_TYPE.TERRITORYOBJ:
                break;

            case OBJ_TYPE.MANUAL_OBJECT:
                ret = m_ManualObject;
                break;
        }

        return ret;
    }

    GameObject FindControl(GameObject targetObject)
    {
        GameObject ret = null;

        if (targetObject != null)
        {
            Transform t = targetObject.transform.FindChildRecursive(_controlName);
            if (t != null)
            {
                ret = t.gameObject;
            }
        }

        return ret;
    }

    void GuideObject(GameObject controlObject)
    {
        // With nothing to highlight, the guide is ended rather than left waiting.
        if (controlObject == null)
        {
            NrTSingleton<TutorialManager>.Instance.ClearCurrentGuideByForce();
            return;
        }

        AttachEffect(controlObject);
    }

    void AttachEffect(GameObject controlObject)
    {
        // The spotlight tracks the control whether or not an effect is obtained below.
        NrTSingleton<TutorialManager>.Instance.SpotGuide(controlObject, SpotGuide.FOLLOW_TYPE.TRACKING);

        if (_effect == null)
        {
            // A DM_FX child anchors the effect when present, otherwise the control itself does.
            // The pool is tried before the prefab path, and a prefab load sets m_bManualLoadEffect
            // so that DetachEffect destroys the effect.
            Transform fxPoint = UnityEngine.TransformExtensionMethods.FindChildRecursive(controlObject.transform, "DM_FX");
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
                _effect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_UI_GUIDE_BTN, controlObject);

                if(_effect == null)
                {
                    _effect = FXManager.Instance.AcquireInstance("Assets/Bundles/Effects/Prefabs/UI/FX_UI_Strengthen_Button.prefab", controlObject);
                    if(_effect != null)
                    {
                        m_bManualLoadEffect = true;
                    }
                }
                
            }


            if (_effect == null)
                return;

            _effect.transform.SetLayersRecursively("C4");            
            _effect.transform.localEulerAngles = Vector3.zero;
        }
    }

    void DetachEffect()
    {
        if (_effect != null)
        {
            // Restores the NGUI_2D layer before the instance is destroyed or handed back to the
            // pool.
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

    /// <summary>
    /// For MANUAL_OBJECT this must be called before OnStep, because FindObject reads the field at
    /// that point.
    /// </summary>
    public void SetManualObject(GameObject manualObject)
    {
        m_ManualObject = manualObject;
    }

}
