/*
 * Shows a detail view for one missile out of all missile entries whose type is 2, and lets the
 * user page through them, see the owned count, pick an amount and hand it to a sell popup.
 * OpenMissileFactoryDetailDlg sets currentTier, which builds the sorted kind list and picks an
 * index, then opens the form; Open calls Refresh. Refresh redraws only when m_indexChanged is set,
 * and it resets the chosen amount to zero with the owned count as its ceiling. The slider,
 * plus/minus buttons and text input all edit the shared CurItemCount within 0..MaxItemCount. While
 * the form is enabled, Territory missile updates rewrite only the owned-count label.
 */
using System.Collections.Generic;
using System.Text;
using Datas;
using DEFINE;
using ValtaNix;
using PROTOCOL.COMMON;
using UnityEngine;

public class MissileFactoryDetailDlg : UIForm
{
    public enum Components
    {
        Sprite_Tier,
        Sprite_Level,
        Label_Name,
        Label_Contents2,

        Back_Collider,
        Button_Left,
        Button_Right,
        Button_Ext,
        Button_Sprite_Plus,
        Button_Sprite_Minus,
        Label_HaveSoldierNum,
        Slider_UseNum,
        Input_UseNum,
        Button_X,
        Label_ExtButtonTitle,
        Label_DetailInfo,
        Sprite_Type,
        Sprite_Type2,
        Label_Type,

        Label_Tier,
        Label_KindInfo2,
    }

    private UISprite spr_tier;
    private UISprite spr_level;
    private UILabel lbl_name;
    private UILabel lbl_stats;
    private UISprite spr_btn_prev;
    private UISprite spr_btn_next;
    private UILabel lbl_num;
    private UIInput ip_destroyNum;
    private UISlider sl_destroy;
    private UILabel lbl_button_title;
    private UILabel lbl_tier;
    private UILabel lbl_kindInfo;
    /// <summary>
    /// Reused buffer for the stats text; Refresh clears it by setting Length to 0 before each
    /// format.
    /// </summary>
    private System.Text.StringBuilder localstr = new StringBuilder(32);

    /// <summary>
    /// Ceiling for the chosen amount; Refresh overwrites this initial 10 with the owned count of
    /// the shown missile.
    /// </summary>
    private int MaxItemCount = 10;
    /// <summary>
    /// Amount chosen for the Ext action; OnClick_Ext does nothing unless it is above 0.
    /// </summary>
    private int CurItemCount = 1;

    enum eStats
    {
        Attack,
        Defense,
        Health,
        AttackSpeed,
        Labor,

        _Max,
    }

    /// <summary>
    /// Kind values of missiles with MissileType 2, sorted ascending; filled once by CheckShownList
    /// and never rebuilt while non-empty.
    /// </summary>
    protected List<int> m_unitTiers = new List<int>(20);

    /// <summary>
    /// Position in m_unitTiers; -1 until a tier is set, and -1 also results from a kind that is not
    /// in the list, which Refresh clamps to 0.
    /// </summary>
    protected int m_currentIndex = -1;
    /// <summary>
    /// Starts true so the first Refresh draws; the prev/next handlers and the currentTier setter
    /// set it, and Refresh clears it.
    /// </summary>
    protected bool m_indexChanged = true;

    public int currentTier
    {
        set
        {
            // The list must exist before IndexOf, since the setter can run before Open.
            CheckShownList();

            int newCurrentIndex = m_unitTiers.IndexOf(value);
            // OR-ing keeps an earlier unconsumed change from being lost when the same index is set
            // again.
            m_indexChanged |= newCurrentIndex != m_currentIndex;
            m_currentIndex = newCurrentIndex;

            // A hidden form is drawn later by Open, which calls Refresh itself.
            if (Visible)
                Refresh();
        }
    }

    void OnEnable()
    {
        // Subscribe and unsubscribe are paired on enable and disable, so the count handler runs
        // only while the form is active.
        Territory.onUpdateMissileInfo += Territory_onUpdateMissileInfo;
    }

    void OnDisable()
    {
        Territory.onUpdateMissileInfo -= Territory_onUpdateMissileInfo;
    }

    void Territory_onUpdateMissileInfo(MISSILE_INFO unitInfo)
    {
        Refresh_MissileCount();
    }


    public override void Init()
    {
        base.Init();
    }

    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();

