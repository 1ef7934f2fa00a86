/*
 * Builds a popup that lists the buffs now in effect, split into up to four sections. Each section
 * starts with a title row. Open sets the title and description texts, then UpdateGrid walks the
 * ActiveBuffListInfo rows and collects each row's enabled kinds. It hands those kinds to one of
 * four Add methods, chosen by BuffGroup. Each Add method appends a title entry before its first
 * buff entry, then one GridItem_BuffActivePopupDlgInfo per buff, all into one shared list that
 * goes into the grid in a single insert. SetItemInfo fills level and buff data from the item
 * tables for the item-based sections, and HasActiveBuff is a static check that needs no dialog
 * instance.
 */
using Datas;
using DEFINE;
using GameLogic.BuffEx;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;
using ScrollGrid;
using System.Collections.Generic;
using UnityEngine;

public class BuffActivePopupDlg : UIForm
{
    public enum Components
    {
        Label_Title,
        Button_x,
        Label_Explanation,
        Grid_ResourcesNote,
        Back_Collider,
    }

    /// <summary>
    /// Holds both title rows and buff rows. It stays null if the control lookup fails, and
    /// UpdateGrid then does nothing.
    /// </summary>
    private InfinityGrid Grid_ResourcesNote;

    public override void Init()
    {
        base.Init();

        Grid_ResourcesNote = GetControl<InfinityGrid>(Components.Grid_ResourcesNote);

        if(Grid_ResourcesNote != null)
        {
            // The serialized template item gets the row component and is deactivated before the
            // grid is set up with it and an empty data list. The actual rows are filled by
            // UpdateGrid on each Open.
            GameObject itemObject = Grid_ResourcesNote._serializeInfo.item;

            itemObject.AddComponent<GridItem_BuffActivePopupDlg>();
            itemObject.SetActive(false);

            List<object> listData = new List<object>();
            Grid_ResourcesNote.Init(listData, itemObject);
        }
    }

    public override void Open()
    {
        base.Open();

        SetText(Components.Label_Title, PublicUIMethod.GetText("UI_POPUP_ACTIVE_BUFF_LIST_TITLE"));
        SetText(Components.Label_Explanation, PublicUIMethod.GetText("UI_POPUP_ACTIVE_BUFF_LIST_DESC"));

        UpdateGrid();
    }

    /// <summary>
    /// Rebuilds every row from scratch on each call. It clears the grid, collects title and buff
    /// entries in ActiveBuffListInfo order, then inserts them at index 0 and updates the offset. A
    /// row whose BuffGroup is not 1 to 4 adds nothing.
    /// </summary>
    void UpdateGrid()
    {
        if (Grid_ResourcesNote == null)
            return;

        Grid_ResourcesNote.Clear();

        List<object> gridItemList = new List<object>();

        int nLen = ActiveBuffListInfo.Length;
        for (int i = 0; i < nLen; ++i)
        {
            ActiveBuffListInfoData data = ActiveBuffListInfo.Get(i);
            // The enabled kinds are copied so the chosen Add method can test each one. An empty
            // list yields neither rows nor a title for that group.
            List<int> kindList = new List<int>();
            for (int j = 0; j < data.EnableKindLength; ++j)
            {
                kindList.Add(data.GetEnableKind(j));
            }

            switch (data.BuffGroup)
            {
                case 1:
                    AddBmBuff(gridItemList, kindList);
                    break;
                case 2:
                    AddCityBuff(gridItemList, kindList);
                    break;
                case 3:
                    AddTreasureBuff(gridItemList, kindList);
                    break;
                case 4:
                    AddVipBuff(gridItemList, kindList);
                    break;
                default:
                    break;
            }
        }

        // A single bulk insert, done after all groups are collected, keeps the sections in table
        // order.
        Grid_ResourcesNote.InsertRangeImmediate(0, gridItemList);
        Grid_ResourcesNote.UpdateOffset();
    }

