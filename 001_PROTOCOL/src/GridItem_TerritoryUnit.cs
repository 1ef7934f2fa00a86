/*
 * Draws one territory slot in a scrolling grid owned by the bunker dialog and handles taps on it.
 * SetGridData takes the slot info from the second element of the data array and shows the lock,
 * empty or unit panel for its type. For an open slot it fills in ship or squadron details, chosen
 * by the dialog's current tab. The click handlers read and write selection state kept on the
 * parent dialog (the selected territory slot index and unit ID), clear other selections, and ask
 * the dialog to refresh its bunker and territory lists or send a unit change request. parentDlg is
 * looked up only in BindEvents and used without a null check, so BindEvents must run before
 * SetGridData or any handler.
 */
using System;
using UnityEngine;
using System.Collections;

public class GridItem_TerritoryUnit : InfinityGridItem
{
    /// <summary>
    /// Keys for the child controls bound by BindControl&lt;Components&gt;. Every SetActive,
    /// SetText, SetSprite and GetControl call in this class passes one of these members.
    /// </summary>
    public enum Components//순서 중요
    {
        Unit_Slot_info,
        Empty_Unit_Slot,
        Lock_Unit_Slot,

        Btn_Unit_Slot_Idle,
        Btn_Unit_Selected,
        Btn_Empty_Unit_Slot_Idle,
        Btn_Lock_Unit_Slot_Idle,

        Unit_Slot_Sprite,
        Label_unitStatus, // Slot_State_Text
        Label_unitStatus_Dead, // 격침
		
        Ship,
        Label_TierShip,
        Sprite_KindShip,
        Ship_Gauge,
        Ship_Sprite_Gauge,
		
        Squadron,
        Label_Squadron_Grade,
        Label_Squadron_Level,
        Sprite_KindSquadron,
        Squadron_Gauge,
        Squadron_Sprite_Gauge,
		
        ter_unlock_Label,
        Sprite_unitStatus_bg_2, // Slot_State_BG_2

        Label_Debug_Top,
        Ter_ChildButton,

        Btn_Detail,
        Label_Menu_1,
        Sprite_ItemImage_1,

        Btn_Equip,
        Label_Menu_2,
        Sprite_ItemImage_2,
    }

    /// <summary>
    /// Owning dialog, fetched once in BindEvents. Every handler and all tab-dependent drawing read
    /// CurTab and the shared selection fields from it.
    /// </summary>
    UnderBunkerDlg parentDlg;
    /// <summary>
    /// Slot data from the last SetGridData call. Depending on the tab, it is cast to the ship or
    /// squadron subtype.
    /// </summary>
    GridItem_TerritoryUnitInfo _rootInfo;
    public GridItem_TerritoryUnit() { }

    /// <summary>
    /// Effect instance created by CoAttacthBtnEffect. While it is non-null, that coroutine stops
    /// without creating a second one.
    /// </summary>
    protected UnityEngine.GameObject _effect;
    UnityEngine.Color32 _grayColor = new UnityEngine.Color32(190, 190, 190, 255);

    /// <summary>
    /// Read-only access to _rootInfo. The rest of the class reads slot data through this.
    /// </summary>
    public GridItem_TerritoryUnitInfo GetInfo { get { return _rootInfo; } }
    /// <summary>
    /// Binds the base controls first, then the Components keys, so every enum member can be
    /// resolved later.
    /// </summary>
    public override void BindControls()
	{
        base.BindControls();
		BindControl<Components>();
	}
	
	protected override void BindEvents() 
	{ 
		base.BindEvents();

        // The dialog is fetched only the first time. Later BindEvents calls keep the cached
        // reference.
        if (parentDlg == null)
        {
            parentDlg = UIFormManager.Instance.GetUIForm<UnderBunkerDlg>("UnderBunkerDlg", "UI Root");

        }
        // Only the three slot-state buttons and the lock button are wired here. Btn_Detail and
        // Btn_Equip are wired in ShowChildButton, because which equip handler applies depends on
        // the unit.
        BindEvent<UIButton>(Components.Btn_Unit_Slot_Idle, ClickSelect);
        BindEvent<UIButton>(Components.Btn_Unit_Selected, ClickChange);
        BindEvent<UIButton>(Components.Btn_Empty_Unit_Slot_Idle, ClickEmpty);

        BindEvent<UIButton>(Components.Btn_Lock_Unit_Slot_Idle, ClickLock);      
    }