        spr_tier = GetControl<UISprite>(Components.Sprite_Tier);
        spr_level = GetControl<UISprite>(Components.Sprite_Level);
        lbl_name = GetControl<UILabel>(Components.Label_Name);
        lbl_stats = GetControl<UILabel>(Components.Label_Contents2);
        spr_btn_prev = GetControl<UISprite>(Components.Button_Left);
        spr_btn_next = GetControl<UISprite>(Components.Button_Right);

        lbl_num = GetControl<UILabel>(Components.Label_HaveSoldierNum);
        sl_destroy = GetControl<UISlider>(Components.Slider_UseNum);
        ip_destroyNum = GetControl<UIInput>(Components.Input_UseNum);

        lbl_button_title = GetControl<UILabel>(Components.Label_ExtButtonTitle);

        lbl_tier = GetControl<UILabel>(Components.Label_Tier);

        lbl_kindInfo = GetControl<UILabel>(Components.Label_KindInfo2);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_Left, Click_Prev);
        BindEvent<UIButton>(Components.Button_Right, Click_Next);
        BindEvent<UIButton>(Components.Button_X, Click_Close);
        BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
        BindEvent<UIButton>(Components.Button_Ext, OnClick_Ext);
        BindEvent<UIButton>(Components.Button_Sprite_Plus, OnClick_Sprite_Plus);
        BindEvent<UIButton>(Components.Button_Sprite_Minus, OnClick_Sprite_Minus);
        BindEvent<UISlider>(Components.Slider_UseNum, OnSliderUseNum);

        // Pressing return submits the input, so a typed amount is applied through OnSubmitUserNum.
        var ip = GetControl<UIInput>(Components.Input_UseNum);
        if (null != ip)
        {
            ip.onReturnKey = UIInput.OnReturnKey.Submit;
            EventDelegate.Add(ip.onSubmit, OnSubmitUserNum, false);
        }

        // Only the first entry of the tooltip lookup is used.
        var kindInfo = HelpTooltipInfo.FindTooltip("Popup_Hangar", "Label_KindInfo01", 4);
        SetTooltip(Components.Label_KindInfo2, kindInfo[0].Title, kindInfo[0].Desc, eHelpPivot.TOP, false, false);
    }

    public override void Open()
    {
        base.Open();
        CheckShownList();

        Refresh();
    }

    void CheckShownList()
    {
        if (m_unitTiers.Count > 0)
            return;

        for (int i = 0; i < MissileInfo.Length; ++i)
        {
            MissileInfoData data = MissileInfo.Get(i);

            if (data.MissileType != 2)
                continue;

            m_unitTiers.Add(data.Kind);
        }

        m_unitTiers.Sort((l, r) => l.CompareTo(r));
    }

    public override void Refresh()
    {
        if (false == m_indexChanged)
            return;
        m_indexChanged = false;

        // At the ends of the list the two arrow sprites swap depths so the grayed one sits on top;
        // with depths 5 and 7 at index 0, prev gets 7 and next gets 5. In the middle the depths
        // are left as last set.
        m_currentIndex = Mathf.Clamp(m_currentIndex, 0, m_unitTiers.Count - 1);
        bool middleIndex = 0 < m_currentIndex && m_currentIndex < m_unitTiers.Count - 1;

        int bottomDepth = -1;
        int topDepth = -1;

        if (false == middleIndex)
        {
            if (spr_btn_prev && spr_btn_next)
            {
                bottomDepth = Mathf.Min(spr_btn_prev.depth, spr_btn_next.depth);
                topDepth = Mathf.Max(spr_btn_prev.depth, spr_btn_next.depth);
            }
        }

        if (spr_btn_prev)
        {
            spr_btn_prev.gray = (0 >= m_currentIndex);

            // Depths stay -1 when no end is reached or a sprite is missing, so no depth is
            // written.
            if (bottomDepth >= 0 || topDepth >= 0)
                spr_btn_prev.depth = 0 < m_currentIndex ? bottomDepth : topDepth;
        }

        if (spr_btn_next)
        {
            spr_btn_next.gray = (m_currentIndex >= (m_unitTiers.Count - 1));

            if (bottomDepth >= 0 || topDepth >= 0)
                spr_btn_next.depth = m_currentIndex < m_unitTiers.Count - 1 ? bottomDepth : topDepth;
        }

        MissileInfoData data = MissileInfo.Find(m_unitTiers[m_currentIndex]);
        int curmissilecnt = 0;
        // Owned count stays 0 when Territory has no record for this kind.
        MISSILE_INFO missileinfo = NrTSingleton<Territory>.Instance.GetMissileData(data.Kind);
        if (null != missileinfo)
        {
            curmissilecnt = missileinfo.i32Cnt;
        }

        if (spr_tier)
        {
            // The tier-based sprite and label fall back to tier 1 without data.
            var tier = null != data ? data.Kind : 1;
            spr_tier.spriteName = PublicUIMethod.GetMissileSpriteName(tier);
        }

        if (lbl_tier)
        {
            var tier = null != data ? data.Kind : 1;
            lbl_tier.text = PublicUIMethod.GetTierString(tier) + "";
        }

        if (spr_level)
        {
            var tier = null != data ? data.Kind : 1;
            spr_level.spriteName = PublicUIMethod.GetTierSpriteName(tier);
        }

        if (lbl_name)
        {
            var name = null != data ? data.Name : string.Empty;
            lbl_name.text = NTextManager.Instance.GetText(name);
        }

        if (lbl_num)
        {
            var destroy_Have_Soldier_Num = string.Format(NTextManager.Instance.GetText("UI_MISSILE_DETAIL_OWN_COUNT"),
                PublicUIMethod.ThousandSeparateString(curmissilecnt));

            lbl_num.text = destroy_Have_Soldier_Num;
        }

        if (lbl_button_title)
        {
            var destroy_title = string.Format(NTextManager.Instance.GetText("UI_REVIEWINGSTAND_DESTRUCTION_BUTTON"));
            lbl_button_title.text = destroy_title;
        }

        // Both type sprites and the type label are chosen from the same MissileTarget value.
        SetSprite(Components.Sprite_Type, PublicUIMethod.GetMissileTypeString_Common((GameDefine.eMISSILE_TARGET_TYPE)data.MissileTarget));
        SetSprite(Components.Sprite_Type2, PublicUIMethod.GetMissileTypeString_Common((GameDefine.eMISSILE_TARGET_TYPE)data.MissileTarget));
        SetText(Components.Label_Type, PublicUIMethod.GetMissileTypeString((GameDefine.eMISSILE_TARGET_TYPE)data.MissileTarget));
        SetText(Components.Label_DetailInfo, NTextManager.Instance.GetText(data.Instruction));

        if (null != data)
        {
            localstr.Length = 0;
            // The n0 format prints the gunpower with group separators and no decimals.
            localstr.AppendFormat("{0:n0}", data.SpecGunpower);
            lbl_stats.text = localstr.ToString();
        }

        if (this.GetControl<UISprite>(Components.Sprite_Level))
            this.GetControl<UISprite>(Components.Sprite_Level).UpdateAnchors();

        // With nothing owned the Ext button is grayed and its collider disabled, and the slider is
        // hidden.
        SetSpriteGray(Components.Button_Ext, curmissilecnt == 0);
        SetEnableCollider(Components.Button_Ext, (curmissilecnt > 0));

        SetActive(Components.Slider_UseNum, (curmissilecnt > 0));

        // Every redraw resets the selection: ceiling is the owned count and the chosen amount
        // returns to 0, shown on slider and input.
        MaxItemCount = curmissilecnt;
        CurItemCount = 0;

        if (sl_destroy)
        {
            sl_destroy.value = PublicUIMethod.SliderValueFrom0(CurItemCount, MaxItemCount);
        }

        if (ip_destroyNum)
        {
            ip_destroyNum.value = string.Format("{0}", CurItemCount);
        }
    }

    void Refresh_MissileCount()
    {
        // Bounds checks guard against running before a valid index exists.
        if (m_currentIndex < 0)
            return;

        if (m_currentIndex >= m_unitTiers.Count)
            return;

        var data = MissileInfo.Find(m_unitTiers[m_currentIndex]);

        if (null == data)
            return;

        if (lbl_num)
        {
            int curmissilecnt = 0;
            MISSILE_INFO missileinfo = NrTSingleton<Territory>.Instance.GetMissileData(data.Kind);
            if (null != missileinfo)
            {
                curmissilecnt = missileinfo.i32Cnt;
            }
            // Writes only the separated number, not the formatted own-count text that Refresh puts
            // on the same label.
            lbl_num.text = PublicUIMethod.ThousandSeparateString(curmissilecnt);
        }
    }

    void Click_Close()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    public override void Close()
    {
        base.Close();

    }

    void Click_Prev()
    {
        var f = true;

        // Stepping below the first entry restores index 0 and returns without sound or redraw.
        if (--m_currentIndex < 0)
        {
            m_currentIndex = 0;
            return;
        }

        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        // The flag is forced on so Refresh redraws for the new index.
        m_indexChanged |= f;
        Refresh();
    }

    void OnClick_EmptySpace()
    {
        Close();
    }

    void OnClick_Ext()
    {
        // Needs a positive amount and a valid index before opening the sell popup.
        if (CurItemCount <= 0)
            return;

        if (m_currentIndex < 0)
            return;

        if (m_currentIndex >= m_unitTiers.Count)
            return;

        var data = MissileInfo.Find(m_unitTiers[m_currentIndex]);

        if (null == data)
            return;

        var slf = UIFormManager.Instance.OpenUIForm<SellFix_Popup>("SellFix_Popup", "UI Root", true);

        // The popup receives the kind and the chosen amount, then this dialog closes through
        // Click_Close, which also plays the click sound.
        slf.CalcAddResourceMissileSell(data.Kind, CurItemCount, GameDefine.eCOMMON_UNIT_TYPE.MISSILE);

        Click_Close();
    }

    void OnClick_Sprite_Plus()
    {
        if (sl_destroy)
        {
            // The helper receives the slider with the current ceiling and amount; this handler
            // does not change CurItemCount itself.
            PublicUIMethod.SliderButtonPlus0(sl_destroy, MaxItemCount, CurItemCount);
        }
    }

    void OnClick_Sprite_Minus()
    {
        if (sl_destroy)
        {
            PublicUIMethod.SliderButtonMinus0(sl_destroy, MaxItemCount, CurItemCount);
        }
    }

    void OnSliderUseNum()
    {
        int userNum = 0;
        if (sl_destroy)
        {
            if (!int.TryParse(ip_destroyNum.value, out userNum))
            {
                userNum = 0;
            }
        }

        if (sl_destroy)
        {
            // The slider value is kept within 0..1 before it is turned into a count.
            sl_destroy.value = Mathf.Clamp(sl_destroy.value, 0, 1);
        }

        // The amount comes from the slider position scaled by MaxItemCount.
        userNum = PublicUIMethod.SliderCountFrom0(sl_destroy.value, MaxItemCount);

        // Sound and input sync happen only when the amount actually changes.
        if (userNum != CurItemCount)
        {
            CurItemCount = userNum;
            PublicSoundMethod.PlaySliderMoveing(AudioManager.ePlayType.NONE);

            if (ip_destroyNum)
            {
                ip_destroyNum.value = string.Format("{0}", CurItemCount);
            }
        }

        // The Ext button follows the amount: enabled above 0, grayed and without collider at 0.
        if (CurItemCount > 0)
        {
            SetSpriteGray(Components.Button_Ext, false);
            SetEnableCollider(Components.Button_Ext, true);
        }
        else
        {
            SetSpriteGray(Components.Button_Ext, true);
            SetEnableCollider(Components.Button_Ext, false);
        }
    }

    void OnSubmitUserNum()
    {
        int userNum = 0;
        if (ip_destroyNum)
        {
            // Text that is not an integer counts as 0.
            if (!int.TryParse(ip_destroyNum.value, out userNum))
            {
                userNum = 0;
            }
        }

        if (userNum != CurItemCount)
        {
            // The amount is clamped to 0..MaxItemCount; with a ceiling of 40, typing 60 gives 40.
            CurItemCount = Mathf.Clamp(userNum, 0, MaxItemCount);


            if (sl_destroy)
            {
                // The slider uses the unclamped number over the ceiling, clamped to 0..1; with a
                // ceiling of 40, typing 10 gives 0.25 and 60 gives 1.
                sl_destroy.value = Mathf.Clamp(userNum / (float)MaxItemCount, 0, 1); ;
            }
            
            if (ip_destroyNum)
            {
                ip_destroyNum.value = string.Format("{0}", CurItemCount);
            }
        }
    }

    void Click_Next()
    {
        var f = true;

        // Stepping past the last entry restores the last index and returns without sound or
        // redraw.
        if (m_unitTiers.Count <= ++m_currentIndex)
        {
            m_currentIndex = m_unitTiers.Count - 1;
            return;
        }

        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        m_indexChanged |= f;
        Refresh();
    }

    public static void OpenMissileFactoryDetailDlg(int tier)
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        var ui = UIFormManager.Instance.GetUIForm<MissileFactoryDetailDlg>(typeof(MissileFactoryDetailDlg).Name, "UI Root");
        if (ui)
        {
            // The tier is set before Open so the list and index are ready when Open refreshes.
            ui.currentTier = tier;
            ui.Open();
        }
    }
}
