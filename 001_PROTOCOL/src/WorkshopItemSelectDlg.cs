/*
 * Workshop material-selection dialog. CreateItemList reads the workshop dialog's state and the
 * inventory, builds three separately sorted groups of GridItem_ItemSelectInfo entries and loads
 * them into the infinity grid. AddSelectList toggles one entry into or out of the workshop's
 * slots, shifts every entry's option count and pushes the change to IndustryDlg_new. Click_OK
 * closes the dialog only when every selected entry passes isMakableEquipment, while Click_Exit
 * resets the workshop's materials before closing. _workshopDlg is cached in Open, and
 * AddSelectList reads it without a null check, so Open must run first.
 */
using UnityEngine;
using ScrollGrid;
using System.Collections.Generic;
using ValtaNix;
using System;

public class WorkshopItemSelectDlg : UIForm
{
    public enum Components
    {
        Button_Return,
        Grid_ItemSelect,
        ScrollView_ItemSelect,
        Button_Ok,
        Label_Ok,
        Label_Option,
    }

    InfinityGrid _gridItemSelect;
    IndustryDlg_new _workshopDlg;
    UIPanel _panel;
    UIScrollView _scrollView;
    /// <summary>
    /// Entries currently placed into workshop slots through this dialog, in the order they were
    /// added.
    /// </summary>
    List<GridItem_ItemSelectInfo> _selectList = new List<GridItem_ItemSelectInfo>();
    /// <summary>
    /// Every entry created by CreateItemList. AddSelectList walks this list to shift option counts
    /// on all entries at once, whether or not they are selected.
    /// </summary>
    List<GridItem_ItemSelectInfo> _allList = new List<GridItem_ItemSelectInfo>();

    // -------------------------------------------------------------------------------

