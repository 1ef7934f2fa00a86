/*
 * Defines rows for an infinite-scrolling grid plus the info objects that feed them. Each row binds
 * its child controls from its Components enum in BindControls, wires its buttons in BindEvents,
 * then gets its data through SetGridData, where slot 1 of the object array holds the info object.
 * The translation row shows up to two languages, each with a label and an on/off slider. The
 * treasure-book row finds its collection table entry by set kind, fetches the matching
 * ActiveSkill, and on each Update ticks that skill, restyles the row when its state changes and
 * rewrites the timer text.
 */
using System.Collections.Generic;
using UnityEngine;
using ValtaNix;

public class GridItem_TranslationLanguage : InfinityGridItem
{
    /// <summary>
    /// The two groups of four are parallel, so index 0 of the per-slot arrays binds the _1 controls
    /// and index 1 binds the _2 controls.
    /// </summary>
    public enum Components
    {
        ItemSet_1,
        Label_Language_1,
        Slider_PushTab_1,
        Button_PushTab_1,
        ItemSet_2,
        Label_Language_2,
        Slider_PushTab_2,
        Button_PushTab_2,

        END
    }

    /// <summary>
    /// Text keys for language names, indexed directly by a value from _iLanguageCode, so valid
    /// codes run from 0 to 29. For example, code 5 picks "LANGUAGE_GERMAN_GER_DE". Negative codes
    /// are filtered out in UpdateData before any lookup.
    /// </summary>
    public static readonly string[] strAutoLanguageName = new string[] {
        "LANGUAGE_ENGLISH_ENG_EN",
        "LANGUAGE_CHINESE_CHI_ZH",
        "LANGUAGE_CHINESE_CHI_NA",
        "LANGUAGE_JAPANESE_JPN_JA",
        "LANGUAGE_KOREAN_KOR_KO",
        "LANGUAGE_GERMAN_GER_DE",
        "LANGUAGE_FRENCH_FRE_FR",
        "LANGUAGE_SPANISH_SPA_ES",
        "LANGUAGE_RUSSIAN_RUS_RU",
        "LANGUAGE_ITALIAN_ITA_IT",
        "LANGUAGE_TURKISH_TUR_TR",
        "LANGUAGE_THAI_THA_TH",
        "LANGUAGE_PORTUGUESE_POR_PT",
        "LANGUAGE_DUTCH_DUT_NL",
        "LANGUAGE_INDONESIAN_IND_ID",
        "LANGUAGE_MALAY_MAY_MS",
        "LANGUAGE_SWEDISH_SWE_SV",
        "LANGUAGE_NORWEGIAN_NOR_NO",
        "LANGUAGE_DANISH_DAN_DA",
        "LANGUAGE_POLISH_POL_PL",
        "LANGUAGE_UKRAINIAN_UKR_UK",
        "LANGUAGE_FINNISH_FIN_FI",
        "LANGUAGE_VIETNAMESE_VIE_VI",
        "LANGUAGE_CZECH_CZE_CS",
        "LANGUAGE_GREEK_GRE_EL",
        "LANGUAGE_HUNGARIAN_HUN_HU",
        "LANGUAGE_ROMANIAN_RUM_RO",
        "LANGUAGE_SLOVAK_SLO_SK",
        "LANGUAGE_HEBREW_HEB_HE",
        "LANGUAGE_CATALAN_CAT_CA"};
    
    /// <summary>
    /// Row data for both slots. UpdateData(true) replaces it with the dialog's current entry for
    /// the same _iIndex.
    /// </summary>
    private TranslationLanguageInfo _info;
    /// <summary>
    /// Per-slot control arrays of length 2, filled in BindControls. The loop in UpdateData assumes
    /// exactly two slots.
    /// </summary>
    private GameObject[] _objItem = new GameObject[2];
    private UILabel[] _labelLanguage = new UILabel[2];
    private UISlider[] _sliderLanguage = new UISlider[2];

    public GridItem_TranslationLanguage()
    {
    }
    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();

