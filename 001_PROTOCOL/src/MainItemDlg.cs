using System.Collections.Generic;
using UnityEngine;
using ScrollGrid;
using PROTOCOL.COMMON;

/// <summary>
/// The inventory. Three tabs: items (everything but craft materials), craft materials and
/// equipment; items and materials show four per row in the item grid (ItemGridItem), equipment
/// four per row in the equipment grid (EquipmentGridItem), optionally only one slot type. Opened
/// from the lord info or the workshop, it reopens that dialog when it closes.
/// </summary>
public class MainItemDlg : UIForm
{
    public enum STATE
    {
        ITEM,
        MATERIAL,
        EQUIPMENT,
    }

    public enum Components
    {
        Button_Return,
        Tab_Item,
        Tab_Material,
        Tab_Equipment,
        Sprite_NewMark_Item,
        Sprite_NewMark_Material,
        Sprite_NewMark_Equipment,
        Label_NewItemCount,
        Grid_Item,
        Grid_Equipment,
    }

    private const int SLOTS_PER_ROW = 4;

    /// <summary>
    /// Set by LordInfoDlg and WorkshopDlg when they hand over to the inventory; closing the
    /// inventory then reopens them.
    /// </summary>
    public bool OpenLordInfoDlg = false;
    public bool OpenWorkshopDlg = false;

    /// <summary>
    /// The item slot that last showed a use effect target (set by ItemGridItem while this dialog
    /// is visible).
    /// </summary>
    public GameObject effectgameObject = null;

    private STATE _state = STATE.ITEM;
    private InfinityGrid _gridItem;
    private InfinityGrid _gridEquipment;

    /// <summary>
    /// Equipment slot type shown on the equipment tab; -1 shows every type.
    /// </summary>
    private int _equipFilter = -1;

