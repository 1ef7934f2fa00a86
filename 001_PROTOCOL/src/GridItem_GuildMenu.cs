/*
 * Defines the guild menu rows. GridItem_GuildMenuInfo picks a localized title for a menu type.
 * GridItem_GuildMenu shows that title with a type-specific icon and turns a tap anywhere on the
 * row into the matching action. Actions either send a FlatBuffers request with its expected
 * acknowledgement packet id or open a guild dialog through UIFormManager. The war row also polls
 * the guild's attack rally count and refreshes a badge. SetGridData must run before Update or a
 * click, since both read _info without a null check.
 */
using DEFINE;
using PROTOCOL.FLATBUFFERS;
using UnityEngine;

public class GridItem_GuildMenuInfo : InfinityGridItemInfo
{
    public enum GuildMenuType
    {
        GUILD_WAR,
        GUILD_SUPPORT,
        GUILD_SUPPORT_RESOURCE,
        GUILD_SKILL,
        GUILD_BUFF,
        GUILD_BUILDING,
        GUILD_MYINFO,
        END
    };

    public string Title;
    /// <summary>
    /// END is the default and matches no case in the constructor switch, so it leaves Title null;
    /// GetMenuSpriteIconName returns an empty name for it.
    /// </summary>
    public GuildMenuType _eMenuType = GuildMenuType.END;

    public GridItem_GuildMenuInfo(GuildMenuType menuType)
    {
        _eMenuType = menuType;

        switch (_eMenuType)
        {
            case GuildMenuType.GUILD_WAR:
                Title = ValtaNix.NTextManager.Instance.GetText("UI_GUILD_BATTLE_SITUATION");//"전투상황";
                break;
            case GuildMenuType.GUILD_SUPPORT:
                Title = ValtaNix.NTextManager.Instance.GetText("UI_GUILD_WORK_SUPPORT");// "작업 지원";
                break;
            case GuildMenuType.GUILD_SUPPORT_RESOURCE:
                Title = ValtaNix.NTextManager.Instance.GetText("UI_GUILD_SUPPLY_HEAD");//"보급 선두";
                break;
            case GuildMenuType.GUILD_SKILL:
                Title = ValtaNix.NTextManager.Instance.GetText("UI_GUILD_RESEARCH");//"연구";
                break;
            case GuildMenuType.GUILD_BUFF:
                Title = ValtaNix.NTextManager.Instance.GetText("UI_GUILD_BUFF");// "버프";
                break;
            case GuildMenuType.GUILD_BUILDING:
                Title = ValtaNix.NTextManager.Instance.GetText("UI_GUILD_BUILDING");//"건물";
                break;
            case GuildMenuType.GUILD_MYINFO:
                // The localized category text is used as a format string, with the lord's name as
                // its argument.
                Title = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_CATEGORY"), NrTSingleton<User>.Instance.LORD.GetName());
                break;
        }
    }
}

public class GridItem_GuildMenu : InfinityGridItem
{
    public enum Components
    {
        Button_Arrow_GuildMenu_On,
        Button_Arrow_GuildMenu_Off,
        Sprite_GuildMenuBox,
        Sprit_icon_GuildMenu,
        Label_GuildMenu,
        Notice_Assemble,
        Label_Noticel_Assemble,
    }

    private GridItem_GuildMenuInfo _info;

    /// <summary>
    /// Badge object and label for the war row's attack rally count, toggled by UpdateRallyCount.
    /// </summary>
    UnityEngine.GameObject _objRallyNum;
    UILabel _lblRallyNum;

    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();

