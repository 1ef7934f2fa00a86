/*
 * Drives a guild screen in one of two modes, research or active skill, chosen through
 * eResearchType before the form opens. Open calls Refresh, which fills the category labels, lock
 * badges and icons from the guild manager and the current user's member record. UIUpdate then
 * redraws only the cooldown label each frame. While the form is enabled it listens for user
 * resource changes and forwards them to a TopResourceBar set up in Init. The arrow buttons open a
 * tree dialog for a category number that depends on the mode, and the resource and gold buttons
 * open purchase or shop flows.
 */
using UnityEngine;

public class GuildResearchDlg : UIForm
{
    public enum ResearchType
    {
        Reaserch,
        ActiveSkill,
    }

    public enum Components
    {
        Button_Return,
        Label_GuildMemberList_01,
        Label_GuildMemberList_02,
        Label_GuildMemberList_03,
        Label_GuildMemberList_04,
        Button_ArrowResearch_01,
        Button_ArrowResearch_02,
        Button_ArrowResearch_03,
        Button_ArrowResearch_04,
        Notice_lock_01,
        Notice_lock_02,
        Notice_lock_03,
        Notice_lock_04,
        Label_Noticel_lock_01,
        Label_Noticel_lock_02,
        Label_Noticel_lock_03,
        Label_Noticel_lock_04,
        Label_HonorNum,
        Label_WaitTime,
        Sprite_Goldbox,
        Button_ResourceFood,
        Button_ResourceIron,
        Button_ResourceOil,
        Button_ResourceSilver,
        Button_Gold,
        List_01,
        List_02,
        List_03,
        List_04,
        Sprite_Icon_01,
        Sprite_Icon_02,
        Sprite_Icon_03,
        Sprite_Icon_04,
    }
    
	/// <summary>
	/// Starts as Reaserch, the first enum member, unless the setter is called. Refresh and UIUpdate
	/// branch on it, so it must be set before Open.
	/// </summary>
	private ResearchType _eResearchType;
    /// <summary>
    /// Assigned in Init. OnChangeUserResource and Refresh both dereference it, so they assume Init
    /// has already run.
    /// </summary>
    private TopResourceBar _topResourceBar;
    /// <summary>
    /// Pooled effect instance. Null means none is held. Refresh acquires at most one, and Close_End
    /// returns it to the pool.
    /// </summary>
    private GameObject     _goldBoxEffect;

    /// <summary>
    /// Write-only. Changing it while the form is open switches the per-frame cooldown label at
    /// once, but the category labels and badges keep their old values until Refresh runs again.
    /// </summary>
    public ResearchType eResearchType
    {
        set { _eResearchType = value; }
    }

    /// <summary>
    /// Paired with the removal in OnDisable, so the handler is registered only while the form is
    /// enabled.
    /// </summary>
    public void OnEnable()
    {
        NrTSingleton<User>.Instance.onChangeResource.Add(OnChangeUserResource);
    }

    public void OnDisable()
    {
        NrTSingleton<User>.Instance.onChangeResource.Remove(OnChangeUserResource);
    }

    private void OnChangeUserResource(DEFINE.GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
    {
        _topResourceBar.OnChangeResources(resourceType, changedValue, totalValue);
    }
    public override void BindUIControls()
    {
        base.BindUIControls();
		this.BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        this.BindEvent<UIButton>(Components.Button_Gold, OnClick_GoldBox);
        this.BindEvent<UIButton>(Components.Button_Return, Click_Return);

        this.BindEvent<UIButton>(Components.Button_ArrowResearch_01, OnClick_List01);
        this.BindEvent<UIButton>(Components.Button_ArrowResearch_02, OnClick_List02);
        this.BindEvent<UIButton>(Components.Button_ArrowResearch_03, OnClick_List03);
        this.BindEvent<UIButton>(Components.Button_ArrowResearch_04, OnClick_List04);

        this.BindEvent<UIButton>(Components.Button_ResourceFood,   OnClick_ButtonResourceFood);
        this.BindEvent<UIButton>(Components.Button_ResourceIron,   OnClick_ButtonResourceIron);
        this.BindEvent<UIButton>(Components.Button_ResourceOil,    OnClick_ButtonResourceOil);
        this.BindEvent<UIButton>(Components.Button_ResourceSilver, OnClick_ButtonResourceSilver);
        this.BindEvent<UIButton>(Components.Button_Gold, OnClick_Button_Gold);
    }

    public override void Init()
    {
        base.Init();
        // An existing TopResourceBar is reused, so running Init again does not stack a second
        // component on the object.
        _topResourceBar = gameObject.GetComponent<TopResourceBar>();

        if (_topResourceBar == null)
        {
            _topResourceBar = gameObject.AddComponent<TopResourceBar>();
        }

        _topResourceBar.Init(gameObject);
    }

    public override void Open()
    {
        base.Open();
        // Each open rebuilds the labels from current guild data instead of showing values left
        // from the last session.
        Refresh();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        // The effect is released before base.Close_End. Nulling the field lets the next Refresh
        // acquire a fresh instance.
        if (null != _goldBoxEffect)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_WorldMap_GoldBox, _goldBoxEffect);
            _goldBoxEffect = null;
        }

