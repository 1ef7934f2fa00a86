/*
 * Guides the player through a mail replay in one of two sub-steps chosen at construction. Sub-step
 * 0 scrolls the mail list to the tutorial mail and points at it; sub-step 1 moves the panel and
 * points at the replay button. OnStep finds or opens MailListDlg and sets tutorial mode at once,
 * and the coroutine does the same again a frame later, after any opening tween ends. A clear event
 * whose type matches the replay type given to the constructor ends the step and removes the arrow
 * and spot guide.
 */
using UnityEngine;
using System.Collections;

public class TutorialStep_Replay : TutorialStep
{    
    /// <summary>
    /// A value of 0 or 1 selects the guided target; any other value only opens the dialog and sets
    /// tutorial mode.
    /// </summary>
    int _subStep;
    public TutorialStep_Replay(TutorialStep_Type replayType, int subStep)            
        : base(replayType, false)
    {
        _subStep = subStep;        
    }

    public override void OnStep()
    {
        MailListDlg mlDlg = UIFormManager.Instance.FindUIForm<MailListDlg>("MailListDlg");

        if (mlDlg == null)
        {
            mlDlg = UIFormManager.Instance.OpenUIForm<MailListDlg>("MailListDlg", "UI Root");
        }

        mlDlg.TutorialModeSet();

        Util.StaticCoroutine.DoCoroutine(CoStep());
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
        Clear = true;
        DetachGuideArrow();
    }

    public override void Release()
    {
        DetachGuideArrow();
    }

    IEnumerator CoStep()
    {
        yield return null;

        MailListDlg     _mailBoxDlg = UIFormManager.Instance.FindUIForm<MailListDlg>("MailListDlg");

        if (_mailBoxDlg == null)
        {
            _mailBoxDlg = UIFormManager.Instance.OpenUIForm<MailListDlg>("MailListDlg", "UI Root");
            yield return null;
        }

        if( _mailBoxDlg.GetComponent<UICom_TweenController>() != null )
        {
            while( _mailBoxDlg.GetComponent<UICom_TweenController>().IsAnimationEnd() == false )
                yield return null;
        }

        _mailBoxDlg.TutorialModeSet();

        if (_subStep == 0)
        {
            // A false result resets the current guide and ends the coroutine before any scrolling
            // starts.
            bool result = _mailBoxDlg.SetTutorialMailID();
            if (!result)
            {
                NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
                yield break;
            }

            // OnFinishSpring runs as the callback of this scroll and places the arrow there.
            _mailBoxDlg.SpringToPanel(StepType, OnFinishSpring);
        }
        else if (_subStep == 1)
        {
            // Input stays blocked and multi-touch stays off until AttachGuideArrowToObject turns
            // both back on. If the button is missing, only multi-touch is restored here.
            Input.multiTouchEnabled = false;
            PublicUIMethod.BlockInput(true);
            _mailBoxDlg.MovePanel_Tutorial();

            GameObject resignBtn = _mailBoxDlg.GetFindReplayObject(StepType);
            if (resignBtn != null)
            {
                AttachGuideArrowToObject(resignBtn.gameObject);
            }
            else
            {
                Input.multiTouchEnabled = true;
                NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            }
        }
    }

    void OnFinishSpring()
    {
        MailListDlg     _mailBoxDlg = UIFormManager.Instance.FindUIForm<MailListDlg>("MailListDlg");

        if (_mailBoxDlg == null)
        {
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            return;
        }

        GameObject findGmail = _mailBoxDlg.GetFindMailListObject(StepType);

        if ( findGmail != null )
        {            
            AttachGuideArrowToObject(findGmail.gameObject);
        }
        else
        {
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
        }
    }
    
    void AttachGuideArrowToObject(GameObject go)
    {
        NrTSingleton<TutorialManager>.Instance.AttachGuideArrowToObject(go);

        NrTSingleton<TutorialManager>.Instance.SpotGuide(go, SpotGuide.FOLLOW_TYPE.TRACKING, true, null);

        // Undoes the input block set in sub-step 1; for sub-step 0 it has no block to undo.
        PublicUIMethod.BlockInput(false);
        Input.multiTouchEnabled = true;
    }
    
    void DetachGuideArrow()
    {
        NrTSingleton<TutorialManager>.Instance.DetachGuideArrowFromObject();
        NrTSingleton<TutorialManager>.Instance.StopSpotGuide();
    }
}