    /// <summary>
    /// Index 1 of the array must hold a GridItem_TerritoryUnitInfo. If it is missing or of another
    /// type, the `as` cast gives null and the method returns before any of this class's visuals
    /// change.
    /// </summary>
    public override void SetGridData(object[] obj)
	{
        base.SetGridData(obj);
        _rootInfo = obj[1] as GridItem_TerritoryUnitInfo;
        if(_rootInfo == null)
        {
            return;
        }
        SetGridData();
	}


    /// <summary>
    /// Redraws the item from _rootInfo. The pop-out menu and debug label are hidden first, so an
    /// item rebound to another slot never starts with a menu open.
    /// </summary>
    public void SetGridData()
    {
        SetActive(Components.Ter_ChildButton, false);
        SetActive(Components.Label_Debug_Top, false);

        switch(GetInfo.m_Type)
        {
            case GridItem_TerritoryUnitInfo.GridItem_Type.eTypeLock:
            // An unlock level of 0 hides all three panels and leaves the slot blank. Any other
            // level shows the lock panel with its unlock condition.
            if (_rootInfo.m_UnlockLev == 0)
            {
                SetActive(Components.Unit_Slot_info, false);
                SetActive(Components.Empty_Unit_Slot, false);
                SetActive(Components.Lock_Unit_Slot, false);
            }
            else
            {                
                SetActive(Components.Unit_Slot_info, false);
                SetActive(Components.Empty_Unit_Slot, false);
                SetActive(Components.Lock_Unit_Slot, true);
				
                string localData = string.Empty;                
                // The text key follows the tab: the ship tab uses the shipyard text and any other
                // tab uses the hangar text, with m_UnlockLev as the format argument.
                if (parentDlg.CurTab == UnderBunkerDlg.eTab_TYPE.eTAB_SHIP)
                {
                    localData = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_SHIPYARD_SLOT_OPEN_CONDITION"), _rootInfo.m_UnlockLev);
                }
                else
                {
                    localData = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_HANGAR_SLOT_OPEN_CONDITION"), _rootInfo.m_UnlockLev);
                }
                
				// string.IsNormalized checks Unicode normalization form C. Text that fails the
				// check leaves ter_unlock_Label unchanged.
				if (localData.IsNormalized() == true)
				{
					SetText(Components.ter_unlock_Label, localData);
				}
			}
            break;
            
			case GridItem_TerritoryUnitInfo.GridItem_Type.eTypeEmpty:
            SetActive(Components.Lock_Unit_Slot, false);
            SetActive(Components.Unit_Slot_info, false);
            SetActive(Components.Empty_Unit_Slot, true);
            break;
            
			// Btn_Unit_Selected is hidden, so an open slot is always drawn unselected. Selection
			// is shown again only through UpdateItemSlot.
			case GridItem_TerritoryUnitInfo.GridItem_Type.eTypeOpen:
            {                
				SetActive(Components.Unit_Slot_info, true);
				SetActive(Components.Btn_Unit_Selected, false);
				SetActive(Components.Empty_Unit_Slot, false);
				SetActive(Components.Lock_Unit_Slot, false);

				// For a tab other than ship or squadron, neither the Ship nor the Squadron panel
				// is changed.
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
            }
            break;
            
        default:
            break;
        }

	}

