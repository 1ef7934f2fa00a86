/*
 * List row for one guild research kind with a lock flag; clicking its detail button opens
 * GuildResearchDetailDlg2 for that kind.
 */
using UnityEngine;
using PROTOCOL.GAME;
using ValtaNix;
using Datas;

public class ExtWindowItem_GuildResearchInfo : ExtensionWindowItemInfo
{
    public int _kind;
    public bool _lock;

    public ExtWindowItem_GuildResearchInfo(int i_kind, bool i_lock)
    {
        _kind = i_kind;
        _lock = i_lock;
    }
}

public class ExtWindowItem_GuildResearch : ExtensionWindowItem
{
    public enum Components
    {
        Button_Window_Option_004,
        Label_Name,
        Label_Detail,
        Label_Lv,
        Sprite_Icon,
        Sprite_Lock,
        Side_Multi_Black,
        Foreground,
        Slider_Time,
    }

    ExtWindowItem_GuildResearchInfo _info;

    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();
    }

    protected override void BindEvents()
    {
        base.BindEvents();

        BindEvent<UIButton>(Components.Button_Window_Option_004, OnClick_Detail);
    }

    /// <summary>
    /// Stores the info with an as-cast, so an info of another type leaves _info null; nothing in
    /// the row is drawn here.
    /// </summary>
    public override void SetInfo(ExtensionWindowItemInfo i_info)
    {
        base.SetInfo(i_info);
        _info = i_info as ExtWindowItem_GuildResearchInfo;
        if (_info == null)
            return;
    }

    /// <summary>
    /// Checks the next research level: a guild skill at level 2 gives level 3, and a kind the guild
    /// has no skill for gives level 1. When GuildResearchInfo has no row for that kind and level,
    /// no dialog opens. The dialog itself receives only the kind and the lock flag.
    /// </summary>
    public void OnClick_Detail()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        GUILD_SKILL_INFO skill = NrTSingleton<GuildManager>.Instance.GetGuild().GetSkill(_info._kind);
        short level;
        if (skill == null)
            level = 1;
        else
            level = (short)(skill._info.SkillLevel + 1);

        var data = GuildResearchInfo.Find(_info._kind, level);
        if (data == null)
            return;

        var dlg = UIFormManager.Instance.OpenUIForm<GuildResearchDetailDlg2>("GuildResearchDetailDlg2", "UI Root");
        dlg.Refresh(_info._kind, _info._lock);
    }
}
