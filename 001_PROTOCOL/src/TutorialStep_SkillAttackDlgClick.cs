/*
 * Guides the player to press a skill attack button on the BattleReplayDlg02 dialog during a manual
 * battle. OnStep starts CoStep and then runs the optional start callback. CoStep blocks input,
 * checks that a minigame battle with an acting ship is running, and picks the first skill of that
 * ship that can activate against its current target. It maps index 0 or 1 to the matching button
 * name, waits for the dialog, and attaches the guide arrow and spotlight to that button. Each
 * failed check runs the end callback and resets the current guide instead. A click message that
 * passes ValidType and names the dialog and the chosen button clears the step.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 항해중 스킬버튼 누르도록 유도
/// </summary>
public class TutorialStep_SkillAttackDlgClick : TutorialStep
{
    private string _dlgName = string.Empty;             // BattleReplayDlg02
    private string _dlgSourceName = string.Empty;       // class name
    private string _controlName = string.Empty;         // Button_SkillAttack1
    /// <summary>
    /// Handle of CoStep, kept so Release can stop it and undo an input block it left on.
    /// </summary>
    private Coroutine _step;
    /// <summary>
    /// True only between CoStep's BlockInput(true) and its BlockInput(false); Release reads it to
    /// unblock input when the coroutine is killed during that span.
    /// </summary>
    private bool _blockingInput = false;
    private bool _spot = false;
    private bool m_bOtherObjectClickClearTutorial = false;  // 다른 버튼을 누르면 튜토리얼을 강제로 끝낸다.
    /// <summary>
    /// When true, the dialog wait in CoStep never times out.
    /// </summary>
    private bool m_bWaitOpenDlg = false;
    private float backupGuideRingScale = 0;
    private System.Action m_OnStartCallBack;
    private System.Action m_OnEndCallBack;

    public TutorialStep_SkillAttackDlgClick(bool ignoreprecondition = false, bool spot = true, bool bOtherObjectClickClearTutorial = false, bool bWaitOpenDlg = false,
        System.Action onStartCallBack = null, System.Action onEndCallBack = null)
        : base(TutorialStep_Type.DLGCLICK, ignoreprecondition)
    {
        _dlgName = "BattleReplayDlg02";
        _controlName = "Button_SkillAttack1";
        _spot = spot;
        m_bOtherObjectClickClearTutorial = bOtherObjectClickClearTutorial;
        m_bWaitOpenDlg = bWaitOpenDlg;
        backupGuideRingScale = 0f;
        m_OnStartCallBack = onStartCallBack;
        m_OnEndCallBack = onEndCallBack;
    }

    public void SetDlgSourceName(string className) { _dlgSourceName = className; }

    public override void OnStep()
    {
        base.OnStep();
        _step = Util.StaticCoroutine.DoCoroutine(CoStep());
        if (m_OnStartCallBack != null) m_OnStartCallBack();
    }

    public override bool ClearStep(TutorialStep_Type steptype, string value1, string value2)
    {
        // Once cleared, later messages return false, so the end callback cannot fire a second time
        // from here.
        if (Clear) return false;

        if (ValidType(steptype) && ValidValue(value1, value2))
        {
            OnClear();      // 성공 
            if (m_OnEndCallBack != null) m_OnEndCallBack();
        }
        else if (m_bOtherObjectClickClearTutorial == true)
        {
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide(); // 속도조절금지, 메일보내기 등
        }

        return Clear;
    }

    public override bool CancelStep(TutorialStep_Type steptype, string value1, string value2)
    {
        // A cancel must name the same dialog and button as a valid click; it then runs the same
        // teardown as clearing and also marks the step clear, but does not run the end callback.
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
        DetachGuideArrow();
        ReleaseEffect();

        // The input block is undone here only if CoStep set it and had not yet reached its own
        // BlockInput(false).
        if (_step != null)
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
        // value1 may be the dialog object name or the class name given to SetDlgSourceName. value2
        // must equal _controlName, which CoStep may have switched. For example, if the first
        // usable skill is at index 1 the name becomes Button_SkillAttack2, and a report for
        // Button_SkillAttack1 no longer clears.
        if (!(value1 == _dlgName || value1 == _dlgSourceName)) return false;
        if (!(value2 == _controlName)) return false;
        return true;
    }

    private bool Valid(UIForm dlg)
    {
        if (dlg == null) return false;
        // Same name test as ValidValue, applied to the found form's GameObject name; it also
        // rejects the null left by a timed-out wait.
        if (!(dlg.name == _dlgName || dlg.name == _dlgSourceName)) return false;
        return true;
    }

    private void AttachGuideArrowToObject(GameObject go)
    {
        NrTSingleton<TutorialManager>.Instance.AttachGuideArrowToObject(go);
    }

    private void AttachEffectToObject(GameObject go)
    {
        if (_spot)
        {
            if (go.layer == LayerMask.NameToLayer("NGUI_2D"))
                NrTSingleton<TutorialManager>.Instance.SpotGuide(go, SpotGuide.FOLLOW_TYPE.TRACKING, true);
            else
                NrTSingleton<TutorialManager>.Instance.SpotGuide(go, SpotGuide.FOLLOW_TYPE.TRACKING, true);
        }
    }

    private void OnCancel()
    {
        OnClear();
    }

    private void DetachGuideArrow()
    {
        if(backupGuideRingScale != 0)
        {
            NrTSingleton<TutorialManager>.Instance.ScalingGuideArrow(backupGuideRingScale);
        }
        NrTSingleton<TutorialManager>.Instance.DetachGuideArrowFromObject();
    }

    private void ReleaseEffect()
    {
        if (_spot)
            NrTSingleton<TutorialManager>.Instance.StopSpotGuide();
    }

    private IEnumerator CoStep()
    {
        yield return null;

        // Input stays blocked from here until the dialog wait ends, across the skill selection
        // below.
        _blockingInput = true;
        PublicUIMethod.BlockInput(true);

        BattleReplayDlg02 dlg = null;
        if (_spot)
            NrTSingleton<TutorialManager>.Instance.SpotGuide(null, SpotGuide.FOLLOW_TYPE.TRACKING, true);

        // 결과 보여주기 단계일 경우
        if (ManualBattleManager.isMiniGame == false)
        {
            if (m_OnEndCallBack != null) m_OnEndCallBack();
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            yield break;
        }

        // The ship whose turn it is; without one there is no skill to point at, so the guide ends.
        ReplayScenePhase2Ship attackerShip = ManualBattleManager.Instance.manualBattle.m_CurActionShip;
        if (attackerShip == null)
        {
            if (m_OnEndCallBack != null) m_OnEndCallBack();
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            yield break;
        }

        // Every real attacker's combat ship goes into the buff-target list handed to IsActivation.
        var activeBuffTargetList = new System.Collections.Generic.List<CEachCombatObject>();
        var attackerList = ManualBattleManager.Instance.manualBattle.m_RealAttackerList;
        for (int j = 0; j < attackerList.Count; ++j)
        {
            activeBuffTargetList.Add(attackerList[j].GetCombatShip());
        }


        int iSkillIndex = -1;
        // Scans skills in list order, skips null slots, and stops at the first that reports
        // eACTIVATE against the acting ship's current target.
        for (int i = 0; i < attackerShip.GetCombatShip().GetSkillList().Count; i++)
        {
            CombatSkill skill = attackerShip.GetCombatShip().GetSkill(i);
            if (skill == null) continue;

            var target = new System.Collections.Generic.List<CEachCombatObject>();
            target.Add(attackerShip.m_CurTargetShip.GetCombatShip());

            if (skill.IsActivation(target, activeBuffTargetList) == CombatSkill.eSKILL_ACTIVATE_CONDITION.eACTIVATE)
            {
                iSkillIndex = i;
                break;
            }
        }

        // 사용 가능한 스킬이 없다. 조기 종료.
        if (iSkillIndex <0 )
        {
            if (m_OnEndCallBack != null) m_OnEndCallBack();
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            yield break;
        }

        // Only two skill buttons are mapped, so a usable skill at index 2 or higher ends the guide
        // the same way as having none.
        if (iSkillIndex == 0)
        {
            _controlName = "Button_SkillAttack1";
        }
        else if (iSkillIndex == 1)
        {
            _controlName = "Button_SkillAttack2";
        }
        else
        {
            if (m_OnEndCallBack != null) m_OnEndCallBack();
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            yield break;
        }

        // With m_bWaitOpenDlg false, time grows by frame time and the loop gives up after about 3
        // seconds, roughly 180 frames at 60 fps. With it true, time stays 0 and the loop waits
        // until the dialog exists.
        float time = 0f;
        while (dlg == null && time < 3f)
        {
            if (!m_bWaitOpenDlg)
                time += Time.deltaTime;

            dlg = UIFormManager.Instance.GetDlg(_dlgName, true) as BattleReplayDlg02;
            yield return null;
        }

        _blockingInput = false;
        PublicUIMethod.BlockInput(false);
        if (!Valid(dlg))
        {
            if (m_OnEndCallBack != null) m_OnEndCallBack();
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            yield break;
        }

        // Searches the dialog's whole hierarchy for the button name chosen above.
        Transform control = dlg.transform.FindChildRecursive(_controlName);
        if (control == null)
        {
            if (m_OnEndCallBack != null) m_OnEndCallBack();
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            yield break;
        }

        UIButton button = control.GetComponent<UIButton>();
        if (button == null)
        {
            if (m_OnEndCallBack != null) m_OnEndCallBack();
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            yield break;
        }

        NrTSingleton<TutorialManager>.Instance.AttachGuideArrowToObject(control.gameObject);
        AttachEffectToObject(control.gameObject);
    }

    public string GetCurDlgName()
    {
        return _dlgName;
    }
}
