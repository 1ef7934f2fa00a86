/*
 * Shows the server's notices one at a time in a popup. It keeps only the notices meant for the
 * current platform and not yet suppressed for today, and queues them. Each notice is shown with a
 * forward alpha and scale tween. Closing or confirming plays the tweens backwards, and when that
 * reverse scale tween finishes, CheckClose dequeues the next notice. Open must run before
 * SetNotice, because Open creates the day checker and, while it is null, no notice is queued.
 * Confirming with the checkbox ticked records the notice's idx so later SetNotice calls skip it.
 */
using PROTOCOL;
using System;
using System.Collections.Generic;
using UnityEngine;

public class NoticeMessageBoxDlg : UIForm
{
    public enum Components
    {
        Label_NoticeMessage = 0,        // 공지 표시
        Button_Blue,                    // confirm 버튼
        Check_Box_Item,                 // 토글 버튼
        Button_Close,
        Container,                      // TweenScale 컨테이너
        UISprite,                       // Alpha Sprite
        Window,
        Label_Title,
    }

    /// <summary>
    /// Notices still waiting to be shown; SetNotice refills it and ShowNotice takes one at a time
    /// from the front.
    /// </summary>
    private Queue<_NoticeInfo> _noticeInfos = new Queue<_NoticeInfo>();
    private TweenAlpha _tweenAlpha;
    private TweenScale _tweenScale;

    /// <summary>
    /// Created in Open, keyed by this dialog's ToString(); holds the notice idx values the player
    /// asked to hide for today.
    /// </summary>
    private TodayTimeChecker _timeChecker;
    /// <summary>
    /// The notice currently on screen, used by OnClick_Confirm to know which idx to suppress.
    /// </summary>
    private _NoticeInfo _curNoticeInfo;

    System.Action continue_callback;

    public NoticeMessageBoxDlg() { }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        _tweenScale = GetControl<TweenScale>(Components.Container);
        // CheckClose runs at the end of every scale tween, forward and reverse alike, so it has to
        // tell the two apart itself.
        _tweenScale.AddOnFinished(CheckClose);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_Blue, OnClick_Confirm);
        BindEvent<UIButton>(Components.Button_Close, OnClick_Close);
    }

    public override void Init()
    {
        base.Init();

        _tweenAlpha = GetComponent<TweenAlpha>();
    }

    public override void Open()
    {
        base.Open();

        _timeChecker = new TodayTimeChecker(ToString());
    }

    /// <summary>
    /// Does not call base.Close; it only reverses the tweens, and CheckClose then moves on to the
    /// next queued notice.
    /// </summary>
    public override void Close()
    {
        PlayTween(false);
    }

    public void SetNotice(NormalNoticeInfo info, System.Action cb = null)
    {
        continue_callback = cb;

        // Each call replaces the previous batch entirely, including any notice currently showing.
        _noticeInfos.Clear();
        _curNoticeInfo = null;

        for (int i = 0; i < info.notice.Count; ++i)
        {
            // A platform of 0 matches every platform, 1 matches only Android and 2 matches only
            // iPhone; any other value is never shown.
            if (info.notice[i].platform == 0 || (info.notice[i].platform == 1 && Application.platform == RuntimePlatform.Android) || (info.notice[i].platform == 2 && Application.platform == RuntimePlatform.IPhonePlayer))
            {
                // When _timeChecker is null (Open not yet called), this test fails, so every
                // notice is dropped.
                if (_timeChecker != null && !_timeChecker.Contains(info.notice[i].idx))
                {
                    _noticeInfos.Enqueue(info.notice[i]);
                }
            }
        }

        if (_noticeInfos.Count > 0)
        {
            ShowNotice();
        }
        else
        {
            ImmediateClose();
        }
    }

    private void ShowNotice()
    {
        UIScrollViewEx window = GetControl<UIScrollViewEx>(Components.Window);
        // The scroll view is reset before each notice so long text starts from the top.
        window.ResetPosition();

        if (_noticeInfos.Count > 0)
        {
            _curNoticeInfo = _noticeInfos.Dequeue();

            SetText(Components.Label_Title, ValtaNix.NTextManager.Instance.GetText("UI_COMMON_NOTICE"));
            SetText(Components.Label_NoticeMessage, _curNoticeInfo.content);
            PlayTween(true);
        }
        else
        {
            ImmediateClose();
        }
    }

    #region UI callback
    /// <summary>
    /// A finished tween that leaves scale x above 0.5 is treated as the opening animation and
    /// ignored; at 0.5 or below it is the closing animation, so the next notice (or ImmediateClose
    /// when the queue is empty) follows.
    /// </summary>
    void CheckClose()
    {
        if (_tweenScale.value.x > 0.5f)
        {
            return;
        }
        ShowNotice();
    }

    void OnClick_Close()
    {
        PlayTween(false);
    }

    void OnClick_Confirm()
    {
        // Only a ticked checkbox suppresses the notice; either button still closes it via the
        // reverse tween.
        if (GetControl<UIToggle>(Components.Check_Box_Item).value)
        {
            if (_timeChecker != null && _curNoticeInfo != null)
            {
                _timeChecker.AddTodayTime(_curNoticeInfo.idx);
            }
        }
        PlayTween(false);
    }
    #endregion
    #region 내부 함수
    private void PlayTween(bool bForward)
    {
        _tweenAlpha.Play(bForward);
        _tweenScale.Play(bForward);

        if (bForward == false)
        {
            // Unticks the checkbox on every close so the next notice starts unticked.
            GetControl<UIToggle>(Components.Check_Box_Item).value = false;
        }
    }

    private void ImmediateClose()
    {
    }
    #endregion
}
