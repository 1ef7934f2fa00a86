/*
 * Drives one row of an event list grid. It takes an event record from the grid data and sorts it,
 * by start and complete times, into not set, upcoming, running or ended, then shows the matching
 * labels, illustration, gauge and notice marker. Refresh picks the state and calls the matching
 * Set*Event method, then schedules SetLeftTime through Unity's InvokeRepeating. Each tick
 * recomputes the countdown, and when the state has moved on it calls Refresh again or asks the
 * event manager for a new list. The timeType field is shared by these paths: the tick rebuilds the
 * view only when the state changes, and clicks are ignored while the state is NotSet. For hell and
 * daily events the gauge maps uneven point thresholds onto equal-width segments, with one divider
 * line cloned per step.
 */
using UnityEngine;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME;
using ValtaNix;
using EVENT;

public class GridItem_Event : InfinityGridItem
{
    /// <summary>
    /// Keys passed to BindControl, GetControl, SetActive, SetText and GetGameObject to reach the
    /// row's child widgets; BindControls binds the whole enum in one call.
    /// </summary>
    public enum Components
    {
        Sprite_Illust,
        Label_Soon,
        Label_EventTitle,
        Button_Event,
        Label_Explain,
        Label_Time,
        Label_Close_Time,
        Label_End,
        RewardPoint,
        Slider_Progress,
        Slider_Back,
        Slider_Complete,
        Sprite_Bottom_Back,
        Foreground_01,
        Sprite_Bottom_Fore_Ready,
        Sprite_Bottom_Fore_CountDown,
        Sprite_gray,
        Sprite_Line01,
        Thumb_01,
        Notice
    }

    /// <summary>
    /// State chosen by Refresh from the event's times. NotSet covers both the -1/-1 record and a
    /// remaining time of exactly zero; None is used only for note events, which get no schedule and
    /// no timer.
    /// </summary>
    private enum EventTimeType
    {
        NotSet,
        None,
        Soon,
        End,
        Now
    }

    /// <summary>
    /// Row data stored by SetGridData from the second grid argument; Refresh, SetLeftTime,
    /// OnClick_Contents and every Set*Event method return early while it is null.
    /// </summary>
    private GridItem_EventListInfo _info;

    private UILabel labelEventTime;
    private UILabel labelTimeExp;
    private UILabel labelEnd;

    private UIProgressBar sliderProgress;
    private UIProgressBar sliderComplete;
    private UIProgressBar sliderBack;

    /// <summary>
    /// Clones of the Sprite_Line01 object made by SettingProgressBar; each call destroys them and
    /// clears the list first, so repeated refreshes do not pile up divider lines.
    /// </summary>
    private System.Collections.Generic.List<GameObject> dividerLines = new System.Collections.Generic.List<GameObject>();

