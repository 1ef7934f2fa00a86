/*
 * Shows the result of an equipment reforge and lets the player announce it to their guild.
 * SetEquipReforgeInfo fills the equipment display through SetEquipInfo, compares the new grade
 * with the old one to pick a label, a sound and an Animator state, and then arms a per-frame
 * check. Update watches the animator until it reaches its End state, then StopAnimation hides the
 * effect objects, shows the tier colour sprites, and the display is redrawn. An animation-event
 * component can show the tier colours earlier, and confirming may post a guild chat notice before
 * the popup closes. EquipmentOpt binds one equipment's name, icon and option rows to its display
 * info, and ReforgeData turns a flatbuffer reforge step into per-tier ratios with one entry per
 * tier.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using ValtaNix;
using PROTOCOL.COMMON;


public class Popup_equip_result : UIForm
{
    /// <summary>
    /// Filled through Set instead of keeping the caller's reference, so Update_Animation can redraw
    /// from it later.
    /// </summary>
    EQUIPMENT_INFO _equipInfo = new EQUIPMENT_INFO();
    private UISprite gradeSprite;
    private UISprite gradeSpriteBack;
    StringBuilder _sbDesc = new StringBuilder();
    StringBuilder _sbValue = new StringBuilder();
    /// <summary>
    /// Starts true and changes only when a workshop entry is found for the item; it decides whether
    /// confirming posts a guild notice.
    /// </summary>
    bool _boast = true;

    private Animator anim;
    /// <summary>
    /// Set when the reveal animation starts; Update_Animation does nothing while it is false.
    /// </summary>
    private bool LaunchOpenAnimation = false;

    /// <summary>
    /// The values are the control keys used by BindControl; StopAnimation depends on the three FX
    /// entries staying consecutive in this order.
    /// </summary>
    public enum Components
    {
        Btn_Close,
        Back_Collider,
        Label_success,
        Label_keep,
        Label_fail,
        Sprite_Equipment,
        Label_Name,
        Equipment,
        Label_equip_tier_1,
        equip_color1,
        equip_color2,
        Step3,
        Label_ContentsName,
        Label_ContentsNum,
        Label_optiontitle,
        Sprite_bg_3_top,
        Step3_bottom2,
        Button_01,
        FX_UI_Popup_equip_success,
        FX_UI_Popup_equip_fail,
        FX_UI_Popup_equip_keep,
        bg3,
    }


    public override void Init()
    {
        base.Init();
    }



	public override void Open()
	{
		base.Open();
		// Opening this popup also closes the chat bottom dialog.
		UIFormManager.Instance.CloseUIForm<ChatHomeBottomDlg>("ChatHomeBottomDlg");		
	}

    public override void BindUIControls()
    {
		base.BindUIControls();
		this.BindControl<Components>();
        gradeSprite = this.GetControl<UISprite>(Components.equip_color1);
        gradeSpriteBack = this.GetControl<UISprite>(Components.equip_color2);
        // The Animator on Step3 drives the reveal; SetEquipReforgeInfo starts it only when one is
        // found.
        anim = GetGameObject(Components.Step3).GetComponent<Animator>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
		this.BindEvent<UIButton>( Components.Btn_Close, OnClick_Return );
        this.BindEvent<UIButton>(Components.Button_01, Click_Confirm);
    }

    public void SetEquipInfo(EQUIPMENT_INFO equipInfo)
    {
        // A null argument leaves the current display as it is.
        if (null == equipInfo)
        {
            return;
        }
        _equipInfo.Set(equipInfo);
        _equipInfo.SetSlotCount();

        Datas.WorkshopInfoData Data = Datas.WorkshopInfo.Find(_equipInfo);
        if (null != Data)
        {
            // If no workshop entry matches, _boast keeps its previous value, which starts as true.
            _boast = Datas.WorkshopInfo.PossibleGuildNotice(Data, _equipInfo._grade);
        }

        PublicUIMethod.UpdateEquipAppearance(this.GetControl<UISprite>(Components.Sprite_Equipment), this.GetControl<UILabel>(Components.Label_Name), _equipInfo);

		SetText(Components.Label_equip_tier_1, PublicUIMethod.GetEquipTierName(_equipInfo._grade));
		SetTextColor(Components.Label_equip_tier_1, Datas.TierColorInfo.GetTextColor(_equipInfo._grade));

        gradeSprite.color = Datas.TierColorInfo.GetColor(_equipInfo._grade);
        gradeSpriteBack.color = Datas.TierColorInfo.GetColor(_equipInfo._grade);
        // The option list is rebuilt from scratch on every call, so repeated calls do not pile up
        // rows.
        UpdateBuffInfo(_equipInfo, Components.Label_ContentsName, Components.Label_ContentsNum);

        SetText(Components.Label_success, NTextManager.Instance.GetText("UI_ENCHANT_SUCCESS"));
        SetText(Components.Label_keep, NTextManager.Instance.GetText("UI_ENCHANT_NOCHANGE"));
        SetText(Components.Label_fail, NTextManager.Instance.GetText("UI_ENCHANT_FAIL"));
    }

    /// <summary>
    /// State sent to the animator is 0 for success, 1 for fail and 2 for keep; for example, with
    /// beforegrade 3, a new grade of 4 gives success (0), 3 gives keep (2) and 2 gives fail (1).
    /// </summary>
    public void SetEquipReforgeInfo(EQUIPMENT_INFO equipInfo, int beforegrade, int stepnumber, int stepnumber_max)
    {
        // The display is filled first, so all three result labels have text before one of them is
        // shown.
        SetEquipInfo(equipInfo);
        int state = 0;

        if( equipInfo._grade > beforegrade )
        {
            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "TWork_Complete_forge_reinforce_success", AudioManager.ePlayType.FORCE);
            SetActive(Components.Label_success, true);
            SetActive(Components.Label_keep, false);
            SetActive(Components.Label_fail, false);
            state = 0;
        }
        else if( equipInfo._grade == beforegrade )
        {
            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "TWork_Complete_forge_reinforce_keep", AudioManager.ePlayType.FORCE);
            SetActive(Components.Label_success, false);
            SetActive(Components.Label_keep, true);
            SetActive(Components.Label_fail, false);
            state = 2;
        }
        else 
        {
            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "TWork_Complete_forge_reinforce_fail", AudioManager.ePlayType.FORCE);
            SetActive(Components.Label_success, false);
            SetActive(Components.Label_keep, false);
            SetActive(Components.Label_fail, true);
            state = 1;
        }

        if (null != anim)
        {
            // Rebind resets the animator so a repeated call starts again from the beginning before
            // the State parameter is set.
            anim.Rebind();
            anim.SetInteger("State", state);
            anim.enabled = true;
            LaunchOpenAnimation = true;
        }
    }

    void Update()
    {
        Update_Animation();
    }

    private void Update_Animation()
    {
        if (!LaunchOpenAnimation)
        {
            return;
        }

        // Checks the current state of layer 0; once End is reached StopAnimation clears the flag,
        // so this branch runs once per launch.
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.End"))
        {
            StopAnimation();

            // Runs SetEquipInfo again with the stored info to redraw the labels and colours after
            // the animation.
            SetEquipInfo(_equipInfo);
        }
    }
    
    public void StopAnimation()
    {
        // Walks three consecutive enum values starting at the success effect: success, fail and
        // keep.
        for (int i = 0; i < 3; i++)
        {
            SetActive((Components)((int)Components.FX_UI_Popup_equip_success + i), false);
        }

        LaunchOpenAnimation = false;
        anim.enabled = false;
        SetActive(Components.bg3, true);
        SetActive(Components.equip_color1, true);
        SetActive(Components.equip_color2, true);
    }

    void OnClick_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

    /// <summary>
    /// Stopping first means a popup closed mid-animation still hides its effects and stops polling.
    /// </summary>
    public override void Close()
    {
        StopAnimation();
        base.Close();
    }

	public void Click_Confirm()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_lordlevel_3_2", AudioManager.ePlayType.FORCE);
		_excute_confirm();
	}

    /// <summary>
    /// Plays a click sound, posts the notice if allowed, then closes; Click_Confirm plays its own
    /// sound before this one.
    /// </summary>
    void _excute_confirm()

    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        if (_boast)
        {
            Boast();
        }

        Close();
    }

    void Boast()
    {
        // A GUILDID of 0 skips the notice.
        if (0 == NrTSingleton<User>.Instance.GUILDID)
        {
            return;
        }
        Datas.CraftEquipmentAppearanceInfoData Data = Datas.CraftEquipmentAppearanceInfo.Find(_equipInfo._image);
        if (null == Data)
        {
            NDream.WDebug.FLogError("appearanceInfo == null");
            return;
        }

        // Fills the localized template with the grade colour text and the localized appearance
        // name.
        string notice = String.Format(NTextManager.Instance.GetText("UI_CHAT_SYSTEM_TWO_TIER_GRADE_ENCHANT"), PublicUIMethod.GetEquipmentGradeColorForText(_equipInfo._grade), NTextManager.Instance.GetText(Data.Name));
        NrTSingleton<CHAT.ChatManager>.Instance.SendEquipmentChat(_equipInfo, notice, 1, true);
    }

    /// <summary>
    /// Builds two parallel multi-line strings, descriptions and values, so line n of one label
    /// matches line n of the other.
    /// </summary>
    void UpdateBuffInfo(EQUIPMENT_INFO i_info, Components i_component0, Components i_component1)
    {
        _sbDesc.Length = 0;
        _sbValue.Length = 0;
        // The count of nonzero material kinds is also passed to GetBuffInfo, so the buff chosen
        // depends on how many options the item has; the second loop reads only indexes below this
        // count.
        short optionCount = 0;
        for (int i = 0; i < EQUIPMENT_INFO.EID_OPTION_MAX_CNT; ++i)
        {
            if (0 < i_info._optMaterialKind[i])
            {
                optionCount++;
            }
        }

        for (int i = 0; i < optionCount; ++i)
        {
            int materialKind = i_info._optMaterialKind[i];
            if (0 == materialKind)
            {
                continue;
            }

            Datas.CraftEquipmentMaterialInfoData materialData = Datas.CraftEquipmentMaterialInfo.Find(materialKind);
            Datas.BuffInfoData buffInfo = materialData.GetBuffInfo(optionCount);
            Datas.StatDefineData statDefineData = Datas.StatDefine.Find(buffInfo.GetStatKind(0));
            double calcedBaseValue = buffInfo.MakeQuantity(i_info._grade, false);
            double value = 0;
            string percent = string.Empty;
            
            if( buffInfo.IsPercentage() )
            {
                // The stored percentage is scaled by 100, e.g. 1250 becomes 12.5.
                value = i_info._optPercentage[i] / 100f;
                percent = PublicUIMethod.GetPercentString();
            }
            else
            {
                value = i_info._optValue[i];
                percent = string.Empty;
            }
            
            // Converts the raw number into the form shown for this stat and target type.
            value = statDefineData.GetPrintedValue(value, buffInfo.TargetType);

            // The description comes from the material found through the item's Value1; rows
            // missing item or material data are skipped in both builders, which keeps the lines
            // aligned.
            Datas.ItemInfoData itemInfoData = Datas.ItemInfo.GetFromCraftMaterialKind(materialKind);
            if (null == itemInfoData)
            {
                continue;
            }

            Datas.CraftEquipmentMaterialInfoData craftMatData = Datas.CraftEquipmentMaterialInfo.Find(itemInfoData.Value1);
            if (null == craftMatData)
            {
                continue;
            }

            _sbDesc.AppendLine(NTextManager.Instance.GetText(craftMatData.BuffDesc));
            _sbValue.AppendLine(PublicUIMethod.GetBuffString(value, percent));
        }

        SetText(i_component0, _sbDesc.ToString());
        SetText(i_component1, _sbValue.ToString());
        UILabel nameLabel = this.GetControl<UILabel>(i_component0);
        UILabel valueLabel = this.GetControl<UILabel>(i_component1);

        // Anchors are recalculated after the text changes so the layout follows the new label
        // sizes.
        if (null != nameLabel)
        {
            nameLabel.UpdateAnchors();
        }
        if (null != valueLabel)
        {
            valueLabel.UpdateAnchors();
        }
    }

    /// <summary>
    /// Called from an animation event through Popup_equip_result_action; StopAnimation also shows
    /// these sprites at the end.
    /// </summary>
    public void ActivateTierColor()
    {
        SetActive(Components.equip_color1, true);
        SetActive(Components.equip_color2, true);
    }

}

/// <summary>
/// Receives an animation event, finds the popup by name under "UI Root", and acts only when that
/// popup is visible.
/// </summary>
public class Popup_equip_result_action : MonoBehaviour
{
    public void ActivateTierColor( AnimationEvent animEvent )
    {
        Popup_equip_result pop_result = UIFormManager.Instance.GetUIForm<Popup_equip_result>("Popup_equip_result", "UI Root");
        if (null != pop_result && pop_result.Visible )
        {
            pop_result.ActivateTierColor();
        }
    }
}

/// <summary>
/// Binds one equipment's name, grade icon and up to EID_OPTION_MAX_CNT option rows; rows are
/// registered by index through AddOption.
/// </summary>
public class EquipmentOpt
{
    UILabel _name;

    EquipmentIcon _icon;

    EquipmentOptionUnit[] _options = new EquipmentOptionUnit[PROTOCOL.COMMON.EQUIPMENT_INFO.EID_OPTION_MAX_CNT];

    public EquipmentOpt(UILabel name, UISprite grade, UISprite gradeback, UISprite icon)
    {
        _name = name;
        _icon = new EquipmentIcon(grade, gradeback, icon);
    }

    public void AddOption(int index, GameObject parent, UILabel name, UILabel value)
    {
        // Out-of-range indexes are ignored, and registering the same index again replaces the
        // earlier row.
        if ((index < 0) || (index >= PROTOCOL.COMMON.EQUIPMENT_INFO.EID_OPTION_MAX_CNT))
        {
            return;
        }
        _options[index] = new EquipmentOptionUnit(parent, name, value);
    }
   
    public void Set(EQUIPMENT_INFO equip, bool range = false, int mintier = 0, int maxtier = 0)
    {

        // Display info is refreshed first, optionally for a tier range, and then the name, icon
        // and options are read from it.
        equip.RefreshDisplayInfo(range, mintier, maxtier);
        EQUIPMENT_INFO.DISPLAY_INFO displayInfo = equip.GetDisplayInfo();

        SetName(displayInfo.Name);
        SetIcon(displayInfo.IconName, displayInfo.AtlasName, equip._grade);
        SetOption(displayInfo);
    }

    public void Clear()
    {
        // Releases the high-tier effect that the icon acquired in Set.
        if (_icon != null)
        {
            _icon.Clear();
        }
    }

    void SetName(string name)
    {
        if (_name != null)
            _name.text = name;
    }
    
    void SetIcon(string iconname, string atlasname,short grade)
    {
        if (_icon != null)
            _icon.Set(iconname, atlasname, grade); 
    }

    void SetOption(EQUIPMENT_INFO.DISPLAY_INFO displayinfo)
    {
        // Indexes _options, which is sized to the maximum option count; unbound rows are skipped
        // and invalid options hide their row.
        for (int i = 0; i < displayinfo.Options.Length; i++)
        {
            if (_options[i] != null)
            {
                if (displayinfo.Options[i].IsValid())
                {
                    _options[i].Active(true);
                    _options[i].Set(displayinfo.Options[i].Name, displayinfo.Options[i].Value);
                }
                else
                {
                    _options[i].Active(false);
                }
            }
        }
    }

    public class EquipmentOptionUnit
    {
        public GameObject     parentObject;
        public UILabel        optionName;
        public UILabel        optionValue;

        public EquipmentOptionUnit(GameObject parent, UILabel name, UILabel value)
        {
            parentObject = parent;
            optionName = name;
            optionValue = value;
        }

        public void Set(string name, string value)
        {
            if (optionName != null)
                optionName.text = name;
            if (optionValue != null)
                optionValue.text = value;
        }
        public void Active(bool active)
        {
            if (parentObject != null)
            {
                parentObject.SetActive(active);
            }
        }
    }

    public class EquipmentIcon
    {
        public UISprite       gradeSprite;
        public UISprite       gradeSpriteBack;
        public UISprite       iconSprite;
        /// <summary>
        /// Passed by ref so the acquire and release calls share the same handle.
        /// </summary>
        private PROTOCOL.COMMON.EQUIPMENT_HIGHTIER_EFFECT   _hightierEffect;

        public EquipmentIcon(UISprite _grade, UISprite _gradeback, UISprite _icon)
        {
            gradeSprite = _grade;
            gradeSpriteBack = _gradeback;
            iconSprite = _icon;
        }

        public void Set(string iconname, string atlasname,short grade)
        {
            // grade
            if (gradeSprite != null)
            {
                gradeSprite.color = PublicUIMethod.GetEquipmentGradeColor(grade);
            }
            if (gradeSpriteBack != null)
            {
                gradeSpriteBack.color = PublicUIMethod.GetEquipmentGradeColor(grade);
            }
            // icon
            if (iconSprite != null)
            {
                iconSprite.atlas = AtlasManager.Instance.Get(atlasname);
                iconSprite.spriteName = iconname;
                // The effect is attached to the icon object, and the handle is kept until Clear
                // releases it.
                PublicUIMethod.GetEquipmentEffectAcquire(iconSprite.gameObject,grade, ref _hightierEffect);
            }
        }

        public void Clear()
        {
            PublicUIMethod.ReleaseEquipmentEffect(ref _hightierEffect);
        }
    } 
}
/// <summary>
/// One reforge step read from a flatbuffer: its per-tier ratios and the item it needs.
/// </summary>
class ReforgeData
{
    public int StepNumber;
    public List<EquipRatio> Ratios = new List<EquipRatio>();
    public int BuffedValue;
    public int ItemKind;
    public int ItemCount;
    public int ReduceItemCount;

    public ReforgeData( PROTOCOL.FLATBUFFERS.REFORGE_DATA data )
    {
        StepNumber = data.StepNumber;
        for( int i = 0; i < data.RatiosLength; ++i )
        {
            PROTOCOL.FLATBUFFERS.EQUIP_RATIO ratio = data.GetRatios(i);
            if( null != ratio )
            {
                // Null entries are skipped, and for a repeated tier the first ratio is kept.
                AddRatio( ratio.Tier, ratio.Ratio );
            }
        }
        BuffedValue = data.BuffedValue;
        ItemKind = data.NeedItem.ItemKind;
        ItemCount = data.NeedItem.ItemNum;
        ReduceItemCount = data.NeedItemReduce.ItemNum;
    }

    public void AddRatio( int Tier, int Ratio )
    {
        Add(new EquipRatio(Tier, Ratio), Ratios);
    }

    public EquipRatio GetRatio( int Tier )
    {
        return Get(Tier, ref Ratios);
    }

    void Add(EquipRatio ratio, List<EquipRatio> container)
    {
        // Find returns a default EquipRatio with tier 0 when nothing matches, so comparing tiers
        // detects presence; as a result a ratio with tier 0 is never added.
        if (Get(ratio.tier, ref container).tier != ratio.tier)
        {
            container.Add(ratio);
        }
    }

    /// <summary>
    /// A missing tier returns the default value, with tier 0 and ratio 0.
    /// </summary>
    EquipRatio Get(int tier, ref List<EquipRatio> container)
    {
        return container.Find(
                first => first.tier.Equals(tier)
            );
    }
}
/// <summary>
/// A value type, so Find returns a copy and changing the result does not alter the list.
/// </summary>
struct EquipRatio
{
    public int tier;
    public int ratio;

    public EquipRatio( int _tier, int _ratio )
    {
        tier = _tier;
        ratio = _ratio;
    }
}
