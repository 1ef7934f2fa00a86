/*
 * Renders one bunker slot of the UnderBunkerDlg dialog as a grid cell, in one of three states:
 * locked, empty, or holding a unit. An occupied slot shows a ship or a squadron, depending on the
 * dialog's current tab. Slot data arrives through SetGridData(object[]), and SetGridData() then
 * picks the visible panels and fills icons, status labels and a durability gauge. Selection lives
 * in the parent dialog's m_iBunkerSelectedSlotIndex and m_BunkerSelecteUnitID, not in the cell:
 * ClickSelect sets them and DeselectedGridItem resets both to -1. A selected cell opens a child
 * menu whose buttons lead to a detail popup or to placing the unit into a territory slot through
 * the dialog.
 */
using DEFINE;
using Datas;
using ValtaNix;
using Recycler;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// Every handler reads the slot type from GetInfo and the active tab from parentDlg. Most branches
/// therefore need both SetGridData and BindEvents to have run first.
/// </summary>
public class GridItem_BunkerUnit : InfinityGridItem
{
    /// <summary>
    /// Each member is the key passed to SetActive, SetText, SetSprite, GetControl and BindEvent to
    /// address one child control of the cell.
    /// </summary>
    public enum Components
    {
        Unit_Slot_info = 0,
        Empty_Unit_Slot,
        Lock_Unit_Slot,
        Btn_Unit_Slot_Idle,
        Btn_Unit_Selected,
        Btn_Empty_Unit_Slot_Idle,
        Btn_Lock_Unit_Slot_Idle,
        Unit_Slot_Sprite,
        Label_unitStatus,
        Label_unitStatus_Dead,
        Ship,
        Label_TierShip,
        Sprite_KindShip,
        Label_HpShip,
        Ship_Bunker_Gauge,
        Ship_Sprite_Gauge,
        Squadron,
        Sprite_Bunker_KindSquadron,
        Label_Bunker_Squadron_Grade,
        Label_Bunker_Squadron_Level,
        Squadron_Bunker_Gauge,
        Squadron_Sprite_Gauge,
        Sprite_unitStatus_bg_2,
        Grid_ChildButton,
        Btn_Detail,
        Label_Menu_1,
        Sprite_ItemImage_1,
        Btn_Equip,
        Label_Menu_2,
        Sprite_ItemImage_2,

        bunker_unlock_Label,
        Label_Debug_Bottom
    }

    /// <summary>
    /// Resolved once in BindEvents by form name under "UI Root". It supplies CurTab, both selection
    /// indices, the selected unit ID and the list refresh calls used throughout.
    /// </summary>
    private UnderBunkerDlg parentDlg;
    /// <summary>
    /// Slot data taken from element 1 of the grid data array. It is downcast to
    /// GridItem_BunkerUnitInfo_Ship or GridItem_BunkerUnitInfo_Squadron according to the dialog's
    /// current tab.
    /// </summary>
    private GridItem_BunkerUnitInfo _rootInfo;

    /// <summary>
    /// The effect instance acquired by CoAttacthBtnEffect. While it is non-null that coroutine
    /// exits early, so a cell gets at most one such effect.
    /// </summary>
    protected GameObject _effect;

    private Color32 _grayColor = new Color32(190, 190, 190, 255);
    private StringBuilder _alarm = new StringBuilder();

    /// <summary>
    /// Read-only access to _rootInfo, used by the handlers and available to the dialog for
    /// inspecting the cell.
    /// </summary>
    public GridItem_BunkerUnitInfo GetInfo
    {
        get { return _rootInfo; }
    }

    /// <summary>
    /// The base class binds its own controls first, then every Components member is bound so the
    /// later lookups by enum value resolve.
    /// </summary>
    public override void BindControls()
    {
        base.BindControls();

        BindControl<Components>();
    }

    /// <summary>
    /// The parent dialog is looked up only while parentDlg is still null, so repeated binding keeps
    /// the first dialog found. Only the four slot-state buttons are wired here; the child menu
    /// buttons are bound later, in ShowChildButton.
    /// </summary>
    protected override void BindEvents()
    {
        base.BindEvents();

        if (parentDlg == null)
        {
            parentDlg = UIFormManager.Instance.GetUIForm<UnderBunkerDlg>("UnderBunkerDlg", "UI Root");
        }

        BindEvent<UIButton>(Components.Btn_Unit_Slot_Idle, ClickSelect);
        BindEvent<UIButton>(Components.Btn_Unit_Selected, ClickChange);
        BindEvent<UIButton>(Components.Btn_Empty_Unit_Slot_Idle, ClickEmpty);
        BindEvent<UIButton>(Components.Btn_Lock_Unit_Slot_Idle, ClickLock);
    }