    private int _lastClickItemKind = 0;
    private float _sliderNum = 0f;

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        _gridItem = GetControl<InfinityGrid>(Components.Grid_Item);
        _gridEquipment = GetControl<InfinityGrid>(Components.Grid_Equipment);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_Return, OnClick_Return);
        BindEvent<UIButton>(Components.Tab_Item, () => SetState(STATE.ITEM));
        BindEvent<UIButton>(Components.Tab_Material, () => SetState(STATE.MATERIAL));
        BindEvent<UIButton>(Components.Tab_Equipment, () => SetState(STATE.EQUIPMENT));
    }

    /// <summary>
    /// The row templates get their row components, and both grids start empty.
    /// </summary>
    public override void Init()
    {
        base.Init();

        InitGrid<ItemGridItem>(_gridItem);
        InitGrid<EquipmentGridItem>(_gridEquipment);
    }

    private static void InitGrid<T>(InfinityGrid grid) where T : InfinityGridItem
    {
        if (grid == null)
            return;

        GameObject prefab = grid._serializeInfo.item;
        if (prefab.GetComponent<T>() == null)
            prefab.AddComponent<T>();
        prefab.SetActive(false);

        grid.Init(new List<object>(), prefab);
    }

    public override void Open()
    {
        base.Open();

        refreshData();
        UpdateNewItemCount();
        UpdateNewMark();
    }

    /// <summary>
    /// Clears the new marks of the tab it showed, and hands back to the lord info or the workshop
    /// when one of them opened the inventory; the flags and the equipment filter are then cleared.
    /// </summary>
    public override void Close_End()
    {
        base.Close_End();

        // What the tab showed has been seen: its new marks are cleared on the server.
        if (_state == STATE.ITEM)
            NrTSingleton<Inventory>.Instance.ReqRemoveNewItem();
        else if (_state == STATE.MATERIAL)
            NrTSingleton<Inventory>.Instance.ReqRemoveNewMaterial();
        else
            NrTSingleton<Inventory>.Instance.ReqRemoveNewEquip();

        if (OpenLordInfoDlg)
            UIFormManager.Instance.OpenUIForm<LordInfoDlg>("LordInfoDlg", "UI Root", true);
        if (OpenWorkshopDlg)
            UIFormManager.Instance.OpenUIForm<WorkshopDlg>("WorkshopDlg", "UI Root", true);

        OpenLordInfoDlg = false;
        OpenWorkshopDlg = false;
        _equipFilter = -1;
        _lastClickItemKind = 0;
        effectgameObject = null;
    }

    private void OnClick_Return()
    {
        PublicSoundMethod.PlayClickCommon();
        Close();
    }

    #region State

    public void SetState(STATE state)
    {
        _state = state;

        if (_gridItem != null)
            _gridItem.gameObject.SetActive(_state != STATE.EQUIPMENT);
        if (_gridEquipment != null)
            _gridEquipment.gameObject.SetActive(_state == STATE.EQUIPMENT);

        _lastClickItemKind = 0;
        refreshData();
        UpdateNewMark();
    }

    /// <summary>
    /// Shows only equipment for slottype on the equipment tab.
    /// </summary>
    public void SetEquipFilter(Character.SLOT_TYPE slottype)
    {
        _equipFilter = (int)slottype;
    }

    public void SetLastClickItemKind(int kind)
    {
        _lastClickItemKind = kind;
    }

    public void SetSliderNum(float value)
    {
        _sliderNum = value;
    }

    #endregion

    #region Data

    /// <summary>
    /// Refills the grid of the current tab from the inventory. The item clicked last is opened
    /// again with its use count, if it is still held.
    /// </summary>
    public void refreshData()
    {
        InfinityGrid grid = GetInfinityGrid();
        if (grid == null || grid._dataManager == null)
            return;

        grid.RemoveRange(0, grid._dataManager._TotalDataCount);
        grid.InsertRange(0, MakeRows());

        if (_lastClickItemKind > 0 && _state != STATE.EQUIPMENT)
            OpenItemByKind(_lastClickItemKind, _sliderNum);
    }

    /// <summary>
    /// The count of itemKind changed (used, spent or gained).
    /// </summary>
    public void UpdateItemData(int itemKind)
    {
        if (_state == STATE.EQUIPMENT)
            return;

        refreshData();
    }

    /// <summary>
    /// The counts of several item kinds changed; one refresh rebuilds every row.
    /// </summary>
    public void UpdateItemData(List<int> itemKinds)
    {
        if (_state == STATE.EQUIPMENT)
            return;

        refreshData();
    }

    /// <summary>
    /// An equipment was put on (equipId) or taken off (unequipId).
    /// </summary>
    public void UpdateEquipItemData(long equipId, long unequipId)
    {
        if (_state != STATE.EQUIPMENT)
            return;

        refreshData();
    }

    /// <summary>
    /// Items were added to the inventory.
    /// </summary>
    public void AckAddItem()
    {
        refreshData();
        UpdateNewItemCount();
        UpdateNewMark();
    }

    public void UpdateNewItemCount()
    {
        int count = NrTSingleton<Inventory>.Instance.NewItemCount();

        SetActive(Components.Label_NewItemCount, count > 0);
        SetText(Components.Label_NewItemCount, count);
    }

    /// <summary>
    /// Marks each tab that holds new things.
    /// </summary>
    public void UpdateNewMark()
    {
        Inventory inventory = NrTSingleton<Inventory>.Instance;

        SetActive(Components.Sprite_NewMark_Item, inventory.NewItemKinds.Count > 0);
        SetActive(Components.Sprite_NewMark_Material, inventory.NewMaterialKinds.Count > 0);
        SetActive(Components.Sprite_NewMark_Equipment, inventory.NewEquipKinds.Count > 0);
    }

    private List<object> MakeRows()
    {
        List<object> rows = new List<object>();

        if (_state == STATE.EQUIPMENT)
        {
            List<EQUIPMENT_INFO> equipments = new List<EQUIPMENT_INFO>();
            foreach (EQUIPMENT_INFO equipment in NrTSingleton<Inventory>.Instance.GetEquipmentsExceptDisassemble())
            {
                if (_equipFilter < 0 || equipment._type == _equipFilter)
                    equipments.Add(equipment);
            }

            for (int row = 0; row * SLOTS_PER_ROW < equipments.Count; ++row)
                rows.Add(new EquipmentGridItemInfo(equipments, row));
        }
        else
        {
            List<Item> items = GetShownItems();
            for (int row = 0; row * SLOTS_PER_ROW < items.Count; ++row)
                rows.Add(new ItemGridItemInfo(items, row, string.Empty, string.Empty));
        }

        return rows;
    }

    /// <summary>
    /// Craft materials on the material tab, everything else on the item tab (a copy, since the
    /// inventory reuses its result list).
    /// </summary>
    private List<Item> GetShownItems()
    {
        bool materials = _state == STATE.MATERIAL;
        return new List<Item>(NrTSingleton<Inventory>.Instance.GetItems(DEFINE.GameDefine.eITEM_TYPE.ITEM_TYPE_CRAFT_MATERIAL, !materials));
    }

    #endregion

    #region Find

    public override InfinityGrid GetInfinityGrid()
    {
        return _state == STATE.EQUIPMENT ? _gridEquipment : _gridItem;
    }

    /// <summary>
    /// Row (Key) and slot (Value) of the first shown item of itemType and itemUseType; (-1, -1)
    /// when none.
    /// </summary>
    public KeyValuePair<int, int> GetInfinityGridItemIndexByItemType(InfinityGrid infinityGrid, int itemType, int itemUseType)
    {
        if (infinityGrid == null || infinityGrid != _gridItem || _state == STATE.EQUIPMENT)
            return new KeyValuePair<int, int>(-1, -1);

        List<Item> items = GetShownItems();
        for (int i = 0; i < items.Count; ++i)
        {
            Datas.ItemInfoData data = Datas.ItemInfo.Find(items[i].kind);
            if (data != null && data.Type == itemType && data.UseType == itemUseType)
                return new KeyValuePair<int, int>(i / SLOTS_PER_ROW, i % SLOTS_PER_ROW);
        }

        return new KeyValuePair<int, int>(-1, -1);
    }

    /// <summary>
    /// Row (Key) and slot (Value) of itemKind in the item grid; (-1, -1) when it is not shown.
    /// </summary>
    private KeyValuePair<int, int> FindItem(int itemKind)
    {
        if (_state == STATE.EQUIPMENT)
            return new KeyValuePair<int, int>(-1, -1);

        List<Item> items = GetShownItems();
        for (int i = 0; i < items.Count; ++i)
        {
            if (items[i].kind == itemKind)
                return new KeyValuePair<int, int>(i / SLOTS_PER_ROW, i % SLOTS_PER_ROW);
        }

        return new KeyValuePair<int, int>(-1, -1);
    }

    /// <summary>
    /// Scrolls the item grid to the row of itemKind, calling onFinished when it stops. False
    /// when the item is not shown.
    /// </summary>
    public bool SpringToPanel(int itemKind, SpringPanel.OnFinished onFinished)
    {
        KeyValuePair<int, int> index = FindItem(itemKind);
        if (index.Key < 0 || _gridItem == null)
            return false;

        _gridItem.SpringTarget(index.Key, onFinished);
        return true;
    }

    /// <summary>
    /// Opens itemKind's slot as a click would. False when its row is not on screen.
    /// </summary>
    public bool ItemClickByKind(int itemKind)
    {
        return OpenItemByKind(itemKind, 0f);
    }

    /// <summary>
    /// The slot button of itemKind, when its row is on screen.
    /// </summary>
    public GameObject FindControlByKind(int itemKind)
    {
        int slot;
        ItemGridItem gridItem = FindGridItem(itemKind, out slot);
        return gridItem != null ? gridItem.GetItemControl(slot) : null;
    }

    /// <summary>
    /// The use button of the row holding itemKind, when that row is on screen.
    /// </summary>
    public GameObject FindUseButtonByKind(int itemKind)
    {
        int slot;
        ItemGridItem gridItem = FindGridItem(itemKind, out slot);
        return gridItem != null ? gridItem.GetUseButton() : null;
    }

    private bool OpenItemByKind(int itemKind, float sliderValue)
    {
        int slot;
        ItemGridItem gridItem = FindGridItem(itemKind, out slot);
        if (gridItem == null)
            return false;

        gridItem.OpenItem(slot, sliderValue);
        return true;
    }

    /// <summary>
    /// The row on screen that holds itemKind, and its slot; null when it is not on screen.
    /// </summary>
    private ItemGridItem FindGridItem(int itemKind, out int slot)
    {
        KeyValuePair<int, int> index = FindItem(itemKind);
        slot = index.Value;
        if (index.Key < 0 || _gridItem == null || _gridItem._rollingObjManager == null)
            return null;

        RollingObject rollingObject = _gridItem._rollingObjManager.RollingObjList.Find(obj => obj._idx == index.Key);
        if (rollingObject == null || rollingObject._obj == null)
            return null;

        return rollingObject._obj.GetComponent<ItemGridItem>();
    }

    #endregion
}
