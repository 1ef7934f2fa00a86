/*
 * Draws one squadron cell of the airport apron grid in one of two layouts, idle ("Able") or
 * selected, whose controls sit side by side in the enum so that adding 0 or 1 picks the layout.
 * SetGridData takes the row info from obj[1], resets the cell to idle and draws it through
 * SetInfo. Button clicks change the selection through the owning AirportApronDlg, which can refuse
 * a selection. Update refreshes the status badges (in use, repairing, on a carrier) every frame.
 */
using System.Collections.Generic;
using UnityEngine;
using ValtaNix;

public class GridItem_AirportApron : InfinityGridItem
{
    /// <summary>
    /// Each Able_ member is followed by its Selected_ twin, and the four amount sprites run 1 to 4
    /// within each group. Code adds 0 or 1, or a slot index, to an Able_ member to reach the
    /// matching control, so reordering members breaks that arithmetic.
    /// </summary>
    public enum Components
    {
        Shadow_Time = 0,
        Label_Time,
        Label_Time_No,
        Detail_Air_Able,
        Detail_Air_Selected,
        Able_Info_Label_Name,
        Selected_Info_Label_Name,
        Able_Air_Amount_1,
        Able_Air_Amount_2,
        Able_Air_Amount_3,
        Able_Air_Amount_4,
        Selected_Air_Amount_1,
        Selected_Air_Amount_2,
        Selected_Air_Amount_3,
        Selected_Air_Amount_4,
        Able_Info_Label_Durability_Number,
        Selected_Info_Label_Durability_Number,
        Able_Info_Durability_Gauge,
        Selected_Info_Durability_Gauge,
        Able_Info_Air_Gauge,
        Selected_Info_Air_Gauge,
        Able_Itembox_Label_Level,
        Selected_Itembox_Label_Level,
        Able_Itembox_Label_Grade,
        Selected_Itembox_Label_Grade,
        Able_Itembox_Unit,
        Selected_Itembox_Unit,
        Able_Itembox_Type,
        Selected_Itembox_Type,
        Contents_InUse,
        Contents_Label_InUse,
        Contents_Repair,
        Contents_Label_Repair,
        Contents_Label_Repair_Time,
    }

    /// <summary>
    /// Owning dialog, looked up by name once in BindEvents. It handles click callbacks and supplies
    /// the repair-time table.
    /// </summary>
    private AirportApronDlg m_AirportApronDlg;

    /// <summary>
    /// True while the selected layout is shown. SetGridData resets it to false, and SetClick or the
    /// ForceSet methods change it.
    /// </summary>
    private bool m_bSelected;

    private static Color32 _grayColor = new Color32(190, 190, 190, 255);

    private GridItem_AirportApronInfo info;
    /// <summary>
    /// Amount sprites for slots 0 to 3 of each layout. A control that is not found is left out, so
    /// a list may hold fewer than four, and SetInfo checks Count before indexing.
    /// </summary>
    private List<UISprite> m_AbleAircraftAmount = new List<UISprite>();
    private List<UISprite> m_SelectedAircraftAmount = new List<UISprite>();