        _objItem[0] = GetGameObject(Components.ItemSet_1);
        _labelLanguage[0] = GetControl<UILabel>(Components.Label_Language_1);
        _sliderLanguage[0] = GetControl<UISlider>(Components.Slider_PushTab_1);

        _objItem[1] = GetGameObject(Components.ItemSet_2);
        _labelLanguage[1] = GetControl<UILabel>(Components.Label_Language_2);
        _sliderLanguage[1] = GetControl<UISlider>(Components.Slider_PushTab_2);
    }
    protected override void BindEvents()
    {
        base.BindEvents();

        UIButton a = GetControl<UIButton>(Components.Button_PushTab_1);
        UIButton b = GetControl<UIButton>(Components.Button_PushTab_2);
        // Option 0 is set only on buttons that were found. The click bindings follow either way.
        if (null != a)
            a.option = 0;

        if (null != b)
            b.option = 0;

        // Each button passes its own slot index to Set_Translation_OnOff: 0 for the first, 1 for
        // the second.
        BindEvent(GetControl<UIButton>(Components.Button_PushTab_1), Click_Push1);
        BindEvent(GetControl<UIButton>(Components.Button_PushTab_2), Click_Push2);
    }
    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        // If obj[1] is not a TranslationLanguageInfo, the as cast gives null and UpdateData
        // returns without touching the controls.
        _info = obj[1] as TranslationLanguageInfo;
        // bUpdate false keeps the passed-in info, and bAnimation false makes the sliders snap to
        // their state instead of animating on first display.
        UpdateData(false, false);
    }
    /// <summary>
    /// Shows or hides each slot from _info. When bUpdate is true and an OptionLanguageDlg form is
    /// found, _info is first replaced by that dialog's entry for the same _iIndex. If that entry is
    /// null, the refresh stops.
    /// </summary>
    public void UpdateData(bool bUpdate = false, bool bAnimation = true)
    {
        if (bUpdate)
        {
            OptionLanguageDlg form = UIFormManager.Instance.GetUIForm<OptionLanguageDlg>("OptionLanguageDlg", "UI Root");
            if (null != form)
            {
                _info = form.GetTranslationInfoByIndex(_info._iIndex);
            }
        }

        if (_info == null)
            return;

        for (int i = 0; i < 2; ++i)
        {
            // A negative code marks an empty slot. With codes {5, -1}, slot 0 shows the German key
            // and slot 1 is hidden. The continue skips the array lookup that a negative index
            // would break.
            if (_info._iLanguageCode[i] < 0)
            {
                _objItem[i].SetActive(false);
                continue;
            }

            // The key is set on an NTextKeyForUILabel found on this row's own GameObject. When
            // both slots are filled, the second slot's key is the one that remains.
            NTextKeyForUILabel label = GetComponent<NTextKeyForUILabel>();
            if (null != label)
            {
                label.Key = strAutoLanguageName[_info._iLanguageCode[i]];
            }

            // The visible text is resolved right away through NTextManager from the same key.
            _labelLanguage[i].text = NTextManager.Instance.GetText(strAutoLanguageName[_info._iLanguageCode[i]]);

            if (null != _sliderLanguage[i])
            {
                // The slider mirrors _bTranslation for this slot. bAnimation decides whether the
                // toggle animates or jumps.
                PublicUIMethod.ToggleSliderButton(_sliderLanguage[i], _info._bTranslation[i], bAnimation);
            }

            // The slot is activated only after its label and slider are filled.
            _objItem[i].SetActive(true);
        }
    }

    void Click_Push2()
    {
        Set_Translation_OnOff(1);
    }

    void Click_Push1()
    {
        Set_Translation_OnOff(0);
    }

    void Set_Translation_OnOff(int iIndex)
    {
    }
}

