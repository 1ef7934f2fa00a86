/*
 * Opens the InputDummyDlg input-block dialog and marks a clickable area on it with its dummy
 * BoxCollider. A click report of the EMPTY_CLICK type clears the step. The constructors pick one
 * of three modes: a fixed UI position and size, a size placed over a 3D target object, or no spot
 * at all. OnStep opens the dialog, then starts CoStep, then fires the start callback. CoStep
 * positions and sizes the collider, spots it, and checks that the dialog's Block control holds an
 * enabled UIButton. ClearStep closes the dialog and fires the end callback. Cancelling closes the
 * dialog without firing it.
 */
using UnityEngine;
using System.Collections;
using GameLogic.Field;
using System;

public class TutorialStep_EmptyClick : TutorialStep
{
    string _dlgName = string.Empty;
    string _dlgSourceName = string.Empty;
    string _controlName = string.Empty;
    int m_iSizeX = 1;
    int m_iSizeY = 1;

    Coroutine _step = null;

    float backupGuideRingScale = 0f;

    bool m_bOtherObjectClickClearTutorial = false;
    bool m_bWaitOpenDlg = false;

    System.Action m_OnStartCallBack = null;
    System.Action m_OnEndCallBack = null;

    BoxCollider m_DummyPosObject = null;

    int m_iPosX = 0;
    int m_iPosY = 0;

    Vector3 m_Pos = Vector3.zero;
    GameObject m_TargetObject = null;
    Camera m_TargetCamera = null;
    bool m_b3DObjectPos = false;
    bool m_bUseSpot = true;

    /// <summary>
    /// Fixed-position mode: the area's centre is given in the dummy dialog's local UI coordinates.
    /// </summary>
    public TutorialStep_EmptyClick(int iPosX, int iPosY, int iSizeX, int iSizeY, System.Action onStartCallBack = null, System.Action onEndCallBack = null) : base(TutorialStep.TutorialStep_Type.EMPTY_CLICK, false)
    {
        _dlgName = "InputDummyDlg";
        _controlName = "Block";

        m_iPosX = iPosX;
        m_iPosY = iPosY;
        m_iSizeX = iSizeX;
        m_iSizeY = iSizeY;

        m_OnStartCallBack   = onStartCallBack;
        m_OnEndCallBack      = onEndCallBack;
        m_b3DObjectPos = false;
        m_TargetObject = null;
        m_bUseSpot = true;
    }

	/// <summary>
	/// 3D-target mode: only the size is given here. The position comes from the object passed to
	/// SetTargetObject.
	/// </summary>
	public TutorialStep_EmptyClick(int iSizeX, int iSizeY, System.Action onStartCallBack = null, System.Action onEndCallBack = null) : base(TutorialStep.TutorialStep_Type.EMPTY_CLICK, false)
    {
        _dlgName = "InputDummyDlg";
        _controlName = "Block";

        m_iSizeX = iSizeX;
        m_iSizeY = iSizeY;

        m_OnStartCallBack = onStartCallBack;
        m_OnEndCallBack = onEndCallBack;
        m_b3DObjectPos = true;
        m_TargetObject = null;
        m_bUseSpot = true;
    }

    /// <summary>
    /// Ignored unless the 3D-target constructor was used. It must be called before CoStep positions
    /// the collider, about one frame after OnStep, because CoStep reads the target's transform
    /// there.
    /// </summary>
    public void SetTargetObject(GameObject targetObject, Camera targetCamera)
    {
        if (m_b3DObjectPos)
        {
            m_TargetObject = targetObject;
            m_TargetCamera = targetCamera;
        }
    }


    /// <summary>
    /// No-spot mode: the dummy dialog still blocks input and waits for a click, but CoStep never
    /// moves the collider or starts a spot guide.
    /// </summary>
    public TutorialStep_EmptyClick(System.Action onStartCallBack = null, System.Action onEndCallBack = null) : base(TutorialStep.TutorialStep_Type.EMPTY_CLICK, false)
    {
        _dlgName = "InputDummyDlg";
        _controlName = "Block";

        m_OnStartCallBack = onStartCallBack;
        m_OnEndCallBack = onEndCallBack;
        m_b3DObjectPos = false;
        m_TargetObject = null;
        m_bUseSpot = false;
    }


    public override void OnStep()
    {
        base.OnStep();

        // If the dialog fails to open, m_DummyPosObject stays null. Then CoStep skips positioning,
        // and Release skips StopSpotGuide.
        InputBlockDlg tempDlg = UIFormManager.Instance.OpenUIForm<InputBlockDlg>("InputDummyDlg", "UI Root", true);

        if ( tempDlg != null )
        {
            m_DummyPosObject = tempDlg.GetDummyPosObject();
        }

        _step = Util.StaticCoroutine.DoCoroutine(CoStep());

        if (m_OnStartCallBack != null)
            m_OnStartCallBack();
    }

