/*
 * Shows the winner screen for a captured trade city. SetCityKind must come before Open, because
 * Open reads the player's TradeCity and the city table entry for that kind to fill the labels.
 * Open also mutes ambience and BGM and starts PlayAnimation. That coroutine plays the state from
 * its start and closes the form once the state's length has passed. Close restores the ambience,
 * raises BGM over 1 second through a coroutine started on GameMain, and rebinds the Animator.
 */
using UnityEngine;
using ValtaNix;
using System.Collections;

public class PopupOccupyCityWinnerDlg : UIForm
{
    public enum Components
    {
        Label_CityName,
        Sprite_BuffIcon,
        Label_Buff,
        Label_BuffNum,
        Label_Description
    }

    Animator _animator;

    /// <summary>
    /// Set through SetCityKind and read only by SetInfo during Open.
    /// </summary>
    int _cityKind;

    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<Components>();

        _animator = GetComponent<Animator>();
        if (_animator == null)
        {
            NDream.WDebug.FLogError("Animator is missing");
        }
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

        // Ambient sound and BGM are muted while this is open; Close puts the ambience back and
        // ramps BGM back up over 1 second.
        AudioManager.Instance.SetVolume_AMB_BGM(0f);

        SetInfo();

        StartCoroutine(PlayAnimation());
    }

    public override void Close()
    {
        base.Close();
        AudioManager.Instance.Recovery_AMB_BGM();
        GameMain.Instance.StartCoroutine(AudioManager.Instance.Increasing_VolumBGM(1f));
        StopAnimation();
    }

    public void SetCityKind(int cityKind)
    {
        _cityKind = cityKind;
    }

    void SetInfo()
    {
        TradeCity city = NrTSingleton<User>.Instance.GetTradeCity(_cityKind);
        // If the player has no city of this kind, every label keeps its previous text.
        if (city == null)
        {
            return;
        }

        Datas.TradecityInfoData cityInfo = Datas.TradecityInfo.Find(_cityKind);
        if (cityInfo != null)
        {
            SetText(Components.Label_CityName, NTextManager.Instance.GetText(cityInfo.Name));
            SetText(Components.Label_Description, NTextManager.Instance.GetText("UI_OCCUPY_SUCCESS_MESSAGE"));
            SetText(Components.Label_Buff, NTextManager.Instance.GetText(cityInfo.BuffDesc));
            // A buff quantity of 15 appears as "15%".
            SetText(Components.Label_BuffNum, string.Format("{0}%", city.GetBuffQuantity()));
            SetSprite(Components.Sprite_BuffIcon, cityInfo.BuffIcon);
        }
    }

    IEnumerator PlayAnimation()
    {
        // Rebind resets the Animator so the state plays from frame 0 on every Open.
        _animator.Rebind();
        _animator.Play("PopupOccupyCityWinnerDlg", 0, 0);

        // 타이머.
        float time = 0.0f;

        // 현재 재생 중인 애니메이션의 총 길이만큼 루프를 수행한다.
        while (time <= _animator.GetCurrentAnimatorStateInfo(0).length)
        {
            time += Time.deltaTime; // 델타 타임으로 프레임 속도에 의존하지 않도록 한다.
            yield return null;
        }

        // Closing here after the animation runs the same audio restore as a manual Close.
        Close();

        yield break;
    }

    void StopAnimation()
    {
        // Returns the Animator to its default bindings so no pose from the winner animation
        // remains.
        _animator.Rebind();
    }
}
