/*
 * Shows a detail popup for one tier of forge items, weapon or cannon, and lets the player choose
 * how many owned copies to delete. OpenForgeDetailDlg sets the forge type and tier, then Open
 * builds the ordered kind list and Refresh draws the current tier: icons, name, description and
 * owned count. Refresh also resets the delete amount to zero. Prev and Next step the index and
 * redraw, while the slider and the text input both edit CurItemCount and copy the value into each
 * other. The Ext button sends a delete request for the current kind and amount, then closes.
 */
using UnityEngine;
using ValtaNix;

public class ForgeDetailDlg : UIForm
{
    /// <summary>
    /// Values passed to BindControl, GetControl, BindEvent and the Set helpers to address the
    /// dialog's child controls.
    /// </summary>
    public enum Components
    {
        Sprite_Tier,
        Sprite_Level,
        Label_Name,

        Label_Contents2,
        Label_Contents3,
        Label_Contents4,
        Label_Contents5,
        Label_Contents6,

        Back_Collider,
        Button_Left,
        Button_Right,
        Label_Info,

        Button_Ext,
        Button_Sprite_Plus,
        Button_Sprite_Minus,
        Label_HaveNum,
        Slider_UseNum,
        Input_UseNum,
        Button_X
    }


    enum eStats
    {
        Attack,
        Defense,
        Health,
        AttackSpeed,
        Labor,

        _Max,
    }

    UISprite spr_tier;
    UISprite spr_level;
    UILabel lbl_name;

    UISprite spr_btn_prev;
    UISprite spr_btn_next;
    UILabel lbl_num;
    UILabel lbl_info;

    UIInput ip_destroyNum;
    UISlider sl_destroy;

    private const string KEY_VALUESUFFIX_ATTACKSPEED = "UI_BARRACK_DETAIL_ATTACK_SPEED";
    private const float DEVIDER_ATTACKSPEED_PER_TURN = 0.0001f;

    protected System.Collections.Generic.List<int> m_itemKindList = new System.Collections.Generic.List<int>(20);
    /// <summary>
    /// Index into m_itemKindList, where the tier is always index + 1; it starts at -1 and Refresh
    /// clamps it into range.
    /// </summary>
    protected int m_currentIndex = -1;

    protected bool m_indexChanged = true;

    public int currentTier
    {
        set
        {
            // Tier is 1-based and the list index is 0-based, so tier 3 stores index 2.
            m_currentIndex = value - 1;
        }
    }

    public ForgeType currentForgeType;
    public enum ForgeType
    {
        Weapon,
        Cannon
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

        spr_btn_prev = GetControl<UISprite>(Components.Button_Left);
        spr_btn_next = GetControl<UISprite>(Components.Button_Right);
        lbl_info = GetControl<UILabel>(Components.Label_Info);
        lbl_num = GetControl<UILabel>(Components.Label_HaveNum);

        sl_destroy = GetControl<UISlider>(Components.Slider_UseNum);
        ip_destroyNum = GetControl<UIInput>(Components.Input_UseNum);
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
        BindEvent<UIInput>(Components.Input_UseNum, OnSubmitUserNum);
    }

    public override void Open()
    {
        base.Open();

        // Must run before Refresh, which indexes into the list built here.
        CheckShownList();

        Refresh();
    }

    void CheckShownList()
    {
        // Fills the list only when it is empty, so later opens reuse the entries already built.
        if (m_itemKindList.Count > 0)
            return;

        if (currentForgeType == ForgeType.Weapon)
        {
            int basekind = 31000;

            // Looks up tiers 1 to 10 under the weapon base kind and adds each kind in tier order,
            // so list index n matches tier n+1.
            for (int i = 1; i <= 10; ++i)
            {
                Datas.ItemInfoData inven = Datas.ItemInfo.Find(basekind, i);
                int kind = inven.Kind;

                m_itemKindList.Add(kind);
            }
        }
        else if (currentForgeType == ForgeType.Cannon)
        {
            int basekind = 32000;

            // The cannon list has twelve tiers, looked up the same way under its own base kind.
            for (int i = 1; i <= 12; ++i)
            {
                Datas.ItemInfoData inven = Datas.ItemInfo.Find(basekind, i);
                int kind = inven.Kind;

                m_itemKindList.Add(kind);
            }
        }
    }