    /// <summary>
    /// Adds one row per enabled kind that has a BmBuffInfo entry and a matching BUFF_ITEM work.
    /// When no BUFF_ITEM work exists at all, it returns before adding anything, the title included.
    /// </summary>
    void AddBmBuff(List<object> list, List<int> kinds)
    {
        bool bShowTitle = false;

        List<WORK_INFO> workList = NrTSingleton<Territory>.Instance.GetBuffItemWorkByCommandType(GameDefine.eCOMMAND_TYPE.BUFF_ITEM);
        if (workList.Count == 0)
            return;

        foreach (int kind in kinds)
        {
            BmBuffInfoData buffData = BmBuffInfo.Find(kind);
            if (buffData == null)
                continue;

            int buffItemKind = buffData.BuffItemKind;
            // A fresh info object is made for each kind. Its buffNameKey stays null until a
            // matching work passes SetItemInfo, and the null check after the loop uses that to
            // decide whether the row is added.
            GridItem_BuffActivePopupDlgInfo gridInfo = new GridItem_BuffActivePopupDlgInfo();

            for (int i = 0; i < workList.Count; ++i)
            {
                WORK_INFO workInfo = workList[i];
                if (workInfo.KIND == buffItemKind)
                {
                    // Among several works of the same item kind, the latest completion time wins,
                    // because once a time is stored any earlier one is skipped. Works ending at
                    // 500 then 300 keep 500; works ending at 300 then 500 store 300 first and then
                    // replace it with 500. An equal time also replaces the stored values.
                    long completeTime = workInfo.COMPLETETIME;
                    if (gridInfo.completeTime != 0 && completeTime < gridInfo.completeTime)
                        continue;

                    // If the item or its buff is missing from the tables, this work is skipped and
                    // the values from any earlier match stay in place.
                    if (!SetItemInfo(buffItemKind, gridInfo))
                        continue;

                    gridInfo.completeTime = completeTime;
                    gridInfo.startTime = workInfo.STARTTIME;
                    gridInfo.buffNameKey = buffData.Name;
                }
            }

            if (gridInfo.buffNameKey != null)
            {
                // The section title is added once, right before the first row of this group, so a
                // group with no rows shows no title.
                if (!bShowTitle)
                {
                    list.Add(new GridItem_BuffActivePopupDlgInfo(true, "UI_POPUP_ACTIVE_BUFF_LIST_CATEGORY_TITLE_01")); // 타이틀
                    bShowTitle = true;
                }

                list.Add(gridInfo);
            }
        }
    }

