using System.Collections;
using UnityEngine;

/// <summary>
/// One toast message: its text, its icon sprite (a lord portrait for PORTRAIT), the dialog's
/// animation that opens and closes it, and the portrait's profile path. Two infos are equal when
/// they show the same text with the same icon.
/// </summary>
public class UICom_AlarmInfo
{
    public enum ALARM_TYPE
    {
        NONE,
        PORTRAIT,
    }

    public string _contents = string.Empty;
    public string _sprite = string.Empty;
    public Animation _ani = null;
    public ALARM_TYPE _alarmType = ALARM_TYPE.NONE;
    public string _profilePath = string.Empty;

    public UICom_AlarmInfo(string contents, string sprite, Animation ani, ALARM_TYPE alarmType, string profilePath)
    {
        _contents = contents;
        _sprite = sprite;
        _ani = ani;
        _alarmType = alarmType;
        _profilePath = profilePath;
    }

    public static bool operator ==(UICom_AlarmInfo a, UICom_AlarmInfo b)
    {
        if (ReferenceEquals(a, b))
            return true;
        if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            return false;

        return a._contents == b._contents && a._sprite == b._sprite;
    }

    public static bool operator !=(UICom_AlarmInfo a, UICom_AlarmInfo b)
    {
        return !(a == b);
    }

    public override bool Equals(object obj)
    {
        return this == (obj as UICom_AlarmInfo);
    }

    public override int GetHashCode()
    {
        return (_contents ?? string.Empty).GetHashCode() ^ (_sprite ?? string.Empty).GetHashCode();
    }
}

/// <summary>
/// The toast of PopUpAlarmDlg. Show fills the text and icon, plays the open animation, waits 2 s,
/// plays the close animation and hides itself after 0.5 s.
/// </summary>
public class UICom_Alarm : UICom_Parent
{
    public enum Components
    {
        Label_Contents = 0,
        Sprite_Icon,
        Sprite_Portrait,
    }

    private UILabel _labelContents = null;
    private UISprite _spriteIcon = null;
    private UISprite _spritePortrait = null;
    private UIAtlas _baseAtlas = null;

    private UICom_AlarmInfo _info = null;
    private Coroutine _coRun = null;

    protected override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();

        _labelContents = GetControl<UILabel>(Components.Label_Contents);
        _spriteIcon = GetControl<UISprite>(Components.Sprite_Icon);
        _spritePortrait = GetControl<UISprite>(Components.Sprite_Portrait);

        // The icon's own atlas is what RollBackAtlas returns to.
        if (_spriteIcon != null)
            _baseAtlas = _spriteIcon.atlas;

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Draws the icon from the named atlas; an unknown name keeps the current atlas.
    /// </summary>
    public void setAtlas(string atlasName)
    {
        if (_spriteIcon == null)
            return;

        UIAtlas atlas = AtlasManager.Instance.Get(atlasName);
        if (atlas != null)
            _spriteIcon.atlas = atlas;
    }

    public void RollBackAtlas()
    {
        if (_spriteIcon != null && _baseAtlas != null)
            _spriteIcon.atlas = _baseAtlas;
    }

    public UICom_AlarmInfo GetCurInfo()
    {
        return _info;
    }

    /// <summary>
    /// A null info shows nothing. A run in progress is stopped, so the new message gets its full
    /// time.
    /// </summary>
    public void Show(UICom_AlarmInfo info)
    {
        _info = info;
        if (_info == null)
            return;

        if (_labelContents != null)
            _labelContents.text = _info._contents;

        bool portrait = _info._alarmType == UICom_AlarmInfo.ALARM_TYPE.PORTRAIT;
        UISprite shown = portrait && _spritePortrait != null ? _spritePortrait : _spriteIcon;
        if (_spriteIcon != null)
            _spriteIcon.gameObject.SetActive(shown == _spriteIcon && string.IsNullOrEmpty(_info._sprite) == false);
        if (_spritePortrait != null)
            _spritePortrait.gameObject.SetActive(shown == _spritePortrait);
        if (shown != null && string.IsNullOrEmpty(_info._sprite) == false)
            shown.spriteName = _info._sprite;

        gameObject.SetActive(true);

        if (_coRun != null)
            StopCoroutine(_coRun);
        _coRun = StartCoroutine(CoRun());
    }

    public void Hide()
    {
        if (_coRun != null)
        {
            StopCoroutine(_coRun);
            _coRun = null;
        }
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Uses activeSelf, so it can return true while a parent is inactive.
    /// </summary>
    public bool IsShow()
    {
        return gameObject.activeSelf;
    }

    IEnumerator CoRun()
    {
        if (_info._ani != null)
            _info._ani.Play("PopUpAlarmDlg_Open");

        yield return YieldInstructionCache.WaitForSeconds(2.0f);

        if (_info._ani != null)
            _info._ani.Play("PopUpAlarmDlg_Close");

        yield return YieldInstructionCache.WaitForSeconds(0.5f);

        if (_info._ani != null)
            _info._ani.Stop();

        _coRun = null;
        gameObject.SetActive(false);
    }
}
