/*
 * Screen for picking equipment to disassemble. It lists items in an InfinityGrid whose rows use
 * GridItem_DisassembleItemSelect. Open first checks IsHasItemToDisassemble and refuses to open
 * when it is false, which also shows an alarm popup. Grid contents are always replaced as a whole:
 * everything is removed, then the new rows are inserted at index 0. Opening calls
 * Territory.PlaySound_GroundCliff(false) and Close calls it with true.
 */
using System;
using System.Collections.Generic;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;
using Datas;
using ScrollGrid;
using UnityEngine;

//-------------------------------------------------------------------
// 아이템의 분해 선택창의 스크립트.
public class ItemDisassembleSelectDlg : UIForm
{
    // 강화 분해 선택창의 구성 요소.
    public enum Components
    {	// 뒤로가기 버튼.
        Button_Return = 0,
        // 아이템 선택에 쓰이는 그리드.
        Grid_ItemSelect
    }
    //-------------------------------------------------------------------
    // 무기,방어구 등 소지 중인 장비 표시과 관련된 그리드.
    ScrollGrid.InfinityGrid _gridItemSelect;

    //-------------------------------------------------------------------
    // 강화 분해 선택창의 생성자.
    public ItemDisassembleSelectDlg() { }
    //-------------------------------------------------------------------
    // 초기화 작업을 위해 한 번만 실행이 된다.
    public override void Init()
    {
        base.Init();
        // The template row gets the row script and is hidden, and the grid starts with an empty
        // data list; rows are added later.
        _gridItemSelect = GetControl<InfinityGrid>(Components.Grid_ItemSelect);
        GameObject templateRow = _gridItemSelect._serializeInfo.item;
        templateRow.AddComponent<GridItem_DisassembleItemSelect>();
        templateRow.SetActive(false);


        List<object> test = new List<object>();
    
        _gridItemSelect.Init(test, templateRow, new Type[0]);
    }

    //-------------------------------------------------------------------
    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

    }

    //-------------------------------------------------------------------
    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_Return, Click_Exit);
    }

    //-------------------------------------------------------------------
    public override void Open()
    {
        // When nothing can be disassembled, the window stays closed; the check has already shown
        // the alarm.
        if (!IsHasItemToDisassemble())
            return;

        // 창을 연다.
        base.Open();
        NrTSingleton<Territory>.Instance.PlaySound_GroundCliff(false);
    }

    //-------------------------------------------------------------------
    public void SelectedDisassembleItem(EQUIPMENT_INFO Item)
    {
        // Items already in the DISASSEMBLING state are ignored, and the grid is left unchanged.
        if (Item._state == (int)Inventory.EQUIPMENT_STATE.DISASSEMBLING)
            return;

        List<object> test = new List<object>();

        test.Add(new GridItem_DisassembleItemSelectInfo(Item));
        // Removes every row, then inserts a single one, so the grid ends up showing only this
        // item.
        _gridItemSelect.RemoveRange(0, _gridItemSelect._dataManager._TotalDataCount);
        _gridItemSelect.InsertRange(0, test);
        // The template is hidden again after inserting.
        _gridItemSelect._serializeInfo.item.SetActive(false);
    }
    //-------------------------------------------------------------------
    void CreateItemList()
    {
        List<object> test = new List<object>();

        // 인벤토리에서 장비를 가져온다.
        List<EQUIPMENT_INFO> equipment = NrTSingleton<Inventory>.Instance.GetEquipments();

        // Sorts ascending by grade, then by slot count, then by type in descending order.
        // SetSlotCount runs on both items first so _slotCount is current. For example, with equal
        // grades, 2 slots sorts before 3; with equal grades and slots, type 5 sorts before type 1.
        equipment.Sort(delegate(EQUIPMENT_INFO first, EQUIPMENT_INFO second)
        {
            first.SetSlotCount();
            second.SetSlotCount();

            int result = first._grade.CompareTo(second._grade);
            if (result == 0)
            {
                result = first._slotCount.CompareTo(second._slotCount);                
            }
            if (result == 0)
            {
                result = second._type.CompareTo(first._type);
            }
            return result;
        });

        // 현재 유저가 소유 중인 장비의 수 만큼 반복한다.
        for (int i = 0; i < equipment.Count; i++)
        {
            // Items in the DISASSEMBLING state get no row.
            if (equipment[i]._state == (int)Inventory.EQUIPMENT_STATE.DISASSEMBLING)
                continue;

            test.Add(new GridItem_DisassembleItemSelectInfo(equipment[i]));
        }

        // Replaces the whole grid with the sorted list.
        _gridItemSelect.RemoveRange(0, _gridItemSelect._dataManager._TotalDataCount);
        _gridItemSelect.InsertRange(0, test);
        _gridItemSelect._serializeInfo.item.SetActive(false);

    }

    //-------------------------------------------------------------------
    public void SetInfo(EQUIPMENT_INFO equipmentInfo)
    {
    }

    //-------------------------------------------------------------------
    public override void Close()
    {
        // Restores the sound state that Open switched off.
        NrTSingleton<Territory>.Instance.PlaySound_GroundCliff(true);
        // 창을 닫는다.
        base.Close();
    }

    //-------------------------------------------------------------------
    public override void Close_End()
    {

        base.Close_End();
    }

    //-------------------------------------------------------------------
    public override void CloseProcess()
    {
        base.CloseProcess();
    }

    //-------------------------------------------------------------------
    public override void UIUpdate()
    {
        base.UIUpdate();
    }

    //-------------------------------------------------------------------
    public bool IsHasItemToDisassemble()
    {
        // True when an equipment is currently being disassembled, or when at least one equipment
        // is not in the DISASSEMBLING state. An empty inventory with nothing being disassembled
        // gives false.
        bool result = false;

        if (NrTSingleton<Inventory>.Instance.DisassemblingEquipment != null)
        {
            result = true;
        }
        else
        {
            // 인벤토리에서 장비를 가져온다.
            List<EQUIPMENT_INFO> equipment = NrTSingleton<Inventory>.Instance.GetEquipments();
            // 현재 유저가 소유 중인 장비의 수 만큼 반복한다.
            for (int i = 0; i < equipment.Count; i++)
            {
                // The loop does not stop early; result can only go from false to true, never back.
                if (equipment[i]._state == (int)Inventory.EQUIPMENT_STATE.DISASSEMBLING)
                    continue;

                result = true;
            }
        }

        if (result == false)
        {
            // The alarm is raised inside the check, so each caller that gets false has already
            // informed the user.
            PopUpAlarmDlg popup = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
            popup.Set(NTextManager.Instance.GetText(@"ERROR_WORKSHOP_DO_NOT_HAVE_DISASSEMBLE"), @"Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
        }

        return result;
    }

    //-------------------------------------------------------------------
    void Click_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        // 창을 닫는다.
        Close();
    }
}
