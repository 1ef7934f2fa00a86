/*
 * Runs a tabbed guild research screen whose property and special skill content live in two control
 * components added in Init. Open always selects the property tab. Clicking the special skill tab
 * only shows an update notice popup, so the tab state and the property control remain active. Each
 * frame, UIUpdate redraws the cooldown label for the current tab, and on the property tab it also
 * marks the member's research notice as checked. Close and Close_End are forwarded to both
 * controls.
 */
using UnityEngine;



internal class GuildResearchDlg_new : UIForm
{
    public enum Components
    {
        Button_Return,
        Tab_Property,
        Tab_Specialskill,
        Tab_sub_property,
        Tab_sub_Specialskill,
        Property_On,
        Specialskill_On,
        Property_Off,
        Specialskill_Off,
        Label_WaitTime,
    }
    public enum KindTab
    {
        Property,
        Specialskill,
        Max,
    }

    KindTab _eKindTab;
    /// <summary>
    /// Array lengths come from enum distances. Specialskill_On (6) minus Property_On (5) plus 1
    /// gives 2, which equals KindTab.Max. Each On, Off and sub pair must stay adjacent and in
    /// KindTab order.
    /// </summary>
    GameObject[] _TabOn = new GameObject[(Components.Specialskill_On - Components.Property_On + 1)];
    GameObject[] _TabOff = new GameObject[(Components.Specialskill_Off - Components.Property_Off + 1)];
    GameObject[] _tabSub = new GameObject[(Components.Tab_sub_Specialskill - Components.Tab_sub_property + 1)];

    GuildResearchPropertyControl PropertyContol;
    GuildResearchSkillControl SkillControl;

    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<Components>();

        for (int i = 0; i < (int)KindTab.Max; ++i)
        {
            // Property_On + i selects Property_On when i is 0 and Specialskill_On when i is 1, so
            // each array index lines up with a KindTab value.
            _TabOn[i] = GetGameObject(Components.Property_On + i);
            _TabOff[i] = GetGameObject(Components.Property_Off + i);
            _tabSub[i] = GetGameObject(Components.Tab_sub_property + i);
        }
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        this.BindEvent<UIButton>(Components.Button_Return, Click_Exit);
        this.BindEvent<UIButton>(Components.Tab_Property, Click_Tab_Property);
        this.BindEvent<UIButton>(Components.Tab_Specialskill, Click_Tab_Specialskill);
    }

    public override void Init()
    {
        base.Init();
        PropertyContol = gameObject.AddComponent<GuildResearchPropertyControl>();
        SkillControl = gameObject.AddComponent<GuildResearchSkillControl>();
        PropertyContol.Init(gameObject);
        SkillControl.Init(gameObject);
    }

    public override void Open()
    {
        base.Open();

        // Every open starts on the property tab, whichever tab was shown last.
        Click_Tab_Property();
    }

    public override void Close()
    {
        base.Close();

        PropertyContol.Close();
        SkillControl.Close();
    }

    public override void Close_End()
    {
        base.Close_End();

        // Also closes the chat direct UI, but only if the chat bottom dialog exists.
        ChatHomeBottomDlg dlg = UIFormManager.Instance.FindUIForm<ChatHomeBottomDlg>("ChatHomeBottomDlg");
        
        if (dlg != null)
        {
            dlg.ChatDirectUIClose();
        }

        PropertyContol.Close_End();
        SkillControl.Close_End();
    }

    /// <summary>
    /// Refreshes only one control, and checks the property control first.
    /// </summary>
    public void RefreshControl()
    {
        if (PropertyContol.IsOpen)
        {
            PropertyContol.Refresh();
        }
        else if (SkillControl.IsOpen)
        {
            SkillControl.Refresh();
        }
    }

    #region Update-Related
    public override void UIUpdate()
    {
        base.UIUpdate();

        UpdateTab();
    }

    void UpdateTab()
    {
        switch (_eKindTab)
        {
            case KindTab.Property:
				GuildMember GM = NrTSingleton<GuildManager>.Instance.GetGuild().GetMemberInfoFromPersonID(NrTSingleton<User>.Instance.UID);
				if (GM != null)
				{
					long nremainTime = GM.GetSkillCoolTime_RemainSec();
					string strBuff = PublicMethod.TimeToString(nremainTime);

					if (Datas.ConstInfo.GuildMemberDonationHourMax < nremainTime)
					{
						strBuff = string.Format("[F0022AFF]{0}[-]", strBuff);
					}
					SetText(Components.Label_WaitTime, strBuff);
                    // Set on every frame while the property tab is shown and the member record is
                    // found.
                    GM.m_checkNoticeReserch = true;
				}
				break;
            case KindTab.Specialskill:
				GuildMember GM2 = NrTSingleton<GuildManager>.Instance.GetGuild().GetMemberInfoFromPersonID(NrTSingleton<User>.Instance.UID);

				if (GM2 != null)
				{
					long nremainTime = GM2.GetBuffSkillCoolTime_RemainSec();
					string strBuff = PublicMethod.TimeToString(nremainTime);

					if (Datas.ConstInfo.GuildMemberDonationHourMax < nremainTime)
					{
						strBuff = string.Format("[F0022AFF]{0}[-]", strBuff);
					}

					SetText(Components.Label_WaitTime, strBuff);
				}
                break;
        }
    }
    #endregion

    #region On-Click
    void Click_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        UIFormManager.Instance.CloseUIForm<GuildResearchDlg_new>("GuildResearchDlg_new");
    }

    void Click_Tab_Property()
    {
        SetActiveTab(KindTab.Property);

        // The skill control is closed before the property control opens, so only one control is
        // open at a time.
        if (SkillControl.IsOpen)
        {
            SkillControl.Close_End();
        }

        PropertyContol.Open();
    }

    void Click_Tab_Specialskill()
    {
		// Shows the SYSTEM_NOTICE_UPDATE alarm and nothing else. SetActiveTab is not called, so
		// _eKindTab and the visible tab stay on property.
		PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
    		dlg.Set(ValtaNix.NTextManager.Instance.GetText("SYSTEM_NOTICE_UPDATE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
    }
    #endregion

    /// <summary>
    /// Turns on the sub, On and Off objects for the chosen tab and the opposite state for the
    /// other, then records the tab that UpdateTab reads.
    /// </summary>
    void SetActiveTab(KindTab eTab)
    {
        for (int i = 0; i < (int)KindTab.Max; ++i)
        {
            if (i == (int)eTab)
            {
                _tabSub[i].SetActive(true);
                _TabOn[i].SetActive(true);
                _TabOff[i].SetActive(false);
            }
            else
            {
                _tabSub[i].SetActive(false);
                _TabOn[i].SetActive(false);
                _TabOff[i].SetActive(true);
            }
        }

        _eKindTab = eTab;
    }

    /// <summary>
    /// An unknown kind gives null and is ignored. Only the property control is positioned.
    /// </summary>
    public void SetTreePosition(int kind)
    {
        Datas.GuildResearchUiInfoData data = Datas.GuildResearchUiInfo.Find(kind);

        if (data != null)
        {
            PropertyContol.SetTreePosition(data.Category, data.PositionY);
        }
    }
}
