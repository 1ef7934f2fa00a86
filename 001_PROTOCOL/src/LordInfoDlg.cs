/*
 * Shows a lord's profile screen: name, level, experience progress, stamina and plunder bars, six
 * equipment slots with tier labels and effects, guild flag, VIP mark and portrait. BindUIControls
 * caches the controls in slot order, and Open calls _Init to fill them from _lord and from the
 * user's own data, then starts a coroutine that refreshes stamina and plunder once a second while
 * the dialog is enabled. Most actions run only when _lord is the user's own lord, checked by
 * comparing references with the User singleton's LORD. Buttons open other dialogs and often close
 * this one; the rename and portrait dialogs reopen it through close callbacks, which call SetLord
 * and then Open.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;

public class LordInfoDlg : UIForm
{
    public const string DLG_NAME = "LordInfoDlg";
    // variable
    //>List
    List<UISprite> _spSlots = new List<UISprite>();
    /// <summary>
    /// Placeholder sprites in the same slot order as _spSlots, shown instead of the icon when a
    /// slot is empty.
    /// </summary>
    List<UISprite> _spBacks = new List<UISprite>();
    /// <summary>
    /// Tier labels in the order filled by BindUIControls, which matches the enum order starting at
    /// Components.Label_equip_tier_4 that _Init toggles with the same index.
    /// </summary>
    List<UILabel> _lbTiers = new List<UILabel>();

    //>Lord
    UISlider _sldExp = null;
    UISlider _sldStamina = null;
    UISlider _sldSack = null;
    //
    UILabel _lblName = null;
    UILabel _lblLevel = null;
    //
    UILabel _lblGuildName = null;
    //
    UILabel _lblExpRate = null;
    UILabel _lblStaminaRate = null;
    UILabel _lblSackNum = null;      // 약탈물
    UILabel _lblBAC = null;
    //
    UITexture _textureLordImg = null;
    //
    Character.Lord _lord = null;
    //
    long _guildid = 0L;
    //
    UnityEngine.GameObject _effect = null;

    /// <summary>
    /// Indexed by slot type minus one; static readonly fields are initialized before instance field
    /// initializers run, so the length is 6 even though the count is declared below.
    /// </summary>
    EquipTooptip[] _tooltips = new EquipTooptip[EQUIPMENT_TYPE_COUNT];
    static readonly int EQUIPMENT_TYPE_COUNT = 6;

    /// <summary>
    /// Per-slot tier effect handles, passed by ref so the PublicUIMethod helpers can store and
    /// clear them.
    /// </summary>
    private PROTOCOL.COMMON.EQUIPMENT_HIGHTIER_EFFECT[] _equipmentTierEffect = new PROTOCOL.COMMON.EQUIPMENT_HIGHTIER_EFFECT[EQUIPMENT_TYPE_COUNT];
    /// <summary>
    /// Coroutine handle that also acts as the loop flag: the update loop runs only while this is
    /// non-null, and OnDisable clears it.
    /// </summary>
    UnityEngine.Coroutine m_hCoUpdateLordStaminaNSack = null;

    /// <summary>
    /// {0:D2} pads the profile image ID to two digits, so ID 7 loads Texture_Lord_07.png.
    /// </summary>
    private const string _texturePath = "Assets/Bundles/UI/Texture/Lord/Texture_Lord_{0:D2}.png";

    /// <summary>
    /// Order matters: _Init adds an index to Label_equip_tier_4 and OnEquipMount adds one to Head,
    /// so the six tier labels and the six slot buttons must stay contiguous and in slot order.
    /// </summary>
    public enum Components
    {
        Button_Return,
        Label_LordName,
        Label_LordLevel,
        Sprite_Guild_Flag,
        Sprite_Guild_Symbol,
        Label_GuildName,
        Button_VIP,
        Sprite_VIPMark,
        Label_LordLevelNum,
        Button_Option,
        Button_ProfileImgChange,
        Button_Rename,
        Button_Change,
        Button_Ranking,
        Texture_LordImg,
        Button_Skill,
        Label_Skill,
        Notice_Number,
        Label_Noticel_Number,
        Button_LordInfo,
        Button_MasterLv,
        Slider_EXP,
        Slider_Stamina,
        Slider_Plunder,
        Label_ExpRate,
        Label_StaminaRate,
        Label_PlunderNum,
        Button_Question,

        // equipment
        Head,
        Body,
        Hand,
        Foot,
        Weapon,
        Accessory,
        Sprite_Head,
        Sprite_Hand,
        Sprite_Foot,
        Sprite_Body,
        Sprite_Weapon,
        Sprite_Accessory,
        Sprite_Head_Basic,
        Sprite_Hand_Basic,
        Sprite_Foot_Basic,
        Sprite_Body_Basic,
        Sprite_Weapon_Basic,
        Sprite_Accessory_Basic,
        /// <summary>
        /// Declared in the same order BindUIControls adds them to _lbTiers; keep the two orders
        /// matched.
        /// </summary>
        Label_equip_tier_4,
        Label_equip_tier_1,
        Label_equip_tier_5,
        Label_equip_tier_6,
        Label_equip_tier_2,
        Label_equip_tier_3,

        Equipment_Head_Name,
        Equipment_Body_Name,
        Equipment_Hand_Name,
        Equipment_Foot_Name,
        Equipment_Weapon_Name,
        Equipment_Accessory_Name,

        Label_Equipment_Head_Name,
        Label_Equipment_Body_Name,
        Label_Equipment_Hand_Name,
        Label_Equipment_Foot_Name,
        Label_Equipment_Weapon_Name,
        Label_Equipment_Accessory_Name,

        // new icon
        Button_AccounChange,
        Button_Logout,
        //new ui
        Button_SkillReset,
        Button_Account,
        Button_Language,
    }

    public LordInfoDlg() 
    {
    }

    /// <summary>
    /// Defaults the displayed lord to the user's own lord and hides the master level button; a
    /// later SetLord call replaces the default.
    /// </summary>
    public override void Init()
    {
        base.Init();
        _lord = NrTSingleton<User>.Instance.LORD;
        SetActive(Components.Button_MasterLv, false);
        IsShowSingleUI = true;
    }

    /// <summary>
    /// Runs before _Init can index the lists, since _Init reads _spSlots, _spBacks and _lbTiers by
    /// slot index.
    /// </summary>
    public override void BindUIControls()
    {
        base.BindUIControls();
        //
        BindControl<Components>();

        // Slider
        _sldExp     = GetControl<UISlider>(Components.Slider_EXP);
        _sldStamina = GetControl<UISlider>(Components.Slider_Stamina);
        _sldSack    = GetControl<UISlider>(Components.Slider_Plunder);

        // Image
        _spSlots.Add(GetControl<UISprite>(Components.Sprite_Head));
        _spSlots.Add(GetControl<UISprite>(Components.Sprite_Body));
        _spSlots.Add(GetControl<UISprite>(Components.Sprite_Hand));
        _spSlots.Add(GetControl<UISprite>(Components.Sprite_Foot));
        _spSlots.Add(GetControl<UISprite>(Components.Sprite_Weapon));
        _spSlots.Add(GetControl<UISprite>(Components.Sprite_Accessory));

        _spBacks.Add(GetControl<UISprite>(Components.Sprite_Head_Basic));
        _spBacks.Add(GetControl<UISprite>(Components.Sprite_Body_Basic));
        _spBacks.Add(GetControl<UISprite>(Components.Sprite_Hand_Basic));
        _spBacks.Add(GetControl<UISprite>(Components.Sprite_Foot_Basic));
        _spBacks.Add(GetControl<UISprite>(Components.Sprite_Weapon_Basic));
        _spBacks.Add(GetControl<UISprite>(Components.Sprite_Accessory_Basic));

        // The enum arithmetic in _Init relies on this exact order.
        _lbTiers.Add(GetControl<UILabel>(Components.Label_equip_tier_4));
        _lbTiers.Add(GetControl<UILabel>(Components.Label_equip_tier_1));
        _lbTiers.Add(GetControl<UILabel>(Components.Label_equip_tier_5));
        _lbTiers.Add(GetControl<UILabel>(Components.Label_equip_tier_6));
        _lbTiers.Add(GetControl<UILabel>(Components.Label_equip_tier_2));
        _lbTiers.Add(GetControl<UILabel>(Components.Label_equip_tier_3));

        // Text
        _lblName = GetControl<UILabel>(Components.Label_LordName);
        _lblLevel = GetControl<UILabel>(Components.Label_LordLevel);
        _lblGuildName = GetControl<UILabel>(Components.Label_GuildName);

        _lblExpRate = GetControl<UILabel>(Components.Label_ExpRate);
        _lblStaminaRate = GetControl<UILabel>(Components.Label_StaminaRate);
        _lblSackNum = GetControl<UILabel>(Components.Label_PlunderNum);

        // TextureObject
        _textureLordImg = GetControl<UITexture>(Components.Texture_LordImg);

        // tooltip
        _tooltips[0] = new EquipTooptip(GetGameObject(Components.Equipment_Head_Name)
            , GetControl<UILabel>(Components.Label_Equipment_Head_Name));
        _tooltips[1] = new EquipTooptip(GetGameObject(Components.Equipment_Body_Name)
            , GetControl<UILabel>(Components.Label_Equipment_Body_Name));
        _tooltips[2] = new EquipTooptip(GetGameObject(Components.Equipment_Hand_Name)
            , GetControl<UILabel>(Components.Label_Equipment_Hand_Name));
        _tooltips[3] = new EquipTooptip(GetGameObject(Components.Equipment_Foot_Name)
            , GetControl<UILabel>(Components.Label_Equipment_Foot_Name));
        _tooltips[4] = new EquipTooptip(GetGameObject(Components.Equipment_Weapon_Name)
            , GetControl<UILabel>(Components.Label_Equipment_Weapon_Name));
        _tooltips[5] = new EquipTooptip(GetGameObject(Components.Equipment_Accessory_Name)
            , GetControl<UILabel>(Components.Label_Equipment_Accessory_Name));
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        //
        BindEvent<UIButton>(Components.Button_Return, Click_Exit);
        BindEvent<UIButton>(Components.Button_Ranking, Click_Ranking);
        // equipment
        BindEvent<UIButton>(Components.Head, Click_Head);
        BindEvent<UIButton>(Components.Hand, Click_Hand);
        BindEvent<UIButton>(Components.Foot, Click_Foot);
        BindEvent<UIButton>(Components.Body, Click_Body);
        BindEvent<UIButton>(Components.Weapon, Click_Weapon);
        BindEvent<UIButton>(Components.Accessory, Click_Accessory);
        //
        BindEvent<UIButton>(Components.Button_Account, Click_Account);
        // Click_Skill takes the sender to report its name to the tutorial, so it is wrapped in a
        // VoidDelegate, unlike the parameterless handlers.
        BindEvent<UIButton>(Components.Button_Skill, new UIEventListener.VoidDelegate(Click_Skill));
        BindEvent<UIButton>(Components.Button_LordInfo, Click_LordInfo);
        BindEvent<UIButton>(Components.Button_Rename, Click_Rename);
        BindEvent<UIButton>(Components.Button_Change, Click_ImageChange);
        BindEvent<UIButton>(Components.Button_Option, Click_Option);
        BindEvent<UIButton>(Components.Button_VIP, Click_Vip);
        BindEvent<UIButton>(Components.Button_Question, Click_Question);
        BindEvent<UIButton>(Components.Button_SkillReset, Click_LordSkill_Init);
        BindEvent<UIButton>(Components.Button_MasterLv, Click_MasterLv);
        BindEvent<UIButton>(Components.Button_ProfileImgChange, Click_ProfileUpload);
        BindEvent<UIButton>(Components.Button_AccounChange, Click_AccountChange);
        BindEvent<UIButton>(Components.Button_Logout, Click_Logout);
    }

    /// <summary>
    /// _Init fills the screen first; the coroutine starts only if OnEnable has not already started
    /// one, so at most one poller runs.
    /// </summary>
    public override void Open()
    {
        base.Open();
        _Init();

        // Main UI is hidden while this dialog is open; Close_End and Click_Exit show it again with
        // the first argument true.
        PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);

        if (m_hCoUpdateLordStaminaNSack == null)
        {
            m_hCoUpdateLordStaminaNSack = StartCoroutine(CoUpdateLordStaminaNSack(1f));
        }
    }

    public override void Close()
    {
        base.Close();
    }

    /// <summary>
    /// Restores the main UI only when UIFormManager reports no previous form open, so a dialog
    /// underneath keeps the screen.
    /// </summary>
    public override void Close_End()
    {
        base.Close_End();

        if(!UIFormManager.IsPrevUIFormOpen(this))
            PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
    }

    /// <summary>
    /// Only stores the values; the screen changes when Open or Refresh runs _Init afterwards, as
    /// the close callbacks in Click_Rename and Click_ImageChange do.
    /// </summary>
    public void SetLord(Character.Lord lord, long guildID = 0)
    {
        _lord = lord;
        _guildid = guildID;
    }

    /// <summary>
    /// Restarts the poller when the object is reactivated; the null check prevents a second
    /// coroutine when Open has already started one.
    /// </summary>
    protected void OnEnable()
    {
        if (m_hCoUpdateLordStaminaNSack == null)
        {
            m_hCoUpdateLordStaminaNSack = StartCoroutine(CoUpdateLordStaminaNSack(1f));
        }
    }

    /// <summary>
    /// Clearing the handle after stopping lets OnEnable or Open start a fresh coroutine later.
    /// </summary>
    protected void OnDisable()
    {
        if (m_hCoUpdateLordStaminaNSack != null)
        {
            StopCoroutine(m_hCoUpdateLordStaminaNSack);
        }
        m_hCoUpdateLordStaminaNSack = null;
    }
    
    /// <summary>
    /// Updates the user's lord each call, then returns when the dialog is hidden or shows another
    /// lord, and refreshes the guild flag only when level data exists for _lord's level.
    /// </summary>
    public override void UIUpdate()
    {
        base.UIUpdate();
        NrTSingleton<User>.Instance.LORD.Update();

        // Close is requested but the method continues; the Visible and LORD checks that follow
        // decide whether anything else runs.
        if (_lord == null)
        {
            Close();
        }

        if (!Visible)
            return;

        if (_lord != NrTSingleton<User>.Instance.LORD)
            return;

        Datas.LordInfoData data = Datas.LordInfo.Find(_lord.GetLevel());

        if (data == null)
            return;

        SetGuildFlag();
    }

    /// <summary>
    /// 영주체력
    /// </summary>
    protected void UpdateLordStamina() 
    {
        // Only the user's own lord is refreshed; for another lord, the label and slider are left
        // as they are, including when called from _Init.
        if (NrTSingleton<User>.Instance.LORD != _lord)
            return;

        // For 1234 of 5000 stamina, the label shows both numbers run through
        // ThousandSeparateString and joined by a slash.
        int curStamina = _lord.GetStamina();
        int maxStamina = _lord.GetMaxStamina();
        // UnityEngine.Object's bool conversion is false for null and for destroyed objects, so
        // these checks skip missing controls.
        if (_lblStaminaRate)
            _lblStaminaRate.text = string.Format("{0}/{1}", PublicUIMethod.ThousandSeparateString(curStamina), PublicUIMethod.ThousandSeparateString(maxStamina));
        // The slider takes the lord's own staminaRate rather than a ratio computed from the two
        // numbers above.
        if (_sldStamina)
            _sldStamina.value = _lord.staminaRate;
    }

    /// <summary>
    /// 영주약탈물
    /// </summary>
    protected void UpdateLordSack()
    {
        // Same own-lord guard as UpdateLordStamina.
        if (NrTSingleton<User>.Instance.LORD != _lord)
            return;

        int curSack = _lord.GetSack();
        int maxSack = _lord.GetMaxSack();
        if (_lblSackNum)
            _lblSackNum.text = string.Format("{0}/{1}", PublicUIMethod.ThousandSeparateString(curSack), PublicUIMethod.ThousandSeparateString(maxSack));

        if (_lblBAC)
            _lblBAC.text = string.Format("{0}", NrTSingleton<User>.Instance.BACPoint);

        // The slider takes sackRate from the lord, and the label shows current/max plunder.
        if (_sldSack)
            _sldSack.value = _lord.sackRate;

    }

    /// <summary>
    /// The first yield matters: StartCoroutine runs the body up to its first yield before it
    /// returns the handle, so without waiting a frame the while check would still see a null handle
    /// and exit.
    /// </summary>
    private IEnumerator CoUpdateLordStaminaNSack(float intervalsec)
    {
        yield return null;

        // Viewing another lord ends the routine and clears the handle, so a later Open or OnEnable
        // can start it again.
        if (NrTSingleton<User>.Instance.LORD != _lord)
        {
            // 이 루틴을 종료
            m_hCoUpdateLordStaminaNSack = null;
            yield break;
        }

        // One cached wait object is reused on every pass; with intervalsec 1f, stamina and plunder
        // refresh once a second.
        YieldInstruction wfs = YieldInstructionCache.WaitForSeconds(intervalsec);
        // Ends when OnDisable nulls the handle; StopCoroutine also stops it at the current yield.
        while (m_hCoUpdateLordStaminaNSack != null)
        {
            UpdateLordStamina();
            UpdateLordSack();
            yield return wfs;
        }
    }

    /// <summary>
    /// Redraws everything through _Init but does not touch the poller.
    /// </summary>
    public override void Refresh()
    {
        _Init();
    }

    /// <summary>
    /// Reports the Button_Return click to the tutorial before the dialog closes.
    /// </summary>
    private void Click_Exit()
    {
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, this.gameObject.name, "Button_Return");
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);

        UIFormManager.Instance.CloseUIForm<LordInfoDlg>("LordInfoDlg");
    }

    /// <summary>
    /// Sends the own-rank request and closes at once; nothing here waits for the reply.
    /// </summary>
    private void Click_Ranking()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        NrTSingleton<RANKING.RankManager>.Instance.Send_MyRankinfo_Get_Req(true);
        UIFormManager.Instance.CloseUIForm<LordInfoDlg>("LordInfoDlg");
    }

    // 영주정보 슬롯 클릭
    private void Click_Head()
    {
        // The click sound plays before the own-lord check, so another lord's slot still sounds but
        // does nothing.
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        if (_lord != NrTSingleton<User>.Instance.LORD)
            return;

        Click_Equip(Character.SLOT_TYPE.HEAD);
    }

    private void Click_Hand()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        if (_lord != NrTSingleton<User>.Instance.LORD)
            return;

        Click_Equip(Character.SLOT_TYPE.HAND);
    }

    private void Click_Foot()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        if (_lord != NrTSingleton<User>.Instance.LORD)
            return;

        Click_Equip(Character.SLOT_TYPE.FOOT);
    }

    private void Click_Body()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        if (_lord != NrTSingleton<User>.Instance.LORD)
            return;

        Click_Equip(Character.SLOT_TYPE.BODY);
    }

    private void Click_Weapon()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        if (_lord != NrTSingleton<User>.Instance.LORD)
            return;

        Click_Equip(Character.SLOT_TYPE.WEAPON);
    }

    private void Click_Accessory()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        if (_lord != NrTSingleton<User>.Instance.LORD)
            return;

        Click_Equip(Character.SLOT_TYPE.ACCESSORY);
    }

    /// <summary>
    /// With no equipable item for the slot, only an alarm popup appears; otherwise the item dialog
    /// opens in equipment state filtered to this slot, and this dialog closes.
    /// </summary>
    private void Click_Equip(Character.SLOT_TYPE slottype)
    {
        // The slot type enum is cast to int as the inventory's slot key.
        if(!NrTSingleton<Inventory>.Instance.HasEquipableEquipment((int)slottype))
        {
            PublicUIMethod.SetPopUpAlarmMsg(ValtaNix.NTextManager.Instance.GetText("ERROR_WORKSHOP_DO_NOT_HAVE_EQUIPMENT"));
            return;
        }

        MainItemDlg form = UIFormManager.Instance.OpenUIForm<MainItemDlg>("MainItemDlg", "UI Root", true);
        // Set on the newly opened form before the filter and state are applied.
        form.OpenLordInfoDlg = true;
        form.SetEquipFilter(slottype); // 장비 타입 필터
        form.SetState(MainItemDlg.STATE.EQUIPMENT); // 영웅정보에서 '장비'상태로
        UIFormManager.Instance.CloseUIForm<LordInfoDlg>("LordInfoDlg");
    }

    // 계정정보
    private void Click_Account()
    {
        // Only sends a territory list request with argument 0; no dialog is opened here.
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1f);

        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_TERRITORY_LIST_REQ>(ePACKET_ID.GS_TERRITORY_LIST_REQ, ePACKET_ID.GS_TERRITORY_LIST_REQ, () =>
        {
            return PROTOCOL.FLATBUFFERS.GS_TERRITORY_LIST_REQ.CreateGS_TERRITORY_LIST_REQ(FlatBuffers.NFlatBufferBuilder.FBB, 0);
        }, false);
    }

    /// <summary>
    /// 영주의 서문 재능 스킬 
    /// </summary>
    private void Click_Skill(UnityEngine.GameObject sender)
    {
        // Below the castle level in Datas.ConstInfo.LordskillUnlockLevel, an alarm shows that
        // level and the tree stays closed.
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1f);

        if (NrTSingleton<Territory>.Instance.GetCastleLevel() < Datas.ConstInfo.LordskillUnlockLevel)
        {
            var popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            // The unlock level fills {0} in the localized text, so an unlock level of 10 shows 10
            // in the message.
            popUpAlarmDlg.Set(string.Format(ValtaNix.NTextManager.Instance.GetText("LORDSKILL_UNLOCK_ALERT_DESC"), Datas.ConstInfo.LordskillUnlockLevel), "Round_Alarm");
            return;
        }

        // The tutorial step is matched on this dialog's object name and the clicked button's name.
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, this.gameObject.name, sender.name);
        UIFormManager.Instance.OpenUIForm<LordTreeDlg>("LordTreeDlg", "UI Root", true);
        Close();
    }

    /// <summary>
    /// 영주의 서문 (영주 정보) 
    /// </summary>
    private void Click_LordInfo()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1f);

        // The skill status dialog opens only for the user's own lord.
        if (_lord != NrTSingleton<User>.Instance.LORD)
            return;

        UIFormManager.Instance.OpenUIForm<LordSkillStatusDlg>(typeof(LordSkillStatusDlg).Name, "UI Root", true);
    }

    public void Click_Rename()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1f);
        // 현재 화면에 띄워져 있는 유저의 로드가 아닐 시

        if (_lord != NrTSingleton<User>.Instance.LORD)
            return;

        // The tutorial is notified before the rename dialog opens.
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, this.gameObject.name, "Button_Rename");
        UIFormManager.Instance.OpenUIForm<LordReNameDlg>("LordReNameDlg", "UI Root", true);
        // The close callback is attached to the form returned by this call; when the rename dialog
        // closes, it finds this dialog, skips the open tween, resets it to the user's lord with
        // guild 0 and calls Open, which reruns _Init so the new name appears.
        UIFormManager.Instance.OpenUIForm<LordReNameDlg>("LordReNameDlg", "UI Root", true).
            _closeFunc = delegate
            {
                LordInfoDlg form_info = UIFormManager.Instance.GetUIForm<LordInfoDlg>("LordInfoDlg", "UI Root");
                form_info.IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
                form_info.SetLord(NrTSingleton<User>.Instance.LORD, 0);
                form_info.Open();
            };
    }

    /// <summary>
    /// Expects the rename dialog to exist already, since it is fetched with GetUIForm rather than
    /// opened; the callback is stored before Tutorial_Rename runs.
    /// </summary>
    public void TutorialRename(EventDelegate.Callback callBack)
    {
        if (_lord != NrTSingleton<User>.Instance.LORD)
            return;

        var renameDlg = UIFormManager.Instance.GetUIForm<LordReNameDlg>("LordReNameDlg", "UI Root");
        renameDlg._TutorialCallback = callBack;
        renameDlg.Tutorial_Rename();
    }

    //영주초상화
    private void Click_ImageChange()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.NONE, 0.0f, 0.0f, 1f);

        // Nothing happens for another lord; for the user's own lord this dialog closes without a
        // tween before the portrait dialog opens.
        if (_lord != NrTSingleton<User>.Instance.LORD)
            return;

        IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
        Close();

        LordPortraitDlg portraitDlg = UIFormManager.Instance.OpenUIForm<LordPortraitDlg>("LordPortraitDlg", "UI Root", true);
        // On close, this dialog reopens through Open for the user's lord, so SetTexture_LordImg
        // loads the chosen portrait.
        portraitDlg._closeFunc = delegate
        {
            LordInfoDlg form_info = UIFormManager.Instance.GetUIForm<LordInfoDlg>("LordInfoDlg", "UI Root");
            form_info.IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
            form_info.SetLord(NrTSingleton<User>.Instance.LORD, 0);
            form_info.Open();
        };
    }

    private void Click_SendMail()
    {
        if (_lord == NrTSingleton<User>.Instance.LORD)
            return;
    }

    private void Click_AddFriend()
    {
        if (_lord == NrTSingleton<User>.Instance.LORD)
            return;
    }

    private void Click_ShowGuild()
    {
        if (_lord == NrTSingleton<User>.Instance.LORD)
            return;

        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_DETAILINFO_REQ>(ePACKET_ID.GS_GUILD_DETAILINFO_REQ, ePACKET_ID.GS_GUILD_DETAILINFO_REQ, () =>
        {
            var searchName = PROTOCOL.FLATBUFFERS.GS_GUILD_DETAILINFO_REQ.CreateSearchGuildNameVector(FlatBuffers.NFlatBufferBuilder.FBB, TKString.StringBytes(string.Empty));
            return PROTOCOL.FLATBUFFERS.GS_GUILD_DETAILINFO_REQ.CreateGS_GUILD_DETAILINFO_REQ(FlatBuffers.NFlatBufferBuilder.FBB, 2, _guildid, searchName); // guild id
        }, false);
    }

    private void Click_Challenge()
    {
        ChallengeQuestDlg form = UIFormManager.Instance.OpenUIForm<ChallengeQuestDlg>("ChallengeQuestDlg", "UI Root", true);
    }

    /// <summary>
    /// This dialog is hidden rather than closed, and Show is appended to the option form's close
    /// callback so it reappears; the null check skips all of this if the form did not open.
    /// </summary>
    private void Click_Option()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1f);

        OptionMainDlg form = UIFormManager.Instance.OpenUIForm<OptionMainDlg>("OptionMainDlg", "UI Root", true);
        if (null != form)
        {
            Hide();
            form._closeFunc += () =>
            {
                Show();
            };

            form.SetLordInfo();
            form.SetOptionButtonList();
        }
    }

    private void Click_Vip()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1f);

        // The form class is VIPDlg2 but it is opened under the name "VIPDlg".
        VIPDlg2 dlg = UIFormManager.Instance.OpenUIForm<VIPDlg2>("VIPDlg", "UI Root", true);
    }

    private void Click_Question()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1f);

        UIFormManager.Instance.OpenUIForm<LordInfoQuestionDlg>("LordInfoQuestionDlg", "UI Root", true);
    }

    //주장능력치 초기화
    public void Click_LordSkill_Init()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        // Reset is refused below level 2 or when no point has been spent, for example 10 remaining
        // of 10 total.
        if (NrTSingleton<User>.Instance.LORD.GetLevel() < 2 
            || NrTSingleton<User>.Instance.LORD.RemainSkillPoint() == NrTSingleton<User>.Instance.LORD.GetTotalSkillPoint())
        {
            var PopUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            PopUpAlarmDlg.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_ABILITYINFO_RESET_FAIL_MESSAGE"), "Round_Alarm");
            return;
        }
        // If the user holds item 4005, the confirm box sends an item-use request for it; otherwise
        // the reset costs the gold in that item's Value6.
        int CurItemCount = NrTSingleton<Inventory>.Instance.GetItemNum(4005);
        if (CurItemCount > 0)
        {
            // Runs only if the user confirms; CurItemCount is captured when the box opens.
            MessageBoxDlg.VoidDelegate func = delegate
            {
                FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_ITEM_USE_REQ>(ePACKET_ID.GS_ITEM_USE_REQ, ePACKET_ID.GS_ITEM_USE_REQ, () =>
                {
                    var use_item = PROTOCOL.FLATBUFFERS.USE_ITEM.CreateUSE_ITEM(FlatBuffers.NFlatBufferBuilder.FBB, 4005, 1, CurItemCount);
                    return PROTOCOL.FLATBUFFERS.GS_ITEM_USE_REQ.CreateGS_ITEM_USE_REQ(FlatBuffers.NFlatBufferBuilder.FBB, use_item, 0, 0L);
                }, false);
            };
            var stTitle = ValtaNix.NTextManager.Instance.GetText("UI_ABILITYINFO_CONFRIM_RESET_TITLE");
            var stMessage = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_ABILITYINFO_CONFRIM_RESET"));
            var stCancel = ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CLEAR_SETTING");
            var dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
            dlg.Set(stTitle, stMessage, stCancel, func);
        }
        else
        {
            // Without item data there is no price to show, so the click does nothing.
            Datas.ItemInfoData itemInfo = Datas.ItemInfo.Find(4005);
            if (itemInfo == null)
                return;

            MessageBoxDlg.VoidDelegate func = delegate
            {
                // Gold is checked when the user confirms, not when the box opens, so spending in
                // between is caught; the request carries current gold and the cost.
                if (NrTSingleton<User>.Instance.Gold < itemInfo.Value6)
                {
                    PublicUIMethod.WarningEnoughGold();
                    return;
                }

                FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_LORDSKILL_INIT_GOLD_REQ>(ePACKET_ID.GS_LORDSKILL_INIT_GOLD_REQ, ePACKET_ID.GS_LORDSKILL_INIT_GOLD_REQ, () =>
                {
                    return PROTOCOL.FLATBUFFERS.GS_LORDSKILL_INIT_GOLD_REQ.CreateGS_LORDSKILL_INIT_GOLD_REQ(FlatBuffers.NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.Gold, itemInfo.Value6);
                }, false);
            };
            var stTitle = ValtaNix.NTextManager.Instance.GetText("UI_ABILITYINFO_CONFRIM_RESET_TITLE");
            var stMessage = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_ABILITYINFO_CONFRIM_RESET"));
            var stCancel = ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CLEAR_SETTING");
            var dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
            // SetPurchase shows Value6 as a gold price next to the confirm action.
            dlg.SetPurchase(stTitle, stMessage, itemInfo.Value6, DEFINE.GameDefine.eRESOURCE_TYPE.GOLD, stCancel, func, null, null);
        }
    }

    //마스터 레벨 버튼 클릭
    private void Click_MasterLv()
    {
        // Uses GetUIForm, so nothing opens unless the master level form already exists.
        MasterLvDlg form = UIFormManager.Instance.GetUIForm<MasterLvDlg>("MasterLvDlg", "UI Root");
        if (form != null)
        {
            form.OpenWithMode(MasterLvDlg.OpenMode.MINE, 0);
        }
    }

    private void Click_ProfileUpload()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1f);

        var dlg = UIFormManager.Instance.OpenUIForm<Popup_ProfileImgChange>("Popup_ProfileImgChange", "UI Root", true);
    }

    private void Click_AccountChange()
    {
    }

    private void Click_Logout()
    {
    }

    /// <summary>
    /// Takes the first inventory equipment whose state is EQUIP and whose _type equals i_index,
    /// then shows the name from its appearance data in an alarm popup.
    /// </summary>
    void ShowEquipNamePopup(MainItemDlg.STATE eState, int i_index)
    {
        PROTOCOL.COMMON.EQUIPMENT_INFO equip_info = null;
        var dtUserEquip = NrTSingleton<Inventory>.Instance.GetEquipments();

        for (int Index2 = 0; Index2 < dtUserEquip.Count; Index2++)
        {
            if (null == dtUserEquip[Index2])
            {
                continue;
            }

            if (dtUserEquip[Index2]._state != (short)Inventory.EQUIPMENT_STATE.EQUIP)
            {
                continue;
            }

            if (dtUserEquip[Index2]._type != (short)i_index)
            {
                continue;
            }

            equip_info = dtUserEquip[Index2];
            break;
        }

        Datas.CraftEquipmentAppearanceInfoData appearanceInfo = Datas.CraftEquipmentAppearanceInfo.Find(equip_info._image);

        var popDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
        popDlg.Set(appearanceInfo.Name, "Round_Alarm");
    }

    // action
    public void _Init()
    {
        // Level data for the current level and the one below it; the experience bar spans between
        // their RequireExp values.
        Datas.LordInfoData data = Datas.LordInfo.Find(_lord.GetLevel());
        Datas.LordInfoData prevData = Datas.LordInfo.Find((short)(_lord.GetLevel() - 1));

        // Without data for the current level, nothing is redrawn and earlier content stays.
        if (data == null)
            return;

        // Level
        _lblLevel.text = string.Format("{0}{1}" , PublicUIMethod.GetLevelString() , _lord.GetLevel());
        _lblName.text = string.Format("{0}", _lord.GetName());

        // HP & Plunder
        UpdateLordStamina();
        UpdateLordSack();

        // EXP
        long curExp = _lord.GetExp();
        // With prevData at RequireExp 1000, data at 3000 and 1500 exp, the bar is
        // (1500-1000)/(3000-1000) = 0.25 and the label shows 500/2,000.
        if (prevData != null)
        {
            // At max level, the bar is empty and the label is blank instead of showing a ratio.
            if (data.Level >= Datas.LordInfo.MaxLevel())
            {
                _sldExp.value = 0;
                _lblExpRate.text = string.Empty;
            }
            else
            {
                _sldExp.value = (curExp - prevData.RequireExp) / (float)(data.RequireExp - prevData.RequireExp);
                _lblExpRate.text = string.Format("{0}/{1}", PublicUIMethod.ThousandSeparateString(curExp - prevData.RequireExp), PublicUIMethod.ThousandSeparateString(data.RequireExp - prevData.RequireExp));
            }
        }
        else
        {
            // With no lower level data, progress is measured from zero: 300 of 1200 gives 0.25.
            _sldExp.value = curExp / (float)data.RequireExp;
            _lblExpRate.text = string.Format("{0}/{1}", PublicUIMethod.ThousandSeparateString(curExp), PublicUIMethod.ThousandSeparateString(data.RequireExp));
        }

        // Equipment
        for (int i = 0; i < 6; i++)
        {
            long itemID = _lord.GetSlotItem((Character.SLOT_TYPE)(i + 1));
            PROTOCOL.COMMON.EQUIPMENT_INFO equip = NrTSingleton<Inventory>.Instance.GetEquipment(itemID);

            if (equip == null)
            {
                // A slot whose icon was not bound is skipped, leaving its placeholder and tier
                // label as they are.
                if (_spSlots[i] == null)
                    continue;

                NGUIExtentionMethods.SetActive(_spSlots[i], false);
                NGUIExtentionMethods.SetActive(_spBacks[i], true);
                // Label_equip_tier_4 + i walks the tier labels in declared order, the same control
                // as _lbTiers[i].
                SetActive(Components.Label_equip_tier_4 + i, false);
            }
            else
            {
                NGUIExtentionMethods.SetActive(_spSlots[i], true);

                // Icon atlas and sprite come from the appearance entry found by the equipment's
                // _image.
                Datas.CraftEquipmentAppearanceInfoData appearanceInfo = Datas.CraftEquipmentAppearanceInfo.Find(equip._image);

                _spSlots[i].atlas = AtlasManager.Instance.Get(appearanceInfo.IconAtlas);
                _spSlots[i].spriteName = appearanceInfo.Icon;

                NGUIExtentionMethods.SetActive(_spSlots[i], true);
                NGUIExtentionMethods.SetActive(_spBacks[i], false);

                // [b]...[/b] is NGUI bold markup; text and color both follow the equipment grade.
                _lbTiers[i].text = string.Format("[b]{0}[/b]", PublicUIMethod.GetEquipTierName(equip._grade));
                _lbTiers[i].color = Datas.TierColorInfo.GetTextColor(equip._grade);
                SetActive(Components.Label_equip_tier_4 + i, true);

                // 티어9,10 전용 이펙트
                PublicUIMethod.GetEquipmentEffectAcquire(_spSlots[i].gameObject, equip._grade, ref _equipmentTierEffect[i]);
            }
        }

        // 본인 로드인 경우에만 재능 스킬, 주장 능력 버튼 활성
        bool isAccesLord = _lord == NrTSingleton<User>.Instance.LORD;
         // Both buttons appear only when viewing the user's own lord.
         GetControl<UIButton>(Components.Button_Skill).gameObject.SetActive(isAccesLord);
         GetControl<UIButton>(Components.Button_LordInfo).gameObject.SetActive(isAccesLord);

        SetTexture_LordImg();

        // 길드 플래그
        SetGuildFlag();

        // 재능 스킬 msg
        if (NrTSingleton<Territory>.Instance.GetCastleLevel() < Datas.ConstInfo.LordskillUnlockLevel) // 영주의 서문 스킬 언락 필요 레벨
        {
            // Below the unlock level, the skill button is grayed and the badge hidden; otherwise
            // the badge counts the user's lord's remaining skill points.
            this.GetControl<UISprite>(Components.Button_Skill).gray = true;
            this.GetControl<UILabel>(Components.Label_Skill).color = Color.gray;
            SetActive(Components.Notice_Number, false);
        }
        else
            UpdateNewSkillCount(NrTSingleton<User>.Instance.LORD.RemainSkillPoint());

        // VIP MARK
        if (NrTSingleton<User>.Instance.vipInfo.Level > 0)
        {
            SetActive(Components.Sprite_VIPMark, true);
            // VIP Level
            Datas.VipInfoData vipData = Datas.VipInfo.Find(NrTSingleton<User>.Instance.vipInfo.Level);
            if (vipData != null)
            {
                SetSprite(Components.Sprite_VIPMark, vipData.VipLevelMark);
                // D2 pads the level, so VIP 3 shows "03".
                SetText(Components.Label_LordLevelNum, NrTSingleton<User>.Instance.vipInfo.Level.ToString("D2"));
            }
        }
        else
        {
            SetActive(Components.Sprite_VIPMark, false);
        }
    }

    /// <summary>
    /// Maps slot index 0 to 5, in the _spSlots order, to a default sprite name; any other index
    /// gives an empty string.
    /// </summary>
    public static string _GetSpriteNameFromSlot(int i_index)
    {
        switch (i_index)
        {
            case 0:     return "head_001";
            case 1:     return "body_001";
            case 2:     return "hand_001";
            case 3:     return "foot_001";
            case 4:     return "weapon_001";
            case 5:     return "accesery_001";
        }

        return string.Empty;
    }


    /// <summary>
    /// Badge shows "99+" above 99 (150 gives "99+"), the exact count from 1 to 99, and hides at 0
    /// or below.
    /// </summary>
    public void UpdateNewSkillCount(int count)
    {
        if (count > 99)
        {
            SetActive(Components.Notice_Number, true);
            SetText(Components.Label_Noticel_Number, string.Format("{0}+", 99));
        }
        else if (count > 0)
        {
            SetActive(Components.Notice_Number, true);
            SetText(Components.Label_Noticel_Number, string.Format("{0}", count));
        }
        else 
        { 
            SetActive(Components.Notice_Number, false); 
        }
    }

    /// <summary>
    /// Only the name label is rewritten here; other text changes on the next _Init.
    /// </summary>
    public override void OnLanguageChange()
    {
        base.OnLanguageChange();

        if (null != _lblName)
        {
            _lblName.text = string.Format("{0}", _lord.GetName());
        }
    }

    /// <summary>
    /// The image ID comes from the user's own profile, whatever lord is displayed; if loading
    /// fails, the previous texture stays.
    /// </summary>
    private void SetTexture_LordImg()
    {
        int nProfileID = UserProfile.ProfileImageManager.GetMyProfileImageID();

        if (_textureLordImg != null)
        {
            var texLordImg = Assets.Bundles.Load<Texture>(string.Format(_texturePath, nProfileID));
            if (texLordImg) { _textureLordImg.mainTexture = texLordImg; }
        }
    }

    // 장비장착 
    public void OnEquipMount(long id) 
    {
        // Finds the first slot holding the item ID and plays the effect on that slot's button,
        // Head + i; a later call overwrites _effect.
        for (int i = 0; i < 6; i++) 
        {
            long slotItem = _lord.GetSlotItem((Character.SLOT_TYPE)(i + 1));
            if (slotItem == id) 
            {
                // OnReleaseEffect is passed as the callback for this instance.
                _effect = FXManager.Instance.AcquireInstance((Recycler.KIND_OBJ)DEFINE.GameDefine.FX_RES_KIND.MARKET_OUTFIT, GetGameObject((Components.Head + i)), OnReleaseEffect, null);
                break;
            }
        }
    }

    private void OnReleaseEffect() 
    {
        // Returns the mount effect, then clears all six tier effect handles too.
        if (_effect != null)
        {
            FXManager.Instance.ReleaseInstance((Recycler.KIND_OBJ)DEFINE.GameDefine.FX_RES_KIND.MARKET_OUTFIT, _effect);
        }

        for (int i = 0; i < EQUIPMENT_TYPE_COUNT; i++)
        {
            PublicUIMethod.ReleaseEquipmentEffect(ref _equipmentTierEffect[i]);
        }
    }

    #region 툴팁
    /// <summary>
    /// Slot type numbers run head 1, body 2, hand 3, foot 4, weapon 5, accessory 6, matching
    /// _tooltips index plus one.
    /// </summary>
    void OnToolTip_Head(UnityEngine.GameObject sender, bool state)
    {
        if (state)
            ShowToolTip(1);
        else
            HideToolTip(1);
    }

    void OnToolTip_Hand(UnityEngine.GameObject sender, bool state)
    {
        if (state)
            ShowToolTip(3);
        else
            HideToolTip(3);
    }

    void OnToolTip_Foot(UnityEngine.GameObject sender, bool state)
    {
        if (state)
            ShowToolTip(4);
        else
            HideToolTip(4);
    }

    void OnToolTip_Body(UnityEngine.GameObject sender, bool state)
    {
        if (state)
            ShowToolTip(2);
        else
            HideToolTip(2);
    }

    void OnToolTip_Weapon(UnityEngine.GameObject sender, bool state)
    {
        if (state)
            ShowToolTip(5);
        else
            HideToolTip(5);
    }

    void OnToolTip_Accesory(UnityEngine.GameObject sender, bool state)
    {
        if (state)
            ShowToolTip(6);
        else
            HideToolTip(6);
    }

    void ShowToolTip(int type)
    {
        // Reads the user's own lord, not _lord; an empty slot shows nothing.
        long slotItem = NrTSingleton<User>.Instance.LORD.GetSlotItem((Character.SLOT_TYPE)type);
        PROTOCOL.COMMON.EQUIPMENT_INFO equip = NrTSingleton<Inventory>.Instance.GetEquipment(slotItem);
        if (equip == null)
            return;
    
        // Types outside 1 to 6 or unset tooltips are ignored.
        if (type > 0 && type <= EQUIPMENT_TYPE_COUNT && _tooltips[type - 1] != null)
        {
            _tooltips[type - 1].Show(equip);
        }
    }

    private void HideToolTip(int type)
    {
        // Same range check as ShowToolTip.
        if (type > 0 && type <= EQUIPMENT_TYPE_COUNT && _tooltips[type - 1] != null)
        {
            _tooltips[type - 1].Hide();
        }
    }
    #endregion

    private void SetGuildFlag()
    {
        // The guild shown is the user's guild from GuildManager, not the _guildid set by SetLord;
        // ID 0 counts as no guild.
        Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
        if (guild != null && guild.GetGuildID() != 0)
        {
            // Nickname in brackets before the name: nickname ABC and name Knights give
            // "[ABC]Knights".
            _lblGuildName.text = string.Format("[{0}]{1}", guild.GetGuildNickName(), guild.GetGuildName());

            // flag
            short bg = guild.GetGuildFlagBG();
            Datas.GuildFlagData flagdata = Datas.GuildFlag.Find(bg);
            // A background without flag data hides the flag.
            if (flagdata != null)
            {
                SetActive(Components.Sprite_Guild_Flag, true);
                SetSprite(Components.Sprite_Guild_Flag, flagdata.SprName);
            }
            else
            {
                SetActive(Components.Sprite_Guild_Flag, false);
            }

            // symbol
            Datas.GuildFlagSymbolData symboldata = Datas.GuildFlagSymbol.Find(guild.GetGuildSymbol());
            // The symbol sprite changes only when data is found and keeps its previous sprite
            // otherwise.
            if (symboldata != null)
            {
                SetSprite(Components.Sprite_Guild_Symbol, symboldata.SprName);
            }
        }
        else
        {
            // Without a guild, the localized no-guild text replaces the name and the flag is
            // hidden.
            _lblGuildName.text = ValtaNix.NTextManager.Instance.GetText("UI_GUILD_CHAT_NO_GUILD");
            SetActive(Components.Sprite_Guild_Flag, false);
        }
    }
}