    public override void Refresh()
    {
        // Pulls the index into the list's range first, so the -1 start value or a tier past the
        // list shows the nearest end.
        m_currentIndex = Mathf.Clamp(m_currentIndex, 0, m_itemKindList.Count - 1);
        int tier = m_currentIndex + 1;

        // True only when both Prev and Next still have somewhere to go.
        bool bMiddle = 0 < m_currentIndex && m_currentIndex < m_itemKindList.Count - 1;

        int nDepthMin = -1;
        int nDepthMax = -1;

        // At either end the two arrow sprites swap depths: the button that can still move gets the
        // lower depth and the one at its limit gets the higher. With depths 5 and 7 at index 0,
        // Prev gets 7 and Next gets 5. In the middle, the depths stay as they are.
        if (false == bMiddle)
        {
            if ((spr_btn_prev != null) && (spr_btn_next != null))
            {
                nDepthMin = Mathf.Min(spr_btn_prev.depth, spr_btn_next.depth);
                nDepthMax = Mathf.Max(spr_btn_prev.depth, spr_btn_next.depth);
            }
        }

        if (spr_btn_prev != null)
        {
            spr_btn_prev.gray = m_currentIndex <= 0;

            // -1 means no depths were read, either because the index is in the middle or because a
            // button is missing.
            if ((nDepthMin >= 0) || (nDepthMax >= 0))
            {
                spr_btn_prev.depth = 0 < m_currentIndex ? nDepthMin : nDepthMax;
            }
        }
        if (spr_btn_next != null)
        {
            spr_btn_next.gray = m_currentIndex >= m_itemKindList.Count - 1;

            if ((nDepthMin >= 0) || (nDepthMax >= 0))
            {
                spr_btn_next.depth = m_currentIndex < m_itemKindList.Count - 1 ? nDepthMin : nDepthMax;
            }
        }

        Datas.ItemInfoData inven = null;
        inven = Datas.ItemInfo.Find(m_itemKindList[m_currentIndex]);

        // The owned count of the current kind drives the count label, the Ext button state and the
        // slider maximum.
        int itemCount = NrTSingleton<Inventory>.Instance.GetItemNum(m_itemKindList[m_currentIndex]);

        if(spr_tier != null)
        {
            // Cleared first so that a forge type matching neither branch shows no icon.
            spr_tier.spriteName = "";
            if (currentForgeType == ForgeType.Weapon)
            {
                spr_tier.spriteName = PublicUIMethod.GetWeaponSpriteName(tier);
            }
            else if (currentForgeType == ForgeType.Cannon)
            {
                spr_tier.spriteName = PublicUIMethod.GetCannonSpriteName(tier);
            }
        }
        if(spr_level !=null)
        {
            spr_level.spriteName = PublicUIMethod.GetTierSpriteName(tier);
        }

        if (lbl_num != null)
        {
            string countFormat = string.Format(NTextManager.Instance.GetText("UI_BARRACK_CURRENT_COUNT_TROOP_FORMAT"),
                (PublicUIMethod.ThousandSeparateString(itemCount)));

            lbl_num.text = countFormat;
        }

        if (lbl_name != null)
        {
            lbl_name.text = NTextManager.Instance.GetText(inven.Name);
        }

        if (lbl_info != null)
        {
            string description = inven != null ? NTextManager.Instance.GetText(inven.Instruction) : "";

            SetText(Components.Label_Info, description);
        }

        UpdateSpriteAnchor(Components.Sprite_Level);

        // With nothing owned, Ext is grayed and cannot be clicked, and the slider is hidden.
        SetSpriteGray(Components.Button_Ext, itemCount == 0);
        SetEnableCollider(Components.Button_Ext, (itemCount > 0));
        SetActive(Components.Slider_UseNum, itemCount > 0);

        // Every redraw resets the chosen amount to 0, so switching tiers never carries an amount
        // over.
        MaxItemCount = itemCount;
        CurItemCount = 0;

        if (sl_destroy != null)
        {
            sl_destroy.value = PublicUIMethod.SliderValueFrom0(CurItemCount, MaxItemCount);
        }

        if (ip_destroyNum != null)
        {
            ip_destroyNum.value = string.Format("{0}", CurItemCount);
        }
    }

