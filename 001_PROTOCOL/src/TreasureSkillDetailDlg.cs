/*
 * Shows one treasure collection skill in a popup. Set fills the title, description and icon from
 * the skill's collection data, then the cooldown and the use button from the player's active
 * skill. Set stores the skill kind and level first, because SetDesc and every later cooldown
 * refresh read them back from fields. UIUpdate recomputes the cooldown on each update using the
 * stored kind. Pressing the use button re-checks the skill, sends a skill use request and closes
 * the dialog, and Close resets the stored kind to 0.
 */
using UnityEngine;

public class TreasureSkillDetailDlg : UIForm
{
	public enum Components
	{
		Label_Title,
		Sprite_Icon,
		Button_Upgrade,
		Slider_Timeleft,
		Label_TimeLeft,
        Label_Master_01,
        Label_Count,
        Label_NoCount,
        Back_Collider,
        Button_Exit,
    }

    /// <summary>
    /// The fill is 0 when there is no learned skill, 1 when the skill is ready, and the fraction of
    /// cooldown left while it is cooling down.
    /// </summary>
    UISlider _slider;
    private int _skillkind = 0;
	private short	_skilllevel	= 0;
    private UILabel _cooldowntimelebel;
    private UILabel _count;
    private UILabel _NoCount;

    

    public override void BindUIControls()
	{
		base.BindUIControls();

		BindControl<Components>();

        _slider = GetControl<UISlider>(Components.Slider_Timeleft);
        _cooldowntimelebel = GetControl<UILabel>(Components.Label_TimeLeft);
        _count = GetControl<UILabel>(Components.Label_Count);
		_NoCount = GetControl <UILabel>(Components.Label_NoCount);
    }

	public override void BindUIEvents()
	{
		base.BindUIEvents();
        
        BindEvent<UIButton>(Components.Button_Upgrade, new EventDelegate.Callback(ClickSkillUse));
        BindEvent<UIButton>(Components.Back_Collider, new EventDelegate.Callback(ClickBack));
        BindEvent<UIButton>(Components.Button_Exit, new EventDelegate.Callback(ClickX));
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
		base.Close();

        // _skillkind is what UIUpdate and ClickSkillUse look up, so resetting it drops the link to
        // the skill last shown.
        _skillkind = 0;
    }

    public override void UIUpdate()
    {
        // The skill is re-read on each update so the slider and time label follow the live
        // remaining cooldown.
        ActiveSkill info = NrTSingleton<ActiveSkillManager>.Instance.Get(_skillkind);
        SetCooldown(info);
    }



    public void Set(int skillkind, short skilllevel)
	{
		// These fields are set before the Set calls below because SetDesc reads _skilllevel and
		// SetCooldown reads _skillkind.
		_skillkind = skillkind;
		_skilllevel = skilllevel;

        ActiveSkill info = NrTSingleton<ActiveSkillManager>.Instance.Get(skillkind);
        Datas.TreasureCollectionInfoData basic = Datas.TreasureCollectionInfo.GetFromSkillKind(skillkind);

        SetTitle(basic);
        SetDesc(basic);
        SetIcon(basic);

		SetCount(info);
        SetCooldown(info);

        SetButtonState(info);
    }

	void SetTitle(Datas.TreasureCollectionInfoData skill)
	{
		SetText(Components.Label_Title, ValtaNix.NTextManager.Instance.GetText(skill.SkillName));
	}

    void SetDesc(Datas.TreasureCollectionInfoData skill)
    {
        SetText(Components.Label_Master_01, skill.FullSkillComment(_skilllevel));
    }

	void SetIcon(Datas.TreasureCollectionInfoData skill)
	{
		SetSprite(Components.Sprite_Icon, skill.SkillIcon);
	}

    void SetCount(ActiveSkill skill)
    {
	}

