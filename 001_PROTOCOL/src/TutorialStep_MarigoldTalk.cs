/*
 * Runs one tutorial dialogue step. After an optional wait for UI standby and a delay, it fills the
 * shared "Tutorial_Dialogue" form with a speaker, sprites and a list of lines. It then polls that
 * form every frame until the form reports completion or disappears, and at that point reports
 * MARIGOLDTALK clear to the TutorialManager with the parent kind and step index. Lines must be
 * added with AddScript before OnStep runs, because CoOnStep reads them only once. Release stops
 * both coroutines and, unless DontEndCloseDlg was called, closes the dialog.
 */
using DEFINE;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ValtaNix;
using System;

public class TutorialStep_MarigoldTalk : TutorialStep
{
    /// <summary>
    /// Keys that CoOnStep reads once; each key becomes one dialogue line, either localized or
    /// passed through unchanged.
    /// </summary>
    List<string>	_marigoldScriptKeys = new List<string>();
    List<string>    _directScript = new List<string>(); 

    string _charNameString = string.Empty;
    string _characterSpriteLeft = string.Empty;
    string _characterSpriteRight = string.Empty;
    string _bgTextureName = string.Empty;

    float       _dealyTime;
    Tutorial_DialogueDlg.CharacterPostion _activeCharacter;

    bool _direct = false;
    bool _waitStandby = true;
    public bool _hideLayer { private get; set; }
    public bool _backSprite { private get; set; }
    
    Coroutine _routine;
    Coroutine _dlgCheckRoutine;

    /// <summary>
    /// When true and the dialog is already visible, CoOnStep skips Open and only swaps in the new
    /// script, so one dialog window carries over from one talk step to the next.
    /// </summary>
    public bool m_bOpenContinueDlg;
    /// <summary>
    /// When false, Release leaves the dialog on screen instead of closing it.
    /// </summary>
    bool m_bEndCloseDlg = true;

    public TutorialStep_MarigoldTalk(bool ignorePrecondition, Tutorial_DialogueDlg.CharacterPostion activeCharacter, string characterSpriteLeft, string characterSpriteRight, string bgTextureName, string charaterName, float dealy = 0.0f, bool direct = false, bool waitStandby = true )
        : base( TutorialStep.TutorialStep_Type.MARIGOLDTALK, ignorePrecondition )
    {        
        _dealyTime       = dealy;
        _activeCharacter = activeCharacter;

        _characterSpriteLeft = characterSpriteLeft;
        _characterSpriteRight = characterSpriteRight;
        _bgTextureName = bgTextureName;
        _charNameString = charaterName;

        _direct = direct;
        _waitStandby = waitStandby;

        _backSprite = false;
        _hideLayer = true;

        m_bOpenContinueDlg = false;
        m_bEndCloseDlg = true;
    }

    public override void OnStep()
    {
        base.OnStep();

        // The handle is kept so Release can stop the sequence if the step ends before the dialog
        // is set up.
        _routine = Util.StaticCoroutine.DoCoroutine(CoOnStep());
    }

    public void OpenContinueDlg()
    {
        m_bOpenContinueDlg = true;
    }

    public void DontEndCloseDlg()
    {
        m_bEndCloseDlg = false;
    }

    public override bool ClearStep( TutorialStep_Type steptype, string value1, string value2)
    {
        // Clears only when both the step type and the base Valid check of the two values pass. The
        // return value is the Clear flag, so a call made after clearing still returns true.
        if (ValidType(steptype) && Valid(value1, value2))
        {
            OnClear();
        }

        return Clear;        
    }

    public override void OnClear()
    {   
        Clear = true;
        Release();        
    }

    public override bool CancelStep(TutorialStep_Type steptype, string value1, string value2)
    {
        return false;
    }

    public override void Release()
    {
        if (_routine != null)
        {
            Util.StaticCoroutine.KillCoroutine(_routine);
            _routine = null;
        }

        // The dialog is closed only once the checker coroutine exists, that is after CoOnStep
        // finished setup. A Release during the standby wait or the delay leaves the dialog alone.
        if (_dlgCheckRoutine != null)
        {
            Tutorial_DialogueDlg dlg = UIFormManager.Instance.FindUIForm<Tutorial_DialogueDlg>("Tutorial_Dialogue");
            if (m_bEndCloseDlg && dlg != null
                && dlg.Visible)
            {
                dlg.Close(true);
            }

            Util.StaticCoroutine.KillCoroutine(_dlgCheckRoutine);
            _dlgCheckRoutine = null;
        }
    }
    
    public void AddScript(string script)
    {
        _marigoldScriptKeys.Add(script);
    }

    public void AddScriptDirect(string script)
    {
        _directScript.Add(script);
    }

    IEnumerator CoOnStep()
    {
        if (_waitStandby)
        {
            // Polls every frame until UIFormManager reports standby; with _waitStandby false, the
            // delay starts at once.
            while (UIFormManager.Instance.IsStandBy() == false)
            {
                yield return null;
            }
        }

        yield return YieldInstructionCache.WaitForSeconds(_dealyTime);

        Tutorial_DialogueDlg dlg = UIFormManager.Instance.GetUIForm<Tutorial_DialogueDlg>("Tutorial_Dialogue", "UI Root");    

        if ( dlg != null )
        {
            string[]    scriptArray = new string[_marigoldScriptKeys.Count];
            for (int i = 0; i < _marigoldScriptKeys.Count; i++)
            {
                float number = 0;
		        bool chk_number = false;
                bool chk_sound = false;

                // A key that parses as a float or starts with "sound." is kept as is, and _direct
                // keeps every key as is. For keys ["TUTO_A", "1.5", "sound.hit"] the array becomes
                // [GetText("TUTO_A"), "1.5", "sound.hit"].
                if (float.TryParse(_marigoldScriptKeys[i], out number))
                    chk_number = true;
                else if (_marigoldScriptKeys[i].StartsWith("sound."))
                    chk_sound = true;

                if (_direct == true || chk_number || chk_sound)
                {
                    scriptArray[i] = _marigoldScriptKeys[i];
                    continue;
                }
                else
                {
                    scriptArray[i] = NTextManager.Instance.GetText(_marigoldScriptKeys[i]);
                }
            }

            dlg.SetHideLayer(_hideLayer);

            StoryScript script = new StoryScript(0, _charNameString, scriptArray);

            // Opens the dialog unless it is both visible and marked to continue.
            if (dlg.Visible == false || m_bOpenContinueDlg == false)
                dlg.Open();

            dlg.SetScript( script );

            dlg.SetBackgroundSprite(_backSprite);

            dlg.SetCharacter(_activeCharacter, _characterSpriteLeft, _characterSpriteRight, _bgTextureName, _charNameString);            

            dlg.SetTutoInfo(Parent.Kind, Index);            
        }

        // Started even when no dialog was found; in that case the checker finds no form and clears
        // the step on its first check.
        _dlgCheckRoutine = Util.StaticCoroutine.DoCoroutine(DlgOpenChecker());
        yield return _dlgCheckRoutine;
    }

    IEnumerator DlgOpenChecker()
    {
        yield return null;
        while (true)
        {
            Tutorial_DialogueDlg dlg = UIFormManager.Instance.FindUIForm<Tutorial_DialogueDlg>("Tutorial_Dialogue");

            // The loop has no exit of its own and calls OnClear on every frame the condition
            // holds, until Release kills it through _dlgCheckRoutine.
            if (dlg == null || dlg.isComplete == true)
            {
                NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep_Type.MARIGOLDTALK, Parent.Kind.ToString(), Index.ToString());
            }

            yield return null;
        }
    }
}