    #region GridItem
    /// <summary>
    /// Expects at least two elements, with the slot info at index 1. If that element is not a
    /// GridItem_BunkerUnitInfo, the cast yields null and the method returns before any control is
    /// touched, so the previous visuals stay on screen.
    /// </summary>
    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        _rootInfo = obj[1] as GridItem_BunkerUnitInfo;

        if (_rootInfo == null)
        {
            return;
        }

        SetGridData();
    }

    /// <summary>
    /// Hides the child menu and the debug label on every refresh, so a cell never keeps an open
    /// menu from earlier data. It then enables exactly one of the lock, empty or info panels. A
    /// type outside the three cases changes nothing else.
    /// </summary>
    public void SetGridData()
    {
        SetActive(Components.Grid_ChildButton, false);
        SetActive(Components.Label_Debug_Bottom, false);

        switch (GetInfo.m_Type)
        {
            case GridItem_BunkerUnitInfo.GridItem_Type.eTypeLock:
                {
                    SetActive(Components.Unit_Slot_info, false);
                    SetActive(Components.Empty_Unit_Slot, false);
                    SetActive(Components.Lock_Unit_Slot, true);
                    // The localized template receives m_UnlockLev as its first format argument.
                    SetText(Components.bunker_unlock_Label, string.Format(NTextManager.Instance.GetText("UI_BUNKER_SLOT_OPEN_CONDITION"), _rootInfo.m_UnlockLev));
                    break;
                }
            case GridItem_BunkerUnitInfo.GridItem_Type.eTypeEmpty:
                {
                    SetActive(Components.Lock_Unit_Slot, false);
                    SetActive(Components.Unit_Slot_info, false);
                    SetActive(Components.Empty_Unit_Slot, true);
                    break;
                }
            case GridItem_BunkerUnitInfo.GridItem_Type.eTypeOpen:
                {
                    SetActive(Components.Unit_Slot_info, true);
                    // The selected-state button starts hidden. UpdateItemSlot(false) at the end of
                    // the ship and squadron fillers then settles the idle and selected buttons.
                    SetActive(Components.Btn_Unit_Selected, false);
                    SetActive(Components.Empty_Unit_Slot, false);
                    SetActive(Components.Lock_Unit_Slot, false);

                    // Only the ship and squadron tabs are handled. Any other tab value leaves both
                    // unit panels as they were.
                    switch (parentDlg.CurTab)
                    {
                        case UnderBunkerDlg.eTab_TYPE.eTAB_SHIP:
                            {
                                SetActive(Components.Ship, true);
                                SetActive(Components.Squadron, false);

                                SetGridItemShip();
                            }
                            break;
                        case UnderBunkerDlg.eTab_TYPE.eTAB_SQUADRON:
                            {
                                SetActive(Components.Ship, false);
                                SetActive(Components.Squadron, true);

                                SetGridItemSquadron();
                            }
                            break;
                    }
                    break;
                }
            default:
                {
                    break;
                }
        }
    }

    /// <summary>
    /// Fills the ship panel: icon, a single status text, class icon, tier and durability gauge. A
    /// null ship returns before anything is set, leaving the earlier contents of the reused
    /// controls.
    /// </summary>
    private void SetGridItemShip()
    {
        GridItem_BunkerUnitInfo_Ship unitInfo = GetInfo as GridItem_BunkerUnitInfo_Ship;
        Ship ship = unitInfo.m_Ship;
        if (ship == null)
        {
            return;
        }

        ShipInfoData shipInfo = ShipInfo.Find(ship.ShipKind);
        if (shipInfo != null)
        {
            SetSprite(Components.Unit_Slot_Sprite, shipInfo.Icon);
            // For an unavailable ship, fleet membership wins over carrier assignment. A ship with
            // both IDs positive shows the in-fight text, and the background sprite appears only
            // when one of the two texts was chosen.
            if (ship.IsShipAvailable() == false)
            {
                SetActive(Components.Label_unitStatus, true);

                string str = string.Empty;
                if (ship.ShipGroupID > 0)
                {
                    str = NTextManager.Instance.GetText("UI_AIRCRAFT_SQUADRON_BUTTON_STATUS_INFIGHT");
                }
                else if (ship.CarrierID > 0)
                {
                    str = NTextManager.Instance.GetText("UI_AIRCRAFT_SQUADRON_BUTTON_STATUS_ONCARRIER");
                }
                if (string.IsNullOrEmpty(str) == false)
                {
                    SetActive(Components.Sprite_unitStatus_bg_2, true);
                    SetText(Components.Label_unitStatus, str);
                }
            }
            else
            {
                SetActive(Components.Label_unitStatus, false);
                SetActive(Components.Label_unitStatus_Dead, false);

                // For an available ship, only the first matching status is shown, in this order:
                // repairing, broken, upgrading. A repairing ship with durability 1 shows the
                // repair text, not the broken one. Broken uses the separate dead label, and the
                // status background is hidden in all of these cases.
                if (ship.IsShipRepairing)
                {
                    SetActive(Components.Label_unitStatus, true);
                    string str = NTextManager.Instance.GetText("UI_BUILDING_MENU_HOSPITAL_NOW_CURE");
                    SetText(Components.Label_unitStatus, str);
                }
                else if (1 >= ship.ShipDuability)
                {
                    SetActive(Components.Label_unitStatus_Dead, true);
                    string str = NTextManager.Instance.GetText("CONDITION_SHIP_PERFECT_BROKEN");
                    SetText(Components.Label_unitStatus_Dead, str);
                }
                else if (ship.IsShipUpgrading())
                {
                    SetActive(Components.Label_unitStatus, true);
                    string str = NTextManager.Instance.GetText("UI_BUNKER_SHIP_UPGRADE");
                    SetText(Components.Label_unitStatus, str);
                }

                SetActive(Components.Sprite_unitStatus_bg_2, false);
            }
        }

        // Class icon and tier are set even when ShipInfo.Find returned null; only the unit icon
        // and status texts depend on that lookup.
        GameDefine.eSHIP_CLASS_TYPE type = ship.GetClass();
        SetSprite(Components.Sprite_KindShip, PublicUIMethod.GetShipTypeString(type));
        SetText(Components.Label_TierShip, PublicUIMethod.GetTierString(ship.ShipKind).ToString());

        // The gauge fill is current over maximum durability, clamped to 0..1. For example, 450 of
        // 1000 gives 0.45, and 1200 of 1000 is cut to 1.
        float curDurability = ship.ShipDuability;
        float maxDurablity = ship.m_maxDurability;
        float r = curDurability / maxDurablity;
        if (r > 1.0f)
        {
            r = 1.0f;
        }
        else if (r <= 0.0f)
        {
            r = 0.0f;
        }

        UIProgressBar gauge = GetControl<UIProgressBar>(Components.Ship_Bunker_Gauge);
        gauge.value = r;
        UISprite spriteGauge = GetControl<UISprite>(Components.Ship_Sprite_Gauge);

        // The colour is chosen from the value just assigned, and the test is strictly greater than
        // 0.1. So 0.45 is green, while both 0.1 and 0.08 (80 of 1000) are red.
        if (gauge.value > 0.1f)
        {
            spriteGauge.color = CommonUiColorInfo.Find(COLOR_INDEX.COLOR_GREEN);
        }
        else
        {
            spriteGauge.color = CommonUiColorInfo.Find(COLOR_INDEX.COLOR_RED);
        }

        // Puts the cell into its unselected button state after every data refresh.
        UpdateItemSlot(false);
    }

    /// <summary>
    /// Fills the squadron panel the same way as the ship panel, but aircraft data is looked up by
    /// both aircraft kind and squadron level. The available branch checks only repairing and
    /// broken; there is no upgrade status.
    /// </summary>
    private void SetGridItemSquadron()
    {
        GridItem_BunkerUnitInfo_Squadron unitInfo = GetInfo as GridItem_BunkerUnitInfo_Squadron;
        Squadron squadron = unitInfo.m_Squadron;
        if (squadron == null)
        {
            return;
        }

        AircraftInfoData aircraftInfo = AircraftInfo.Find(squadron.m_iAircraftKind, squadron.m_sSquadronLevel);
        if (aircraftInfo != null)
        {
            // The icon name pads the aircraft kind to three digits, so kind 7 gives "Aircraft_007"
            // and kind 42 gives "Aircraft_042".
            string iconName = "Aircraft_" + aircraftInfo.Kind.ToString("d3");
            SetSprite(Components.Unit_Slot_Sprite, string.Format(iconName));

            // Fleet membership again takes precedence over carrier assignment when choosing the
            // unavailable-status text.
            if (squadron.IsSquadronAvailable() == false)
            {
                SetActive(Components.Label_unitStatus, true);

                string str = string.Empty;
                if (squadron.m_lShipGroupID > 0)
                {
                    str = NTextManager.Instance.GetText("UI_AIRCRAFT_SQUADRON_BUTTON_STATUS_INFIGHT");
                }
                else if (squadron.m_lCarrierID > 0)
                {
                    str = NTextManager.Instance.GetText("UI_AIRCRAFT_SQUADRON_BUTTON_STATUS_ONCARRIER");
                }
                if (string.IsNullOrEmpty(str) == false)
                {
                    SetActive(Components.Sprite_unitStatus_bg_2, true);
                    SetText(Components.Label_unitStatus, str);
                }
            }
            else
            {
                SetActive(Components.Label_unitStatus, false);
                SetActive(Components.Label_unitStatus_Dead, false);

                if (squadron.IsSquadronRepairing())
                {
                    SetActive(Components.Label_unitStatus, true);
                    string str = NTextManager.Instance.GetText("UI_BUILDING_MENU_HOSPITAL_NOW_CURE");
                    SetText(Components.Label_unitStatus, str);
                }
                else if (1 >= squadron.GetCurDurablilty())
                {
                    SetActive(Components.Label_unitStatus_Dead, true);
                    string str = NTextManager.Instance.GetText("CONDITION_SHIP_PERFECT_BROKEN");
                    SetText(Components.Label_unitStatus_Dead, str);
                }

                SetActive(Components.Sprite_unitStatus_bg_2, false);
            }

            // The crowd-control entry is looked up by the squadron's index. The kind icon is set
            // only for a positive kind; otherwise the sprite keeps whatever it showed before.
            int crowdControlType = Datas.CrowdControlInfo.Find(squadron.m_CrowdIndex).Kind;
            if (crowdControlType > 0)
            {
                SetSprite(Components.Sprite_Bunker_KindSquadron, CrowdControlUiInfo.Find(crowdControlType).Icon);
            }

            string levelStr = string.Empty;
            Color color = new Color(1f, 1f, 1f);
            if (GetInfo.m_bMaxLevel == true)
            {
                // The localized level template receives the squadron level as its first format
                // argument.
                levelStr = string.Format(NTextManager.Instance.GetText("UI_AIRCRAFT_INFO_LEVEL"), squadron.m_sSquadronLevel);
                color = new Color(1f, 0.84f, 0f);
            }
            else
            {
                levelStr = string.Format(NTextManager.Instance.GetText("UI_AIRCRAFT_INFO_LEVEL"), squadron.m_sSquadronLevel);
            }

            SetText(Components.Label_Bunker_Squadron_Level, levelStr);

            // Grade text and grade colour both come from the aircraft data row found above.
            SetText(Components.Label_Bunker_Squadron_Grade, PublicUIMethod.GetSquadronGradeStringKey(aircraftInfo.Grade));
            SetTextColor(Components.Label_Bunker_Squadron_Grade, PublicUIMethod.GetColor(aircraftInfo.GradeColor));
        }

        // Same clamped ratio and 0.1 colour threshold as the ship gauge, using the squadron's own
        // durability getters. This part runs even when AircraftInfo.Find returned null.
        float curDurability = squadron.GetCurDurablilty();
        float maxDurablity = squadron.GetMaxDurability();
        float r = curDurability / maxDurablity;
        if (r > 1.0f)
        {
            r = 1.0f;
        }
        else if (r <= 0.0f)
        {
            r = 0.0f;
        }

        UIProgressBar gauge = GetControl<UIProgressBar>(Components.Squadron_Bunker_Gauge);
        gauge.value = r;
        UISprite spriteGauge = GetControl<UISprite>(Components.Squadron_Sprite_Gauge);

        if (gauge.value > 0.1f)
        {
            spriteGauge.color = CommonUiColorInfo.Find(COLOR_INDEX.COLOR_GREEN);
        }
        else
        {
            spriteGauge.color = CommonUiColorInfo.Find(COLOR_INDEX.COLOR_RED);
        }

        UpdateItemSlot(false);
    }
    #endregion

    #region Click Button
    /// <summary>
    /// Handles the lock button and ignores clicks unless the slot is locked. When the alarm dialog
    /// is found, it shows the unlock level and returns. The selection clearing and list refreshes
    /// below therefore run only when that dialog lookup fails.
    /// </summary>
    public void ClickLock(GameObject sender)
    {
        if (GetInfo.m_Type != GridItem_BunkerUnitInfo.GridItem_Type.eTypeLock)
        {
            return;
        }

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

        var alarm = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
        if (alarm)
        {
            string str = string.Format(NTextManager.Instance.GetText("UI_BUNKER_SLOT_OPEN_CONDITION_DESC"), _rootInfo.m_UnlockLev);
            if (str != string.Empty)
            {
                alarm.Set(str, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            }
            return;
        }

        ClearSelectSlot();

        parentDlg.UpdateTerritorySlot(false);
        parentDlg.UpdateBunkerSlot(false);
    }

    /// <summary>
    /// Handles the empty-slot button. It drops any bunker and territory selection, then refreshes
    /// both lists so their highlights match.
    /// </summary>
    public void ClickEmpty(GameObject sender)
    {
        if (GetInfo.m_Type != GridItem_BunkerUnitInfo.GridItem_Type.eTypeEmpty)
        {
            return;
        }

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

        ClearSelectSlot();

        parentDlg.UpdateBunkerSlot(false);
        parentDlg.UpdateTerritorySlot(false);
    }

    /// <summary>
    /// Handles the selected-state button by requesting that the unit in this bunker slot be swapped
    /// with the selected territory slot. The click sound plays before the type check, unlike the
    /// lock and empty handlers.
    /// </summary>
    public void ClickChange(GameObject sender)
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

        if (GetInfo.m_Type != GridItem_BunkerUnitInfo.GridItem_Type.eTypeOpen)
        {
            return;
        }

        // Returns the cell to its idle button state before the request is decided.
        UpdateItemSlot(false);

        // A territory slot must already be selected; a negative index means none is, and nothing
        // is sent.
        if (0 > parentDlg.m_iTerritorySelectedSlotIndex)
        {
            return;
        }

        // Change type 1 marks a ship and 2 a squadron. An unavailable unit aborts here, so only
        // units that pass the availability check are sent to req_UnitChange.
        sbyte changeType = -1;
        long unitID = -1;

        switch (parentDlg.CurTab)
        {
            case UnderBunkerDlg.eTab_TYPE.eTAB_SHIP:
                {
                    GridItem_BunkerUnitInfo_Ship unitInfo = GetInfo as GridItem_BunkerUnitInfo_Ship;
                    Ship ship = unitInfo.m_Ship;
                    if (ship.IsShipAvailable() == false)
                    {
                        return;
                    }

                    changeType = 1;
                    unitID = ship.ShipUID;
                }
                break;
            case UnderBunkerDlg.eTab_TYPE.eTAB_SQUADRON:
                {
                    GridItem_BunkerUnitInfo_Squadron unitInfo = GetInfo as GridItem_BunkerUnitInfo_Squadron;
                    Squadron squadron = unitInfo.m_Squadron;
                    if (squadron.IsSquadronAvailable() == false)
                    {
                        return;
                    }

                    changeType = 2;
                    unitID = squadron.m_lSquadronID;
                }
                break;
        }

        parentDlg.req_UnitChange(UnderBunkerDlg.eCHANGE_TYPE.eCHNAGE_TERRITORY_TO_BUNKER, changeType, unitID);
    }

    /// <summary>
    /// Toggles selection. Clicking the cell that is already selected deselects it. Clicking any
    /// other open cell clears the old bunker and territory selection, records this slot, and opens
    /// the child menu.
    /// </summary>
    public void ClickSelect(GameObject sender)
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

        if (GetInfo.m_Type != GridItem_BunkerUnitInfo.GridItem_Type.eTypeOpen)
        {
            return;
        }

        if (parentDlg.m_iBunkerSelectedSlotIndex == GetInfo.m_ItemIndex)
        {
            DeselectedGridItem();
        }
        else
        {
            ClearSelectSlot();

            parentDlg.m_iBunkerSelectedSlotIndex = GetInfo.m_ItemIndex;
            // Starts as true, so a null unit or an unhandled tab still reaches ShowChildButton.
            // The unit ID is recorded in the dialog only when the unit is available.
            bool isAvailable = true;

            switch (parentDlg.CurTab)
            {
                case UnderBunkerDlg.eTab_TYPE.eTAB_SHIP:
                    {
                        GridItem_BunkerUnitInfo_Ship unitInfo = GetInfo as GridItem_BunkerUnitInfo_Ship;
                        Ship ship = unitInfo.m_Ship;
                        if (ship != null)
                        {
                            isAvailable = ship.IsShipAvailable();
                            if (true == isAvailable)
                            {
                                parentDlg.m_BunkerSelecteUnitID = ship.ShipUID;
                            }
                        }
                    }
                    break;
                case UnderBunkerDlg.eTab_TYPE.eTAB_SQUADRON:
                    {
                        GridItem_BunkerUnitInfo_Squadron unitInfo = GetInfo as GridItem_BunkerUnitInfo_Squadron;
                        Squadron squadron = unitInfo.m_Squadron;
                        if (squadron != null)
                        {
                            isAvailable = squadron.IsSquadronAvailable();
                            if (true == isAvailable)
                            {
                                parentDlg.m_BunkerSelecteUnitID = squadron.m_lSquadronID;
                            }
                        }
                    }
                    break;
            }

            // For an unavailable unit, an alarm is shown and both lists are refreshed. The slot
            // index set above stays recorded, but no unit ID is stored for it.
            if (false == isAvailable)
            {
                var alarm = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
                if (alarm)
                {
                    alarm.Set(string.Format(NTextManager.Instance.GetText("UI_BUNKER_UNIT_CHANGE_FAIL")), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                }

                parentDlg.UpdateBunkerSlot(false);
                parentDlg.UpdateTerritorySlot(false);
                return;
            }

            ShowChildButton();
        }

        // The territory list is refreshed after both the select and the deselect branch.
        parentDlg.UpdateTerritorySlot(false);
    }

    /// <summary>
    /// Asks the dialog for the cell at the recorded selection index, which may be this cell or
    /// another one, and deselects it. Territory selection is then dropped as well. The null check
    /// covers the case where the dialog returns no cell for that index.
    /// </summary>
    public void ClearSelectSlot()
    {
        GridItem_BunkerUnit selectSlot = parentDlg.GetBunkerGridItem(parentDlg.m_iBunkerSelectedSlotIndex);
        if (selectSlot != null)
        {
            selectSlot.DeselectedGridItem();
        }

        parentDlg.DeselectedTerritoryGridItem();
    }

    /// <summary>
    /// Only open cells respond. This restores the idle button, hides the selected button and the
    /// menu, resets both dialog selection fields to -1, and releases the dialog's focus marker for
    /// this slot index.
    /// </summary>
    public void DeselectedGridItem()
    {
        if (GetInfo.m_Type != GridItem_BunkerUnitInfo.GridItem_Type.eTypeOpen)
        {
            return;
        }

        SetActive(Components.Btn_Unit_Selected, false);
        SetActive(Components.Grid_ChildButton, false);
        SetActive(Components.Btn_Unit_Slot_Idle, true);

        parentDlg.m_iBunkerSelectedSlotIndex = -1;
        parentDlg.m_BunkerSelecteUnitID = -1;

        parentDlg.ReleaseBunkerTargetFocus(GetInfo.m_ItemIndex);
    }

    /// <summary>
    /// Builds the two-entry child menu. Detail is always enabled. Place starts greyed and is
    /// enabled, bound to the tab's equip handler and given a focus marker only when the unit exists
    /// and is available. Non-open slots just hide the menu.
    /// </summary>
    public void ShowChildButton()
    {
        switch (GetInfo.m_Type)
        {
            case GridItem_BunkerUnitInfo.GridItem_Type.eTypeOpen:
                {
                    SetActive(Components.Grid_ChildButton, true);

                    SetActive(Components.Btn_Detail, true);
                    SetText(Components.Label_Menu_1, NTextManager.Instance.GetText("UI_COMMON_DETAIL_INFO"));
                    SetSprite(Components.Sprite_ItemImage_1, "icon_unitsetting_detailinfo");
                    BindEvent<UIButton>(Components.Btn_Detail, ClickDetailInfo);

                    SetActive(Components.Btn_Equip, true);
                    SetText(Components.Label_Menu_2, NTextManager.Instance.GetText("UI_GUILD_BUILDING_PLACE"));
                    UISprite sprite2 = GetControl<UISprite>(Components.Sprite_ItemImage_2);
                    sprite2.spriteName = "icon_unitsetting_repair";
                    sprite2.gray = true;

                    switch (parentDlg.CurTab)
                    {
                        case UnderBunkerDlg.eTab_TYPE.eTAB_SHIP:
                            {
                                GridItem_BunkerUnitInfo_Ship unitInfo = GetInfo as GridItem_BunkerUnitInfo_Ship;
                                Ship ship = unitInfo.m_Ship;
                                if (ship != null && ship.IsShipAvailable() == true)
                                {
                                    sprite2.gray = false;
                                    BindEvent<UIButton>(Components.Btn_Equip, ClickShipEquip);
                                    parentDlg.ShowBunkerTargetFocus(unitInfo.m_ItemIndex);
                                }
                            }
                            break;
                        case UnderBunkerDlg.eTab_TYPE.eTAB_SQUADRON:
                            {
                                GridItem_BunkerUnitInfo_Squadron unitInfo = GetInfo as GridItem_BunkerUnitInfo_Squadron;
                                Squadron squadron = unitInfo.m_Squadron;
                                if (squadron != null && squadron.IsSquadronAvailable() == true)
                                {
                                    sprite2.gray = false;
                                    BindEvent<UIButton>(Components.Btn_Equip, ClickSquadronEquip);
                                    parentDlg.ShowBunkerTargetFocus(unitInfo.m_ItemIndex);
                                }
                            }
                            break;
                    }
                    break;
                }
            default:
                {
                    SetActive(Components.Grid_ChildButton, false);
                    break;
                }
        }
    }

    /// <summary>
    /// Hides the menu, then shows details for the current tab. Ships go through the dialog's
    /// ShowDetailInfo. Squadrons open the "Popup_Hangar_2" form, initialised with the squadron and
    /// its aircraft data row for kind and level.
    /// </summary>
    public void ClickDetailInfo()
    {
        if (GetInfo.m_Type != GridItem_BunkerUnitInfo.GridItem_Type.eTypeOpen)
        {
            return;
        }

        SetActive(Components.Grid_ChildButton, false);

        Ship ship = new Ship();
        Squadron squadron = new Squadron();

        switch (parentDlg.CurTab)
        {
            case UnderBunkerDlg.eTab_TYPE.eTAB_SHIP:
                {
                    GridItem_BunkerUnitInfo_Ship unitInfo = GetInfo as GridItem_BunkerUnitInfo_Ship;
                    ship = unitInfo.m_Ship;
                    parentDlg.ShowDetailInfo(ship);
                }
                break;
            case UnderBunkerDlg.eTab_TYPE.eTAB_SQUADRON:
                {
                    GridItem_BunkerUnitInfo_Squadron unitInfo = GetInfo as GridItem_BunkerUnitInfo_Squadron;
                    squadron = unitInfo.m_Squadron;

                    Popup_Hangar hangar = UIFormManager.Instance.OpenUIForm<Popup_Hangar>("Popup_Hangar_2", "UI Root", true);
                    if (hangar != null)
                    {
                        AircraftInfoData aircraftInfo = AircraftInfo.Find(squadron.m_iAircraftKind, squadron.m_sSquadronLevel);
                        hangar.InitPopUp(Popup_Hangar.eCurrentType.eTypeBunkerSquadronDetail, squadron, aircraftInfo);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Handler for the place button on the ship tab. It returns quietly if the slot info is not
    /// ship data or holds no ship.
    /// </summary>
    public void ClickShipEquip()
    {
        GridItem_BunkerUnitInfo_Ship unitInfo = GetInfo as GridItem_BunkerUnitInfo_Ship;
        if (unitInfo == null)
        {
            return;
        }

        Ship ship = unitInfo.m_Ship;
        if (ship == null)
        {
            return;
        }

        // The carrier check comes before the fleet check, so a ship with both IDs positive gets
        // the carrier error. That is the reverse of the status-label order in SetGridItemShip.
        if (ship.CarrierID > 0)
        {
            PopUpAlarmDlg alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            alarm.Set(NTextManager.Instance.GetText("ERROR_AIRCRAFT_FAIL_INCARRIER"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
        }
        else if (ship.ShipGroupID > 0)
        {
            PopUpAlarmDlg alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            alarm.Set(NTextManager.Instance.GetText("ERROR_AIRCRAFT_FAIL_WORKING"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
        }
        else
        {
            SetActive(Components.Grid_ChildButton, false);
            // The territory list is redrawn with its argument set to true only when
            // IsTerritoryEmptySlot reports false; otherwise the handler stops after hiding the
            // menu.
            if (parentDlg.IsTerritoryEmptySlot() == true)
            {
                return;
            }
            parentDlg.UpdateTerritorySlot(true);
        }
    }

    /// <summary>
    /// Squadron version of the place handler. Besides the carrier and fleet checks, it also
    /// requires the dialog's IsShowChangeButton to be true.
    /// </summary>
    public void ClickSquadronEquip()
    {
        GridItem_BunkerUnitInfo_Squadron unitInfo = GetInfo as GridItem_BunkerUnitInfo_Squadron;
        if (unitInfo == null)
        {
            return;
        }

        Squadron squadron = unitInfo.m_Squadron;
        if (squadron == null)
        {
            return;
        }

        if (squadron.m_lCarrierID > 0)
        {
            PopUpAlarmDlg alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            alarm.Set(NTextManager.Instance.GetText("ERROR_AIRCRAFT_FAIL_INCARRIER"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
        }
        else if (squadron.m_lShipGroupID > 0)
        {
            PopUpAlarmDlg alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            alarm.Set(NTextManager.Instance.GetText("ERROR_AIRCRAFT_FAIL_WORKING"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
        }
        else if (parentDlg.IsShowChangeButton() == false)
        {
            PopUpAlarmDlg alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            alarm.Set(NTextManager.Instance.GetText("ERROR_UI_BUNKER_NOTUNIT"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);

            SetActive(Components.Grid_ChildButton, false);
            parentDlg.UpdateBunkerSlot(false);
        }
        else
        {
            SetActive(Components.Grid_ChildButton, false);
            if (parentDlg.IsTerritoryEmptySlot() == true)
            {
                return;
            }
            parentDlg.UpdateTerritorySlot(true);
        }
    }
    #endregion

    #region Effect
    /// <summary>
    /// Coroutine that attaches the button effect under effectParentObject. If the cell is inactive
    /// it waits a single frame, not until activation. It then skips a null parent or an existing
    /// effect and waits 0.1 seconds.
    /// </summary>
    private IEnumerator CoAttacthBtnEffect(GameObject effectParentObject)
    {
        if (gameObject.activeInHierarchy == false)
        {
            yield return null;
        }

        if (effectParentObject == null)
        {
            yield break;
        }

        if (_effect != null)
        {
            yield break;
        }

        yield return YieldInstructionCache.WaitForSeconds(0.1f);

        // _effect is checked again after the delay, so a second run started during the wait does
        // not acquire another instance. The effect goes on the "C4" layer with its local rotation
        // zeroed.
        if (_effect == null)
        {
            _effect = FXManager.Instance.AcquireInstance(KIND_OBJ.FX_2D_BUTTON_UNDERCLEAN_KIND, effectParentObject, true, LayerMask.NameToLayer("C4"));
            _effect.transform.localEulerAngles = Vector3.zero;
        }
    }
    #endregion

    /// <summary>
    /// Sets the slot's button pair: IsOn true shows the selected button and hides the idle one, and
    /// false does the reverse. For an unavailable unit the selected button is always hidden and the
    /// idle button keeps its current state.
    /// </summary>
    public void UpdateItemSlot(bool IsOn = false)
    {
        Ship ship = new Ship();
        Squadron squadron = new Squadron();

        switch (parentDlg.CurTab)
        {
            case UnderBunkerDlg.eTab_TYPE.eTAB_SHIP:
                {
                    GridItem_BunkerUnitInfo_Ship unitInfo = GetInfo as GridItem_BunkerUnitInfo_Ship;
                    ship = unitInfo.m_Ship;

                    if (ship.IsShipAvailable() == true)
                    {
                        SetActive(Components.Btn_Unit_Selected, IsOn);
                        SetActive(Components.Btn_Unit_Slot_Idle, !IsOn);
                    }
                    else
                    {
                        SetActive(Components.Btn_Unit_Selected, false);
                    }
                }
                break;
            case UnderBunkerDlg.eTab_TYPE.eTAB_SQUADRON:
                {
                    GridItem_BunkerUnitInfo_Squadron unitInfo = GetInfo as GridItem_BunkerUnitInfo_Squadron;
                    squadron = unitInfo.m_Squadron;

                    if (squadron.IsSquadronAvailable() == true)
                    {
                        SetActive(Components.Btn_Unit_Selected, IsOn);
                        SetActive(Components.Btn_Unit_Slot_Idle, !IsOn);
                    }
                    else
                    {
                        SetActive(Components.Btn_Unit_Selected, false);
                    }
                }
                break;
        }
    }
}