    public override bool ClearStep(TutorialStep.TutorialStep_Type steptype, string value1, string value2)
    {
        // After the first clear this returns false right away, so the dummy dialog is closed and
        // the end callback fires only once.
        if (Clear)
            return false;

        // Any report of the EMPTY_CLICK type clears the step, whatever its names.
        if (ValidType(steptype))
        {
            OnClear();

            UIFormManager.Instance.CloseUIForm<InputBlockDlg>("InputDummyDlg");

            if (m_OnEndCallBack != null)
                m_OnEndCallBack();
        }

        return Clear;
    }

    public override bool CancelStep(TutorialStep.TutorialStep_Type steptype, string value1, string value2)
    {
        if (ValidType(steptype))
        {
            // Cancelling, unlike clearing, needs the report to name InputDummyDlg (or the source
            // name) and the Block control.
            if (ValidValue(value1, value2))
            {
                OnCancel();
                return true;
            }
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
        if (m_DummyPosObject != null)
        {
            NrTSingleton<TutorialManager>.Instance.StopSpotGuide();
        }

        if (_step != null)
        {
            Util.StaticCoroutine.KillCoroutine(_step);
            _step = null;
        }
    }

    bool ValidValue(string value1, string value2)
    {
        return ((value1 == _dlgName || value1 == _dlgSourceName) && value2 == _controlName);
    }

    bool Valid(UIForm dlg)
    {
        if (dlg == null)
            return false;

        if (dlg.name != _dlgName && dlg.name != _dlgSourceName)
            return false;

        return true;
    }

    void OnCancel()
    {
        // Cancelling closes the dummy dialog but does not fire m_OnEndCallBack.
        OnClear();
        UIFormManager.Instance.CloseUIForm<InputBlockDlg>("InputDummyDlg");
    }

    IEnumerator CoStep()
    {
        yield return null;
        UIForm dlg = null;
        float time = 0f;

        // A single extra frame is waited when no target is set yet. It does not keep waiting until
        // one arrives.
        if (m_b3DObjectPos && m_TargetObject == null)
        {
            yield return null;
        }

        if (m_DummyPosObject != null && m_bUseSpot == true)
        {
            if (m_b3DObjectPos == false)
            {
                // The collider is centred and sized from the constructor values. For example,
                // (100, -50, 200, 80) gives localPosition (100, -50, 0) and size (200, 80, 10),
                // with a fixed depth of 10.
                m_DummyPosObject.transform.localPosition = new Vector3(m_iPosX, m_iPosY, 0f);
                m_DummyPosObject.size = new Vector3(m_iSizeX, m_iSizeY, 10f);

                NrTSingleton<TutorialManager>.Instance.SpotGuide(null, SpotGuide.FOLLOW_TYPE.TRACKING, true, m_DummyPosObject.gameObject);
            }
            else
            {
                if( m_TargetCamera != null)
				{
                    // The target is projected from the world camera to the screen, then from the
                    // screen into the NGUI camera's world space. z is flattened to 0 so the
                    // collider lies on the UI plane.
                    Camera NGUI_Camera = PublicMethod.GetNGUICamera();
                    Vector3 targetScreenPos = m_TargetCamera.WorldToScreenPoint(m_TargetObject.transform.position);
                    Vector3 pos = NGUI_Camera.ScreenToWorldPoint(targetScreenPos);
                    pos.z = 0f;
                    m_DummyPosObject.transform.position = pos;
                }
                else
				{
                    // Without a target camera, the target's local position is copied directly,
                    // which assumes it shares the dummy's coordinate space.
                    m_DummyPosObject.transform.localPosition = m_TargetObject.transform.localPosition;
                }
                m_DummyPosObject.size = new Vector3(m_iSizeX, m_iSizeY, 10f);

                NrTSingleton<TutorialManager>.Instance.SpotGuide(null, SpotGuide.FOLLOW_TYPE.TRACKING, true, m_DummyPosObject.gameObject);
            }
        }

        // After about 3 seconds of frame time without finding InputDummyDlg, the search stops, and
        // Valid(null) leads to ResetCurrentGuide.
        while (dlg == null && time < 3f)
        {
            if (m_bWaitOpenDlg == false)
                time += Time.deltaTime;

            dlg = UIFormManager.Instance.GetDlg(_dlgName, true);

            yield return null;
        }

        if (Valid(dlg) == false)
        {
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            yield break;
        }

        Transform control = dlg.transform.FindChildRecursive(_controlName);
        if (control == null)
        {
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            yield break;
        }



        UIButton button = control.GetComponent<UIButton>();
        if (button == null || !button.isEnabled)
        {
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            yield break;
        }
    }
}
