/*
 * Runs a debug overlay made of an FPS box, an input blocker and a button that opens a Reporter log
 * window. Init creates and initializes the Reporter from a bundled prefab, then polls UpdateFPS
 * each second, which shows the box only while the Reporter has showFps set. Open hides all three,
 * and other code toggles them through ShowLogBtn, InputBlocker and ShowReporter.
 */
using UnityEngine;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

public class DebugDlg : UIForm
{
    public enum Components
    {
        FullBox,
        FPSLabel,
        InputBlocker,
        ShowDebugButton
    }

    private Reporter reporter;

    public DebugDlg() { }

    public override void BindUIControls()
    {
        base.BindUIControls();
        
        this.BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        
        BindEvent<UIButton>(Components.ShowDebugButton, OnClick_Showlog);
    }

    public override void Init()
    {
        IsStatic = true;

        // The Reporter exists before UpdateFPS is scheduled, though UpdateFPS still checks it for
        // null.
        reporter = Instantiate(Assets.Bundles.Load<GameObject>("Assets/Bundles/Main/Reporter.prefab")).GetComponent<Reporter>();
        reporter.Initialize();

        base.Init();
        SetActive(Components.FullBox, false);
        // The first call comes after 0.1 seconds and then repeats once per second; the string must
        // match the private method's name.
        InvokeRepeating("UpdateFPS", 0.1f, 1);
    }

    public override void Open()
    {
        base.Open();

        SetActive(Components.FullBox, false);
        SetActive(Components.ShowDebugButton, false);

        InputBlocker(false);
    }

    public override void Close()
    {
        base.Close();
    }

    public void InputBlocker(bool bActive)
    {
        SetActive(Components.InputBlocker, bActive);

    }

    public void ShowLogBtn(bool bShow)
    {
        var panel = GetComponent<UIPanel>();
        // A high depth draws this NGUI panel above panels with lower depth.
        panel.depth = 100000;

        SetActive(Components.ShowDebugButton, bShow);
    }

    public void ShowReporter(bool bShow)
    {
        if (reporter)
        {
            if (bShow)
            {
                // The current state is checked first, so doShow or doHide runs only on a change.
                if (!reporter.show) reporter.doShow();
            }
            else
            {
                if (reporter.show) reporter.doHide();
            }
        }
    }

    private void UpdateFPS()
    {
        if (reporter && reporter.showFps)
        {
            SetActive(Components.FullBox, true);
            // f2 gives two decimals, so a rate of 59.5 shows as "FPS : 59.50".
            SetText(Components.FPSLabel, string.Format("FPS : {0:f2}", reporter.fps));
        }
        else
            SetActive(Components.FullBox, false);
    }

    private void OnClick_Showlog()
    {
        ShowReporter(true);
    }

    public bool IsShow()
    {
        if (reporter == null)
            return false;

        return reporter.show;
    }

}