    /// <summary>
    /// Adds one row per enabled city buff kind that has a matching running work. Unlike AddBmBuff,
    /// it does not return early when the BUFF_ITEM list is empty; each kind whose work list is
    /// empty is simply skipped.
    /// </summary>
    void AddCityBuff(List<object> list, List<int> kinds)
    {
        bool bShowTitle = false;

        List<WORK_INFO> workList = NrTSingleton<Territory>.Instance.GetBuffItemWorkByCommandType(GameDefine.eCOMMAND_TYPE.BUFF_ITEM);
        foreach (int kind in kinds)
        {
            CityBuffInfoData buffData = CityBuffInfo.Find(kind);
            if (buffData == null)
                continue;

            List<WORK_INFO> posList = null;

            // Kind 100 takes its own path. Its works come from two other command types, every one
            // of those works counts as a match, and the row gets a fixed name key instead of item
            // data.
            bool bAllBuffCityBUfUnit = (kind == 100);

            if (bAllBuffCityBUfUnit)
            {
                posList = NrTSingleton<Territory>.Instance.GetBuffItemWorkByCommandType(GameDefine.eCOMMAND_TYPE.CITY_BUFF_BY_ALLBUFF_CITYBUF_UNIT);

                // The shortcut command type's works are appended to the first list, so both sets
                // of works feed the same matching loop.
                List<WORK_INFO> posListOper = NrTSingleton<Territory>.Instance.GetBuffItemWorkByCommandType(GameDefine.eCOMMAND_TYPE.SHORTCUT_CITY_BUFF_BY_ALLBUFF_CITYBUF_UNIT);

                if (posListOper.Count > 0)
                    posList.AddRange(posListOper);
            }
            else
            {
                // Every other kind shares the BUFF_ITEM work list fetched once before the loop.
                posList = workList;
            }

            if (posList.Count > 0)
            {
                GridItem_BuffActivePopupDlgInfo gridInfo = new GridItem_BuffActivePopupDlgInfo();

                for (int i = 0; i < posList.Count; ++i)
                {
                    // A work matches when its KIND is one of the buff's positions, or always when
                    // the kind is 100.
                    if (CityBuffInfo.GetHasCityBuffPosition(buffData, posList[i].KIND) || bAllBuffCityBUfUnit)
                    {
                        long completeTime = posList[i].COMPLETETIME;
                        // The same latest-completion rule as AddBmBuff applies: once a time is
                        // stored, an earlier completion time cannot replace it.
                        if (gridInfo.completeTime != 0 && completeTime < gridInfo.completeTime)
                            continue;

                        // Works for which leftUTCDueDay returns zero or less are skipped, so they
                        // never become the shown row.
                        if (PublicMethod.leftUTCDueDay(completeTime) <= 0)
                            continue;

                        if (bAllBuffCityBUfUnit)
                            gridInfo.buffNameKey = "CITY_BUFF_KIND_1_NAME";
                        else
                        {
                            // For ordinary kinds, the work's KIND is looked up as an item. A
                            // failed lookup skips this work and leaves any earlier match in place.
                            if (!SetItemInfo(posList[i].KIND, gridInfo))
                                continue;

                            gridInfo.buffNameKey = buffData.Name;
                        }

                        gridInfo.completeTime = completeTime;
                        gridInfo.startTime = posList[i].STARTTIME;
                    }
                }

                if (gridInfo.buffNameKey != null)
                {
                    if (!bShowTitle)
                    {
                        list.Add(new GridItem_BuffActivePopupDlgInfo(true, "UI_POPUP_ACTIVE_BUFF_LIST_CATEGORY_TITLE_02")); // 타이틀
                        bShowTitle = true;
                    }

                    list.Add(gridInfo);
                }
            }
        }

    }

    /// <summary>
    /// Adds a row for each kind that is both a treasure collection skill and a known active skill,
    /// provided the skill is in the ONACTIVE state and its collection has at least one buff uid.
    /// Only the first buff uid is shown. Start time, expiry and level come from the active skill
    /// rather than from a work list.
    /// </summary>
    void AddTreasureBuff(List<object> list, List<int> kinds)
    {
        bool bShowTitle = false;

        foreach (int kind in kinds)
        {
            TreasureCollectionInfoData collectionData = TreasureCollectionInfo.FindBySkillKind(kind);
            ActiveSkill activeSkill = NrTSingleton<ActiveSkillManager>.Instance.Get(kind);
            if (activeSkill == null || collectionData == null)
                continue;

            if (activeSkill.State() != ActiveSkill.ACTIVE_SKILL_STATE.ONACTIVE)
                continue;

            if (collectionData.BuffUidLength == 0)
                continue;

            BuffInfoData buffData = BuffInfo.Find(collectionData.GetBuffUid(0));

            if (buffData == null)
                continue;

            // The title is added only after every check has passed, so it sits directly above the
            // first shown treasure row.
            if (!bShowTitle)
            {
                list.Add(new GridItem_BuffActivePopupDlgInfo(true, "UI_POPUP_ACTIVE_BUFF_LIST_CATEGORY_TITLE_03")); // 타이틀
                bShowTitle = true;
            }

            GridItem_BuffActivePopupDlgInfo gridInfo = new GridItem_BuffActivePopupDlgInfo();
            gridInfo.startTime = activeSkill.StartTime;
            gridInfo.completeTime = activeSkill.ExpireTime;

            gridInfo.buffNameKey = collectionData.SkillName;

            gridInfo.buffData = buffData;
            gridInfo.buffLevel = activeSkill.Level;

            list.Add(gridInfo);
        }
    }

