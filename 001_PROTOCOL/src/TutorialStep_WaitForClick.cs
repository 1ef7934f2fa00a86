using UnityEngine;

/// <summary>
/// Clears only when both the dialog name and the control name equal the ones given, compared with
/// ordinal string equality; with no control name given, a click anywhere in the dialog clears it.
/// </summary>
public class TutorialStep_WaitForClick : TutorialStep
{
    string _dlgname;
    string _controlname;

    private System.Action m_OnStartCallBack;
    private System.Action m_OnEndCallBack;

    public TutorialStep_WaitForClick(string dlgname, string controlname = null, System.Action onStartCallBack = null, System.Action onEndCallBack = null)
        : base(TutorialStep_Type.WAIT_FOR_CLICK, false)
    {
        _dlgname = dlgname;
        _controlname = controlname;

        m_OnStartCallBack = onStartCallBack;
        m_OnEndCallBack = onEndCallBack;
    }

    public override void OnStep()
    {
        base.OnStep();

        // Input stays blocked until a matching click clears the step.
        PublicUIMethod.BlockInput(true);

        if (m_OnStartCallBack != null)
            m_OnStartCallBack();

    }

    public override bool ClearStep(TutorialStep_Type steptype, string value1, string value2)
    {
        if (ValidType(steptype) && value1 == _dlgname && (_controlname == null || value2 == _controlname))
        {
            OnClear();
        }

        // The end callback runs on every ClearStep call, matched or not, after any OnClear.
        if (m_OnEndCallBack != null)
            m_OnEndCallBack();

        return Clear;
    }

    public override bool CancelStep(TutorialStep_Type steptype, string value1, string value2)
    {
        return false;
    }

    public override void OnClear()
    {
        Clear = true;
        Release();
    }

    public override void Release()
    {
        PublicUIMethod.BlockInput(false);
    }
}
