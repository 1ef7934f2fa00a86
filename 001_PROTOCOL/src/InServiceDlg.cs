/*
 * Shows a maintenance dialog that blocks play. It counts down once per second to the end time
 * given by SetMaintenanceTime and exits the game when the countdown reaches zero. The close button
 * also exits the game, and the link button opens the community URL.
 */
using UnityEngine;
using System;

// 이름은 점검이지만, 타임어택 가능해지는 것이 느슨해지는 것으로 점검이 표현되는 대상 들에게, 조작하지 못하는 것을 알려주는 다이얼로그 


public class InServiceDlg : UIForm
{
    public enum Components
    {
		//FROM dlg designer
		Label_Title = 0, //0
		Label_Message = 1, //1
		Label_Link = 2, //2
		Label_Time = 3, //3
		Button_Link = 4, //4
		Button_x = 5, 
    }
	
    private long _usersn;
    private int _serverid;
    private long _maintenanceendtime;
    private long _send_tick;

    public InServiceDlg()
    {
    }

    public override void Init()
    {
        base.Init();
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_Link, new EventDelegate.Callback(this.Click_Link));
        BindEvent<UIButton>(Components.Button_x, new EventDelegate.Callback(this.Click_Close));
    }

    /// <summary>
    /// The game exit is requested before the form closes, so closing this dialog never returns the
    /// player to the game.
    /// </summary>
    void Click_Close()
    {
        PublicMethod.GameExit();
        Close();
    }

    /// <summary>
    /// The value is compared with PublicMethod.GetDueDay_UTC(0) and read as seconds, so it must use
    /// that same clock. Set it before Open, because the first timer tick runs 0.01 s after Open.
    /// </summary>
    public void SetMaintenanceTime(long end)
    {
        _maintenanceendtime = end;
    }

    public override void Open()
    {
        base.Open();

        SetText(Components.Label_Link, ValtaNix.NTextManager.Instance.GetText("UI_NOW_SERVER_MAINTENANCE_BUTTON"));
        _send_tick = PublicMethod.GetTick();
        // The timer is started by method name, so renaming UpdateTimer also requires changing this
        // call and both CancelInvoke calls.
        InvokeRepeating("UpdateTimer", 0.01f, 1.0f);
        Refresh();
    }

    public void SetContentText(string title, string content)
    {
        SetText(Components.Label_Title, title);
        SetText(Components.Label_Message, content);
    }

    public override void Close()
    {
        // Stops the repeating timer so it cannot fire UpdateTimer or GameExit after the dialog has
        // closed.
        CancelInvoke("UpdateTimer");
        base.Close();
    }

    void UpdateTimer()
    {
        // For example, 3725 remaining seconds display as 01:02:05. At zero or below, the label
        // keeps its last text, the timer stops and the game exits.
        long time = _maintenanceendtime - PublicMethod.GetDueDay_UTC(0);

        TimeSpan ts = TimeSpan.FromSeconds(time);

        if (ts.TotalSeconds > 0)
        {
            SetText(Components.Label_Time, string.Format("{0}", string.Format("{0:d2}:{1:d2}:{2:d2}", ts.Hours, ts.Minutes, ts.Seconds)));
        }

        if (ts.TotalSeconds <= 0)
        {
            CancelInvoke("UpdateTimer");
            PublicMethod.GameExit();
        }
    }

    public override void UIUpdate()
    {
        base.UIUpdate();

        // Open seeds _send_tick. After more than 30*1000 GetTick units, the form logs once and
        // restarts the interval.
        if (_send_tick + 30 * 1000 < PublicMethod.GetTick())
        {
            NDebug.Log("Send MaintenanceTime");
            _send_tick = PublicMethod.GetTick();
        }
    }

    public override void Refresh()
    {
    }

	void Click_Link()
	{
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        // The flag is raised before the URL opens, while the app is still in the foreground.
        FirebaseComp.SoonExitGame = true;
		Application.OpenURL(VersionChecker.CommunityUrl);
	}
}
