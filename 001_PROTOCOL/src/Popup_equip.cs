/*
 * Shows one selected equipment item with its stats, optionally next to a second item, and lets the
 * player equip or unequip it, start enhancement, or confirm disassembly. Three pages are switched
 * by SetStep: page 1 holds the item details, page 3 holds the disassembly confirmation, and page 2
 * holds only a close button. SetEquipInfoData must run with a non-null item before Open, because
 * Open and the click handlers read selectItem without checking it. An Animator on the page 1 root
 * plays an intro chosen by item grade; Update polls it until its End state, and tapping
 * Back_Collider jumps straight to the final layout. Actions are sent as FlatBuffers request
 * packets through NFlatBufferBuilder.SendBytes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SimpleJSON;
using System.Text;

/// <summary>
/// Each lifecycle override calls the base implementation first, then adds the popup's own setup.
/// </summary>
public class Popup_equip : UIForm
{
    /// <summary>
    /// Members are bound by name through BindControl, so each name must match a child object of the
    /// popup.
    /// </summary>
    public enum Components
    {
        // Page1
        Step1,
        Step1_Center,
        Sprite_Item_1,
        Label_ItemName_1,
        Label_equip_tier_1,
        Sprite_equip_tier_bg_1,
        equip_color11,
        equip_color12,
        EquipInfo_1,
        Label_EquipInfo_1,
        Sprite_EquipInfo_bg_1,
        Label_ContentsName11,
        Label_ContentsNum11,
        EquipInfo_2,
        Label_EquipInfo_2,
        Sprite_EquipInfo_bg_2,
        Label_ContentsName12,
        Label_ContentsNum12,
        Anchor_topright_01,
        Btn_Close_01,
        Step1_Bottom,
        Button_Disassemble_1,
        Button_Enhance_1,
        Button_Use_1,
        Label_Button_Use_1,

        /// <summary>
        /// These eight entries must stay contiguous and in order, because StopAnimation reaches
        /// them by adding an offset to FX_UI_Step1_Tier_01.
        /// </summary>
        FX_UI_Step1_Tier_01,
        FX_UI_Step1_Tier_02,
        FX_UI_Step1_Tier_03,
        FX_UI_Step1_Tier_04,
        FX_UI_Step1_Tier_05,
        FX_UI_Step1_Tier_06,
        FX_UI_Step1_Tier_07,
        FX_UI_Step1_Tier_08,

        // Page2
        Step2,
        Btn_Close_02,

        // Page3
        Step3,
        Label_ItemName_3,
        Label_equip_tier_3,
        Sprite_Item_3,
        Label_ContentsName31,
        Label_ContentsNum31,
        Button_02,
        Button_03,
        Label_Button_02,
        Label_Button_03,
        equip_color31,
        equip_color32,
        Btn_Close_03,
        Back_Collider,
    }

    /// <summary>
    /// Step_none is the value while the popup is closed, so the next SetStep(Step_1) is never
    /// skipped by SetStep's equality check.
    /// </summary>
    public enum Step
    {
        Step_none = 0,
        Step_1 = 1,
        Step_2 = 2,
        Step_3 = 3,
    }

    /// <summary>
    /// Close resets this to Step_none; otherwise reopening on page 1 would skip SetStep's page
    /// switch and StopAnimation call.
    /// </summary>
    Step _curStep = Step.Step_none;
    /// <summary>
    /// selectItem is the item the actions operate on; equipItem is an optional second item shown in
    /// the EquipInfo_2 panel and may be null.
    /// </summary>
    PROTOCOL.COMMON.EQUIPMENT_INFO selectItem;
    PROTOCOL.COMMON.EQUIPMENT_INFO equipItem;

    UISprite gradeSprite_1;
    UISprite gradeSpriteBack_1;

    UISprite gradeSprite_3;
    UISprite gradeSpriteBack_3;
    /// <summary>
    /// Must equal the number of FX_UI_Step1_Tier entries; StopAnimation loops this many times from
    /// the first entry.
    /// </summary>
    const int max_tier_fx = 8;
    /// <summary>
    /// Reused by every UpdateBuffInfo call and cleared by setting Length to 0, so no new builder is
    /// allocated per refresh.
    /// </summary>
    StringBuilder _sbDesc = new StringBuilder();
    StringBuilder _sbValue = new StringBuilder();

    Popup_equipEnhance _equipEnhance;
    public Popup_equipEnhance EnhanceController { get { return _equipEnhance; } }

    public override void Init()
    {
        base.Init();

        // The enhancement controller lives on the same GameObject and is created once per Init
        // call.
        _equipEnhance = gameObject.AddComponent<Popup_equipEnhance>();
        _equipEnhance.Init(gameObject);
    }

    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>(); // Bind Enum UI
        // Cached because SetEquipInfoData and SetDecomposition recolor these sprites on every
        // refresh.
        gradeSprite_1 = GetControl<UISprite>(Components.equip_color11);
        gradeSpriteBack_1 = GetControl<UISprite>(Components.equip_color12);

        gradeSprite_3 = GetControl<UISprite>(Components.equip_color31);
        gradeSpriteBack_3 = GetControl<UISprite>(Components.equip_color32);

        // StopAnimation uses this without a null check, so the Step1 object must carry an
        // Animator.
        animStep1 = GetGameObject(Components.Step1).GetComponent<Animator>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        // event
        this.BindEvent<UIButton>(Components.Back_Collider, this.SkipAnim_Step1);
        this.BindEvent<UIButton>(Components.Btn_Close_01, OnClick_Return);
        this.BindEvent<UIButton>(Components.Btn_Close_02, OnClick_Return);
        this.BindEvent<UIButton>(Components.Btn_Close_03, OnClick_Return);

        this.BindEvent<UIButton>(Components.Button_Use_1, OnClick_Use);
        this.BindEvent<UIButton>(Components.Button_Disassemble_1, OnClick_Disassemble);
        this.BindEvent<UIButton>(Components.Button_Enhance_1, OnClick_Enhance);

        // On page 3, Button_02 cancels back to page 1 and Button_03 confirms disassembly.
        this.BindEvent<UIButton>(Components.Button_02, BackToMain);
        this.BindEvent<UIButton>(Components.Button_03, OnClick_DisassembleStart);
    }

    public override void Open()
    {
        base.Open();

        // Shows only page 1 and stops any running intro before the buttons are configured.
        SetStep(Step.Step_1);

        // Reads selectItem._option, so SetEquipInfoData must already have stored a non-null item.
        SetOption();
    }

    void SetOption()
    {
        // Option value 1 hides enhance and disassemble; SkipAnim_Step1 repeats this rule, and both
        // click handlers also refuse when it holds.
        if(selectItem._option == 1)
        {
            SetActive(Components.Button_Enhance_1, false);
            SetActive(Components.Button_Disassemble_1, false);
        }
        else
        {
            SetActive(Components.Button_Enhance_1, true);
            SetActive(Components.Button_Disassemble_1, true);
        }
    }

    public void OpenWithFx()
    {
        // Open must run before OpenAnimation: Open's SetStep calls StopAnimation, which would
        // disable the animator again if the order were swapped.
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "TWork_Complete_forgeProduce", AudioManager.ePlayType.FORCE);

        Open();
        OpenAnimation();
    }

    public override void Close()
    {
        base.Close();
        _curStep = Step.Step_none;

        // Disables the animator and hides all tier effects, so a popup closed mid-intro leaves
        // none of them on.
        StopAnimation();
    }

    public override void Close_End()
    {
        base.Close_End();
    }

    /// <summary>
    /// Stops the intro and forces every object it shows or moves into the finished layout. Page 1
    /// must be current, otherwise the call does nothing.
    /// </summary>
    public void SkipAnim_Step1()
    {
        if (_curStep != Step.Step_1)
            return;

        StopAnimation();

        SetActive(Components.Step1, true);
        SetActive(Components.Step1_Center, true);
        SetActive(Components.Sprite_Item_1, true);

        // After StopAnimation disables the animator, transforms stay wherever the animation left
        // them, so positions and scales are set explicitly here.
        GetGameObject(Components.Sprite_Item_1).transform.localPosition = new Vector3(0, 220, 0);
        GetGameObject(Components.Sprite_Item_1).transform.localScale = new Vector3(1, 1, 1);

        SetActive(Components.Label_ItemName_1, true);

        GetGameObject(Components.Label_ItemName_1).transform.localPosition = new Vector3(0, 210, 0);

        SetActive(Components.Label_equip_tier_1, true);

        GetGameObject(Components.Label_equip_tier_1).transform.localPosition = new Vector3(0, 165, 0);
        GetGameObject(Components.Label_equip_tier_1).transform.localScale = new Vector3(1, 1, 1);

        SetActive(Components.Sprite_equip_tier_bg_1, true);
        SetActive(Components.equip_color11, true);
        SetActive(Components.equip_color12, true);

        SetActive(Components.EquipInfo_1, true);
        SetActive(Components.Label_EquipInfo_1, true);
        SetActive(Components.Sprite_EquipInfo_bg_1, true);
        SetActive(Components.Label_ContentsName11, true);
        SetActive(Components.Label_ContentsNum11, true);

        // The comparison panel appears only when a second item was supplied.
        if (null != equipItem)
        {
            SetActive(Components.EquipInfo_2, true);
            SetActive(Components.Label_EquipInfo_2, true);
            SetActive(Components.Sprite_EquipInfo_bg_2, true);
            SetActive(Components.Label_ContentsName12, true);
            SetActive(Components.Label_ContentsNum12, true);
        }

        if(selectItem._option == 1)
        {
            SetActive(Components.Button_Disassemble_1, false);
            SetActive(Components.Button_Enhance_1, false);
        }
        else
        {
            SetActive(Components.Button_Disassemble_1, true);
            SetActive(Components.Button_Enhance_1, true);
        }

        SetActive(Components.Step1_Bottom, true);
        SetActive(Components.Button_Use_1, true);
        SetActive(Components.Label_Button_Use_1, true);

        SetActive(Components.Anchor_topright_01, true);
        SetActive(Components.Btn_Close_01, true);
    }

    /// <summary>
    /// Hides the tier effects by enum offset, for example i = 7 gives FX_UI_Step1_Tier_08. It
    /// clears LaunchOpenAnimation so Update_Animation stops polling, then disables the animator.
    /// </summary>
    public void StopAnimation()
    {
        int iCountMax = max_tier_fx;

        for (int i = 0; i < iCountMax; ++i)
        {
            SetActive(Components.FX_UI_Step1_Tier_01 + i, false);
        }

        LaunchOpenAnimation = false;
        animStep1.enabled = false;
    }

    /// <summary>
    /// Returns to page 1 and rebinds the stored items. SetEquipInfoData ignores the call only when
    /// both items are null.
    /// </summary>
    public void BackToMain()
    {
        SetStep(Step.Step_1);
        SetEquipInfoData(selectItem, equipItem);
    }

    Animator animStep1;
    bool LaunchOpenAnimation = false;
    /// <summary>
    /// Rebind resets the animator to its default pose so the intro replays from the start. The
    /// State parameter takes the item grade, for example grade 3 sets State to 3, and the animator
    /// uses it to pick that grade's sequence. Returns without effect when there is no animator or
    /// no selected item.
    /// </summary>
    void OpenAnimation()
    {
        if (null == animStep1 || null == selectItem)
            return;

        animStep1.Rebind();

        animStep1.SetInteger("State", selectItem._grade);
        animStep1.enabled = true;
        LaunchOpenAnimation = true;
    }
    #region FX_close
    private void OnClick_Return()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        // On pages 2 and 3 the close buttons go back to page 1; only on page 1 do they close the
        // popup.
        if (_curStep == Step.Step_2 || _curStep == Step.Step_3)
        {
            BackToMain();
        }
        else
        {
            Close();
        }
    }
    #endregion FX_close

    /// <summary>
    /// Builds an equip/unequip pair. For state 0, the selected item is the one to equip, and the
    /// first inventory item of the same type with state 1 becomes the one to unequip. Any other
    /// state puts the selected item in the unequip slot and leaves equip_id at 0.
    /// </summary>
    private void OnClick_Use()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_useItem", AudioManager.ePlayType.FORCE);

        Int64 equip_id = 0;
        Int64 unequip_id = 0;

        PROTOCOL.COMMON.EQUIPMENT_INFO prepare_equip = selectItem;

        if (prepare_equip._state == 0)
        {
            equip_id = prepare_equip._id;

            PROTOCOL.COMMON.EQUIPMENT_INFO equip_info = null;
            List<PROTOCOL.COMMON.EQUIPMENT_INFO> list_equip_info = Inventory.Instance.GetEquipments();
            // Stops at the first match, so only one same-type item with state 1 is ever
            // unequipped.
            for (int i = 0; i < list_equip_info.Count; ++i)
            {
                PROTOCOL.COMMON.EQUIPMENT_INFO info = list_equip_info[i];
                if (null == info)
                {
                    continue;
                }

                if (info._type != prepare_equip._type)
                {
                    continue;
                }

                if (info._state != 1)
                {
                    continue;
                }

                equip_info = info;
                break;
            }

            // When no such item exists, unequip_id stays 0 in the request.
            if (null != equip_info)
            {
                unequip_id = equip_info._id;
            }
        }
        else
        {
            unequip_id = prepare_equip._id;
        }

        FlatBuffers.NFlatBufferBuilder.SendBytes <PROTOCOL.FLATBUFFERS.GS_EQUIPMENT_SET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_EQUIPMENT_SET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_EQUIPMENT_SET_ACK, () =>
        {
            var req_pkt = PROTOCOL.FLATBUFFERS.GS_EQUIPMENT_SET_REQ.CreateGS_EQUIPMENT_SET_REQ(FlatBuffers.NFlatBufferBuilder.FBB
                , equip_id
                , unequip_id);

            return req_pkt;
        });

        // The popup closes right after the send, without waiting for the acknowledgement.
        Close();
    }

    /// <summary>
    /// Refuses for option-1 items, then for grade 6 and above, for example grade 6 is blocked and
    /// grade 5 passes, then for state 1. The grade branch opens the alarm form, while the state
    /// branch only fetches it and shows nothing if the fetch returns null.
    /// </summary>
    private void OnClick_Enhance()
    {
        if (null == selectItem)
            return;

        if (selectItem._option == 1)
            return;

        PROTOCOL.COMMON.EQUIPMENT_INFO prepare_equip = selectItem;

        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        if (prepare_equip._grade >= 6)
        {
            PopUpAlarmDlg alarm_dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            if (alarm_dlg != null) alarm_dlg.Set(ValtaNix.NTextManager.Instance.GetText("NOTIFY_ENCHANT_ERROR")
                , "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE);

            return;
        }
        else if (prepare_equip._state == 1)
        {
            PopUpAlarmDlg alarm_dlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
            if (alarm_dlg != null) alarm_dlg.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_WORKSHOP_FORBID_ENCHANT_USING_EQUIPMENT")
                , "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE);

            return;
        }

        // Requests reforge data for the item and turns the loading spinner on; this method does
        // not turn it off.
        this.Send_Reforge_Data_Get(prepare_equip._id);
        PublicUIMethod.ShowLoadingSpin(true);
    }

    private void Update()
    {
        // Called every frame; Update_Animation returns at once unless an intro was launched.
        Update_Animation();
    }

    void Update_Animation()
    {
        if (LaunchOpenAnimation == false)
            return;

        // Once layer 0 reaches the Base Layer state named End, the animator is disabled so the
        // last pose holds and polling stops.
        if( animStep1.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.End") )
        {
            animStep1.enabled = false;
            LaunchOpenAnimation = false;
        }
    }

    /// <summary>
    /// Option-1 items are ignored and state-1 items get an alarm. Any other item switches to the
    /// page 3 confirmation through SetDecomposition.
    /// </summary>
    private void OnClick_Disassemble()
    {
        if (null == selectItem)
            return;

        if (selectItem._option == 1)
            return;

        if (selectItem._state == 1)
        {
            PopUpAlarmDlg alarm_dlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
            if (alarm_dlg != null) alarm_dlg.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_WORKSHOP_FORBID_DISASSEMBLE_USING_EQUIPMENT")
                , "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE);

            return;
        }
        else
        {
            SetDecomposition();
        }
    }

    /// <summary>
    /// Items in state 3 send a step request whose count is the option slots with material kind
    /// above 0 and value -1. For example, kinds [4,0,7] with values [-1,0,12] give stepNum 1. Any
    /// other state sends the one-shot request.
    /// </summary>
    private void OnClick_DisassembleStart()
    {
        if( selectItem._state == 3 )
        {
            int stepNum = 0;
            int optValueNum = 0;

            // The option arrays must hold at least eEQUIP_OPTION_CONST_SUB entries, since every
            // slot up to that bound is indexed.
            for (int i = 0; i < (int)PROTOCOL.COMMON.eEQUIP_OPTION_CONST.eEQUIP_OPTION_CONST_SUB; ++i)
            {
                if (selectItem._optMaterialKind[i] > 0)
                {
                    ++optValueNum;

                    if( selectItem._optValue[i] == -1 )
                    {
                        ++stepNum;
                    }
                }
            }

            FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_EQUIPMENT_DISASSEMBLE_STEP_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_EQUIPMENT_DISASSEMBLE_STEP_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_EQUIPMENT_DISASSEMBLE_STEP_ACK, () =>
            {
                var req_pkt = PROTOCOL.FLATBUFFERS.GS_EQUIPMENT_DISASSEMBLE_STEP_REQ.CreateGS_EQUIPMENT_DISASSEMBLE_STEP_REQ(FlatBuffers.NFlatBufferBuilder.FBB
                    , selectItem._id
                    , stepNum
                    , 0
                    );

                return req_pkt;
            });
        }
        else
        {
            DisassembleStartFunc();
        }
    }

    /// <summary>
    /// Requests disassembly of the selected item in a single request, with 0 as the second field.
    /// </summary>
    private void DisassembleStartFunc()
    {
        FlatBuffers.NFlatBufferBuilder.SendBytes <PROTOCOL.FLATBUFFERS.GS_EQUIPMENT_DISASSEMBLE_ONESHOT_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_EQUIPMENT_DISASSEMBLE_ONESHOT_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_EQUIPMENT_DISASSEMBLE_ONESHOT_ACK, () =>
        {
            var req_pkt = PROTOCOL.FLATBUFFERS.GS_EQUIPMENT_DISASSEMBLE_ONESHOT_REQ.CreateGS_EQUIPMENT_DISASSEMBLE_ONESHOT_REQ(FlatBuffers.NFlatBufferBuilder.FBB
                , selectItem._id
                , 0
                );

            return req_pkt;
        });
    }

    /// <summary>
    /// Does nothing when the target is already current, so the intro is not stopped. Otherwise it
    /// stops animation, shows exactly one page, and records the new step.
    /// </summary>
    public void SetStep(Step setStep)
    {
        if (_curStep == setStep)
            return;

        StopAnimation();

        switch (setStep)
        {
            case Step.Step_1:
                {
                    SetActive(Components.Step1, true);
                    SetActive(Components.Step2, false);
                    SetActive(Components.Step3, false);
                }
                break;
            case Step.Step_2:
                {
                    SetActive(Components.Step1, false);
                    SetActive(Components.Step2, true);
                    SetActive(Components.Step3, false);
                }
                break;
            case Step.Step_3:
                {
                    SetActive(Components.Step1, false);
                    SetActive(Components.Step2, false);
                    SetActive(Components.Step3, true);
                }
                break;
            // Step_none changes no page visibility, but still becomes the current step below.
            default:
                break;
        }

        _curStep = setStep;
    }

    /// <summary>
    /// The reforge data reply is not handled here; this only sends the request for the given id.
    /// </summary>
    private void Send_Reforge_Data_Get(Int64 equipid)
    {
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_EQUIPMENT_REFORGE_DATA_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_EQUIPMENT_REFORGE_DATA_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_EQUIPMENT_REFORGE_DATA_GET_ACK, () =>
        {
            var req_pkt = PROTOCOL.FLATBUFFERS.GS_EQUIPMENT_REFORGE_DATA_GET_REQ.CreateGS_EQUIPMENT_REFORGE_DATA_GET_REQ(FlatBuffers.NFlatBufferBuilder.FBB
                , equipid);

            return req_pkt;
        });
    }

    /// <summary>
    /// Both fields are overwritten even when select is null, but the controls are refreshed only
    /// when select is present.
    /// </summary>
    public void SetEquipInfoData(PROTOCOL.COMMON.EQUIPMENT_INFO select, PROTOCOL.COMMON.EQUIPMENT_INFO equip = null)
    {
        if (select == null && equip == null)
            return;

        selectItem = select;
        equipItem = equip;

        if (select != null)
        {

            PublicUIMethod.UpdateEquipAppearance(GetControl<UISprite>(Components.Sprite_Item_1)
                , GetControl<UILabel>(Components.Label_ItemName_1)
                , select);

            // The tier name, text color and both grade sprites are all driven by the same grade
            // value.
            SetText(Components.Label_equip_tier_1, PublicUIMethod.GetEquipTierName(select._grade));
            SetTextColor(Components.Label_equip_tier_1, Datas.TierColorInfo.GetTextColor(select._grade));

            gradeSprite_1.color = Datas.TierColorInfo.GetColor(select._grade);
            gradeSpriteBack_1.color = Datas.TierColorInfo.GetColor(select._grade);

            // The button reads remove for state 1 and equip otherwise.
            if (select._state == 1)
            {
                SetText(Components.Label_Button_Use_1, ValtaNix.NTextManager.Instance.GetText("UI_COMMON_EQUIPMENT_REMOVE"));
            }
            else
            {
                SetText(Components.Label_Button_Use_1, ValtaNix.NTextManager.Instance.GetText("UI_COMMON_EQUIPMENT_EQUIP"));
            }

            UpdateBuffInfo(select, Components.Label_ContentsName11, Components.Label_ContentsNum11);

            // The second panel is shown or hidden here on every refresh, so a stale comparison
            // from an earlier item does not stay visible.
            if (equip != null)
            {
                SetActive(Components.EquipInfo_2, true);
                UpdateBuffInfo(equip, Components.Label_ContentsName12, Components.Label_ContentsNum12);
            }
            else
            {
                SetActive(Components.EquipInfo_2, false);
            }
        }
    }

    /// <summary>
    /// Switches to page 3 and fills its controls with the selected item's appearance, tier and
    /// options, using the same data as page 1.
    /// </summary>
    public void SetDecomposition()
    {
        if (null == selectItem)
            return;

        SetStep(Step.Step_3);

        PublicUIMethod.UpdateEquipAppearance(GetControl<UISprite>(Components.Sprite_Item_3)
            , GetControl<UILabel>(Components.Label_ItemName_3)
            , selectItem);

        SetText(Components.Label_equip_tier_3, PublicUIMethod.GetEquipTierName(selectItem._grade));
        SetTextColor(Components.Label_equip_tier_3, Datas.TierColorInfo.GetTextColor(selectItem._grade));

        gradeSprite_3.color = Datas.TierColorInfo.GetColor(selectItem._grade);
        gradeSpriteBack_3.color = Datas.TierColorInfo.GetColor(selectItem._grade);

        UpdateBuffInfo(selectItem, Components.Label_ContentsName31, Components.Label_ContentsNum31);

        SetText(Components.Label_Button_02, ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"));
        SetText(Components.Label_Button_03, ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
    }

    /// <summary>
    /// Writes one line per option into two parallel builders, descriptions into the first label and
    /// values into the second, so rows line up. The slots with kind above 0 are counted first, and
    /// only that many leading slots are then visited. For example, kinds [5,0,9] give optionNum 2:
    /// slot 0 is shown, slot 1 is skipped, and slot 2 is never reached.
    /// </summary>
    private void UpdateBuffInfo(PROTOCOL.COMMON.EQUIPMENT_INFO i_info, Components i_component0, Components i_component1)
    {
        _sbDesc.Length = 0;
        _sbValue.Length = 0;

        short optionNum = 0;
        for (int i = 0; i < (int)PROTOCOL.COMMON.eEQUIP_OPTION_CONST.eEQUIP_OPTION_CONST_SUB; ++i)
        {
            if (i_info._optMaterialKind[i] > 0)
            {
                ++optionNum;
            }
        }

        for (int i = 0; i < optionNum; ++i)
        {
            int kind = i_info._optMaterialKind[i];
            if (kind == 0)
            {
                continue;
            }

            Datas.CraftEquipmentMaterialInfoData craftInfo = Datas.CraftEquipmentMaterialInfo.Find(kind);

            // The buff entry depends on how many options the item has, so the same material can
            // read differently on items with different option counts.
            Datas.BuffInfoData buff = craftInfo.GetBuffInfo(optionNum);
            Datas.StatDefineData stat = Datas.StatDefine.Find(buff.GetStatKind(0));

            double fMakeMax = buff.MakeQuantity(i_info._grade, false);

            double fValue = 0.0f;
            string strUnit = string.Empty;
            if (buff.IsPercentage() == true)
            {
                // Percentages are stored in hundredths, for example 1250 becomes 12.5, with the
                // percent unit appended. Flat values use the raw option value and no unit.
                fValue = ((double)i_info._optPercentage[i] / 100.0f);
                strUnit = PublicUIMethod.GetPercentString();
            }
            else
            {
                fValue = i_info._optValue[i];
                strUnit = string.Empty;
            }

            // Converts the raw number into its displayed form using the stat's rule for the buff's
            // target type.
            fValue = stat.GetPrintedValue(fValue, buff.TargetType);

            Datas.CraftEquipmentMaterialInfoData data = Datas.CraftEquipmentMaterialInfo.Find(kind);
            if (data == null)
            {
                continue;
            }

            // Each option adds exactly one line to both builders, which keeps a description and
            // its value on the same row.
            _sbDesc.AppendLine(ValtaNix.NTextManager.Instance.GetText(data.BuffDesc));
            _sbValue.AppendLine(PublicUIMethod.GetBuffString(fValue, strUnit));
        }

        SetText(i_component0, _sbDesc.ToString());
        SetText(i_component1, _sbValue.ToString());

        UILabel control_label0 = GetControl<UILabel>(i_component0);
        UILabel control_label1 = GetControl<UILabel>(i_component1);

        if (null != control_label0)
        {
            // Re-evaluates anchors after the text change, so widgets anchored to these labels
            // follow their new size.
            control_label0.UpdateAnchors();
        }

        if (null != control_label1)
        {
            control_label1.UpdateAnchors();
        }

    }
}
