/*
 * Watches for a dialog to open and then to close, and counts closing it as clearing the step.
 * OnStep starts CoStep and runs the optional open callback. CoStep polls the dialog once per
 * frame. First it waits until the dialog is found and active, which sets m_bOpenDlg. Then it waits
 * until the dialog is gone or inactive and reports DLG_CLOSE to the tutorial manager. ClearStep
 * refuses to clear until the open phase has been seen.
 */
using UnityEngine;
using System.Collections;
using GameLogic.Field;

public class TutorialStep_DlgCloser : TutorialStep
{
    string _dlgName     = string.Empty;
    bool _show          = false;
    Coroutine _routine  = null;

    bool m_bOpenDlg = false;
    bool m_bCloseDlg = false;
    bool m_bForceOpen = false;
    System.Action m_openCallback = null;
    public TutorialStep_DlgCloser(string dlgname, bool show, bool bForceOpen = false, System.Action openCallback = null)
        : base(TutorialStep.TutorialStep_Type.DLG_CLOSE, false)
    {
        _dlgName = dlgname;
        _show = show;

        m_bForceOpen = bForceOpen;
        m_openCallback = openCallback;
    }

    public override void OnStep()
    {
        base.OnStep();

        // CoStep yields before it reads or writes any flag. So the flag resets below always happen
        // before its first check, even though they come after the start call.
        _routine = Util.StaticCoroutine.DoCoroutine(CoStep());

        m_bOpenDlg = false;
        m_bCloseDlg = false;

        if (m_openCallback != null)
            m_openCallback();
    }

    public override bool ClearStep(TutorialStep.TutorialStep_Type steptype, string value1, string value2)
    {
        // A DLG_CLOSE report that arrives before the dialog has been seen open returns false and
        // leaves the step running.
        if (m_bOpenDlg == false)
            return false;

        if (ValidType(steptype))
        {
            OnClear();
        }
        return Clear;
    }

    public override bool CancelStep(TutorialStep.TutorialStep_Type steptype, string value1, string value2)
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
        if (_routine != null)
        {
            Util.StaticCoroutine.KillCoroutine(_routine);
            _routine = null;
        }
    }

    IEnumerator CoStep()
    {
        yield return null;

        while (m_bOpenDlg == false)
        {

            UIForm dlg = UIFormManager.Instance.GetDlg( _dlgName, true);
            if( dlg != null && dlg.isActiveAndEnabled )
            {
                m_bOpenDlg = true;
            }

            yield return null;
        }

        // m_bOpenDlg stays true during this phase, so the loop only ends through the yield break
        // when the dialog disappears.
        while(m_bOpenDlg)
        {
            UIForm dlg = UIFormManager.Instance.GetDlg( _dlgName, true);
            if( dlg == null ||
                dlg.isActiveAndEnabled == false )
            {
                // Either a missing form or an inactive one counts as closed.
                m_bCloseDlg = true;
                NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep_Type.DLG_CLOSE);
                yield break;
            }

            yield return null;
        }
    }
}
