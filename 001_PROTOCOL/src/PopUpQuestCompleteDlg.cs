/*
 * Shows a timed quest-complete popup. Set stores the title, contents and optional icon in a
 * PopUpQuest_Info, opens the form with its centre anchor hidden and starts CoRun. CoRun waits
 * while the PopUpAlarmDlg form is visible, then reveals the centre and forces the sprites to full
 * opacity. It then plays the open animation, waits 2 seconds, plays the close animation and closes
 * 0.5 seconds later. The _nowPlaying flag ties Set to Close, so each popup runs to its close
 * before another can start.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ValtaNix;
using System.Collections;

/// <summary>
/// Holds the texts and sprite name for one popup; an empty IconName leaves the icon sprite
/// unchanged.
/// </summary>
public class PopUpQuest_Info
{
    public string Title;
    public string Contents;
    public string IconName;

    public PopUpQuest_Info(string title, string contents, string iconname = "")
    {
        Title = title;
        Contents = contents;
        IconName = iconname;
    }
}
public class PopUpQuestCompleteDlg : UIForm
{
    public enum Components
    {
        Label_ContentsTitle,
        Label_Contents,

        Anchor_Center,

        Sprite_Icon,
        Sprite_IconBack,
        Sprite_IconDecoLeft,
        Sprite_IconDecoRight,
        Sprite_ContentsTitleBack,
        Sprite_dark
    }

    PopUpQuest_Info _currentInfo;


    Animator _animator;
    /// <summary>
    /// Set makes this true and only Close clears it.
    /// </summary>
    bool _nowPlaying;

    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<Components>();

        // The Animator on the same object plays the open and close states used by PlayAnimation.
        _animator = GetComponent<Animator>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
    }

    public override void Init()
    {
        base.Init();
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        _nowPlaying = false;
        base.Close();
    }

    public void Set(string contents, string title = "", string icon = "")
    {
        // A Set call while a popup is playing is dropped, not queued, so its message is never
        // shown.
        if (!_nowPlaying)
        {
            _nowPlaying = true;
            _currentInfo = new PopUpQuest_Info(title, contents, icon);

            ShowMessage(_currentInfo);
        }
    }

    void ShowMessage(PopUpQuest_Info info)
    {
        Open();
        // The centre stays hidden until CoRun has finished waiting for the alarm popup.
        SetActive(Components.Anchor_Center, false);

        SetInfo(info);

        StopCoroutine(CoRun());
        StartCoroutine(CoRun());
    }

    void SetInfo(PopUpQuest_Info info)
    {
        SetText(Components.Label_ContentsTitle, info.Title);
        SetText(Components.Label_Contents, info.Contents);

        // Without an icon name, the icon keeps the sprite from the previous popup.
        if (!string.IsNullOrEmpty(info.IconName))
        {
            SetSprite(Components.Sprite_Icon, info.IconName);
        }
    }

    IEnumerator CoRun()
    {
        PopUpAlarmDlg dlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");

        while (dlg.Visible)
        {
            yield return null;
        }

        SetActive(Components.Anchor_Center, true);

        // Relies on enum order: the loop covers the six members from Sprite_Icon to Sprite_dark,
        // so reordering Components changes which sprites get alpha 1.
        for (Components id = Components.Sprite_Icon; id <= Components.Sprite_dark; ++id)
        {
            UISprite widget = GetControl<UISprite>(id);
            UnityEngine.Color tColor = widget.color;
            tColor.a = 1f;
            widget.color = tColor;
        }

        StartCoroutine(PlayAnimation("PopUpQuestCompleteDlg_Open"));

        // The open animation's coroutine runs during this wait, so the popup stays fully shown for
        // about 2 seconds.
        yield return YieldInstructionCache.WaitForSeconds(2.0f);

        StartCoroutine(PlayAnimation("PopUpQuestCompleteDlg_Close"));

        yield return YieldInstructionCache.WaitForSeconds(0.5f);

        Close();
    }

    void PlayNext()
    {
        StartCoroutine(PlayAnimation("PopUpQuestCompleteDlg_Close"));
    }

    /// <summary>
    /// Plays the state from its start on layer 0, then yields once per frame until the elapsed time
    /// reaches the current state's length, which is read again each frame.
    /// </summary>
    IEnumerator PlayAnimation(string animationName)
    {
        // 애니메이션 플레이
        _animator.Play(animationName, 0, 0);

        // 타이머.
        float time = 0.0f;

        // 현재 재생 중인 애니메이션의 총 길이만큼 루프를 수행한다.
        while (time < _animator.GetCurrentAnimatorStateInfo(0).length)
        {
            time += Time.deltaTime; // 델타 타임으로 프레임 속도에 의존하지 않도록 한다.

            yield return null;
        }
    }
}
