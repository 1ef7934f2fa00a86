/*
 * Shows a short-term attendance window built from six day-item controls and one last-day control,
 * all added as components on this dialog's game object in Init. Opening the dialog refreshes every
 * control, and both close buttons lead to Close.
 */
using UnityEngine;
using ValtaNix;

public class AttendanceShortTermDlg : UIForm
{
    public enum Components
    {
        Back_Collider,
        Button_x,
    }

    AttendanceShortTermDayItem[] dayItems;
    AttendanceShortTermLastDay lastDay;

    public AttendanceShortTermDlg()
    { }

    public override void Init()
    {
        base.Init();

        // Resizing the null field allocates a new six-slot array; RefreshDlg reads this array, so
        // Init must run before Open.
        System.Array.Resize(ref dayItems, 6);
        for (int i = 0; i < dayItems.Length; ++i)
        {
            dayItems[i] = gameObject.AddComponent<AttendanceShortTermDayItem>();
            dayItems[i].Init(gameObject);
            // Day items are numbered 1 to 6, and day 7 is drawn by the separate last-day control.
            dayItems[i].SetCompIndex(i + 1);
        }

        lastDay = gameObject.AddComponent<AttendanceShortTermLastDay>() as AttendanceShortTermLastDay;
        lastDay.Init(gameObject);
        lastDay.SetDataInfo();
    }

    public override void Open()
    {
        base.Open();
        RefreshDlg();
    }

    public override void Close()
    {
        base.Close();
    }
    
    public void SetCloseEvent(CloseFunc func)
    {
        _closeFunc = func;
    }

    public void RefreshDlg()
    {
        for (int i = 0; i < dayItems.Length; ++i)
        {
            dayItems[i].UpdateInfo();
        }

        lastDay.UpdateInfo();
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_x, OnClick_Close);
        BindEvent<UIButton>(Components.Back_Collider, OnClick_Close);
    }

    void OnClick_Close()
    {
        Close();
    }
}