        _objRallyNum = base.GetGameObject(Components.Notice_Assemble);
        _lblRallyNum = base.GetControl<UILabel>(Components.Label_Noticel_Assemble);
    }

    protected override void BindEvents()
    {
        base.BindEvents();

        // The click is bound to the whole row's GameObject, and the assignment replaces any
        // onClick handler already there.
        UIEventListener.Get(this.gameObject).onClick = OnClick_Menu;
    }

    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        _info = obj[1] as GridItem_GuildMenuInfo;

        if (_info == null)
        {
            return;
        }

        this.GetControl<UILabel>(Components.Label_GuildMenu).text = _info.Title;

        // The icon name depends only on _info._eMenuType.
        SetSprite(Components.Sprit_icon_GuildMenu, GetMenuSpriteIconName(), false);
    }

    private string GetMenuSpriteIconName()
    {
        // Stays empty for END or any unlisted type.
        string iconName = string.Empty;

        if (_info == null)
            return iconName;

        switch (_info._eMenuType)
        {
            case GridItem_GuildMenuInfo.GuildMenuType.GUILD_WAR:
                iconName = "icon_GuildWar";
                break;

            case GridItem_GuildMenuInfo.GuildMenuType.GUILD_SUPPORT:
                iconName = "icon_GuildSupport";
                break;

            case GridItem_GuildMenuInfo.GuildMenuType.GUILD_SUPPORT_RESOURCE:
                iconName = "icon_SupportResources";
                break;

            case GridItem_GuildMenuInfo.GuildMenuType.GUILD_SKILL:
                iconName = "icon_GuildSkill";
                break;

            case GridItem_GuildMenuInfo.GuildMenuType.GUILD_BUFF:
                iconName = "icon_GuildBuff";
                break;

            case GridItem_GuildMenuInfo.GuildMenuType.GUILD_BUILDING:
                iconName = "icon_GuildTerritory";
                break;

            case GridItem_GuildMenuInfo.GuildMenuType.GUILD_MYINFO:
                iconName = "icon_MyInfo";
                break;

            default:
                break;
        }

        return iconName;
    }

    #region  Click_Menu
    private void OnClick_Menu(UnityEngine.GameObject obj)
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        // Each menu type routes to exactly one Click_ handler; the click sound plays first in
        // every case.
        switch (_info._eMenuType)
        {
            case GridItem_GuildMenuInfo.GuildMenuType.GUILD_WAR:
                Click_War();
                break;

            case GridItem_GuildMenuInfo.GuildMenuType.GUILD_SUPPORT:
                Click_Support();
                break;

            case GridItem_GuildMenuInfo.GuildMenuType.GUILD_SUPPORT_RESOURCE:
                Click_Resource();
                break;

            case GridItem_GuildMenuInfo.GuildMenuType.GUILD_SKILL:
                Click_Research();
                break;

            case GridItem_GuildMenuInfo.GuildMenuType.GUILD_BUFF:
                Click_Buff();
                break;

            case GridItem_GuildMenuInfo.GuildMenuType.GUILD_BUILDING:
                Click_Building();
                break;

            case GridItem_GuildMenuInfo.GuildMenuType.GUILD_MYINFO:
                Click_MyInfo();
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Time accumulated since the last badge refresh; reset to 0 after each refresh.
    /// </summary>
    private float updateRallyTime = 0;
    void Update()
    {
        // Only the war row polls the rally count; all other rows return here every frame.
        if (_info._eMenuType != GridItem_GuildMenuInfo.GuildMenuType.GUILD_WAR)
            return;

        UpdateRallyCount();
    }

    private void UpdateRallyCount()
    {
        // With no guild (GUILDID 0) nothing accumulates and the badge is not touched.
        if (NrTSingleton<User>.Instance.GUILDID == 0)
            return;
        updateRallyTime += UnityEngine.Time.fixedDeltaTime;
        // Adds fixedDeltaTime each frame. For example, at 0.03 per frame the sum reaches 0.21 on
        // the seventh frame, which passes 0.2 and triggers a refresh, while 0.18 after six frames
        // does not.
        if(updateRallyTime > 0.2f)
        {
            int rallyCount = NrTSingleton<GuildManager>.Instance.GetGuild().GetAttackRallyCount();
            // The badge is shown with the count only when the count is positive, and hidden at
            // zero or below.
            if (rallyCount > 0)
            {
                _objRallyNum.SetActive(true);
                _lblRallyNum.text = rallyCount.ToString();
            }
            else
            {
                _objRallyNum.SetActive(false);
            }

            updateRallyTime = 0;
        }
    }

    private void Click_War()
    {
        // The request is built inside a Func and handed to SendBytes along with the request and
        // acknowledgement packet ids; it carries 0 and the user's guild id.
        System.Func<object> func = (() =>
                GS_GUILD_BATTLE_REPORT_REQ.CreateGS_GUILD_BATTLE_REPORT_REQ(
                FlatBuffers.NFlatBufferBuilder.FBB,
                0,
                NrTSingleton<User>.Instance.GUILDID));

        FlatBuffers.NFlatBufferBuilder.SendBytes<GS_GUILD_BATTLE_REPORT_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_BATTLE_REPORT_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_BATTLE_REPORT_ACK, func, false);
    }

    private void Click_Support()
    {
        System.Func<object> func = (() =>
                            GS_GUILD_WORK_SUPPORT_LIST_REQ.CreateGS_GUILD_WORK_SUPPORT_LIST_REQ(
                            FlatBuffers.NFlatBufferBuilder.FBB,
                            0));

            FlatBuffers.NFlatBufferBuilder.SendBytes<GS_GUILD_WORK_SUPPORT_LIST_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_WORK_SUPPORT_LIST_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_WORK_SUPPORT_LIST_ACK, func, false);
        // The flag is set right after the send call returns.
        NrTSingleton<User>.Instance.isActiveUI_GS_GUILD_WORK_SUPPORT_LIST_REQ = true;
    }

    private void Click_Research()
    {
        // Research and buff share GuildResearchDlg and differ only in the eResearchType they set;
        // the dialog opens only if GetUIForm returned one.
        GuildResearchDlg dlg = UIFormManager.Instance.GetUIForm<GuildResearchDlg>("GuildResearchDlg", "UI Root");
        if (null != dlg)
        {
            dlg.eResearchType = GuildResearchDlg.ResearchType.Reaserch;
            dlg.Open();
        }
    }

    private void Click_Buff()
    {
        GuildResearchDlg dlg = UIFormManager.Instance.GetUIForm<GuildResearchDlg>("GuildResearchDlg", "UI Root");
        if (null != dlg)
        {
            dlg.eResearchType = GuildResearchDlg.ResearchType.ActiveSkill;
            dlg.Open();
        }
    }

    private void Click_Building()
    {
        // Opened directly under "UI Root", with no request sent first.
        UIFormManager.Instance.OpenUIForm<GuildBuildingListDlg2>("GuildBuildingListDlg2", "UI Root", true);
    }

    private void Click_MyInfo()
    {
    }

    private void Click_Resource()
    {
        UIFormManager.Instance.OpenUIForm<GuildCooperationDlg>("GuildCooperationDlg", "UI Root", true);
    }
    #endregion Click_Menu
}
