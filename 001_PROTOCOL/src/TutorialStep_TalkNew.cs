/*
 * Shows a character dialogue box for a tutorial and clears the step once that box is gone or
 * finished. AddScript calls queue lines in display order before the step runs. CoOnStep can wait
 * for the screen to reach standby, then waits the configured delay and turns each queued key into
 * display text. It opens Guide_BoxDlg with the speaker name, the lines and an optional reward
 * item, then starts DlgOpenChecker. The checker reports a MARIGOLDTALK clear each frame while the
 * box is missing or complete. Release stops both coroutines and closes the box if it is still
 * visible.
 */
using System.Collections;
using System.Collections.Generic;
using ValtaNix;
using UnityEngine;

/// <summary>
/// NTextKey에 있는 List를 사용하는겁니다.
/// 스크립트 NTextKey에 집어넣으세요
/// </summary>
public class TutorialStep_TalkNew : TutorialStep
{
    private float _dealyTime;
    private SpineDataManager.SpineDataType _spinetype;
    private int _spineTier;
    private bool _direct;
    private Item _giveItem;
    private List<string> _marigoldScriptKeys = new List<string>();
    private List<string> _directScript = new List<string>();        // NTextManager 번역을 사용하지 않을 스트링 리스트
    private string _charNameString = string.Empty;
    private bool _waitStandby = true;
    /// <summary>
    /// Both coroutine handles are kept so Release can stop them; a non-null checker handle also
    /// means the box has already been opened.
    /// </summary>
    private Coroutine _routine;
    private Coroutine _dlgCheckRoutine;

    public TutorialStep_TalkNew(bool ignorePrecondition, SpineDataManager.SpineDataType spinetype, int spineTier, string charNameString, float dealy = 0f, bool direct = false, bool waitStandby = true, Item giveitem = null)
        : base(TutorialStep_Type.MARIGOLDTALK, ignorePrecondition)
    {
        _dealyTime = dealy;
        _spinetype = spinetype;
        _spineTier = spineTier;
        _charNameString = charNameString;
        _direct = direct;
        _waitStandby = waitStandby;
        _giveItem = giveitem;
    }

    public override void OnStep()
    {
        base.OnStep();
        _routine = Util.StaticCoroutine.DoCoroutine(CoOnStep());
    }

    public override bool ClearStep(TutorialStep_Type steptype, string value1, string value2)
    {
        if (ValidType(steptype) && Valid(value1, value2))
        {
            OnClear();
        }

        return Clear;
    }

    public override void OnClear()
    {
        // Clear is set before Release runs, so the step already counts as done while the box is
        // being closed.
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

        // The box is closed here only when the checker was started, which happens right after the
        // box is opened.
        if (_dlgCheckRoutine != null)
        {
            Guide_BoxDlg dlg = UIFormManager.Instance.FindUIForm<Guide_BoxDlg>("Guide_BoxDlg");
            if (dlg != null && dlg.Visible == true)
            {
                dlg.Close(true);
            }

            Util.StaticCoroutine.KillCoroutine(_dlgCheckRoutine);
            _dlgCheckRoutine = null;
        }
    }

    // scriptkeys 순서로 스크립 보여 줌.
    public void AddScript(string script)
    {
        _marigoldScriptKeys.Add(script);
    }

    public void AddScriptDirect(string script)
    {
        _directScript.Add(script);
    }

    private IEnumerator CoOnStep()
    {
        if (_waitStandby == true)
        {
            // 화면 전환이 끝날 때 까지 기다린다.
            while (UIFormManager.Instance.IsStandBy() == false)
                yield return null;
        }

		yield return YieldInstructionCache.WaitForSeconds(_dealyTime);

        Guide_BoxDlg dlg = UIFormManager.Instance.GetUIForm<Guide_BoxDlg>("Guide_BoxDlg");
        string[] scripts = new string[_marigoldScriptKeys.Count];
        for (int i = 0; i < _marigoldScriptKeys.Count; ++i)
        {
            float floatResult = 0f;
            bool isNumber = false;
            // A key that parses as a float, for example "100", is shown as written instead of
            // being looked up for translation.
            if (float.TryParse(_marigoldScriptKeys[i], out floatResult)) isNumber = true; // 숫자일 경우

            if (_direct || isNumber) // 대화내용을 다이렉트로 사용할경우
                scripts[i] = _marigoldScriptKeys[i];
            else // 아닐경우 번역을 사용
                scripts[i] = NTextManager.Instance.GetText(_marigoldScriptKeys[i]);
        }
        StoryScript storyscript = new StoryScript(0, _charNameString, scripts);

        dlg.Open();
        dlg.SetScript(storyscript);
        // The box is told which tutorial and which step index opened it.
        dlg.SetTutoInfO(Parent.Kind, Index);
        if (_giveItem != null)
        {
            dlg.SetReward(_giveItem);
        }

        _dlgCheckRoutine = Util.StaticCoroutine.DoCoroutine ( DlgOpenChecker () );
        // Yielding on the checker keeps this coroutine running for as long as the checker runs.
        yield return _dlgCheckRoutine;
    }

    private IEnumerator DlgOpenChecker()
    {
        yield return null;

        // The loop has no exit of its own; it ends only when Release kills it, so the clear report
        // repeats every frame until then.
        while (true)
        {
            Guide_BoxDlg dlg = UIFormManager.Instance.FindUIForm<Guide_BoxDlg>("Guide_BoxDlg");
            if (dlg == null || dlg.isComplete == true)
            {
                NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep_Type.MARIGOLDTALK, Parent.Kind.ToString(), Index.ToString());
            }
            yield return null;
        }
    }
}