    /// <summary>
    /// Adds rows only while VIP is active. Every row shares the start time, completion time and
    /// level read once from the user's VIP info.
    /// </summary>
    void AddVipBuff(List<object> list, List<int> kinds)
    {
        if (!NrTSingleton<User>.Instance.vipInfo.IsVIPActive())
            return;

        long startTime = NrTSingleton<User>.Instance.vipInfo.StartGameTime;
        long completeTime = NrTSingleton<User>.Instance.vipInfo.CompleteGameTime;
        int level = NrTSingleton<User>.Instance.vipInfo.Level;

        bool bShowTitle = false;

        foreach (int kind in kinds)
        {
            VipUiInfoData uiData = VipUiInfo.Find(kind);
            if (uiData == null)
                continue;

            // A kind is left out when its OpenLevel is above the current VIP level; for example,
            // level 3 hides a kind with OpenLevel 5.
            if (level < uiData.OpenLevel)
                continue;

            // The kind itself serves as the buff id for the BuffInfo lookup.
            BuffInfoData buffData = BuffInfo.Find(kind);

            if (buffData == null)
                return;

            if (!bShowTitle)
            {
                list.Add(new GridItem_BuffActivePopupDlgInfo(true, "UI_POPUP_ACTIVE_BUFF_LIST_CATEGORY_TITLE_04")); // 타이틀
                bShowTitle = true;
            }

            GridItem_BuffActivePopupDlgInfo gridInfo = new GridItem_BuffActivePopupDlgInfo();
            gridInfo.buffNameKey = uiData.Instruction;
            gridInfo.buffLevel = level;
            gridInfo.startTime = startTime;
            gridInfo.completeTime = completeTime;
            gridInfo.buffData = buffData;

            list.Add(gridInfo);
        }
    }


    /// <summary>
    /// Looks up the item by kind and uses its Value1 as the buff id. On success it writes Value2 as
    /// the buff level, Value5 as the limit level and the buff data into info, then returns true.
    /// When either lookup fails it returns false without touching info, and callers skip the work.
    /// </summary>
    bool SetItemInfo(int kind, GridItem_BuffActivePopupDlgInfo info)
    {
        ItemInfoData itemData = ItemInfo.Find(kind);
        if (itemData == null)
            return false;

        int buffKind = itemData.Value1;
        BuffInfoData data = BuffInfo.Find(buffKind);

        if (data != null)
        {
            info.buffLevel = itemData.Value2;
            info.limitLevel = itemData.Value5;
            info.buffData = data;

            return true;
        }

        return false;
    }


    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();
    }


    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_x, OnButton_x);
        BindEvent<UIButton>(Components.Back_Collider, OnBack_Collider);
    }


    void OnButton_x()
    {
        Close();
    }

    void OnBack_Collider()
    {
        Close();
    }

    #region Public Static Method
    /// <summary>
    /// Returns true at the first of three owner tables in the user's buff stat manager that holds a
    /// buff. It returns false when the user singleton is null or all three tables are empty.
    /// </summary>
    public static bool HasActiveBuff()
    {
        if (NrTSingleton<User>.Instance == null)
            return false;

        BuffStatManager buffStatManager = NrTSingleton<User>.Instance.GetBuffStatManager();

        // City BuffList 안에 들어 있는 버프에 대한 체크를 별도로 수행하지 않음
        // City Buff 부연 설명: Territory -> CarrierProperty -> BuffEquipmentProperty

        if (HasBuffAsOwner(GameDefine.eBUFF_OWNER_TYPE.TERRITROY))
            return true;

        if (HasBuffAsOwner(GameDefine.eBUFF_OWNER_TYPE.CARRIER_PROPERTY_ACIONSKILL))
            return true;

        if (HasBuffAsOwner(GameDefine.eBUFF_OWNER_TYPE.TREASURE))
            return true;


        return false;
    }

    private static bool HasBuffAsOwner(GameDefine.eBUFF_OWNER_TYPE ownerType)
    {
        // The buff stat manager is indexed by the owner type's integer value, and only the table's
        // buff count is tested.
        BuffTable table = NrTSingleton<User>.Instance.GetBuffStatManager()[(int)ownerType];

        if (table.GetBuffCount() > 0)
            return true;

        return false;
    }
    #endregion
}
