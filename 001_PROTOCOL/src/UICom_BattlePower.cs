using System.Collections;
using UnityEngine;

/// <summary>
/// One notice of PopUpBattlePowerDlg: its text and what it is about (battle power, exp or honor
/// points).
/// </summary>
public class UICom_BattlePowerInfo
{
    public string _contents = string.Empty;
    public PopUpBattlePowerDlg.BattlePowerType _type = PopUpBattlePowerDlg.BattlePowerType.eBattlePower;

    public UICom_BattlePowerInfo(string contents, PopUpBattlePowerDlg.BattlePowerType type)
    {
        _contents = contents;
        _type = type;
    }
}

/// <summary>
/// The notice of PopUpBattlePowerDlg. Show fills the text, shows the icon of the notice's type,
/// and hides itself after 2 s.
/// </summary>
public class UICom_BattlePower : UICom_Parent
{
    public enum Components
    {
        Label_Contents = 0,
        Sprite_BattlePower,
        Sprite_Exp,
        Sprite_HonorPoint,
    }

    private UILabel _labelContents = null;
    private UICom_BattlePowerInfo _info = null;
    private Coroutine _coRun = null;

    protected override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();

        _labelContents = GetControl<UILabel>(Components.Label_Contents);

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Refuses (false) while the dialog holding it is inactive, since nothing could run the
    /// notice then; the dialog keeps it and tries again.
    /// </summary>
    public bool Show(UICom_BattlePowerInfo info)
    {
        if (info == null)
            return false;

        if (transform.parent != null && transform.parent.gameObject.activeInHierarchy == false)
            return false;

        _info = info;

        if (_labelContents != null)
            _labelContents.text = _info._contents;

        SetActive(Components.Sprite_BattlePower, _info._type == PopUpBattlePowerDlg.BattlePowerType.eBattlePower);
        SetActive(Components.Sprite_Exp, _info._type == PopUpBattlePowerDlg.BattlePowerType.eExp);
        SetActive(Components.Sprite_HonorPoint, _info._type == PopUpBattlePowerDlg.BattlePowerType.eHonorPoint);

        gameObject.SetActive(true);

        if (_coRun != null)
            StopCoroutine(_coRun);
        _coRun = StartCoroutine(CoRun());

        return true;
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
        yield return YieldInstructionCache.WaitForSeconds(2.0f);

        _coRun = null;
        gameObject.SetActive(false);
    }
}
