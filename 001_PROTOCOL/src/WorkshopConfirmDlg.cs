/*
 * Confirmation dialog for starting an equipment craft at building kind 23. Refresh_Info stores the
 * slot count, grade, equipment type and material lists, then fills the labels from the workshop,
 * item and craft-material tables. It enables the confirm button only when the player's silver
 * covers the cost taken from the IndustryDlg_new form. Click_Confirm stores the same values and
 * sends the craft request with them, so Refresh_Info must run before the button is pressed. Open
 * grays the confirm button, so Refresh_Info has to run after Open for the button to become usable.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ValtaNix;


public class WorkshopConfirmDlg : UIForm
{
    /// <summary>
    /// Names the child controls looked up by BindControl and GetControl; the six OptionList and
    /// OptionNum pairs are the per-slot rows.
    /// </summary>
    public enum Components
    {
        Back_Collider,

        Button_Confirm,
        Button_Cancel,
        Button_Exit,

        Label_Explain,
        Label_NeedSilver,
        Label_NeedItemCount,

        Label_OptionList1,
        Label_OptionList2,
        Label_OptionList3,
        Label_OptionList4,
        Label_OptionList5,
        Label_OptionList6,

        Label_OptionNum1,
        Label_OptionNum2,
        Label_OptionNum3,
        Label_OptionNum4,
        Label_OptionNum5,
        Label_OptionNum6,
    }

    /// <summary>
    /// Filled by Refresh_Info so that Click_Confirm can send them; the two lists are the caller's
    /// own list objects, held by reference.
    /// </summary>
    private Int32 slotCount = 0;
    private Int32 grade = 0;
    private Int32 equipType = 0;
    private List<Int32> arrMtrlKind = null;
    private List<Int32> arrMtrlCount = null;

    /// <summary>
    /// Fixed at six to match the six option rows; Refresh_Info indexes them up to slotCount, so
    /// slotCount must not exceed 6.
    /// </summary>
    UILabel[] _lblOptionText = new UILabel[6];
    UILabel[] _lblOptionNum = new UILabel[6];

    public WorkshopConfirmDlg()
        : base()
    {
    }

    /// <summary>
    /// Filled in order, so array index i maps to the row numbered i + 1.
    /// </summary>
    public override void Init()
    {
        base.Init();

        int n = 0;
        _lblOptionText[n++] = GetControl<UILabel>(Components.Label_OptionList1);
        _lblOptionText[n++] = GetControl<UILabel>(Components.Label_OptionList2);
        _lblOptionText[n++] = GetControl<UILabel>(Components.Label_OptionList3);
        _lblOptionText[n++] = GetControl<UILabel>(Components.Label_OptionList4);
        _lblOptionText[n++] = GetControl<UILabel>(Components.Label_OptionList5);
        _lblOptionText[n++] = GetControl<UILabel>(Components.Label_OptionList6);

        n = 0;
        _lblOptionNum[n++] = GetControl<UILabel>(Components.Label_OptionNum1);
        _lblOptionNum[n++] = GetControl<UILabel>(Components.Label_OptionNum2);
        _lblOptionNum[n++] = GetControl<UILabel>(Components.Label_OptionNum3);
        _lblOptionNum[n++] = GetControl<UILabel>(Components.Label_OptionNum4);
        _lblOptionNum[n++] = GetControl<UILabel>(Components.Label_OptionNum5);
        _lblOptionNum[n++] = GetControl<UILabel>(Components.Label_OptionNum6);
    }

    // Bind UI Controls, 버튼같은 UI 구성품들
    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    // Bind UI Events, 버튼 Event
    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_Confirm, Click_Confirm);
        BindEvent<UIButton>(Components.Button_Cancel, Click_Cancel);
        BindEvent<UIButton>(Components.Button_Exit, Click_Cancel);

        BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
    }

    /// <summary>
    /// The confirm button starts grayed; only Refresh_Info restores it, and only when the silver
    /// check passes.
    /// </summary>
    public override void Open()
    {
        base.Open();
        SetGray(GetGameObject(Components.Button_Confirm), true);
    }

    public override void Close()
    {
        base.Close();
    }

    /// <summary>
    /// slotCount arrives as Int16 and is widened into the Int32 field. An unknown slotCount and
    /// grade pair logs an error and returns before any label changes, leaving the previous contents
    /// and the gray button in place.
    /// </summary>
    public void Refresh_Info(Int16 slotCount, Int32 grade, Int32 equipType, List<Int32> arrMtrlKind, List<Int32> arrMtrlCount)
    {
        this.slotCount = slotCount;
        this.grade = grade;
        this.equipType = equipType;
        this.arrMtrlKind = arrMtrlKind;
        this.arrMtrlCount = arrMtrlCount;

        Datas.WorkshopInfoData workshopInfo = Datas.WorkshopInfo.Find(slotCount, grade);
        if (workshopInfo == null)
        {
            NDream.WDebug.FLogError("workshopInfo == null");
            return;
        }

        TerritoryBuildingController buildingController = TerritoryController.Instance.GetBuildingController_ByKind(23);

        Datas.BuildingInfoData buildingInfo = Datas.BuildingInfo.Find(23, buildingController.BuildingData.Level);

        // 품목 수
        GetControl<UILabel>(Components.Label_NeedItemCount).text = NTextManager.Instance.GetText("UI_WORKSHOP_REQUIRE_MATERIAL")
                                                                        + " : "
                                                                        + PublicUIMethod.ThousandSeparateString(PublicMethod.REVISE_REQUIRED(NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal(2010, workshopInfo.RequireMaterialCount, default(GameLogic.BuffEx.BuffCondition), null)))
                                                                        + NTextManager.Instance.GetText("MEASURE_COUNT");

        // The silver cost comes from the IndustryDlg_new form; when that form is not found, the
        // cost is taken as 0, which always passes the check below.
        IndustryDlg_new industyDlg_new = UIFormManager.Instance.GetUIForm<IndustryDlg_new>("IndustryDlg_new", "UI Root");
        Int64 needSilver = industyDlg_new != null ? industyDlg_new.needSilver : 0;

        // Equal silver is enough. Otherwise the button stays gray and the cost label turns red.
        if (needSilver <= NrTSingleton<User>.Instance.Silver)
        {
            SetNormal(GetGameObject(Components.Button_Confirm), true);
        }
        else
        {
            GetControl<UILabel>(Components.Label_NeedSilver).color = Color.red;
        }

        // 소지금
        GetControl<UILabel>(Components.Label_NeedSilver).text = PublicUIMethod.ThousandSeparateString(needSilver);

        // This assignment runs after the one above, so the label ends up showing the table's
        // RequireMaterialCount as it is.
        GetControl<UILabel>(Components.Label_NeedItemCount).text = NTextManager.Instance.GetText("UI_WORKSHOP_REQUIRE_MATERIAL")
                                                                        + " : "
                                                                        + PublicUIMethod.ThousandSeparateString(workshopInfo.RequireMaterialCount)
                                                                        + NTextManager.Instance.GetText("MEASURE_COUNT");

        string _explainFormat = string.Empty;

        // Types 1 to 6 pick the head, body, hand, foot, weapon and accessory names; any other
        // value leaves the explanation empty.
        switch (equipType)
        {
            case 1: _explainFormat = string.Format(NTextManager.Instance.GetText("UI_WORKSHOP_CONFIRM_STARTING_CRAFT_FORMAT"), NTextManager.Instance.GetText("UI_LORD_EQUIPMENT_HEAD")); break;
            case 2: _explainFormat = string.Format(NTextManager.Instance.GetText("UI_WORKSHOP_CONFIRM_STARTING_CRAFT_FORMAT"), NTextManager.Instance.GetText("UI_LORD_EQUIPMENT_BODY")); break;
            case 3: _explainFormat = string.Format(NTextManager.Instance.GetText("UI_WORKSHOP_CONFIRM_STARTING_CRAFT_FORMAT"), NTextManager.Instance.GetText("UI_LORD_EQUIPMENT_HAND")); break;
            case 4: _explainFormat = string.Format(NTextManager.Instance.GetText("UI_WORKSHOP_CONFIRM_STARTING_CRAFT_FORMAT"), NTextManager.Instance.GetText("UI_LORD_EQUIPMENT_FOOT")); break;
            case 5: _explainFormat = string.Format(NTextManager.Instance.GetText("UI_WORKSHOP_CONFIRM_STARTING_CRAFT_FORMAT"), NTextManager.Instance.GetText("UI_LORD_EQUIPMENT_WEAPON")); break;
            case 6: _explainFormat = string.Format(NTextManager.Instance.GetText("UI_WORKSHOP_CONFIRM_STARTING_CRAFT_FORMAT"), NTextManager.Instance.GetText("UI_LORD_EQUIPMENT_ACCESSORY")); break;
        }

        GetControl<UILabel>(Components.Label_Explain).text = _explainFormat;

        // 보너스 스탯들
        for (int i = 0; i < (Int32)slotCount; i++)
        {
            _lblOptionText[i].gameObject.SetActive(true);
            _lblOptionNum[i].gameObject.SetActive(true);

            Datas.ItemInfoData itemDataInfo = Datas.ItemInfo.Find(arrMtrlKind[i]);
            if (itemDataInfo == null)
            {
                NDream.WDebug.FLogError("itemDataInfo == null");
                return;
            }

            Datas.CraftEquipmentMaterialInfoData materialInfo = Datas.CraftEquipmentMaterialInfo.Find(itemDataInfo.Value1);
            if (materialInfo == null)
            {
                NDream.WDebug.FLogError("materialInfo == null");
                return;
            }

            double minBuffValue = 0;
            String unit = String.Empty;
            materialInfo.GetMinBuffValueAndUnit((int)slotCount, out minBuffValue, out unit);

            _lblOptionNum[i].text = string.Format("{0} ~ ?", minBuffValue + unit);
            // string.Format with no arguments still processes braces, so doubled braces in the
            // description text collapse to single ones.
            _lblOptionText[i].text = string.Format(NTextManager.Instance.GetText(materialInfo.BuffDesc), new object[0]);
        }

        // 나머지 부분 가리기
        for (int i = (Int32)slotCount; i < 6; i++)
        {
            _lblOptionText[i].gameObject.SetActive(false);
            _lblOptionNum[i].gameObject.SetActive(false);
        }
    }

    void Click_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    /// <summary>
    /// The selection is stored before the request check. The request reads material kinds 0 to 5,
    /// so arrMtrlKind must hold at least six entries whatever slotCount is.
    /// </summary>
    void Click_Confirm()
    {
        Territory.EquipStoredData.SetStoredMaterialData(slotCount, grade, equipType, arrMtrlKind, arrMtrlCount);

        // 확인 버튼
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);
        TerritoryBuildingController buildingController = TerritoryController.Instance.GetBuildingController_ByKind(23);
        // The request is sent only when this territory check returns true, and the dialog closes
        // in either case.
        if (NrTSingleton<Territory>.Instance.CheckAreadyRegistWorkAndErrorMessage(buildingController.BuildingData.idx))
        {
            NrTSingleton<Territory>.Instance.Send_GS_COMMAND_REQ_CRAFT_EQUIPMENT(buildingController.BuildingData.posIndex, equipType, slotCount, arrMtrlKind[0], arrMtrlKind[1]
                                                                    , arrMtrlKind[2], arrMtrlKind[3], arrMtrlKind[4], arrMtrlKind[5], false);
        }
        Close();
    }

    /// <summary>
    /// A click on the background collider closes the dialog in the same way as the Cancel and Exit
    /// buttons.
    /// </summary>
    void OnClick_EmptySpace()
    {
        Close();
    }

    void Click_Cancel()
    {
        Close();
    }
}