//
// 정보형 구조체
public class GridItem_TreasureBookListInfo
{
	/// <summary>
	/// GridItem_TreasureBookList uses setKind as the key into TreasureCollectionInfo. IllustAtlas
	/// and IllustName choose the illustration sprite, and isNew drives the new marker and label.
	/// </summary>
	public GridItem_TreasureBookListInfo(int setKind, string setName, bool isNew, string illustName, string illustAtlas, int skillKind)
	{
		this.setKind = setKind;
		this.setName = setName;
		this.isNew = isNew;
        this.IllustName = illustName;
        this.IllustAtlas = illustAtlas;
        this.skillKind = skillKind;
	}
	public int setKind { get; private set; }
	public string setName { get; private set; }
	public bool isNew { get; private set; }
	public Dictionary<int, int> dicBuffInfo { get; private set; }
	public string buffName { get; private set; }
    public string IllustName { get; private set; }
    public string IllustAtlas { get; private set; }
    public int skillKind { get; private set; }
}

//
// UI 컨트롤 클래스
//
public class GridItem_TreasureBookList : InfinityGridItem
{
	/// <summary>
	/// Control names bound by BindControl&lt;Components&gt;(). Sprite_Bottom_Bg00 is the background
	/// shown for a locked skill. Bg01 to Bg07 are chosen per skill type in SetInfo.
	/// </summary>
	public enum Components
	{
        // Label
        Label_SetName,
        Label_Buff,
        Label_CoolTime,
        Label_Contents,
        Label_Level_Number,
        Label_New,

        // Button
        Button_Return,
        Button_Select,
        Button_Skill,
        Button_Skill_Detail,

        // Image
        Sprite_New,

        // Texture
        Dark2,

        // UI2DSprite
        Sprite_Illust,
        Sprite_SkillIcon,
        Sprite_Frame,
        Sprite_Bottom_Bg00,
        Sprite_Bottom_Bg01,
        Sprite_Bottom_Bg02,
        Sprite_Bottom_Bg03,
        Sprite_Bottom_Bg04,
        Sprite_Bottom_Bg05,
        Sprite_Bottom_Bg06,
        Sprite_Bottom_Bg07,
    }

    /// <summary>
    /// _info is the row data from SetGridData. _skill is the skill whose state drives the row's
    /// look and timer.
    /// </summary>
    private GridItem_TreasureBookListInfo _info		= null;
	private ActiveSkill _skill = null;

    private UISprite _icon = null;
    /// <summary>
    /// Bottom background picked in SetInfo from the skill type and shown or hidden by
    /// OnChangeSkillState. In the LOCK state it is hidden and Sprite_Bottom_Bg00 is shown instead.
    /// </summary>
    private GameObject _bg = null;
    private UISprite _frame = null;
    private UISprite _illust = null;

    private UILabel _cooldowntext = null;
    private UILabel _leveltext = null;
    private UILabel _desctext = null;
    private UILabel _newtext = null;
    private UILabel _numtext = null;

    #region Color Pallet
    /// <summary>
    /// Full brightness for active parts. Half brightness (0.5) dims the icon, illustration and
    /// level text of a locked or not-yet-ready skill.
    /// </summary>
    private Color _activecolor = new Color(1f, 1f, 1f);
    private Color _inactivecolor = new Color(0.5f, 0.5f, 0.5f);
    private Color _warningcolor = new Color(1f, 0.09f, 0.09f);
    #endregion

    #region Framework
    /// <summary>
    /// Releases the effect when the row is cleared, so a recycled row does not keep the previous
    /// skill's effect.
    /// </summary>
    public override void OnClear()
	{
        base.OnClear();
        ReleaseEffect();
    }
	/// <summary>
	/// Does nothing until SetGridData has found a skill. A mismatch between PrevState and CurState
	/// after the tick triggers a full restyle. The timer text is refreshed on every call after
	/// that.
	/// </summary>
	public void Update()
	{
        if (_skill != null)
        {
            _skill.Update();

            if (_skill.PrevState != _skill.CurState)
            {
                OnChangeSkillState();
            }

            UpdateSkillState();
        }
    }
	#endregion

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();