    /// <summary>
    /// Expects _rootInfo to be the ship subtype. If it carries no ship, the method returns and no
    /// ship fields are filled in.
    /// </summary>
    private void SetGridItemShip()
    {
        var shipInfo = GetInfo as GridItem_TerritoryUnitInfo_Ship;
        Ship ship = shipInfo.m_Ship;
        if (ship == null)
        {
            return;
        }


        // The icon and status text are set only when the ship kind is in the table. The class
        // sprite, tier and gauge below are set either way.
        Datas.ShipInfoData shipKindData = Datas.ShipInfo.Find(ship.ShipKind);
        if (shipKindData != null)
        {
            SetSprite(Components.Unit_Slot_Sprite, shipKindData.Icon);

            // For an unavailable ship the status label is shown. Its text is "in fight" when the
            // ship has a group, otherwise "on carrier" when it has a carrier. If neither ID is
            // positive, the label becomes visible but its text and background are left unchanged.
            if (!ship.IsShipAvailable())
            {
                string value = string.Empty;

                SetActive(Components.Label_unitStatus, true);
                if (ship.ShipGroupID > 0)
                {
                    value = ValtaNix.NTextManager.Instance.GetText("UI_AIRCRAFT_SQUADRON_BUTTON_STATUS_INFIGHT");
                }
                else if (ship.CarrierID > 0)
                {
                    value = ValtaNix.NTextManager.Instance.GetText("UI_AIRCRAFT_SQUADRON_BUTTON_STATUS_ONCARRIER");
                }

                if (string.IsNullOrEmpty(value) == false)
                {
                    SetActive(Components.Sprite_unitStatus_bg_2, true);
                    SetText(Components.Label_unitStatus, value);
                }
            }
            else
            {
                // For an available ship both labels are hidden first, then at most one status
                // appears, checked in this order: repairing, destroyed, upgrading. The status
                // background is always hidden on this path.
                SetActive(Components.Label_unitStatus, false);
                SetActive(Components.Label_unitStatus_Dead, false);
                if (ship.IsShipRepairing)
                {
                    SetActive(Components.Label_unitStatus, true);

                    string value = ValtaNix.NTextManager.Instance.GetText("UI_BUILDING_MENU_HOSPITAL_NOW_CURE");
                    SetText(Components.Label_unitStatus, value);
                }
                else if (1 >= ship.ShipDuability)
                {
                    SetActive(Components.Label_unitStatus_Dead, true);
                    string value = ValtaNix.NTextManager.Instance.GetText("CONDITION_SHIP_PERFECT_BROKEN");

                    SetText(Components.Label_unitStatus_Dead, value);
                }
                else if (ship.IsShipUpgrading() == true)
                {
                    SetActive(Components.Label_unitStatus, true);
                    string value = ValtaNix.NTextManager.Instance.GetText("UI_BUNKER_SHIP_UPGRADE");
                    SetText(Components.Label_unitStatus, value);					
                }
                SetActive(Components.Sprite_unitStatus_bg_2, false);
            }
        }

        DEFINE.GameDefine.eSHIP_CLASS_TYPE shipClass = ship.GetClass();
        SetSprite(Components.Sprite_KindShip, PublicUIMethod.GetShipTypeString(shipClass));
        SetText(Components.Label_TierShip, PublicUIMethod.GetTierString(ship.ShipKind).ToString());

        // The durability ratio is clamped to 0..1 for the progress bar. For example, 150/100 gives
        // 1 and -5/100 gives 0. A zero maximum with positive durability gives infinity, which is
        // clamped to 1.
        float value2 = ship.ShipDuability / (float)ship.m_maxDurability;
        if (value2 > 1f)
        {
            value2 = 1f;
        }
        else if (value2 <= 0f)
        {
            value2 = 0f;
        }

        UIProgressBar iOgauge = this.GetControl<UIProgressBar>(Components.Ship_Gauge);
        iOgauge.value = value2;
        // The bar turns to the danger color at 10% or below. For example, 15/100 gives 0.15 and
        // the normal color, while exactly 10/100 gives 0.1 and the danger color.
        if (value2 > 0.1f)
        {
            SetSpriteColor(Components.Ship_Sprite_Gauge, Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.BAR_NORMAL));
        }
        else
        {
            SetSpriteColor(Components.Ship_Sprite_Gauge, Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.BAR_DANGER));
        }

    }

    /// <summary>
    /// Squadron version of SetGridItemShip. The aircraft row is looked up by both kind and squadron
    /// level, and there is no upgrading status.
    /// </summary>
    private void SetGridItemSquadron()
    {
        var squadronInfo = GetInfo as GridItem_TerritoryUnitInfo_Squadron;

        Squadron squadron = squadronInfo.m_Squadron;
        if (squadron == null)
        {
            return;
        }

        Datas.AircraftInfoData commonCharacterData = Datas.AircraftInfo.Find(squadron.m_iAircraftKind, squadron.m_sSquadronLevel);
        if (commonCharacterData != null)
        {
            // The kind is padded to three digits, so kind 7 gives "Aircraft_007". string.Format
            // with no arguments returns the name as it is.
            string templateName = "Aircraft_" + commonCharacterData.Kind.ToString("d3");
            SetSprite(Components.Unit_Slot_Sprite, string.Format(templateName));

            // Same status rules as for ships: "in fight" is checked before "on carrier". With
            // neither ID set, the label is shown without new text.
            if (!squadron.IsSquadronAvailable())
            {
                string value = string.Empty;

                SetActive(Components.Label_unitStatus, true);

                if (squadron.m_lShipGroupID > 0)
                {
                    value = ValtaNix.NTextManager.Instance.GetText("UI_AIRCRAFT_SQUADRON_BUTTON_STATUS_INFIGHT");
                }
                else if (squadron.m_lCarrierID > 0)
                {
                    value = ValtaNix.NTextManager.Instance.GetText("UI_AIRCRAFT_SQUADRON_BUTTON_STATUS_ONCARRIER");
                }

                if (string.IsNullOrEmpty(value) == false)
                {
                    SetActive(Components.Sprite_unitStatus_bg_2, true);
                    SetText(Components.Label_unitStatus, value);
                }
            }
            else
            {
                // Available squadrons show at most one status, checked in this order: repairing,
                // then durability of 1 or less as destroyed.
                SetActive(Components.Label_unitStatus, false);
                SetActive(Components.Label_unitStatus_Dead, false);
                if (squadron.IsSquadronRepairing())
                {
                    SetActive(Components.Label_unitStatus, true);

                    string value = ValtaNix.NTextManager.Instance.GetText("UI_BUILDING_MENU_HOSPITAL_NOW_CURE");
                    SetText(Components.Label_unitStatus, value);
                }
                else if (1 >= squadron.GetCurDurablilty())
                {
                    SetActive(Components.Label_unitStatus_Dead, true);
                    string value = ValtaNix.NTextManager.Instance.GetText("CONDITION_SHIP_PERFECT_BROKEN");

                    SetText(Components.Label_unitStatus_Dead, value);
                }

                SetActive(Components.Sprite_unitStatus_bg_2, false);
            }


            // The result of CrowdControlInfo.Find is read directly. The icon changes only for a
            // positive kind code, so kind 0 leaves the previous icon in place.
            int kindCode = Datas.CrowdControlInfo.Find(squadron.m_CrowdIndex).Kind;
            if (kindCode > 0)
            {
                SetSprite(Components.Sprite_KindSquadron, Datas.CrowdControlUiInfo.Find(kindCode).Icon);                
            }
            // Label_Squadron_Grade is written again below with the grade string key and grade
            // color, so that later text is what stays on screen.
            SetText(Components.Label_Squadron_Grade, PublicUIMethod.GetAircraftRankSpriteName(commonCharacterData.Grade));
            
            string levelMask = string.Empty;
            Color levelColor = new Color(1f, 1f, 1f);
            // Both branches build the same level text. Only the color differs: RGB (1, 0.84, 0) at
            // max level, white otherwise.
            if (GetInfo.m_bMaxLevel)
            {
                levelMask = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_AIRCRAFT_INFO_LEVEL"), squadron.m_sSquadronLevel);
                levelColor = new Color(1f, 0.84f, 0f);
            }
            else
            {
                levelMask = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_AIRCRAFT_INFO_LEVEL"), squadron.m_sSquadronLevel);
            }

            SetText(Components.Label_Squadron_Level, levelMask);
            SetTextColor(Components.Label_Squadron_Level, levelColor);

            SetText(Components.Label_Squadron_Grade, PublicUIMethod.GetSquadronGradeStringKey(commonCharacterData.Grade));
            SetTextColor(Components.Label_Squadron_Grade, PublicUIMethod.GetColor(commonCharacterData.GradeColor));
        }


        // The gauge is updated even when no aircraft row was found. It uses the same clamp and 0.1
        // danger threshold as the ship gauge.
        float value2 = squadron.GetCurDurablilty() / (float)squadron.GetMaxDurability();
        if (value2 > 1f)
        {
            value2 = 1f;
        }
        else if (value2 <= 0f)
        {
            value2 = 0f;
        }

        UIProgressBar iOgauge = this.GetControl<UIProgressBar>(Components.Squadron_Gauge);
        iOgauge.value = value2;
        if (value2 > 0.1f)
        {
            SetSpriteColor(Components.Squadron_Sprite_Gauge, Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.BAR_NORMAL));
        }
        else
        {
            SetSpriteColor(Components.Squadron_Sprite_Gauge, Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.BAR_DANGER));
        }

    }

    /// <summary>
    /// Acts only on locked slots and explains the unlock condition. If GetUIForm returns no popup,
    /// the handler instead clears the selection and refreshes both slot lists.
    /// </summary>
    public void ClickLock(UnityEngine.GameObject sender)
    {
        if (GetInfo.m_Type != GridItem_TerritoryUnitInfo.GridItem_Type.eTypeLock)
        {
            return;
        }

		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);

        //슬롯 선택 해체
		PopUpAlarmDlg popUp = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
		if (popUp)
		{
            string _labelData = string.Empty;
            if (parentDlg.CurTab == UnderBunkerDlg.eTab_TYPE.eTAB_SHIP)
            {
                _labelData = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_SHIPYARD_SLOT_OPEN_CONDITION_DESC"), _rootInfo.m_UnlockLev);                
            }
            else
            {
                _labelData = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_HANGAR_SLOT_OPEN_CONDITION_DESC"), _rootInfo.m_UnlockLev);
            }
            // The popup is set only when the formatted text is not empty.
            if (_labelData != string.Empty)
            {
                popUp.Set(_labelData, "Round_Alarm");
			}
		}
        else
        {
            ClearSelectSlot();			
			parentDlg.UpdateBunkerSlot();
            parentDlg.UpdateTerritorySlot();
        }

    }
    /// <summary>
    /// Tapping an empty slot cancels any selection on both sides, then redraws both lists so the
    /// cleared state shows.
    /// </summary>
    public void ClickEmpty(UnityEngine.GameObject sender)
    {
        if (GetInfo.m_Type != GridItem_TerritoryUnitInfo.GridItem_Type.eTypeEmpty)
        {            
            return;
        }

		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
        ClearSelectSlot();

	    parentDlg.UpdateBunkerSlot();
	    parentDlg.UpdateTerritorySlot();
    }

    /// <summary>
    /// Sends the selected open unit to the bunker slot chosen in the parent dialog. The click sound
    /// plays even when the tap is then rejected.
    /// </summary>
    public void ClickChange(UnityEngine.GameObject sender)
    {        
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);


        if (GetInfo.m_Type != GridItem_TerritoryUnitInfo.GridItem_Type.eTypeOpen)
        {
            return;
        }

        // Returns the slot to its idle button before any check, so the selected look is dropped
        // even if no request is sent.
        UpdateItemSlot(false);

        // A negative index means no bunker slot is chosen, and nothing is requested.
        if (parentDlg.m_iBunkerSelectedSlotIndex < 0)
        {
            return;
        }

        // The unit type code is 1 for a ship and 2 for a squadron. On a tab other than these two,
        // both values stay -1 when the request is sent.
        sbyte unitType = -1;
        long unitID = -1;

        switch(parentDlg.CurTab)
        {
            case UnderBunkerDlg.eTab_TYPE.eTAB_SHIP:
            {
                var shipObj = GetInfo as GridItem_TerritoryUnitInfo_Ship;
                Ship ship = shipObj.m_Ship;
                // An unavailable unit aborts without sending a request.
                if (!ship.IsShipAvailable())
                {
                    return;
                }
                
                unitType = 1;
                unitID = ship.ShipUID;
            }
            break;
            
			case UnderBunkerDlg.eTab_TYPE.eTAB_SQUADRON:
			{
				var squadronObj = GetInfo as GridItem_TerritoryUnitInfo_Squadron;
                Squadron squadron = squadronObj.m_Squadron;
                if (!squadron.IsSquadronAvailable())
                {
                    return;
                }

                unitType = 2;
                unitID = squadron.m_lSquadronID;
            }
            break;
            
        default:
            break;
        }        

        parentDlg.req_UnitChange(UnderBunkerDlg.eCHANGE_TYPE.eCHNAGE_BUNKER_TO_TERRITORY, unitType, unitID);
    }

    /// <summary>
    /// Toggles selection on an open slot. Tapping the slot that is already selected deselects it.
    /// Tapping any other slot clears the old selections, then records this slot.
    /// </summary>
    public void ClickSelect(UnityEngine.GameObject sender)
    {
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
        if (GetInfo.m_Type != GridItem_TerritoryUnitInfo.GridItem_Type.eTypeOpen)
        {
            return;
        }
        if (parentDlg.m_iTerritorySelectedSlotIndex == GetInfo.m_ItemIndex)
        {
            DeselectedGridItem();
            return;
        }
        else
        {
            // The old selection is cleared before the index is overwritten, because
            // ClearSelectSlot finds the old item by the index still stored on the dialog.
            ClearSelectSlot();
            
            parentDlg.m_iTerritorySelectedSlotIndex = GetInfo.m_ItemIndex;

            // value starts true, so a slot whose unit is null still counts as selectable and goes
            // on to ShowChildButton. The unit ID is written only for an available unit.
            bool value = true;
            switch (parentDlg.CurTab)
            {
                case UnderBunkerDlg.eTab_TYPE.eTAB_SHIP:
                {
                    var shipObj = GetInfo as GridItem_TerritoryUnitInfo_Ship;
                    Ship ship = shipObj.m_Ship;
                    if (ship != null)
                    {
                        value = ship.IsShipAvailable();

                        if (value)
                        {
                            parentDlg.m_TerritorySelecteUnitID = ship.ShipUID;                            
                        }
                    }
                }
                break;

                case UnderBunkerDlg.eTab_TYPE.eTAB_SQUADRON:
                {
                    var squadronObj = GetInfo as GridItem_TerritoryUnitInfo_Squadron;
                    Squadron squadron = squadronObj.m_Squadron;
                    if (squadron != null)
                    {
                        value = squadron.IsSquadronAvailable();

                        if (value)
                        {                            
                            parentDlg.m_TerritorySelecteUnitID = squadron.m_lSquadronID;
                        }
                    }
                }
                break;

            }

            // An unavailable unit brings up the change-failed popup and refreshes both lists. The
            // slot index stays recorded, but no unit ID is written for it.
            if(!value)
            {
				PopUpAlarmDlg popUp = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
				if (popUp)
				{
					string _labelData = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_BUNKER_UNIT_CHANGE_FAIL"));

					popUp.Set(_labelData, "Round_Alarm");
				}
                
                parentDlg.UpdateBunkerSlot();
                parentDlg.UpdateTerritorySlot();
                
                return;
            }
            // Opens the detail and equip menu, then refreshes the bunker list.
            ShowChildButton();
           
            //Show UnitChange Button
            parentDlg.UpdateBunkerSlot();
        }
    }

    /// <summary>
    /// Clears the current territory selection, found through the dialog's stored index and not
    /// necessarily this item, then the bunker selection.
    /// </summary>
    public void ClearSelectSlot()
    {
        var selectedGridItem = parentDlg.GetTerritoryGridItem(parentDlg.m_iTerritorySelectedSlotIndex);
        if (selectedGridItem != null)
        {
            selectedGridItem.DeselectedGridItem();
        }
        parentDlg.DeselectedBunkerGridItem();
    }
    /// <summary>
    /// Resets the dialog's shared territory selection, not just this item's buttons. Slots that are
    /// not open return without touching it.
    /// </summary>
    public void DeselectedGridItem()
    {
        if (GetInfo.m_Type != GridItem_TerritoryUnitInfo.GridItem_Type.eTypeOpen)
        {
            return;
        }
            
        SetActive(Components.Btn_Unit_Selected, false);
        SetActive(Components.Ter_ChildButton, false);
        SetActive(Components.Btn_Unit_Slot_Idle, true);

        // On the ship tab the focus is released using the stored index. This must happen before
        // the index is reset to -1 just below.
        if (parentDlg.CurTab == UnderBunkerDlg.eTab_TYPE.eTAB_SHIP)
        {
            parentDlg.ReleaseTerritoryTargetFocus(parentDlg.m_iTerritorySelectedSlotIndex);
        }
        parentDlg.m_iTerritorySelectedSlotIndex = -1;
		parentDlg.m_TerritorySelecteUnitID = -1;
    }

    /// <summary>
    /// Builds the pop-out menu for an open slot. The detail entry is always active. The equip entry
    /// is always shown, but its icon turns from gray to normal, and its handler is bound, only for
    /// an available unit.
    /// </summary>
    public void ShowChildButton()
    {
        switch(GetInfo.m_Type)
        {
            case GridItem_TerritoryUnitInfo.GridItem_Type.eTypeOpen:
            {
                SetActive(Components.Ter_ChildButton, true);
                SetActive((Components.Btn_Detail), true);
                SetText(Components.Label_Menu_1, ValtaNix.NTextManager.Instance.GetText("UI_COMMON_DETAIL_INFO"));
                SetSprite(Components.Sprite_ItemImage_1, "icon_unitsetting_detailinfo");

                BindEvent<UIButton>(Components.Btn_Detail, ClickDetailInfo);

                SetActive((Components.Btn_Equip), true);                

                SetText(Components.Label_Menu_2, ValtaNix.NTextManager.Instance.GetText("UI_GUILD_BUILDING_PLACE"));
                // This sprite is fetched through GetControl so its gray flag can be set along with
                // the sprite name.
                var repairIcon = GetControl<UISprite>(Components.Sprite_ItemImage_2);
                repairIcon.spriteName = "icon_unitsetting_repair";
                repairIcon.gray = true;

                switch (parentDlg.CurTab)
                {
                    case UnderBunkerDlg.eTab_TYPE.eTAB_SHIP:
                    {
                        var shipObj = GetInfo as GridItem_TerritoryUnitInfo_Ship;
                        Ship ship = shipObj.m_Ship;
                        if (ship != null && ship.IsShipAvailable())
                        {
                            repairIcon.gray = false;
                            BindEvent<UIButton>(Components.Btn_Equip, ClickShipEquip);
                            // Only the ship tab shows a focus marker for the slot. The squadron
                            // branch does not.
                            parentDlg.ShowTerritoyTargetFocus(shipObj.m_ItemIndex);
                        }
                    }
                    break;

                    case UnderBunkerDlg.eTab_TYPE.eTAB_SQUADRON:
                    {
                        var squadronObj = GetInfo as GridItem_TerritoryUnitInfo_Squadron;
                        Squadron squadron = squadronObj.m_Squadron;
                        if (squadron != null && squadron.IsSquadronAvailable())
                        {
                            repairIcon.gray = false;
                            BindEvent<UIButton>(Components.Btn_Equip, ClickSquadronEquip);
                        }
                    }
                    break;

                }

            }
            break;
            
        default:
            {
                SetActive(Components.Ter_ChildButton, false);
            }
            break;
        }

    }

    /// <summary>
    /// Checked in order: on a carrier, then in a ship group, then whether the dialog can offer a
    /// change target. Each of these three shows its own popup. Only the last two outcomes hide the
    /// menu and refresh the bunker list, with the flag passed to UpdateBunkerSlot telling them
    /// apart.
    /// </summary>
    public void ClickShipEquip()
    {
		var shipObj = GetInfo as GridItem_TerritoryUnitInfo_Ship;
		if (shipObj == null)
		{
			return;
		}
        Ship ship = shipObj.m_Ship;
        if (ship == null)
        {
            return;
        }

        if (ship.CarrierID > 0)
        {
            PopUpAlarmDlg popUp = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
            popUp.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_AIRCRAFT_FAIL_INCARRIER"), "Round_Alarm");
        }                            
		else if (ship.ShipGroupID > 0)
        {
			PopUpAlarmDlg popUp = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
			popUp.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_AIRCRAFT_FAIL_WORKING"), "Round_Alarm");
        }
        else if (!parentDlg.IsShowChangeButton())
        {
			PopUpAlarmDlg popUp = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
			popUp.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_UI_BUNKER_NOTUNIT"), "Round_Alarm");

            SetActive(Components.Ter_ChildButton, false);
            parentDlg.UpdateBunkerSlot(false);
        }
        else
        {
            SetActive(Components.Ter_ChildButton, false);
            parentDlg.UpdateBunkerSlot(true);
            //Show Change Button
        }

    }

    /// <summary>
    /// Same checks and order as ClickShipEquip, using the squadron's carrier and ship group IDs.
    /// </summary>
    public void ClickSquadronEquip()
    {
        var squadronObj = GetInfo as GridItem_TerritoryUnitInfo_Squadron;
        if (squadronObj == null)
        {
            return;
        }
        Squadron squadron = squadronObj.m_Squadron;
        if (squadron == null)
        {
            return;
        }

		if (squadron.m_lCarrierID > 0)
        {            
			PopUpAlarmDlg popUp = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
            popUp.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_AIRCRAFT_FAIL_INCARRIER"), "Round_Alarm");
        }
		else if (squadron.m_lShipGroupID > 0)
        {
			PopUpAlarmDlg popUp = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
            popUp.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_AIRCRAFT_FAIL_WORKING"), "Round_Alarm");
        }
        else if (!parentDlg.IsShowChangeButton())
        {
			PopUpAlarmDlg popUp = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
			popUp.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_UI_BUNKER_NOTUNIT"), "Round_Alarm");

            SetActive(Components.Ter_ChildButton, false);
            parentDlg.UpdateBunkerSlot(false);
        }
        else
        {
            SetActive(Components.Ter_ChildButton, false);
            parentDlg.UpdateBunkerSlot(true);
            //Show Change Button
        }
    }

    /// <summary>
    /// Hides the menu, then shows unit details. Ships go to the dialog's own detail view. Squadrons
    /// open the hangar popup with the aircraft row looked up again by kind and level.
    /// </summary>
    public void ClickDetailInfo()
    {
        if (GetInfo.m_Type != GridItem_TerritoryUnitInfo.GridItem_Type.eTypeOpen)
        {
            return;
        }
        SetActive(Components.Ter_ChildButton, false);

        Ship ship = new Ship();
        Squadron squadron = new Squadron();
        switch (parentDlg.CurTab)
        {
            case UnderBunkerDlg.eTab_TYPE.eTAB_SHIP:
                {
                    var shipObj = GetInfo as GridItem_TerritoryUnitInfo_Ship;
                    ship = shipObj.m_Ship;
                    parentDlg.ShowDetailInfo(ship);
                }
                break;

            case UnderBunkerDlg.eTab_TYPE.eTAB_SQUADRON:
                {
                    var squadronObj = GetInfo as GridItem_TerritoryUnitInfo_Squadron;
                    squadron = squadronObj.m_Squadron;

                    Popup_Hangar dlg = UIFormManager.Instance.OpenUIForm<Popup_Hangar>("Popup_Hangar_2", "UI Root");
                    if (dlg != null)
                    {
                        // If no row matches, InitPopUp receives null for the data.
                        Datas.AircraftInfoData commonCharacterData = Datas.AircraftInfo.Find(squadron.m_iAircraftKind, squadron.m_sSquadronLevel);

                        dlg.InitPopUp(Popup_Hangar.eCurrentType.eTypeBunkerSquadronDetail, squadron, commonCharacterData);
                    }
                }
				break;
        }

    }

    /// <summary>
    /// Attaches a UI effect under the given object. If the item is inactive, it waits a single
    /// frame and then carries on regardless.
    /// </summary>
    System.Collections.IEnumerator CoAttacthBtnEffect(UnityEngine.GameObject effectParentObject)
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
        // _effect is checked again after the 0.1 s wait. Two runs started close together both pass
        // the first check, and the second check keeps the later one from creating a duplicate.
        yield return YieldInstructionCache.WaitForSeconds(0.1f);

        if (_effect == null)
        {
            // The effect is placed on the "C4" layer and its local rotation is reset to zero.
            _effect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.UI_EFFECT_EXPANSION_POINT, effectParentObject, true, UnityEngine.LayerMask.NameToLayer("C4"));
            _effect.transform.localEulerAngles = UnityEngine.Vector3.zero;
        }


    }

    /// <summary>
    /// Switches an open slot between its selected and idle buttons. For an unavailable unit, the
    /// selected button is always hidden and the idle button is left as it was. The default of false
    /// means unselected.
    /// </summary>
    public void UpdateItemSlot(bool IsOn = false)
    {
		switch (parentDlg.CurTab)
		{
			case UnderBunkerDlg.eTab_TYPE.eTAB_SHIP:
				{
					var shipObj = GetInfo as GridItem_TerritoryUnitInfo_Ship;
                    Ship ship = shipObj.m_Ship;

                    if (ship.IsShipAvailable())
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
					var squadronObj = GetInfo as GridItem_TerritoryUnitInfo_Squadron;
					Squadron squadron = squadronObj.m_Squadron;

                    if (squadron.IsSquadronAvailable())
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