    void SetCooldown(ActiveSkill skill)
    {
        // A missing skill or one at level 0 shows an empty time label and an empty slider.
        if (skill == null || skill.Level == 0)
        {
            _cooldowntimelebel.text = string.Empty;
            _slider.value = 0;
        }
        else if (skill.OnCooldown() == false)
        {
            var skilldata = Datas.TreasureCollectionInfo.GetFromSkillKind(_skillkind);
            if (skilldata != null)
            {
                _slider.value = 1;

                long cooldown = skilldata.SkillCooltime;

                // The adjustment uses the level of the territory building of kind 14; if no
                // building data matches that level, the unmodified skill cooltime is shown.
                int buildinglevel = NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(14);
                Datas.BuildingInfoData building = Datas.BuildingInfo.Find(14, buildinglevel);

                if (building != null)
                {
                    double value1;
                    double value2;
                    NrTSingleton<User>.Instance.GetBuffStatManager().GetTotalBuffValue((int)EBUFFSTAT.EBUFFSTAT_USE_TJ_SKILL_COOLTIME, out value1, out value2, GameLogic.BuffEx.BuffCondition.Default);

                    // Example: a buff value1 of 1500 and a building Value1 of 500 give (1500 -
                    // 500) * 0.0001, about 0.1, so a cooltime of 600 becomes about 660 before the
                    // cast to long drops the fraction. A negative difference shortens the
                    // cooldown, and value2 is not used.
                    double extracooldown = (value1 - building.Value1) * 0.0001f;
                    cooldown = (long)(skilldata.SkillCooltime * (1.0d + extracooldown));
                }

                _cooldowntimelebel.text = PublicMethod.TimeToString(cooldown);
            }
        }
        else
        {
            // The float cast on the divisor avoids integer division: 30 remaining of 120 gives
            // 0.25.
            float t = skill.RemainCooldown() / (float)skill.CooldownTime;
            _slider.value = t;

            _cooldowntimelebel.text = PublicMethod.TimeToString(skill.RemainCooldown());
        }
    }

    void SetButtonState(ActiveSkill skill)
    {
        UISprite btn = GetControl<UISprite>(Components.Button_Upgrade);

        if (btn == null)
        {
            return;
        }

        // An unusable skill only grays the button; the button's active state and the _NoCount text
        // are left as they were.
        if (skill == null || skill.CanUse() == false)
        {
            btn.gray = true;
        }
        else
        {
            btn.gray = false;
            // A usable skill also reactivates the button object and blanks the _NoCount label.
            GetGameObject(Components.Button_Upgrade).SetActive(true);
            _NoCount.text = string.Empty;
        }
    }



    void ClickSkillUse()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "TWork_complete_skill", AudioManager.ePlayType.FORCE);

        // 스킬 사용
        Datas.TreasureCollectionInfoData basic = Datas.TreasureCollectionInfo.GetFromSkillKind(_skillkind);

        // Missing data, level 0 or CanUse false each return before anything is sent, so the click
        // then only plays the sound.
        if (basic == null)
            return;

        ActiveSkill skill = NrTSingleton<ActiveSkillManager>.Instance.Get(basic.SkillKind);
        if (skill == null || skill.Level <= 0)
            return;


        if (skill.CanUse() == false)
            return;

        int kind = basic.SkillKind;
        // When SendBytes invokes this closure, it builds the request on the shared flat buffer
        // builder; the send call names both the request ID and the expected acknowledge ID.
        System.Func<object> create = () =>
        {
            var req = PROTOCOL.FLATBUFFERS.GS_ACTIVE_SKILL_USE_REQ.CreateGS_ACTIVE_SKILL_USE_REQ(
                FlatBuffers.NFlatBufferBuilder.FBB,
                kind);

            return req;
        };
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_ACTIVE_SKILL_USE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_ACTIVE_SKILL_USE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_ACTIVE_SKILL_USE_ACK, create);
        // The dialog closes right after the send call.
        Close();
    }

    void ClickBack()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        Close();
    }

    void ClickX()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        Close();
    }
}