    public GridItem_AirportApronInfo Info
    {
        get
        {
            return info;
        }
        set
        {
            info = value;
        }
    }

    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();
    }

    protected override void BindEvents()
    {
        base.BindEvents();
        // The dialog is only looked up when not yet cached, so binding again reuses the first
        // lookup.
        if (m_AirportApronDlg == null)
            m_AirportApronDlg = UIFormManager.Instance.FindUIForm<AirportApronDlg>("AirportApronDlg");

        BindEvent<UIButton>(Components.Detail_Air_Able, new EventDelegate.Callback(this.OnClick_BtnIdle));
        BindEvent<UIButton>(Components.Detail_Air_Selected, new EventDelegate.Callback(this.OnClick_BtnSelected));

        // Cleared first so that binding again does not append duplicate sprites.
        m_AbleAircraftAmount.Clear();
        m_SelectedAircraftAmount.Clear();

        for (int i = 0; i < 4; i++)
        {
            UISprite s = GetControl<UISprite>(Components.Able_Air_Amount_1 + i);
            if (s != null)
            {
                m_AbleAircraftAmount.Add(s);
            }

            s = GetControl<UISprite>(Components.Selected_Air_Amount_1 + i);
            if (s != null)
            {
                m_SelectedAircraftAmount.Add(s);
            }
        }
    }

    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        // obj[1] carries the row's info. A value of another type leaves info null, and Update then
        // does nothing.
        info = obj[1] as GridItem_AirportApronInfo;
        if (info == null)
            return;

        // A recycled item always starts in the idle layout, whatever state its previous row had.
        m_bSelected = false;
        SetInfo();
    }

    /// <summary>
    /// Runs every frame so the status badges, including the repair countdown, keep up with the
    /// squadron.
    /// </summary>
    void Update()
    {
        if (info == null)
            return;
        UpdateSquadronState();
    }

    /// <summary>
    /// Draws the layout chosen by m_bSelected. isSelected is 0 or 1 and is added to an Able_ member
    /// to reach its Selected_ twin.
    /// </summary>
    public void SetInfo()
    {
        int isSelected = 0;
        if (m_bSelected)
            isSelected = 1;

        if (null != Info.m_AircraftInfo)
        {
            SetActive(Components.Detail_Air_Able, m_bSelected == false);
            SetActive(Components.Detail_Air_Selected, m_bSelected);

            SetText(Components.Able_Info_Label_Name + isSelected, NTextManager.Instance.GetText(Info.m_AircraftInfo.Name));

            // Slots below the freight aircraft count turn orange and the rest turn black. For
            // example, a count of 2 colours slots 0 and 1 orange and slots 2 and 3 black. Only the
            // sprites of the shown layout are recoloured.
            for (int squadronCount = 0; squadronCount < 4; ++squadronCount)
            {
                if (0 < info.m_Squadron.GetFreightAircraftCount() && squadronCount < info.m_Squadron.GetFreightAircraftCount())
                {
                    if (isSelected == 1)
                    {
                        if (m_SelectedAircraftAmount.Count > squadronCount)
                            m_SelectedAircraftAmount[squadronCount].color = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.BG_ORANGE);
                    }
                    else
                    {
                        if (m_AbleAircraftAmount.Count > squadronCount)
                            m_AbleAircraftAmount[squadronCount].color = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.BG_ORANGE);
                    }
                }
                else
                {
                    if (isSelected == 1)
                    {
                        if (m_SelectedAircraftAmount.Count > squadronCount)
                            m_SelectedAircraftAmount[squadronCount].color = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.BG_BLACK);
                    }
                    else
                    {
                        if (m_AbleAircraftAmount.Count > squadronCount)
                            m_AbleAircraftAmount[squadronCount].color = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.BG_BLACK);
                    }
                }
            }

            // The label shows current over maximum durability, while the bar below is driven by
            // m_iHPRate.
            SetText(Components.Able_Info_Label_Durability_Number + isSelected, string.Format("{0} / {1}", Info.m_Squadron.GetCurDurablilty(), Info.m_Squadron.GetMaxDurability()));
            UIProgressBar durability = GetControl<UIProgressBar>(Components.Able_Info_Durability_Gauge + isSelected);
            if (durability != null)
            {
                // m_iHPRate is scaled by 0.0001, so 5000 fills half the bar and 10000 fills it. At
                // 0.1 or less (a rate of 1000 or lower) the air gauge turns red, otherwise blue.
                durability.value = (Info.m_Squadron.m_iHPRate * 0.0001f);
                if (durability.value > 0.1f)
                {
                    SetSpriteColor(Components.Able_Info_Air_Gauge + isSelected, Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.GUAGE_BLUE), false);
                }
                else
                {
                    SetSpriteColor(Components.Able_Info_Air_Gauge + isSelected, Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.GUAGE_RED), false);
                }
            }

            SetText(Components.Able_Itembox_Label_Level + isSelected, string.Format(NTextManager.Instance.GetText("UI_COMMON_LEVEL_FORMAT"), Info.m_Squadron.m_sSquadronLevel));
            SetText(Components.Able_Itembox_Label_Grade + isSelected, PublicUIMethod.GetSquadronGradeStringKey(Info.m_AircraftInfo.Grade));
            SetTextColor(Components.Able_Itembox_Label_Grade + isSelected, PublicUIMethod.GetColorAircraftGrade(Info.m_AircraftInfo.Grade));

            SetSprite(Components.Able_Itembox_Unit + isSelected, Info.m_AircraftInfo.Icon, false);
            int crowdKind = Datas.CrowdControlInfo.Find(Info.m_Squadron.m_CrowdIndex).Kind;

            // Only a positive kind sets the type icon; otherwise the sprite is left as it was.
            if (0 < crowdKind)
            {
                SetSprite(Components.Able_Itembox_Type + isSelected, Datas.CrowdControlUiInfo.Find(crowdKind).Icon, false);
            }
        }
        else
        {
            // With no aircraft info, the detail root of the current layout is hidden.
            SetActive(Components.Detail_Air_Able + isSelected, false);
        }

        // Badges are also refreshed here so a click redraws them at once instead of on the next
        // frame.
        UpdateSquadronState();
    }

    Color GetColor(string strColor)
    {
        Color result = Color.white;
        ColorUtility.TryParseHtmlString(strColor, out result);
        return result;
    }

    public void OnClick_BtnIdle()
    {
        SetClick(true);
    }

    public void OnClick_BtnSelected()
    {
        SetClick(false);
    }

    /// <summary>
    /// isIdle is true when the idle button was pressed, meaning the item asks to become selected.
    /// The dialog may refuse by returning false from OnClick_GridIdle, and the flag is then turned
    /// back. Deselecting always informs the dialog, and the item is redrawn either way.
    /// </summary>
    private void SetClick(bool isIdle)
    {
        m_bSelected = isIdle;

        if (m_bSelected)
        {
            if (!m_AirportApronDlg.OnClick_GridIdle(Info.m_Squadron))
            {
                m_bSelected = !m_bSelected;
            }
        }
        else
        {
            m_AirportApronDlg.OnClick_GridSelected(Info.m_Squadron);
        }
        SetInfo();
    }

    /// <summary>
    /// Unlike SetClick, these set the layout without calling back into the dialog.
    /// </summary>
    public void ForceSetButtonIdle()
    {
        m_bSelected = false;
        SetInfo();
    }

    public void ForceSetButtonSelected()
    {
        m_bSelected = true;
        SetInfo();
    }

    /// <summary>
    /// Badges are chosen by priority: assigned to a ship group, then repairing, then attached to a
    /// carrier while the dialog is in LOAD mode. When none applies, both badges keep whatever state
    /// they had.
    /// </summary>
    void UpdateSquadronState()
    {
        if (Info.m_Squadron.m_lShipGroupID > 0)
        {
            SetActive(Components.Contents_Repair, false);
            SetActive(Components.Contents_InUse, true);
            SetText(Components.Contents_Label_InUse, NTextManager.Instance.GetText("UI_AIRDEFENSE_AIRCRAFT_BUTTON_STAT_OFFENSE"));
        }
        else if (Info.m_Squadron.m_Status == (long)Squadron.eSquadronStateType.eTypeRepairing)
        {
            SetActive(Components.Contents_InUse, false);

            SetActive(Components.Contents_Repair, true);
            SetText(Components.Contents_Label_Repair, NTextManager.Instance.GetText("UI_AIRDEFENSE_AIRCRAFT_BUTTON_STAT_REPAIR"));
            // The completion time comes from the dialog's work table keyed by squadron ID, so a
            // repairing squadron needs an entry there.
            SetText(Components.Contents_Label_Repair_Time, PublicMethod.leftGameTimeToUTCString(m_AirportApronDlg.m_DicSquadronWork[Info.m_Squadron.m_lSquadronID].COMPLETETIME));
        }
        else if (m_AirportApronDlg.CurDefenseType() == DEFINE.GameDefine.eSQUADRON_DEFENSE_TYPE.LOAD && Info.m_Squadron.m_lCarrierID > 0)
        {
            SetActive(Components.Contents_Repair, false);
            SetActive(Components.Contents_InUse, true);
            SetText(Components.Contents_Label_InUse, NTextManager.Instance.GetText("UI_AIRDEFENSE_AIRCRAFT_BUTTON_STAT_CARRIER"));
        }
    }
}