        base.Close_End();
    }

    public override void UIUpdate()
    {
        base.UIUpdate();

        // Only the wait-time label is redrawn per frame. All other labels change only when Refresh
        // runs.
        if (_eResearchType == ResearchType.Reaserch)
        {
            Update_GuildResearch();
        }
        else if (_eResearchType == ResearchType.ActiveSkill)
        {
            Update_GuildActiveSkill();
        }
    }

    /// <summary>
    /// Shows the research cooldown. If the user has no member record in the guild, the label keeps
    /// its previous text.
    /// </summary>
    void Update_GuildResearch()
    {
        GuildMember GM = NrTSingleton<GuildManager>.Instance.GetGuild().GetMemberInfoFromPersonID(NrTSingleton<User>.Instance.UID);

        if (GM != null)
        {
            long nremainTime = GM.GetSkillCoolTime_RemainSec();

            string strBuff = PublicMethod.TimeToString(nremainTime);

            // Highlighting uses a strict comparison of remaining seconds against
            // GuildMemberDonationHourMax. With a constant of 100, 150 seconds gets color markup
            // while exactly 100 stays plain.
            if (Datas.ConstInfo.GuildMemberDonationHourMax < nremainTime)
            {
                strBuff = string.Format("[F0022AFF]{0}[-]", strBuff);
            }

            SetText(Components.Label_WaitTime, strBuff);
        }
    }

    /// <summary>
    /// Same as Update_GuildResearch, but it reads the buff skill cooldown instead of the research
    /// one.
    /// </summary>
    void Update_GuildActiveSkill()
    {
        GuildMember GM = NrTSingleton<GuildManager>.Instance.GetGuild().GetMemberInfoFromPersonID(NrTSingleton<User>.Instance.UID);

        if (GM != null)
        {
            long nremainTime = GM.GetBuffSkillCoolTime_RemainSec();

            string strBuff = PublicMethod.TimeToString(nremainTime);

            if (Datas.ConstInfo.GuildMemberDonationHourMax < nremainTime)
            {
                strBuff = string.Format("[F0022AFF]{0}[-]", strBuff);
            }

            SetText(Components.Label_WaitTime, strBuff);
        }
    }

    /// <summary>
    /// Public, so other code can redraw the screen after guild or user data changes. It acquires
    /// the gold box effect once, fills the mode-specific content, then updates the resource bar.
    /// </summary>
    public void Refresh()
    {
        if (null == _goldBoxEffect)
        {
            // The effect is attached to the Sprite_Goldbox game object, and is requested only when
            // none is held, so repeated refreshes do not stack effects.
            _goldBoxEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_WorldMap_GoldBox, GetControl<UISprite>(Components.Sprite_Goldbox).gameObject, false);
        }

        if (_eResearchType == ResearchType.Reaserch)
        {
            Refresh_GuildResearch();
        }
        else if (_eResearchType == ResearchType.ActiveSkill)
        {
            Refresh_GuildActiveSkill();
        }
        _topResourceBar.UpdateResource();
    }

    void Refresh_GuildResearch()
    {
        GuildMember GM = NrTSingleton<GuildManager>.Instance.GetGuild().GetMemberInfoFromPersonID(NrTSingleton<User>.Instance.UID);

        if (GM == null)
        {
            return;
        }

        // The wait-time label is written here without the highlight check. UIUpdate overwrites it
        // on the next frame with the highlighted form when needed.
        long nremainTime = GM.GetSkillCoolTime_RemainSec();

        SetText(Components.Label_GuildMemberList_01 , ValtaNix.NTextManager.Instance.GetText("LORD_SKILL_CATEGORY_1"));
        SetText(Components.Label_GuildMemberList_02 , ValtaNix.NTextManager.Instance.GetText("LORD_SKILL_CATEGORY_2"));
        SetText(Components.Label_GuildMemberList_03 , ValtaNix.NTextManager.Instance.GetText("UI_GUILD"));
        SetText(Components.Label_GuildMemberList_04 , ValtaNix.NTextManager.Instance.GetText("UI_GUILD_RESEARCH_SKILL_KIND_1_NAME"));

        SetText(Components.Label_HonorNum , NrTSingleton<User>.Instance.HonorPoint.ToString("#,0"));
        SetText(Components.Label_WaitTime , PublicMethod.TimeToString(nremainTime));

        // Each badge appears when its category has at least one open skill. Categories 100 to 400
        // match the ones the OnClick_List01 to 04 handlers pass to Open_TreeUI, so badge n and
        // button n refer to the same category.
        SetActive(Components.Notice_lock_01 , NrTSingleton<GuildManager>.Instance.GetGuild().GetCurrentOpenSkillCount(100) > 0);
        SetActive(Components.Notice_lock_02 , NrTSingleton<GuildManager>.Instance.GetGuild().GetCurrentOpenSkillCount(200) > 0);
        SetActive(Components.Notice_lock_03 , NrTSingleton<GuildManager>.Instance.GetGuild().GetCurrentOpenSkillCount(300) > 0);
        SetActive(Components.Notice_lock_04 , NrTSingleton<GuildManager>.Instance.GetGuild().GetCurrentOpenSkillCount(400) > 0);

        // The MEASURE_COMMON_FORMAT text is used as a format string whose {0} slot receives the
        // same count that controls the badge above.
        SetText(Components.Label_Noticel_lock_01 , string.Format(ValtaNix.NTextManager.Instance.GetText("MEASURE_COMMON_FORMAT") , NrTSingleton<GuildManager>.Instance.GetGuild().GetCurrentOpenSkillCount(100)));
        SetText(Components.Label_Noticel_lock_02 , string.Format(ValtaNix.NTextManager.Instance.GetText("MEASURE_COMMON_FORMAT") , NrTSingleton<GuildManager>.Instance.GetGuild().GetCurrentOpenSkillCount(200)));
        SetText(Components.Label_Noticel_lock_03 , string.Format(ValtaNix.NTextManager.Instance.GetText("MEASURE_COMMON_FORMAT") , NrTSingleton<GuildManager>.Instance.GetGuild().GetCurrentOpenSkillCount(300)));
        SetText(Components.Label_Noticel_lock_04 , string.Format(ValtaNix.NTextManager.Instance.GetText("MEASURE_COMMON_FORMAT") , NrTSingleton<GuildManager>.Instance.GetGuild().GetCurrentOpenSkillCount(400)));
    }

    /// <summary>
    /// Active skill mode uses only the first two rows. Rows 3 and 4 are hidden here, and
    /// Refresh_GuildResearch never turns them back on, so they stay as last set on this instance.
    /// </summary>
    void Refresh_GuildActiveSkill()
    {
        GuildMember GM = NrTSingleton<GuildManager>.Instance.GetGuild().GetMemberInfoFromPersonID(NrTSingleton<User>.Instance.UID);

        if (GM == null)
        {
            return;
        }

        SetActive(Components.List_01, true);
        SetActive(Components.List_02, true);
        SetActive(Components.List_03, false);
        SetActive(Components.List_04, false);

        long nremainTime = GM.GetBuffSkillCoolTime_RemainSec();

        // Icons are swapped only in this mode. Refresh_GuildResearch leaves the icons unchanged.
        SetSprite(Components.Sprite_Icon_01, "Atlas_Common", "icon_guild");
        SetSprite(Components.Sprite_Icon_02, "Atlas_Icon_Skill", "icon_GuildSkill_Empire_Summons");

        SetText(Components.Label_GuildMemberList_01, ValtaNix.NTextManager.Instance.GetText("UI_GUILD_BUFF_GENERAL"));
        SetText(Components.Label_GuildMemberList_02, ValtaNix.NTextManager.Instance.GetText("UI_GUILD_BUFF_EMPIRE_SUMMONS"));

        SetText(Components.Label_HonorNum , NrTSingleton<User>.Instance.HonorPoint.ToString("#,0"));
        SetText(Components.Label_WaitTime , PublicMethod.TimeToString(nremainTime));

        // Categories 500 and 600 match the ones OnClick_List01 and OnClick_List02 use in active
        // skill mode.
        SetActive(Components.Notice_lock_01, (NrTSingleton<GuildManager>.Instance.GetGuild().GetCurrentOpenBuffSkillCount(500) > 0));
        SetActive(Components.Notice_lock_02, (NrTSingleton<GuildManager>.Instance.GetGuild().GetCurrentOpenBuffSkillCount(600) > 0));

        SetText(Components.Label_Noticel_lock_01, string.Format(ValtaNix.NTextManager.Instance.GetText("MEASURE_COMMON_FORMAT"), NrTSingleton<GuildManager>.Instance.GetGuild().GetCurrentOpenBuffSkillCount(500)));
        SetText(Components.Label_Noticel_lock_02, string.Format(ValtaNix.NTextManager.Instance.GetText("MEASURE_COMMON_FORMAT"), NrTSingleton<GuildManager>.Instance.GetGuild().GetCurrentOpenBuffSkillCount(600)));
    }

    #region Click
    void Click_Return()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        UIFormManager.Instance.CloseUIForm<GuildResearchDlg>("GuildResearchDlg");
    }

    /// <summary>
    /// Both gold handlers send the same shop gold-list request, tagged with the GOLD_BUTTON route.
    /// </summary>
    void OnClick_GoldBox()
    {
        NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
    }

    void OnClick_List01()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_skill_tree", AudioManager.ePlayType.FORCE);

        // Any mode other than Reaserch maps row 1 to category 500. OnClick_List02 maps row 2 to
        // 200 or 600 the same way.
        if(_eResearchType == ResearchType.Reaserch)
        {
            Open_TreeUI(_eResearchType, 100);
        }
        else
        {
            Open_TreeUI(_eResearchType, 500);
        }
    }

    void OnClick_List02()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_skill_tree", AudioManager.ePlayType.FORCE);
        
        if(_eResearchType == ResearchType.Reaserch)
        {
            Open_TreeUI(_eResearchType, 200);
        }
        else
        {
            Open_TreeUI(_eResearchType, 600);
        }
    }

    void OnClick_List03()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_skill_tree", AudioManager.ePlayType.FORCE);

        // Rows 3 and 4 have no active skill category. In that mode a click only plays the sound.
        if(_eResearchType == ResearchType.Reaserch)
        {
            Open_TreeUI(_eResearchType, 300);
        }
    }

    void OnClick_List04()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_skill_tree", AudioManager.ePlayType.FORCE);

        if(_eResearchType == ResearchType.Reaserch)
        {
            Open_TreeUI(_eResearchType, 400);
        }
    }

    /// <summary>
    /// Fetches the tree form by name under "UI Root". It reserves the category before Open, so the
    /// tree appears already positioned on that category.
    /// </summary>
    void Open_TreeUI(ResearchType ui, int category)
    {
        if(ui == ResearchType.Reaserch)
        {
            GuildResearchTreeDlg dlg = UIFormManager.Instance.GetUIForm<GuildResearchTreeDlg>("GuildResearchTreeDlg", "UI Root");
            dlg.ReserveTree(category);
            dlg.Open();
        }
        else if(ui == ResearchType.ActiveSkill)
        {
            GuildSkillTreeDlg dlg = UIFormManager.Instance.GetUIForm<GuildSkillTreeDlg>("GuildSkillTreeDlg", "UI Root");
            dlg.ReserveTree(category);
            dlg.Open();

        }
    }

    /// <summary>
    /// Each resource button opens its purchase dialog with the same arguments: 0, true and null.
    /// </summary>
    private void OnClick_ButtonResourceFood()
    {
        PurchaseResourceDlg.OpenFood(0, true, null);
    }

    private void OnClick_ButtonResourceOil()
    {
        PurchaseResourceDlg.OpenOil(0, true, null);
    }

    private void OnClick_ButtonResourceIron()
    {
        PurchaseResourceDlg.OpenIron(0, true, null);
    }

    private void OnClick_ButtonResourceSilver()
    {
        PurchaseResourceDlg.OpenSilver(0, true, null);
    }

    private void OnClick_Button_Gold()
    {
        NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
    }
    #endregion
}