    /// <summary>
    /// Refresh overwrites both on every redraw: the maximum with the owned count and the current
    /// amount with 0.
    /// </summary>
    private int MaxItemCount = 10;
    private int CurItemCount = 1;

    void Click_Close()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }
    void Click_Prev()
    {
        // Steps back, but at the first tier it undoes the step and returns without sound or
        // redraw.
        m_currentIndex -= 1;

        if(m_currentIndex < 0)
        {
            m_currentIndex = 0;
            return;
        }
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Refresh();
    }
    void OnClick_EmptySpace()
    {
        Close();
    }
    void Click_Next()
    {
        // At the last tier the index is put back and nothing else happens.
        m_currentIndex += 1;
        if (m_currentIndex >= m_itemKindList.Count)
        {
            m_currentIndex = m_itemKindList.Count - 1;
            return;
        }
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Refresh();
    }
    void OnClick_Ext()
    {
        // Deleting needs a positive amount and an index inside the list.
        if (CurItemCount <= 0) return;

        if (m_currentIndex < 0) return;
        if (m_currentIndex >= m_itemKindList.Count) return;

        int iType = m_itemKindList[m_currentIndex];

        // Sends the item kind, not the list index, together with the chosen amount, and closes the
        // dialog right after the call.
        NrTSingleton<User>.Instance.SendGS_FORGE_DELETE_REQ(iType, CurItemCount);

        Click_Close();
    }

    void OnClick_Sprite_Plus()
    {
        if (sl_destroy != null)
        {
            PublicUIMethod.SliderButtonPlus0(sl_destroy, MaxItemCount, CurItemCount);
        }
    }


    void OnClick_Sprite_Minus()
    {
        if (sl_destroy != null)
        {
            PublicUIMethod.SliderButtonMinus0(sl_destroy, MaxItemCount, CurItemCount);
        }
    }

    void OnSliderUseNum()
    {
        if (sl_destroy != null)
        {
            // Keeps the slider value in 0..1 before it is converted to a count over MaxItemCount.
            sl_destroy.value = Mathf.Clamp(sl_destroy.value, 0.0f, 1.0f);
        }

        int iCount = PublicUIMethod.SliderCountFrom0(sl_destroy.value, MaxItemCount);

        // Only a real change updates the amount, plays the move sound and rewrites the input text,
        // so drags within one step stay silent.
        if (iCount != CurItemCount)
        {
            CurItemCount = iCount;

            PublicSoundMethod.PlaySliderMoveing(AudioManager.ePlayType.NONE);

            if (ip_destroyNum != null)
            {
                ip_destroyNum.value = string.Format("{0}", CurItemCount);
            }
        }
    }

    void OnSubmitUserNum()
    {
        int iCount = 0;

        if (ip_destroyNum != null)
        {
            // Text that does not parse counts as 0.
            if (false == int.TryParse(ip_destroyNum.value, out iCount))
            {
                iCount = 0;
            }
        }

        if (iCount != CurItemCount)
        {
            // The amount is clamped to 0..MaxItemCount and written back to the input, while the
            // slider takes the unclamped ratio clamped to 0..1. With 10 owned, typing 25 gives
            // amount 10, slider 1 and input text 10.
            CurItemCount = Mathf.Clamp(iCount, 0, MaxItemCount);

            if (sl_destroy != null)
            {
                sl_destroy.value = Mathf.Clamp(iCount / ((float)MaxItemCount), 0.0f, 1.0f);
            }

            if (ip_destroyNum != null)
            {
                ip_destroyNum.value = string.Format("{0}", CurItemCount);
            }
        }
    }

    public static void OpenForgeDetailDlg(ForgeType forgeType, int tier)
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        // Fetches the dialog under "UI Root"; if none comes back, nothing opens.
        var popup = UIFormManager.Instance.GetUIForm<ForgeDetailDlg>(typeof(ForgeDetailDlg).Name, "UI Root");
        if (popup == null) return;
        // Type and tier must be set before Open, because Open builds the list and draws from them.
        popup.currentForgeType = forgeType;
        popup.currentTier = tier;
        popup.Open();
    }
}