    /// <summary>
    /// Last state shown. SetLeftTime compares against it to decide whether a full Refresh is
    /// needed, OnClick_Contents ignores clicks while it is NotSet, and SettingTexture reads it, so
    /// Refresh sets it before calling any Set*Event method.
    /// </summary>
    private EventTimeType timeType = EventTimeType.None;

    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();
    }

    protected override void BindEvents()
    {
        base.BindEvents();
        // The event button is hooked to OnClick_Contents before the widgets used by the timer and
        // gauge code are cached below.
        BindEvent<UIButton>(Components.Button_Event, OnClick_Contents);

        labelEventTime = GetControl<UILabel>(Components.Label_Close_Time);
        labelEnd = GetControl<UILabel>(Components.Label_End);
        labelTimeExp = GetControl<UILabel>(Components.Label_Time);
        sliderProgress = GetControl<UIProgressBar>(Components.Slider_Progress);
        sliderComplete = GetControl<UIProgressBar>(Components.Slider_Complete);
        sliderBack = GetControl<UIProgressBar>(Components.Slider_Back);
    }

    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        // Index 1 of the grid arguments carries the row info; any other type becomes null through
        // 'as', and the method returns without refreshing.
        _info = obj[1] as GridItem_EventListInfo;
        if (_info == null)
            return;

        Refresh();
    }

    public void Update()
    {

    }

    public override void Refresh()
    {
        base.Refresh();

        // Stops any SetLeftTime schedule from an earlier state before a new one may be started
        // below, so a row never runs two countdown timers at once.
        CancelInvoke();

        if (_info == null)
            return;

        // End-state visuals (End label, gray illustration) are reset on every refresh because only
        // SetEndEvent turns them on.
        if (labelEnd)
            labelEnd.gameObject.SetActive(false);

        UISprite illust = GetControl<UISprite>(Components.Sprite_Illust);
        if (illust)
            illust.gray = false;

        // Note events have no timing: they get the None layout with no RewardPoint toggle and no
        // timer.
        if (_info._eventListData.type == Datas.EVENT_TYPE.EVENT_TYPE_NOTE)
        {
            timeType = EventTimeType.None;
            SetNoneEvent();
            return;
        }

        SetActive(Components.RewardPoint, _info.ShowGauge);

        // Event : none data
        if (_info._eventListData.startTime == -1 && _info._eventListData.completeTime == -1)
        {
            // Both times at -1 means no schedule came with the record; a slow poll every 5 seconds
            // starts after 2 seconds, and its first tick calls ReloadDlg because the state is
            // NotSet.
            timeType = EventTimeType.NotSet;

            SetNotSetEvent();

            InvokeRepeating("SetLeftTime", 2.0f, 5.0f);
        }
        // Start : 후
        else if (PublicMethod.leftUTCSeconds(_info._eventListData.startTime) > 0)
        {
            // A start time still ahead selects Soon, with the countdown label updated every second
            // from the first tick.
            timeType = EventTimeType.Soon;
            SetSoonEvent();

            InvokeRepeating("SetLeftTime", 0.0f, 1.0f);
        }
        // End : 전 
        else if (PublicMethod.leftUTCSeconds(_info._eventListData.completeTime) > 0)
        {
            // Start has passed but completion has not, so the row is running and counts down to
            // completeTime each second.
            timeType = EventTimeType.Now;
            SetNowEvent();

            InvokeRepeating("SetLeftTime", 0.0f, 1.0f);
        }
        // End : 후
        else if (PublicMethod.leftUTCSeconds(_info._eventListData.completeTime) < 0)
        {
            // Completion lies in the past; End starts no timer, so the row stays static until
            // something calls Refresh again.
            timeType = EventTimeType.End;
            SetEndEvent();
        }
        else
        {
            // Exactly zero seconds left on completeTime falls through to here and is handled like
            // a missing schedule, polled every 5 seconds.
            timeType = EventTimeType.NotSet;
            SetNotSetEvent();

            InvokeRepeating("SetLeftTime", 2.0f, 5.0f);
        }
    }

    /// <summary>
    /// Stops this row's timers and asks EventManager for a fresh event list; the row itself is not
    /// redrawn here.
    /// </summary>
    public void ReloadDlg()
    {
        CancelInvoke();
        NrTSingleton<EventManager>.Instance.Send_GS_EVENT_LIST_REQ();
    }

    /// <summary>
    /// Timer callback named by string in InvokeRepeating, so renaming it stops the schedule without
    /// a compile error. It compares the current UTC value with the start and complete times and
    /// picks one of three branches: ended or unscheduled, before start, or running.
    /// </summary>
    private void SetLeftTime()
    {
        if (_info == null)
            return;

        long leftTime = PublicMethod.GetDueDay_UTC();

        // Example: completeTime 1000 and current value 1001 take this branch. Both times are
        // overwritten with -1, so any later Refresh lands on NotSet.
        if ((_info._eventListData.startTime == -1 && _info._eventListData.completeTime == -1) || leftTime > _info._eventListData.completeTime)
        {
            _info._eventListData.startTime = -1;
            _info._eventListData.completeTime = -1;

            // A row already in NotSet can only be fixed by new server data, so the list is
            // requested again. From any other state Refresh switches the row to NotSet, whose
            // timer then calls ReloadDlg on its first tick.
            if (timeType == EventTimeType.NotSet)
                ReloadDlg();
            else
                Refresh();

            if (labelEventTime != null)
                labelEventTime.text = PublicMethod.TimeToString(0);

            if (labelTimeExp != null)
                labelTimeExp.text = NTextManager.Instance.GetText("UI_EVENTCENTER_TIME_END");
        }
        else if (leftTime < _info._eventListData.startTime)
        {
            // A full Refresh happens only on a state change, such as a NotSet row whose times
            // became valid; otherwise only the text below changes.
            if (timeType != EventTimeType.Soon)
                Refresh();

            // Example: startTime 5000 and current value 4400 show TimeToString(600).
            long leftSeconds = _info._eventListData.startTime - leftTime;

            if (labelEventTime != null)
                labelEventTime.text = PublicMethod.TimeToString(leftSeconds);

            if (labelTimeExp != null)
                labelTimeExp.text = NTextManager.Instance.GetText("UI_EVENTCENTER_TIME_READY");
        }
        else
        {
            // Covers start <= current value <= complete; a row still showing Soon switches to the
            // Now layout here once the start passes.
            if (timeType != EventTimeType.Now)
                Refresh();

            long leftSeconds = _info._eventListData.completeTime - leftTime;

            if (labelEventTime != null)
                labelEventTime.text = PublicMethod.TimeToString(leftSeconds);

            if (labelTimeExp != null)
                labelTimeExp.text = NTextManager.Instance.GetText("UI_EVENTCENTER_TIME_PROGRESS");
        }

    }

    /// <summary>
    /// Dispatches by event type. Daily and hell events send a request paired with its
    /// acknowledgement packet id, power ranking opens its dialog directly, and note and payback
    /// events do nothing beyond the click sound. Ended events still respond; only NotSet rows
    /// ignore clicks.
    /// </summary>
    private void OnClick_Contents()
    {
        if (_info == null)
            return;

        if (_info._eventListData == null)
            return;

        if (timeType == EventTimeType.NotSet)
            return;

        PublicSoundMethod.PlayClickCommon();

        switch (_info._eventListData.type)
        {
            case Datas.EVENT_TYPE.EVENT_TYPE_NOTE:
				return;
            case Datas.EVENT_TYPE.EVENT_TYPE_EVERYDAY:
                {
                    // The packet body is passed to SendBytes as a factory that builds it on the
                    // shared NFlatBufferBuilder.FBB, here with the literal argument 1.
                    System.Func<object> refAPI = () =>
                    {
                        object refBody = GS_DAILY_EVENT_DATA_GET_REQ.CreateGS_DAILY_EVENT_DATA_GET_REQ(NFlatBufferBuilder.FBB, 1);

                        return refBody;
                    };


                   NFlatBufferBuilder.SendBytes<GS_DAILY_EVENT_DATA_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_DAILY_EVENT_DATA_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_DAILY_EVENT_DATA_GET_ACK, refAPI, false);
                
				}
                break;
            case Datas.EVENT_TYPE.EVENT_TYPE_HELL:
                {
                    PublicSoundMethod.PlayClickCommon();
                    System.Func<object> refAPI = () =>
                    {
                        // The hell request carries the user's UID and the event kind; kind also
                        // selects the title gradient in SettingTexture.
                        object refBody = GS_HELLEVENT_SETTING_GET_REQ.CreateGS_HELLEVENT_SETTING_GET_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.UID, _info._eventListData.kind);

                        return refBody;
                    };



                    NFlatBufferBuilder.SendBytes<GS_HELLEVENT_SETTING_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_HELLEVENT_SETTING_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_HELLEVENT_SETTING_GET_ACK, refAPI, true);


				}
                break;

            case Datas.EVENT_TYPE.EVENT_TYPE_RANKING_POWER:
                {
                    // Opens the power ranking detail dialog under 'UI Root' without sending a
                    // request from here.
                    var dlg = UIFormManager.Instance.OpenUIForm<EventDetailPowerRankingDlg>("EventDetailPowerRankingDlg", "UI Root", true);
                }
                break;

            case Datas.EVENT_TYPE.EVENT_TYPE_PAYBACK:
                {

                }
                break;
        }
    }

    //이벤트 버튼
    public void SetNowEvent()
    {
        // Running layout: time labels and the Foreground_01 art are shown, the gray overlay is
        // hidden, and the gauge and notice are recalculated. SetExtensionWindow(true, 3) is called
        // only in this layout.
        if (_info == null)
            return;
        if (_info._eventListData == null)
            return;

        if (labelEventTime != null)
            labelEventTime.gameObject.SetActive(true);

        if (labelTimeExp != null)
            labelTimeExp.gameObject.SetActive(true);

        SetActive(Components.Foreground_01, true);
        SetActive(Components.Sprite_Bottom_Fore_Ready, false);
        SetActive(Components.Sprite_Bottom_Fore_CountDown, false);
        SetExtensionWindow(true, 3);

        // Only the background gauge's visibility is set here; the progress and complete bars keep
        // the visibility they already had, while SettingProgressBar fills their values.
        if (sliderBack != null)
            sliderBack.gameObject.SetActive(_info.ShowGauge);

        SetActive(Components.Button_Event, true);

        SettingExplain();

        SetText(Components.Label_EventTitle, NTextManager.Instance.GetText(_info._eventListData.name));
        SetText(Components.Label_Soon, NTextManager.Instance.GetText("UI_EVENTCENTER_NULL"));

        SetActive(Components.Sprite_gray, false);
        // The Notice is hidden first and then evaluated again by SettingNotice at the end.
        SetActive(Components.Notice, false);

        SettingTexture();
        SettingProgressBar();
        SettingNotice();
    }

    //오픈 예정버튼
    public void SetSoonEvent()
    {
        // Upcoming layout: the Ready bottom art and the gray overlay are shown, and all three
        // gauge bars follow ShowGauge. Gauge values and the notice are still computed from the
        // current points.
        if (_info == null)
            return;
        if (_info._eventListData == null)
            return;

        if (labelEventTime != null)
            labelEventTime.gameObject.SetActive(true);

        if (labelTimeExp != null)
            labelTimeExp.gameObject.SetActive(true);

        SetActive(Components.Foreground_01, false);
        SetActive(Components.Sprite_Bottom_Fore_Ready, true);
        SetActive(Components.Sprite_Bottom_Fore_CountDown, false);

        if (sliderProgress != null && sliderComplete != null && sliderBack != null)
        {
            sliderProgress.gameObject.SetActive(_info.ShowGauge);
            sliderComplete.gameObject.SetActive(_info.ShowGauge);
            sliderBack.gameObject.SetActive(_info.ShowGauge);
        }

        SetActive(Components.Button_Event, true);
        SetActive(Components.Label_Soon, true);

        SettingExplain();

        SetText(Components.Label_EventTitle, NTextManager.Instance.GetText(_info._eventListData.name));
        SetText(Components.Label_Soon, NTextManager.Instance.GetText("UI_EVENTCENTER_NULL"));

        SetActive(Components.Sprite_gray, true);
        SetActive(Components.Notice, false);

        SettingTexture();
        SettingProgressBar();
        SettingNotice();
    }

    /// <summary>
    /// Layout for note events: no time labels and no bottom art. Only text and the illustration are
    /// filled; gauge values and the Notice are left as they were.
    /// </summary>
    public void SetNoneEvent()
    {
        if (_info == null)
            return;

        if (_info._eventListData == null)
            return;

        if (labelEventTime != null)
            labelEventTime.gameObject.SetActive(false);

        if (labelTimeExp != null)
            labelTimeExp.gameObject.SetActive(false);

        SetActive(Components.Foreground_01, false);
        SetActive(Components.Sprite_Bottom_Fore_Ready, false);
        SetActive(Components.Sprite_Bottom_Fore_CountDown, false);

        if (sliderProgress != null && sliderComplete != null && sliderBack != null)
        {
            sliderProgress.gameObject.SetActive(_info.ShowGauge);
            sliderComplete.gameObject.SetActive(_info.ShowGauge);
            sliderBack.gameObject.SetActive(_info.ShowGauge);
        }

        SetActive(Components.Button_Event, true);
        SetActive(Components.Label_Soon, true);

        SettingExplain();

        SetText(Components.Label_EventTitle, NTextManager.Instance.GetText(_info._eventListData.name));
        SetText(Components.Label_Soon, NTextManager.Instance.GetText("UI_EVENTCENTER_NULL"));

        SetActive(Components.Sprite_gray, false);

        SettingTexture();
    }

    /// <summary>
    /// Layout while the schedule is missing, like SetNoneEvent except that the explanation is a
    /// fixed text key instead of SettingExplain, so no daily mission lookup happens.
    /// </summary>
    public void SetNotSetEvent()
    {
        if (_info == null)
            return;

        if (_info._eventListData == null)
            return;

        if (labelEventTime != null)
            labelEventTime.gameObject.SetActive(false);

        if (labelTimeExp != null)
            labelTimeExp.gameObject.SetActive(false);

        SetActive(Components.Foreground_01, false);
        SetActive(Components.Sprite_Bottom_Fore_Ready, false);
        SetActive(Components.Sprite_Bottom_Fore_CountDown, false);

        if (sliderProgress != null && sliderComplete != null && sliderBack != null)
        {
            sliderProgress.gameObject.SetActive(_info.ShowGauge);
            sliderComplete.gameObject.SetActive(_info.ShowGauge);
            sliderBack.gameObject.SetActive(_info.ShowGauge);
        }

        SetActive(Components.Button_Event, true);
        SetActive(Components.Label_Soon, true);

        SetText(Components.Label_Explain, NTextManager.Instance.GetText("UI_EVENTCENTER_NULL"));

        SetText(Components.Label_EventTitle, NTextManager.Instance.GetText(_info._eventListData.name));
        SetText(Components.Label_Soon, NTextManager.Instance.GetText("UI_EVENTCENTER_NULL"));

        SetActive(Components.Sprite_gray, false);

        SettingTexture();
    }

    //종료 버튼
    public void SetEndEvent()
    {
        // Ended layout: time labels are hidden, the End label is shown and the illustration is
        // grayed. Refresh undoes the last two for every other state. SettingProgressBar is not
        // called, so gauge values stay as last set.
        if (_info == null)
            return;

        if (_info._eventListData == null)
            return;

        if (labelTimeExp != null)
            labelTimeExp.gameObject.SetActive(false);

        if (labelEventTime != null)
            labelEventTime.gameObject.SetActive(false);

        SetActive(Components.Foreground_01, false);
        SetActive(Components.Sprite_Bottom_Fore_Ready, false);
        SetActive(Components.Sprite_Bottom_Fore_CountDown, false);

        if (sliderProgress != null && sliderComplete != null && sliderBack != null)
        {
            sliderProgress.gameObject.SetActive(_info.ShowGauge);
            sliderComplete.gameObject.SetActive(_info.ShowGauge);
            sliderBack.gameObject.SetActive(false); // 미완료 파란색 게이지 없앰.
        }

        SetActive(Components.Button_Event, true);
        SetActive(Components.Label_Soon, true);

        SetText(Components.Label_EventTitle, NTextManager.Instance.GetText(_info._eventListData.name));
        // The explanation here is always the record's desc, even for daily events that
        // SettingExplain would resolve by castle level.
        SetText(Components.Label_Explain, NTextManager.Instance.GetText(_info._eventListData.desc));
        SetText(Components.Label_Soon, NTextManager.Instance.GetText("UI_EVENTCENTER_NULL"));

        SetActive(Components.Sprite_gray, false);

        SettingTexture();
        SettingNotice();

        if (labelEnd)
        {
            labelEnd.gameObject.SetActive(true);

            labelEnd.text = NTextManager.Instance.GetText("UI_EVENTCENTER_TIME_END");
        }

        UISprite thumbnail = GetControl<UISprite>(Components.Sprite_Illust);
        if (thumbnail)
        {
            thumbnail.gray = true;
        }
    }

    /// <summary>
    /// Daily events take their description from the mission row found by value1 and the current
    /// castle level; if no row matches, the label keeps its previous text. Other types use the
    /// record's desc.
    /// </summary>
    private void SettingExplain()
    {
        if(_info._eventListData.type == Datas.EVENT_TYPE.EVENT_TYPE_EVERYDAY)
        {
            Datas.DailyEventMissionInfoData data = Datas.DailyEventMissionInfo.Find((int)_info._eventListData.value1, NrTSingleton<Territory>.Instance.GetCastleLevel());
            if (data == null)
                return;

            SetText(Components.Label_Explain, NTextManager.Instance.GetText(data.Desc));
        }
        else
            SetText(Components.Label_Explain, NTextManager.Instance.GetText(_info._eventListData.desc));
    }

    /// <summary>
    /// Image strings are split on '/' into path and name, so 'A/B' gives path 'A' and sprite 'B'.
    /// Fewer than two parts leaves the illustration unchanged, and parts after the second are
    /// ignored.
    /// </summary>
    private void SettingTexture()
    {
        if (_info._eventListData.type == Datas.EVENT_TYPE.EVENT_TYPE_HELL)
        {
            UILabel eventTitle = GetControl<UILabel>(Components.Label_EventTitle);
            // Hell events not in the Now state get a flat gray title. This is set before the image
            // check, so it also applies when the image string has no '/'.
            if (timeType != EventTimeType.Now)
            {
                eventTitle.color = new UnityEngine.Color(179 / 255f, 179 / 255f, 179 / 255f);
                eventTitle.applyGradient = false;
            }

            string[] splitStrArr = _info._eventListData.image.Split('/');
            if ((splitStrArr == null) || (splitStrArr.Length < 2))
                return;

            string iconPath = splitStrArr[0];
            string iconName = splitStrArr[1];

            SetSprite(Components.Sprite_Illust, iconPath, iconName);

            // Reached only with a valid image. The gradient is switched back on whatever the
            // state, undoing the applyGradient = false above; kind 1 gets a gold bottom color and
            // other kinds a blue-gray one.
            eventTitle.applyGradient = true;
            if (_info._eventListData.kind == 1)
            {
                eventTitle.gradientBottom = new UnityEngine.Color(255 / 255f, 210 / 255f, 76 / 255f);
            }
            else
            {
                eventTitle.gradientBottom = new UnityEngine.Color(173 / 255f, 184 / 255f, 204 / 255f);
            }
        }
        else if(_info._eventListData.type == Datas.EVENT_TYPE.EVENT_TYPE_EVERYDAY)
        {
            // Daily events also replace the title with the mission row's Name, overriding the
            // title set by the calling Set*Event method.
            Datas.DailyEventMissionInfoData data = Datas.DailyEventMissionInfo.Find((int)_info._eventListData.value1, NrTSingleton<Territory>.Instance.GetCastleLevel());
            if (data == null)
                return;

            string[] splitStrArr = data.ImageURL.Split('/');
            if ((splitStrArr == null) || (splitStrArr.Length < 2))
                return;

            string iconPath = splitStrArr[0];
            string iconName = splitStrArr[1];

            SetSprite(Components.Sprite_Illust, iconPath, iconName);
            SetText(Components.Label_EventTitle, NTextManager.Instance.GetText(data.Name));
        }
        else
        {
            string[] splitStrArr = _info._eventListData.image.Split('/');
            if ((splitStrArr == null) || (splitStrArr.Length < 2))
                return;

            string iconPath = splitStrArr[0];
            string iconName = splitStrArr[1];

            SetSprite(Components.Sprite_Illust, iconPath, iconName);
        }
    }

    /// <summary>
    /// Shows Notice when a step at or beyond the grade index has its threshold reached by the
    /// current points. For hell events the thresholds are value3, value4 and value2, the points are
    /// value1 and the grade index is value5, and steps with i+1 &lt; value5 are skipped. Example:
    /// value5 2, thresholds 100/200/300, points 250: i=0 is skipped, and i=1 has 250 &gt;= 200, so
    /// the notice shows.
    /// </summary>
    private void SettingNotice()
    {
        SetActive(Components.Notice, false);

        if (_info._eventListData.type == Datas.EVENT_TYPE.EVENT_TYPE_HELL)
        {
            long[] fixedPoints = new long[3] { _info._eventListData.value3 , _info._eventListData.value4 , _info._eventListData.value2 };
            long currentPoint = _info._eventListData.value1;
            long maxPoint = _info._eventListData.value2;
            long gradeIndex = _info._eventListData.value5;
            long minPoint = -1;

            for (int i = 0; i < 3; i++)
            {
                if (gradeIndex > (i + 1))
                    continue;

                if (currentPoint >= fixedPoints[i])
                {
                    SetActive(Components.Notice, true);
                    return;
                }
            }
        }
        else if(_info._eventListData.type == Datas.EVENT_TYPE.EVENT_TYPE_EVERYDAY)
        {
            // Daily events use value5 as the step count, value1 as the mission id, value2 as
            // points and value3 as the grade index, with thresholds from
            // GetPointGrade(0..value5-1). Steps with i < value3 are skipped, so checking starts at
            // step value3 itself.
            long maxStep = 0;
            maxStep = _info._eventListData.value5;
            long eventIndex = _info._eventListData.value1;
            Datas.DailyEventMissionInfoData data = Datas.DailyEventMissionInfo.Find((int)eventIndex, NrTSingleton<Territory>.Instance.GetCastleLevel());
            if (data == null)
                return;

            long[] fixedPoints = new long[maxStep];
            for (int i = 0; i < maxStep; ++i)
            {
                fixedPoints[i] = data.GetPointGrade(i);
            }

            long currentPoint = _info._eventListData.value2;
            long maxPoint = fixedPoints[maxStep - 1];
            long gradeIndex = _info._eventListData.value3;

            for (int i = 0; i < maxStep; i++)
            {
                if (gradeIndex + 1 > (i + 1))
                    continue;

                if (currentPoint >= fixedPoints[i])
                {
                    SetActive(Components.Notice, true);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the gauge. For hell events (3 steps) or daily events (value5 steps), one divider
    /// per step is cloned from Sprite_Line01 while sliderProgress is moved to each step boundary,
    /// so each clone takes the position Thumb_01 has at that value. Real values are written
    /// afterwards.
    /// </summary>
    private void SettingProgressBar()
    {
        foreach (GameObject line in dividerLines)
        {
            if (line != null)
                UnityEngine.Object.Destroy(line);
        }
        dividerLines.Clear();

        // Rows without a gauge end with no dividers, and their slider values are left untouched.
        if (!_info.ShowGauge)
            return;

        if (_info._eventListData.type == Datas.EVENT_TYPE.EVENT_TYPE_HELL)
        {
            GameObject thumbLine = GetGameObject(Components.Thumb_01);
            if (thumbLine != null)
            {
                float startPos = thumbLine.transform.position.x;

                GameObject linePrefab = GetGameObject(Components.Sprite_Line01);
                if (linePrefab != null)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        GameObject goLine = UnityEngine.GameObject.Instantiate(linePrefab) as GameObject;
                        if (goLine != null)
                        {
                            dividerLines.Add(goLine);
                            // ForceUpdate() 호출 없이 UIProgressBar.value를 바꾸면 문제가 있음. 이유는 모름...
                            sliderProgress.value = 1 / 3f * (i + 1);
                            sliderProgress.ForceUpdate();

                            // The clone is parented to the thumb's parent before localPosition is
                            // copied, so both positions are in the same space. Scale is reset to 1
                            // after the reparenting.
                            goLine.transform.parent = thumbLine.transform.parent;
                            goLine.transform.localPosition = thumbLine.transform.localPosition;
                            goLine.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                        }
                    }
                }
            }

            long[] fixedPoints = new long[3] { _info._eventListData.value3 , _info._eventListData.value4 , _info._eventListData.value2 };
            long currentPoint = _info._eventListData.value1;
            long maxPoint = _info._eventListData.value2;
            long gradeIndex = _info._eventListData.value5;
            long minPoint = -1;

            // The divider pass leaves the slider at its last boundary, so it is reset to 0 before
            // the real value is written.
            sliderProgress.value = 0;
            sliderProgress.ForceUpdate();

            // minPoint ends as the highest step that lies below the grade index or whose threshold
            // is reached. Example: value5 1, thresholds 100/200/300, points 150: only i=0
            // qualifies, so minPoint is 0.
            for (int i = 0; i < 3; i++)
            {
                if (gradeIndex > (i + 1))
                    minPoint = i;
                else if (currentPoint >= fixedPoints[i])
                    minPoint = i;
            }

            if (maxPoint > 0)
            {
                // Progress uses the corrected point, so each step fills an equal third whatever
                // the threshold spacing. Example: thresholds 50/200/300 and 125 points give
                // 150/300 = 0.5, where the raw ratio would be about 0.42.
                sliderProgress.value = (GetCorrectionPoint(currentPoint, fixedPoints)) / maxPoint;

                // sliderBack fills to the end of the step holding the current points (the first
                // threshold >= points), and to 0 when the points exceed every threshold. Example:
                // 125 points with 50/200/300 is step 1, so (1+1)*100/300 = 2/3; step 2 fills it
                // completely.
                if (GetCurrentStep(currentPoint, fixedPoints) == -1 || GetCurrentStep(currentPoint, fixedPoints) > 2)
                {
                    sliderBack.value = 0;
                }
                else
                {
                    long diff = fixedPoints[GetCurrentStep(currentPoint, fixedPoints)] - currentPoint;
                    if (diff < 0)
                        diff = 0;

                    if (GetCurrentStep(currentPoint, fixedPoints) == 2)
                        sliderBack.value = 1;
                    else
                        sliderBack.value = ((GetCurrentStep(currentPoint, fixedPoints)) + 1) * (maxPoint / 3f) / maxPoint;
                }

                // sliderComplete covers steps 0..minPoint, so minPoint 0 with three steps gives
                // 1/3, and no qualifying step gives 0.
                if (minPoint == -1 || minPoint > 2)
                {
                    sliderComplete.value = 0;
                }
                else
                {
                    sliderComplete.value = ((minPoint) + 1) * (maxPoint / 3f) / maxPoint;
                }
            }
        }
        else if(_info._eventListData.type == Datas.EVENT_TYPE.EVENT_TYPE_EVERYDAY)
        {
            // Daily gauge: same scheme as the hell branch, but with value5 steps, thresholds from
            // the mission row and the last threshold as the maximum; with 4 steps each segment is
            // 0.25 of the bar.
            long maxStep = 0;
            maxStep = _info._eventListData.value5;
            long eventIndex = _info._eventListData.value1;
            Datas.DailyEventMissionInfoData data = Datas.DailyEventMissionInfo.Find((int)eventIndex, NrTSingleton<Territory>.Instance.GetCastleLevel());
            if (data == null)
                return;

            GameObject thumbLine = GetGameObject(Components.Thumb_01);
            if (thumbLine != null)
            {
                float startPos = thumbLine.transform.position.x;

                GameObject linePrefab = GetGameObject(Components.Sprite_Line01);
                if (linePrefab != null)
                {
                    for (int i = 0; i < maxStep; i++)
                    {
                        GameObject goLine = UnityEngine.GameObject.Instantiate(linePrefab) as GameObject;
                        if (goLine != null)
                        {
                            dividerLines.Add(goLine);
                            // ForceUpdate() 호출 없이 UIProgressBar.value를 바꾸면 문제가 있음. 이유는 모름...
                            sliderProgress.value = 1 / (float)maxStep * (i + 1);
                            sliderProgress.ForceUpdate();

                            goLine.transform.parent = thumbLine.transform.parent;
                            goLine.transform.localPosition = thumbLine.transform.localPosition;
                            goLine.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                        }
                    }
                }
            }

            sliderProgress.value = 0;
            sliderProgress.ForceUpdate();

            long[] fixedPoints = new long[maxStep];
            for (int i = 0; i < maxStep; ++i)
            {
                fixedPoints[i] = data.GetPointGrade(i);
            }

            long currentPoint = _info._eventListData.value2;
            long maxPoint = fixedPoints[maxStep - 1];
            long gradeIndex = _info._eventListData.value3;
            long minPoint = -1;

            for (int i = 0; i < maxStep; i++)
            {
                if (gradeIndex > (i + 1))
                    minPoint = i;
                else if (currentPoint >= fixedPoints[i])
                    minPoint = i;
            }

            if (maxPoint > 0)
            {
                // The step count is passed to both helpers here, which otherwise default to 3.
                sliderProgress.value = (GetCorrectionPoint(currentPoint, fixedPoints, maxStep)) / maxPoint;

                if (GetCurrentStep(currentPoint, fixedPoints, maxStep) == -1 || GetCurrentStep(currentPoint, fixedPoints, maxStep) > (maxStep - 1))
                {
                    sliderBack.value = 0;
                }
                else
                {
                    long diff = fixedPoints[GetCurrentStep(currentPoint, fixedPoints, maxStep)] - currentPoint;
                    if (diff < 0)
                        diff = 0;

                    if (GetCurrentStep(currentPoint, fixedPoints, maxStep) == (maxStep - 1))
                        sliderBack.value = 1;
                    else
                        sliderBack.value = ((GetCurrentStep(currentPoint, fixedPoints, maxStep)) + 1) * ((float)maxPoint / maxStep) / maxPoint;
                }

                if (minPoint == -1 || minPoint > (maxStep - 1))
                {
                    sliderComplete.value = 0;
                }
                else
                {
                    sliderComplete.value = ((minPoint) + 1) * ((float)maxPoint / maxStep) / maxPoint;
                }
            }
        }
    }

    /// <summary>
    /// Returns the index of the first of the first maxStep thresholds that is at or above
    /// currentPoint, or -1 when the points exceed them all. A point exactly on a threshold belongs
    /// to that step: thresholds 100/200/300 and 200 points give 1.
    /// </summary>
    private long GetCurrentStep(long currentPoint, long[] fixedpoints, long maxStep = 3)
    {
        long value = 0;
        long rv = -1;
        for (int i = 0; i < maxStep; ++i)
        {
            value = fixedpoints[i];
            if (value >= currentPoint)
            {
                rv = i;
                break;
            }
        }
        return rv;
    }

    /// <summary>
    /// Maps points onto a scale where each of maxStep segments has the equal width
    /// lastThreshold/maxStep, interpolating linearly inside the segment found. Points at or past
    /// the last threshold, or maxStep &lt;= 0, are returned unchanged. Example: thresholds
    /// 50/200/300 and 25 points give segment 0 half full, so 100*0.5 = 50.
    /// </summary>
    private float GetCorrectionPoint(float point, long[] fixedpoints, long maxStep = 3)
    {
        if (maxStep <= 0)
            return point;

        if (point >= fixedpoints[maxStep - 1])
            return point;

        float rv = 0;
        float gap = 0;
        float curGap = 0;
        float befCurGap = 0;
        int idx = 0;
        for (int i = 0; i < maxStep; ++i)
        {
            befCurGap = curGap;
            curGap = fixedpoints[i];
            // Segment i spans from the previous threshold (0 for the first) up to but excluding
            // threshold i. A point exactly on a threshold therefore falls into the next segment:
            // 200 with 100/200/300 lands in segment 2 with offset 0, giving 200.
            if (curGap > point && point >= befCurGap)
            {
                gap = curGap - befCurGap;
                rv = point - befCurGap;
                idx = i;
                break;
            }
        }

        float maxSection = (float)fixedpoints[maxStep - 1] / maxStep;
        float correctValue = (maxSection) * idx + (maxSection) * (rv / gap);

        return correctValue;
    }

}