        // Runs after BindControl<Components>() so that GetControl can resolve the controls cached
        // here.
        InitControls();
    }
	protected override void BindEvents()
	{
		base.BindEvents();
		BindEvent<UIButton>(Components.Button_Select,		OnSelectClick);		// 선택
		BindEvent<UIButton>(Components.Button_Skill,        OnSkillClick);      // 활성화
		BindEvent<UIButton>(Components.Button_Skill_Detail, OnClick_SkillDetail);
	}
	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);
		
		// setKind is read on the next line, so obj[1] must be a GridItem_TreasureBookListInfo.
		_info = obj[1] as GridItem_TreasureBookListInfo;
		
        var setTable = Datas.TreasureCollectionInfo.FindBySetKind(_info.setKind);
		if(setTable == null)
		{
			NDream.WDebug.FLogError("TreasureCollectionInfo NOT exists");
			return;
		}

		// When this lookup returns null, _skill stays null, and both Update and OnChangeSkillState
		// do nothing for this row.
		_skill = ActiveSkillManager.Instance.Get(setTable.SkillKind);
		if(_skill == null)
		{
			NDream.WDebug.FLogError("ActiveSkill NOT exists");
			return;
		}

		// Applies the first styling for the skill's current state. Later styling comes from
		// Update.
		OnChangeSkillState();
	}

    /// <summary>
    /// Looks up the table entry again by set kind and passes it to SetInfo. It is skipped until
    /// both the row data and the skill are present.
    /// </summary>
    private void SetContents()
    {
        if (_info == null || _skill == null)
            return;

        var setTable = Datas.TreasureCollectionInfo.FindBySetKind(_info.setKind);
        if (setTable == null)
            return;

        SetInfo(setTable);
    }

    #region EVENT
    private void OnSelectClick()
	{
        // Reports the click to the tutorial step, naming this row's GameObject and the select
        // button.
        TutorialManager.Instance.OnClear(TutorialStep.TutorialStep_Type.TREASURE, gameObject.name, Components.Button_Select.ToString());

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        // Closes the agency list dialog and opens the page dialog on this row's set kind, if that
        // form is found.
        UIFormManager.Instance.CloseUIForm<IntelligenceAgencyDlg>("IntelligenceAgencyDlg");
        IntelligenceAgencyPageDlg agencyPageDlg = UIFormManager.Instance.GetUIForm<IntelligenceAgencyPageDlg>("IntelligenceAgencyPageDlg");
		if(agencyPageDlg)
		{
			agencyPageDlg.OpenPage(_info.setKind);
		}
	}
	
	private void OnSkillClick()
	{
        var setTable = Datas.TreasureCollectionInfo.FindBySetKind(_info.setKind);
        if (setTable == null)
            return;

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        // Level 0 means the treasure is not active yet. That case shows an alert instead of the
        // skill popup.
        if (_skill.Level == 0)
        {
            PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
            if (popUpAlarmDlg != null)
            {
                popUpAlarmDlg.Set(NTextManager.Instance.GetText("UI_TREASURE_DEACTIVATED_ALERT"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            }
        }
        else
        {
            IntelligenceSkillPopupDlg skillPopupDlg = UIFormManager.Instance.GetUIForm<IntelligenceSkillPopupDlg>("IntelligenceSkillPopupDlg");
            if (skillPopupDlg != null)
            {
                // The popup is given the table's skill kind and the current skill level.
                skillPopupDlg.Set(setTable.SkillKind, _skill == null ? (short)1 : _skill.Level);
                skillPopupDlg.Open();
            }
        }
	}

    private void OnClick_SkillDetail()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        IntelligenceSkillInfoPopupDlg skillInfoPopupDlg = UIFormManager.Instance.GetUIForm<IntelligenceSkillInfoPopupDlg>("IntelligenceSkillInfoPopupDlg");
        if (skillInfoPopupDlg != null)
        {
            // Opens the detail popup by the kind of the skill cached in SetGridData.
            skillInfoPopupDlg.OpenWith(_skill.Kind);
        }
    }
    #endregion

    /// <summary>
    /// Calls SetContents before the switch, so _bg is already chosen for this skill type when each
    /// state shows or hides it. LOCK dims everything and grays the frame. UNLOCK keeps the icon and
    /// illustration dimmed but brightens the level text. READY is fully bright. ONACTIVE and
    /// ONCOOLDOWN show the timer, gold (255, 210, 76) while active and gray during cooldown.
    /// </summary>
    public void OnChangeSkillState()
    {
        if (_info == null || _skill == null)
            return;

        SetContents();

        switch (_skill.State())
        {
            case ActiveSkill.ACTIVE_SKILL_STATE.LOCK:
                _icon.color = _inactivecolor;
                _illust.color = _inactivecolor;
                _leveltext.color = _inactivecolor;
                _frame.gray = true;
                _illust.gray = true;

                _cooldowntext.gameObject.SetActive(false);
                SetActive(Components.Sprite_Bottom_Bg00, true);
                _bg.SetActive(false);
                break;
            case ActiveSkill.ACTIVE_SKILL_STATE.UNLOCK:
                // The effect is attached only on entering ONACTIVE. It is released on UNLOCK and
                // ONCOOLDOWN.
                ReleaseEffect();
                _icon.color = _inactivecolor;
                _illust.color = _inactivecolor;
                _leveltext.color = _activecolor;
                _frame.gray = false;
                _illust.gray = false;
                _cooldowntext.gameObject.SetActive(false);
                SetActive(Components.Sprite_Bottom_Bg00, false);
                _bg.SetActive(true);
                break;
            case ActiveSkill.ACTIVE_SKILL_STATE.READY:
                _icon.color = _activecolor;
                _illust.color = _activecolor;
                _leveltext.color = _activecolor;
                _frame.gray = false;
                _illust.gray = false;
                _cooldowntext.gameObject.SetActive(false);
                SetActive(Components.Sprite_Bottom_Bg00, false);
                _bg.SetActive(true);
                break;
            case ActiveSkill.ACTIVE_SKILL_STATE.ONACTIVE:
                AttachEffect();
                _icon.color = _activecolor;
                _illust.color = _activecolor;
                _leveltext.color = _activecolor;
                _frame.gray = false;
                _illust.gray = false;
                _cooldowntext.gameObject.SetActive(true);
                _cooldowntext.color = new Color32(255, 210, 76, 255);
                SetActive(Components.Sprite_Bottom_Bg00, false);
                _bg.SetActive(true);
                break;
            case ActiveSkill.ACTIVE_SKILL_STATE.ONCOOLDOWN:
                ReleaseEffect();
                _icon.color = _activecolor;
                _illust.color = _activecolor;
                _leveltext.color = _activecolor;
                _frame.gray = false;
                _illust.gray = false;
                _cooldowntext.gameObject.SetActive(true);
                _cooldowntext.color = Color.gray;
                SetActive(Components.Sprite_Bottom_Bg00, false);
                _bg.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Only the two timed states write the label. In other states it keeps its old text, but
    /// OnChangeSkillState has hidden it. While active it shows the remaining active time, and
    /// during cooldown the remaining cooldown, both formatted by TimeToString.
    /// </summary>
    private void UpdateSkillState()
    {
        switch (_skill.State())
        {
            case ActiveSkill.ACTIVE_SKILL_STATE.ONACTIVE:
                _cooldowntext.text = PublicMethod.TimeToString(_skill.ActiveTime());
                break;
            case ActiveSkill.ACTIVE_SKILL_STATE.ONCOOLDOWN:
                _cooldowntext.text = PublicMethod.TimeToString(_skill.RemainCooldown());
                break;
        }
    }

    /// <summary>
    /// Combines two sources: info is the table entry, supplying the name key, skill icon and skill
    /// kind. _info is the row data, supplying the new flag and the illustration.
    /// </summary>
    private void SetInfo(Datas.TreasureCollectionInfoData info)
    {
        if (info == null || _info == null)
            return;

        SetActive(Components.Sprite_New, _info.isNew);
        _newtext.enabled = _info.isNew;

        // The FX_Notice child, when found anywhere under this row, is switched on each time
        // contents are set.
        var set = transform.FindChildRecursive("FX_Notice");
        if (set != null)
            set.gameObject.SetActive(true);

        SetText(Components.Label_SetName, NTextManager.Instance.GetText(info.SetName));
        _illust.atlas = AtlasManager.Instance.Get(_info.IllustAtlas);
        _illust.spriteName = _info.IllustName;
        _icon.spriteName = info.SkillIcon;
        // The table's SkillKind is cast to eTREASURE_SKILL_TYPE to choose the bottom background. A
        // value that matches no case leaves _bg as it was. Bg00 is never chosen here.
        switch ((DEFINE.GameDefine.eTREASURE_SKILL_TYPE)info.SkillKind)
        {
            case DEFINE.GameDefine.eTREASURE_SKILL_TYPE.SUPER_GOLD_ROTATION:
                _bg = GetGameObject(Components.Sprite_Bottom_Bg02);
                break;
            case DEFINE.GameDefine.eTREASURE_SKILL_TYPE.STANDARD_TIME_CONTROLL:
                _bg = GetGameObject(Components.Sprite_Bottom_Bg01);
                break;
            case DEFINE.GameDefine.eTREASURE_SKILL_TYPE.CONTRACT:
                _bg = GetGameObject(Components.Sprite_Bottom_Bg03);
                break;
            case DEFINE.GameDefine.eTREASURE_SKILL_TYPE.DUAL:
                _bg = GetGameObject(Components.Sprite_Bottom_Bg04);
                break;
            case DEFINE.GameDefine.eTREASURE_SKILL_TYPE.RESERVED_500:
                _bg = GetGameObject(Components.Sprite_Bottom_Bg05);
                break;
            case DEFINE.GameDefine.eTREASURE_SKILL_TYPE.RESERVED_600:
                _bg = GetGameObject(Components.Sprite_Bottom_Bg06);
                break;
            case DEFINE.GameDefine.eTREASURE_SKILL_TYPE.OLD_VERSION_BATTLE:
                _bg = GetGameObject(Components.Sprite_Bottom_Bg07);
                break;
        }

        // 효과텍스트
        if (_skill.Level > 0)
            _desctext.text = _skill.DescString();
        else
            _desctext.text = string.Format(NTextManager.Instance.GetText("UI_TREASURE_DEACTIVATED"));

        // value 텍스트
        if (_skill.Level > 0)
            _leveltext.text = string.Format(NTextManager.Instance.GetText("UI_COMMON_LEVEL_FORMAT"), _skill.Level);
        else
            _leveltext.text = " - ";
    }

    private void AttachEffect()
    {
    }

    private void ReleaseEffect()
    {
    }

    /// <summary>
    /// Caches the controls that the state and content methods use on every refresh. _bg is not
    /// bound here because it depends on the skill type.
    /// </summary>
    private void InitControls()
    {
        _illust         = GetControl<UISprite>(Components.Sprite_Illust);
        _icon			= GetControl<UISprite>(Components.Sprite_SkillIcon);
        _frame			= GetControl<UISprite>(Components.Sprite_Frame);
        _cooldowntext	= GetControl<UILabel>(Components.Label_CoolTime);
        _leveltext		= GetControl<UILabel>(Components.Label_Level_Number);
        _desctext       = GetControl<UILabel>(Components.Label_Contents);
        _newtext        = GetControl<UILabel>(Components.Label_New);
    }

    /// <summary>
    /// Gives callers the GameObject of this row's select button.
    /// </summary>
    public GameObject GetSelectControl()
    {
        return GetControl<UIButton>(Components.Button_Select).gameObject;
    }

    /// <summary>
    /// Returns the row data last set by SetGridData, or null before that.
    /// </summary>
    public GridItem_TreasureBookListInfo GetInfo()
    {
        return _info;
    }
}

/// <summary>
/// Holds the set kind and name for a treasure-book page entry.
/// </summary>
public class GridItem_TreasureBookPageInfo
{
    public GridItem_TreasureBookPageInfo(int setKind, string setName)
    {
        this.setKind = setKind;
        this.setName = setName;
    }
    public int setKind{ get; private set; }
    public string setName { get; private set; }
}
