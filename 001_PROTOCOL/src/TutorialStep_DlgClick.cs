/*
 * Points the player at one button in one dialog and waits for the click on it. OnStep starts
 * CoStep, which blocks input while it waits for the dialog. It then attaches the guide arrow and
 * optional spot effect to the button, or resets the current guide if the dialog, control or
 * enabled button cannot be found. ClearStep and CancelStep accept a report only when value1 names
 * the dialog, by _dlgName or by the name set through SetDlgSourceName, and value2 names the
 * control. Release undoes the arrow, the spot effect and any input block still held.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//선택된 UI가 보여질 때까지 대기해야 하는 튜터리얼 단계(ex 보상받기 버튼 누르기)
public class TutorialStep_DlgClick : TutorialStep
{
	private string _dlgName = string.Empty;
	/// <summary>
	/// Alternate dialog name also accepted by ValidValue and Valid; it stays empty until
	/// SetDlgSourceName is called.
	/// </summary>
	private string _dlgSourceName = string.Empty;
	private string _controlName = string.Empty;
	private bool _spot = false;

    /// <summary>
    /// When set, a ClearStep report that does not match resets the current guide instead of being
    /// ignored.
    /// </summary>
    bool m_bOtherObjectClickClearTutorial;
    /// <summary>
    /// When set, the 3 s timer in CoStep never advances, so polling continues until the dialog
    /// appears.
    /// </summary>
    bool m_bWaitOpenDlg;

    Coroutine _step = null;
    /// <summary>
    /// True only while CoStep holds the input block, so Release unblocks input only if it stops the
    /// coroutine during that window.
    /// </summary>
    bool _blockingInput = false;

    System.Action m_OnStartCallBack;
    System.Action m_OnEndCallBack;

    public TutorialStep_DlgClick(string dlgname, string controlname, bool ignoreprecondition = false, bool spot = true, bool bOtherObjectClickClearTutorial = false, bool bWaitOpenDlg = false, System.Action onStartCallBack = null, System.Action onEndCallBack = null)
		: base(TutorialStep_Type.DLGCLICK, ignoreprecondition)
	{
		_dlgName = dlgname;
		_controlName = controlname;
		_spot = spot;
        m_bOtherObjectClickClearTutorial = bOtherObjectClickClearTutorial;

        m_bWaitOpenDlg = bWaitOpenDlg;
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

        _step = Util.StaticCoroutine.DoCoroutine(CoStep());

        if (m_OnStartCallBack != null)
        {
            m_OnStartCallBack();
        }
	}

	/// <summary>
	/// Once cleared, further reports return false, so a repeated report does not count twice. On a
	/// match, the end callback runs after OnClear.
	/// </summary>
	public override bool ClearStep(TutorialStep_Type steptype, string value1, string value2)
	{
		if(Clear)
		{
			return false;
		}

        if (this.ValidType(steptype) && this.ValidValue(value1, value2))
        {
            this.OnClear();

            if (m_OnEndCallBack != null)
            {
                m_OnEndCallBack();
            }
        }
        else
        {
            if (m_bOtherObjectClickClearTutorial == true)
            {
                TutorialManager.Instance.ResetCurrentGuide();
            }
        }

		return this.Clear;
	}

	/// <summary>
	/// A matching report cancels by clearing the step, so Clear also becomes true; the return value
	/// tells the caller that a cancel happened.
	/// </summary>
	public override bool CancelStep(TutorialStep_Type steptype, string value1, string value2)
	{
		if (this.ValidType(steptype) && this.ValidValue(value1, value2))
		{
			this.OnCancel();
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
        DetachGuideArrow();
        ReleaseEffect();

        if (null != _step)
        {
            Util.StaticCoroutine.KillCoroutine(_step);
            _step = null;
            if (_blockingInput)
            {
                _blockingInput = false;
                PublicUIMethod.BlockInput(false);
            }
        }
	}

    private bool ValidValue(string value1, string value2)
    {
        return (value1 == _dlgName || value1 == _dlgSourceName) && value2 == _controlName;
    }

	bool Valid(UIForm dlg)
	{
		if (null == dlg)
		{
			return false;
		}

		if(dlg.name != _dlgName && dlg.name != _dlgSourceName)
		{
			return false;
		}			

		return true;
	}

	void AttachGuideArrowToObject(GameObject go)
	{
		TutorialManager.Instance.AttachGuideArrowToObject(go);
    }

	void AttachEffectToObject(GameObject go)
	{
		if (_spot)
		{
            if ( go.layer == LayerMask.NameToLayer( "NGUI_2D" ) )
                TutorialManager.Instance.SpotGuide(go, SpotGuide.FOLLOW_TYPE.TRACKING, true);
            else
			    TutorialManager.Instance.SpotGuide(go, SpotGuide.FOLLOW_TYPE.TRACKING, true);
		}
	}

	void OnCancel()
	{
		this.OnClear();
    }

    /// <summary>
    /// Restores the arrow scale that CoStep saved for MainFieldSelectDlg; a saved value of 0 is
    /// treated as nothing saved.
    /// </summary>
    void DetachGuideArrow()
    {
        if (TutorialManager.Instance.GetBackupGuideRingScale() != 0.0f)
        {
            TutorialManager.Instance.ScalingGuideArrow(TutorialManager.Instance.GetBackupGuideRingScale());
        }

        TutorialManager.Instance.DetachGuideArrowFromObject();
    }

	void ReleaseEffect()
	{
		if (_spot)
		{
			TutorialManager.Instance.StopSpotGuide();
		}
	}

	IEnumerator CoStep()
	{
        _blockingInput = true;
        PublicUIMethod.BlockInput(true);

		yield return null;

		UIForm dlg = null;

		if (_spot)
		{
			// Starts the spot guide with no target before the dialog is found;
			// AttachEffectToObject later points it at the button.
			TutorialManager.Instance.SpotGuide(null, SpotGuide.FOLLOW_TYPE.TRACKING, true);
		}

		float time = 0.0f;
		while (null == dlg && time < 3.0f)
		{
            if (m_bWaitOpenDlg == false)
            {
                time += Time.deltaTime;
            }

			dlg = UIFormManager.Instance.GetDlg(_dlgName, true);
			if (_dlgName == "MainBuildSelectDlg" && null != dlg) //건물 선택 창일 때
			{
				if (!dlg.Visible)
				{
					dlg = null;
				}
			}

            // For MainBottomDlg, ShowMenu_Auto on the top dialog is called on every polling frame
            // until the dialog is found or time runs out.
            if (_dlgName == "MainBottomDlg")
            {
                UIFormManager.Instance.GetUIForm<MainTopDlg>().ShowMenu_Auto();
            }

			yield return null;
		}

        _blockingInput = false;
        PublicUIMethod.BlockInput(false);

		// Each failure below resets the whole current guide; a disabled button fails just as a
		// missing one does.
		if(false == this.Valid(dlg))
		{
			TutorialManager.Instance.ResetCurrentGuide();
			yield break;
		}

		Transform control = dlg.transform.FindChildRecursive(_controlName);
		if (null == control)
		{
			TutorialManager.Instance.ResetCurrentGuide();
			yield break;
		}

		UIButton button = control.GetComponent<UIButton>();
		if (null == button || button.isEnabled == false)
		{
			TutorialManager.Instance.ResetCurrentGuide();
			yield break;
		}

		TutorialManager.Instance.AttachGuideArrowToObject(control.gameObject);

		if(dlg as MainFieldSelectDlg) //필드 선택 화면일 때는 가이드 화살표를 조금 크게 키운다
		{
            // The previous scale is saved first so that DetachGuideArrow can restore it.
            TutorialManager.Instance.SetBackupGuideRingScale(TutorialManager.Instance.GetScalingGuideArrow());
            TutorialManager.Instance.ScalingGuideArrow(1.2f);
		}

		this.AttachEffectToObject(control.gameObject);
	}

    public string GetCurDlgName()
    {
        return _dlgName;
    }
}