    public override void Init()
    {
        base.Init();

        // Only _selectList is reset here, so a reopened dialog starts with no selected entries.
        _selectList.Clear();
        _gridItemSelect = GetControl<InfinityGrid>(Components.Grid_ItemSelect);
        GameObject templateRow = _gridItemSelect._serializeInfo.item;
        // The template row gets the row component and is hidden, so only the rows the grid clones
        // from it are visible. The grid starts with no data.
        templateRow.AddComponent<GridItem_ItemSelect>();
        templateRow.SetActive(false);

        _gridItemSelect.Init(new List<object>(), templateRow);
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_Return, Click_Exit);
        BindEvent<UIButton>(Components.Button_Ok, Click_OK);
    }

    public override void Open()
    {
        base.Open();
        // Cached for the click handlers and AddSelectList. CreateItemList looks the form up again
        // with FindUIForm and does nothing if it is absent.
        _workshopDlg = UIFormManager.Instance.GetUIForm<IndustryDlg_new>("IndustryDlg_new");
    }

    /// <summary>
    /// itemkind is used only to drop checked materials that share its buff. optionSlotNum and
    /// materialGrade pick the WorkshopInfo row whose RequireMaterialCount is passed to the
    /// inventory query. The method returns with the grid unchanged when the workshop dialog or that
    /// row is missing.
    /// </summary>
    public void CreateItemList(int itemkind, short optionSlotNum, byte equipType, int materialGrade)
    {
        IndustryDlg_new workshopDlg = UIFormManager.Instance.FindUIForm<IndustryDlg_new>("IndustryDlg_new");

        if (workshopDlg == null)
            return;

        List<object> objects = new List<object>();
        List<Item> materialList = new List<Item>();
        List<Item> sortedList = new List<Item>();
        List<Item> sortedList_upper = new List<Item>();
        List<Item> noptList = new List<Item>();

        Datas.WorkshopInfoData optionData = Datas.WorkshopInfo.Find(optionSlotNum, materialGrade);
        if (optionData == null)
            return;

        // The two branches differ only in the equipment type given to the inventory query: the
        // equipType argument when the grade is determined, otherwise the workshop dialog's
        // EquipType. The unlisted-material scan always uses the workshop dialog's EquipType.
        if (workshopDlg.IsDeterminedMaterialGrade())
        {
            NrTSingleton<Inventory>.Instance.GetCraftMaterialItemList(materialList, equipType, optionData.RequireMaterialCount);
            foreach (var item in materialList)
            {
                // Materials already checked on the workshop dialog go to sortedList_upper, which
                // is listed first.
                if (!workshopDlg.IsSetCheck(item.kind))
                    sortedList.Add(item);
                else
                    sortedList_upper.Add(item);
            }

            List<Datas.CraftEquipmentMaterialInfoData> materialInfos = Datas.CraftEquipmentMaterialInfo.GetAllByType(workshopDlg.EquipType);
            Datas.ItemInfoData itemData = null;
            for (int i = 0; i < materialInfos.Count; i++)
            {
                itemData = Datas.ItemInfo.GetFromCraftMaterialKind(materialInfos[i].Kind);
                if (itemData == null)
                    continue;

                bool isExisted = false;
                // A linear search over the query result. A material of this type is added to
                // noptList only if the inventory query did not return it.
                for (int j = 0; j < materialList.Count; j++)
                {
                    if (materialList[j].kind == itemData.Kind)
                    {
                        isExisted = true;
                        break;
                    }
                }

                if (isExisted)
                    continue;

                // The count comes straight from the inventory and may be zero. AddSelectList
                // rejects entries whose count is zero or less.
                noptList.Add(new Item(itemData.Kind, NrTSingleton<Inventory>.Instance.GetItemNum(itemData.Kind)));
            }
        }
        else
        {
            NrTSingleton<Inventory>.Instance.GetCraftMaterialItemList(materialList, workshopDlg.EquipType, optionData.RequireMaterialCount);
            foreach (var item in materialList)
            {
                if (!workshopDlg.IsSetCheck(item.kind))
                    sortedList.Add(item);
                else
                    sortedList_upper.Add(item);
            }

            List<Datas.CraftEquipmentMaterialInfoData> materialInfos = Datas.CraftEquipmentMaterialInfo.GetAllByType(workshopDlg.EquipType);
            Datas.ItemInfoData itemData = null;
            for (int i = 0; i < materialInfos.Count; i++)
            {
                itemData = Datas.ItemInfo.GetFromCraftMaterialKind(materialInfos[i].Kind);
                if (itemData == null)
                    continue;

                bool isExisted = false;
                for (int j = 0; j < materialList.Count; j++)
                {
                    if (materialList[j].kind == itemData.Kind)
                    {
                        isExisted = true;
                        break;
                    }
                }

                if (isExisted)
                    continue;

                noptList.Add(new Item(itemData.Kind, NrTSingleton<Inventory>.Instance.GetItemNum(itemData.Kind)));
            }
        }

        // Each group is sorted on its own, so the listing order stays: checked materials, other
        // returned materials, then unlisted ones.
        sortedList_upper.Sort(SortMaterial);
        sortedList.Sort(SortMaterial);
        noptList.Sort(SortMaterial);

        // 이미 추가 된 버프는 선로딩에서 뺌.
        foreach (var item in sortedList_upper)
        {
            // Only this first group is filtered against itemkind.
            if (workshopDlg.IsSameBuff(item.kind, itemkind))
                continue;

            GridItem_ItemSelectInfo info = new GridItem_ItemSelectInfo(item, optionSlotNum, materialGrade, false);
            objects.Add(info);
            _allList.Add(info);
        }

        foreach (var item in sortedList)
        {
            // This middle group is the only one built with true as the fourth constructor
            // argument.
            GridItem_ItemSelectInfo info = new GridItem_ItemSelectInfo(item, optionSlotNum, materialGrade, true);
            objects.Add(info);
            _allList.Add(info);
        }

        foreach (var item in noptList)
        {
            GridItem_ItemSelectInfo info = new GridItem_ItemSelectInfo(item, optionSlotNum, materialGrade, false);
            objects.Add(info);
            _allList.Add(info);
        }

        // Every existing row is removed before inserting, so a repeated call replaces the list
        // rather than appending to it.
        _gridItemSelect.RemoveRange(0, _gridItemSelect._dataManager._TotalDataCount);
        _gridItemSelect.InsertRange(0, objects);
        _gridItemSelect._serializeInfo.item.SetActive(false);

        _panel = GetControl<UIPanel>(Components.ScrollView_ItemSelect);
        _scrollView = GetControl<UIScrollView>(Components.ScrollView_ItemSelect);
        // The panel is updated before ResetPosition so the scroll position is reset against the
        // newly inserted rows.
        _panel.Update();
        _scrollView.ResetPosition();

        SetText(Components.Label_Ok, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));

        // Formats the slot-status text with SlotCount as argument 0 and UnlockSlotCount() as
        // argument 1. AddSelectList reformats it after each change.
        SetText(Components.Label_Option, string.Format(NTextManager.Instance.GetText("UI_POPUP_INDUSTRY_GUIDE_BUTTON_SLOT_STAT"), workshopDlg.SlotCount, workshopDlg.UnlockSlotCount()));
    }

    public override void Close()
    {
        base.Close();
    }

    public override void CloseProcess()
    {
        base.CloseProcess();
        // Empties the grid on close. The next CreateItemList fills it again.
        _gridItemSelect.RemoveRange(0, _gridItemSelect._dataManager._TotalDataCount);
    }

    public override void UIUpdate()
    {
        base.UIUpdate();
    }

    // -------------------------------------------------------------------------------

    private void Click_Exit()
    {
        if (_workshopDlg != null)
        {
            // Exit undoes the material choices on the workshop dialog, whereas OK keeps them.
            _workshopDlg.ResetMaterial();
        }

        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    private void Click_OK()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        // With an empty selection the dialog closes at once. The first entry that cannot make
        // equipment opens a notice box and keeps the dialog open.
        foreach (var item in _selectList)
        {
            if (!item.isMakableEquipment())
            {
                MessageBoxDlg popUp = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg");
                popUp.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("UI_POPUP_INDUSTRY_GUIDE_CONTENT"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
                return;
            }
        }
            Close();
    }

    /// <summary>
    /// 버프 종류 오름차순, 버프 수치 내림차순
    /// </summary>
    private int SortMaterial(Item item1, Item item2)
    {
        Datas.ItemInfoData item_info1 = Datas.ItemInfo.Find(item1.kind);
        Datas.ItemInfoData item_info2 = Datas.ItemInfo.Find(item2.kind);

        int value1 = item_info1.Value1 % 1000;
        int value2 = item_info2.Value1 % 1000;

        if (value1 == value2)
        {
            return item_info2.Grade.CompareTo(item_info1.Grade);
        }

        return value1.CompareTo(value2);
    }

    public override InfinityGrid GetInfinityGrid()
    {
        return _gridItemSelect;
    }

    public void AddSelectList(GridItem_ItemSelectInfo _gridItemInfo)
    {
        // An entry with no stock is refused with a popup before any state changes.
        if (_gridItemInfo._item.num <= 0)
        {
            PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_WORKSHOP_NOT_ENOUGH_MATERIAL"));
            return;
        }

        if (_gridItemInfo._isInSlot)
        {
            // The decrement runs only while more than one slot is filled, mirroring the add
            // branch, which increments only when at least one slot is already filled. Adding a
            // first entry leaves counts unchanged, adding a second raises them by 1, removing at
            // SlotCount 2 lowers them, and removing the last one leaves them. Counts are clamped
            // at 0.
            if (_workshopDlg.SlotCount > 1)
            {
                foreach (GridItem_ItemSelectInfo item in _allList)
                {
                    item._optionCount = Math.Max(0, item._optionCount - 1);
                }
            }

            _gridItemInfo._isInSlot = false;

            if (_workshopDlg != null)
            {
                // Removes the material from the workshop by kind, so duplicate kinds are not
                // distinguished.
                _workshopDlg.RemoveMaterialByKind(_gridItemInfo._item.kind);
            }
            _selectList.Remove(_gridItemInfo);
        }
        else
        {
            // Refuses the add, with a popup, once every unlocked slot is filled.
            if (_workshopDlg.SlotCount >= _workshopDlg.UnlockSlotCount())
            {
                PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("UI_MESSAGE_INDUSTRY_NO_EMPTY_SLOT"));
                return;
            }

            if (_workshopDlg.SlotCount > 0)
            {
                foreach (GridItem_ItemSelectInfo item in _allList)
                {
                    item._optionCount++;
                }
            }

            Datas.ItemInfoData itemData = Datas.ItemInfo.Find(_gridItemInfo._item.kind);
            if (itemData == null)
                return;

            // The requirement is looked up with the option count already raised for this add and
            // with the material's own grade. If either lookup fails, the method returns after the
            // counts were raised and before the entry is marked.
            Datas.WorkshopInfoData optionData = Datas.WorkshopInfo.Find((short)_gridItemInfo._optionCount, itemData.Grade);
            if (optionData == null)
                return;

            if (_workshopDlg != null)
            {
                // Fills the slot after the current last one, passing the required and owned
                // amounts.
                _workshopDlg.SetMaterialItem(_workshopDlg.SlotCount + 1, _gridItemInfo._item.kind, optionData.RequireMaterialCount, _gridItemInfo._item.num);
            }

            _gridItemInfo._isInSlot = true;
            _selectList.Add(_gridItemInfo);
        }

        // Reached only when the toggle completed; the early returns above skip this refresh.
        SetText(Components.Label_Option, string.Format(NTextManager.Instance.GetText("UI_POPUP_INDUSTRY_GUIDE_BUTTON_SLOT_STAT"), _workshopDlg.SlotCount, _workshopDlg.UnlockSlotCount()));
        UpdateGrid();
    }

    /// <summary>
    /// Refreshes only the row objects the grid currently keeps alive, not every data entry, and
    /// skips rows without the row component.
    /// </summary>
    public void UpdateGrid()
    {
        if (_gridItemSelect._rollingObjManager.RollingObjList.Count == 0)
            return;

        GridItem_ItemSelect grid_item = null;

        for (int i = 0; i < _gridItemSelect._rollingObjManager.RollingObjList.Count; i++)
        {
            grid_item = _gridItemSelect._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_ItemSelect>();
            if (grid_item == null)
            {
                continue;
            }

            grid_item.UpdateGrid();
        }
    }
}
