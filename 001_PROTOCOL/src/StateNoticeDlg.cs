/*
 * Shows up to three trade-city alarm notices taken from the user's _listTradeCityAlarm, keeping
 * only alarms whose start time is within 5 of PublicMethod.GetUTCDueDay(0). BindUIControls builds
 * one StateNoticeInfo per slot, tying each to its label and the label's parent object.
 * ShowStateNoticeInfo hides every slot and then fills them in list order. UIUpdate removes
 * out-of-window alarms from the user's list, redraws when it removed any, and closes the dialog
 * once the list is empty.
 */
using UnityEngine;
using System.Collections.Generic;
using ValtaNix;

public class StateNoticeDlg : UIForm
{
    /// <summary>
    /// Alarm_1..Alarm_3 take values 0..2 and the labels 3..5, so Label_NoticeMessage_1 + index
    /// reaches the label for slot index.
    /// </summary>
    public enum Components
    {
        Alarm_1 = 0,
        Alarm_2,
        Alarm_3,

        Label_NoticeMessage_1,
        Label_NoticeMessage_2,
        Label_NoticeMessage_3,
    }
    /// <summary>
    /// One entry per slot; the size 3 caps how many alarms ShowStateNoticeInfo can display.
    /// </summary>
    StateNoticeInfo[] _StateNoticeInfos = new StateNoticeInfo[3];

    public StateNoticeDlg()
    {

    }

    public override void Init()
    {
        base.Init();

        IsStatic = true;
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        // Runs after BindControl because each slot looks up its label with GetControl.
        InitStateNoticeInfo();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
    }

    void BindStateNoticeInfo(int index)
    {
        if(_StateNoticeInfos[index] == null)
        {
            return;
        }
        _StateNoticeInfos[index].alarmLabel = GetControl<UILabel>(Components.Label_NoticeMessage_1 + index);
        // The label's parent is the object that is shown or hidden for the slot.
        _StateNoticeInfos[index].alarmObject = _StateNoticeInfos[index].alarmLabel.transform.parent.gameObject;
    }

    void InitStateNoticeInfo()
    {
        for (int i = 0; i < 3; i++)
        {
            if(_StateNoticeInfos[i] != null)
            {
                continue;
            }

            _StateNoticeInfos[i] = new StateNoticeInfo();

            BindStateNoticeInfo( i );

        }
    }

    public void ShowStateNoticeInfo()
    {
        if (NrTSingleton<User>.Instance == null)
            return;

        HideTStateNoticeInfo();

        if (NrTSingleton<User>.Instance._listTradeCityAlarm.Count <= 0)
            return;

        // i counts filled slots and j walks the alarm list, so skipped alarms leave no gaps; for
        // example, if the second alarm is out of the window, the third alarm goes into slot 1.
        int i = 0;

        for ( int j = 0; j < NrTSingleton<User>.Instance._listTradeCityAlarm.Count; j++) 
        {
            if (i >= _StateNoticeInfos.Length)
            {
                break;
            }
            // With GetUTCDueDay(0) returning 100, a start time of 97 (difference 3) is shown and
            // 94 (difference 6) is skipped.
            if(Mathf.Abs(PublicMethod.GetUTCDueDay(0) - NrTSingleton<User>.Instance._listTradeCityAlarm[j].alarmStartTime) > 5)
            {
                continue;
            }
            SetText(Components.Label_NoticeMessage_1 + i, NrTSingleton<User>.Instance._listTradeCityAlarm[j].alarmText );
            _StateNoticeInfos[i].alarmObject.SetActive(true);
            _StateNoticeInfos[i].startStartTime = NrTSingleton<User>.Instance._listTradeCityAlarm[j].alarmStartTime;
            i++;
        }
    }

    public void HideTStateNoticeInfo()
    {
        // (int)Components.Label_NoticeMessage_1 is 3, the same as the number of slots.
        for (int i = 0; i < (int)Components.Label_NoticeMessage_1; i++)
        {
            if (_StateNoticeInfos[i] == null)
            {
                continue;
            }
            _StateNoticeInfos[i].alarmObject.SetActive(false);
        }
    }

    public override void UIUpdate()
    {
        base.UIUpdate();
        bool clear = false;
        for ( int i = 0; i < NrTSingleton<User>.Instance._listTradeCityAlarm.Count; i++) 
        {
            // Start times of zero or less are left in the list.
            if (NrTSingleton<User>.Instance._listTradeCityAlarm[i].alarmStartTime <= 0)
                continue;
            
            if( Mathf.Abs( PublicMethod.GetUTCDueDay(0) - NrTSingleton<User>.Instance._listTradeCityAlarm[i].alarmStartTime) > 5)
            {
                NrTSingleton<User>.Instance._listTradeCityAlarm.Remove(NrTSingleton<User>.Instance._listTradeCityAlarm[i]);
                clear = true;
            }
        }

        if(clear)
        {
            ShowStateNoticeInfo();
        }

		if (NrTSingleton<User>.Instance._listTradeCityAlarm.Count <= 0){
			UIFormManager.Instance.CloseUIForm<StateNoticeDlg>("StateNoticeDlg");
			return;
		}
    }

};
