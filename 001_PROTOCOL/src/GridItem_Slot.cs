/*
 * Shows one row of five slots in a grid, each slot holding a carrier, ship, squadron, army entry
 * or missile depending on the bound data's SlotType. OnData rebuilds the five SlotItem objects
 * from controls found by offsetting Components members, then hands the list back to the data
 * through SetSlot. Clicks on the five slot buttons are turned into an absolute index, Row * 5 +
 * position, and raised through the event for the current kind, with the element at that index or
 * an empty value. The Set, SetArmy, AddOrUpdateSlotArmy and ResetData methods refresh slot
 * contents later and rely on OnData having filled the slot list first.
 */
using System.Collections.Generic;
using UnityEngine;

public class GridItem_Slot : JCGridItem
{
    /// <summary>
    /// Bound data for this row; replaced on each OnData call with a GridItem_SlotData argument, and
    /// cast to a kind-specific subtype wherever kind-specific lists are read.
    /// </summary>
    public GridItem_SlotData mData;
    /// <summary>
    /// Control keys for this row. Each kind is laid out as blocks of five consecutive members, one
    /// per slot, so code reaches slot i as the block's Slot1 member plus i. Inserting, removing or
    /// reordering members shifts every computed key, including the fixed offsets 195 and 200 used
    /// in OnData.
    /// </summary>
    protected enum Components
    {
        Slot1 = 0,
        Slot2,
        Slot3,
        Slot4,
        Slot5,
        Slot1_Carrier,
        Slot2_Carrier,
        Slot3_Carrier,
        Slot4_Carrier,
        Slot5_Carrier,
        Slot1_Carrier_Label_Grade,
        Slot2_Carrier_Label_Grade,
        Slot3_Carrier_Label_Grade,
        Slot4_Carrier_Label_Grade,
        Slot5_Carrier_Label_Grade,
        Slot1_Carrier_Label_Level,
        Slot2_Carrier_Label_Level,
        Slot3_Carrier_Label_Level,
        Slot4_Carrier_Label_Level,
        Slot5_Carrier_Label_Level,
        Slot1_Carrier_Unit,
        Slot2_Carrier_Unit,
        Slot3_Carrier_Unit,
        Slot4_Carrier_Unit,
        Slot5_Carrier_Unit,
        Slot1_Carrier_Gauge,
        Slot2_Carrier_Gauge,
        Slot3_Carrier_Gauge,
        Slot4_Carrier_Gauge,
        Slot5_Carrier_Gauge,
        Slot1_Carrier_Sprite_Gauge,
        Slot2_Carrier_Sprite_Gauge,
        Slot3_Carrier_Sprite_Gauge,
        Slot4_Carrier_Sprite_Gauge,
        Slot5_Carrier_Sprite_Gauge,
        Slot1_Carrier_Status,
        Slot2_Carrier_Status,
        Slot3_Carrier_Status,
        Slot4_Carrier_Status,
        Slot5_Carrier_Status,
        Slot1_Carrier_Label_Status,
        Slot2_Carrier_Label_Status,
        Slot3_Carrier_Label_Status,
        Slot4_Carrier_Label_Status,
        Slot5_Carrier_Label_Status,
        Slot1_Carrier_Select,
        Slot2_Carrier_Select,
        Slot3_Carrier_Select,
        Slot4_Carrier_Select,
        Slot5_Carrier_Select,

        /// <summary>
        /// Ship block starts at 50, right after the nine five-member carrier blocks (5 to 49).
        /// </summary>
        Slot1_Ship,
        Slot2_Ship,
        Slot3_Ship,
        Slot4_Ship,
        Slot5_Ship,
        Slot1_Ship_Label_Tier,
        Slot2_Ship_Label_Tier,
        Slot3_Ship_Label_Tier,
        Slot4_Ship_Label_Tier,
        Slot5_Ship_Label_Tier,
        Slot1_Ship_Unit,
        Slot2_Ship_Unit,
        Slot3_Ship_Unit,
        Slot4_Ship_Unit,
        Slot5_Ship_Unit,
        Slot1_Ship_Type,
        Slot2_Ship_Type,
        Slot3_Ship_Type,
        Slot4_Ship_Type,
        Slot5_Ship_Type,
        Slot1_Ship_Gauge,
        Slot2_Ship_Gauge,
        Slot3_Ship_Gauge,
        Slot4_Ship_Gauge,
        Slot5_Ship_Gauge,
        Slot1_Ship_Sprite_Gauge,
        Slot2_Ship_Sprite_Gauge,
        Slot3_Ship_Sprite_Gauge,
        Slot4_Ship_Sprite_Gauge,
        Slot5_Ship_Sprite_Gauge,
        Slot1_Ship_Bunker,
        Slot2_Ship_Bunker,
        Slot3_Ship_Bunker,
        Slot4_Ship_Bunker,
        Slot5_Ship_Bunker,
        Slot1_Ship_Status,
        Slot2_Ship_Status,
        Slot3_Ship_Status,
        Slot4_Ship_Status,
        Slot5_Ship_Status,
        Slot1_Ship_Label_Status,
        Slot2_Ship_Label_Status,
        Slot3_Ship_Label_Status,
        Slot4_Ship_Label_Status,
        Slot5_Ship_Label_Status,
        Slot1_Ship_Dead,
        Slot2_Ship_Dead,
        Slot3_Ship_Dead,
        Slot4_Ship_Dead,
        Slot5_Ship_Dead,
        Slot1_Ship_Label_Dead,
        Slot2_Ship_Label_Dead,
        Slot3_Ship_Label_Dead,
        Slot4_Ship_Label_Dead,
        Slot5_Ship_Label_Dead,

        /// <summary>
        /// Air block starts at 105, after the eleven five-member ship blocks.
        /// </summary>
        Slot1_Air,
        Slot2_Air,
        Slot3_Air,
        Slot4_Air,
        Slot5_Air,
        Slot1_Air_Label_Level,
        Slot2_Air_Label_Level,
        Slot3_Air_Label_Level,
        Slot4_Air_Label_Level,
        Slot5_Air_Label_Level,
        Slot1_Air_Unit,
        Slot2_Air_Unit,
        Slot3_Air_Unit,
        Slot4_Air_Unit,
        Slot5_Air_Unit,
        Slot1_Air_Type,
        Slot2_Air_Type,
        Slot3_Air_Type,
        Slot4_Air_Type,
        Slot5_Air_Type,
        Slot1_Air_Grade,
        Slot2_Air_Grade,
        Slot3_Air_Grade,
        Slot4_Air_Grade,
        Slot5_Air_Grade,
        Slot1_Air_Label_Grade,
        Slot2_Air_Label_Grade,
        Slot3_Air_Label_Grade,
        Slot4_Air_Label_Grade,
        Slot5_Air_Label_Grade,
        Slot1_Air_Gauge,
        Slot2_Air_Gauge,
        Slot3_Air_Gauge,
        Slot4_Air_Gauge,
        Slot5_Air_Gauge,
        Slot1_Air_Sprite_Gauge,
        Slot2_Air_Sprite_Gauge,
        Slot3_Air_Sprite_Gauge,
        Slot4_Air_Sprite_Gauge,
        Slot5_Air_Sprite_Gauge,
        Slot1_Air_Bunker,
        Slot2_Air_Bunker,
        Slot3_Air_Bunker,
        Slot4_Air_Bunker,
        Slot5_Air_Bunker,
        Slot1_Air_Dead,
        Slot2_Air_Dead,
        Slot3_Air_Dead,
        Slot4_Air_Dead,
        Slot5_Air_Dead,
        Slot1_Air_Label_Dead,
        Slot2_Air_Label_Dead,
        Slot3_Air_Label_Dead,
        Slot4_Air_Label_Dead,
        Slot5_Air_Label_Dead,
        Slot1_Air_Status,
        Slot2_Air_Status,
        Slot3_Air_Status,
        Slot4_Air_Status,
        Slot5_Air_Status,
        Slot1_Air_Label_Status,
        Slot2_Air_Label_Status,
        Slot3_Air_Label_Status,
        Slot4_Air_Label_Status,
        Slot5_Air_Label_Status,

        /// <summary>
        /// Army block starts at 170; its five blocks end at 194, so Slot1 + 195 lands on
        /// Slot1_Plus.
        /// </summary>
        Slot1_Army,
        Slot2_Army,
        Slot3_Army,
        Slot4_Army,
        Slot5_Army,
        Slot1_Army_Label_Tier,
        Slot2_Army_Label_Tier,
        Slot3_Army_Label_Tier,
        Slot4_Army_Label_Tier,
        Slot5_Army_Label_Tier,
        Slot1_Army_Unit,
        Slot2_Army_Unit,
        Slot3_Army_Unit,
        Slot4_Army_Unit,
        Slot5_Army_Unit,
        Slot1_Army_Type,
        Slot2_Army_Type,
        Slot3_Army_Type,
        Slot4_Army_Type,
        Slot5_Army_Type,
        Slot1_Army_Label_Number,
        Slot2_Army_Label_Number,
        Slot3_Army_Label_Number,
        Slot4_Army_Label_Number,
        Slot5_Army_Label_Number,
        /// <summary>
        /// Slot1_Plus is 195 and Slot1_Plus_SineQuaNon is 200, the two offsets OnData adds to
        /// Slot1.
        /// </summary>
        Slot1_Plus,
        Slot2_Plus,
        Slot3_Plus,
        Slot4_Plus,
        Slot5_Plus,
        Slot1_Plus_SineQuaNon,
        Slot2_Plus_SineQuaNon,
        Slot3_Plus_SineQuaNon,
        Slot4_Plus_SineQuaNon,
        Slot5_Plus_SineQuaNon,
        /// <summary>
        /// A single member, not a block of five, so the Plus_Gauge block after it starts at 206
        /// instead of 205.
        /// </summary>
        FX_UI_Glowedge,

        Slot1_Plus_Gauge,
        Slot2_Plus_Gauge,
        Slot3_Plus_Gauge,
        Slot4_Plus_Gauge,
        Slot5_Plus_Gauge,

        Slot1_Missile,
        Slot2_Missile,
        Slot3_Missile,
        Slot4_Missile,
        Slot5_Missile,
        Slot1_Missile_Itembox,
        Slot2_Missile_Itembox,
        Slot3_Missile_Itembox,
        Slot4_Missile_Itembox,
        Slot5_Missile_Itembox,
        Slot1_Missile_Label_Tier,
        Slot2_Missile_Label_Tier,
        Slot3_Missile_Label_Tier,
        Slot4_Missile_Label_Tier,
        Slot5_Missile_Label_Tier,
        Slot1_Missile_Unit,
        Slot2_Missile_Unit,
        Slot3_Missile_Unit,
        Slot4_Missile_Unit,
        Slot5_Missile_Unit,
        Slot1_Missile_Type,
        Slot2_Missile_Type,
        Slot3_Missile_Type,
        Slot4_Missile_Type,
        Slot5_Missile_Type,
        Slot1_Missile_Label_Number,
        Slot2_Missile_Label_Number,
        Slot3_Missile_Label_Number,
        Slot4_Missile_Label_Number,
        Slot5_Missile_Label_Number,
        /// <summary>
        /// Last member, 241; OnData toggles it from mData.IsOutOfRange() for the whole row.
        /// </summary>
        OutOfRange
    }

    /// <summary>
    /// Exactly five entries after OnData, one per slot position 0 to 4; this is the position within
    /// the row, not the absolute data index.
    /// </summary>
    protected List<SlotItem> slots = new List<SlotItem>();
    public event SlotShipHandler OnClickShipEvent;
    /// <summary>
    /// Handlers receive the row data, the ship at the absolute index or null when the index is past
    /// the list, the absolute index itself, and the clicked slot's SlotItem.
    /// </summary>
    public delegate void SlotShipHandler(GridItem_SlotData data, Ship ship, int index, SlotItem item);

    public event SlotAirHandler OnClickAirEvent;
    public delegate void SlotAirHandler(GridItem_SlotData data, Squadron squadron, int index, SlotItem item);

    public event SlotArmyHandler OnClickArmyEvent;
    /// <summary>
    /// Army entries are key/value int pairs; when the absolute index is past the list the handler
    /// receives a default pair with both values 0 instead of null.
    /// </summary>
    public delegate void SlotArmyHandler(GridItem_SlotData data, KeyValuePair<int, int> armyPair, int index, SlotItem item);

    public event SlotMissileHandler OnClickMissileEvent;
    public delegate void SlotMissileHandler(GridItem_SlotData data, PROTOCOL.COMMON.MISSILE_INFO missile, int index, SlotItem item);

    public event SlotCarrierHandler OnClickCarrierEvent;
    public delegate void SlotCarrierHandler(GridItem_SlotData data, Carrier carrier, int index, SlotItem item);

    public GridItem_Slot() : base()
    {
    }

    public override void BindControls()
    {
        base.BindControls();
        // Binds this class's Components members after the base binding, so the GetGameObject and
        // GetControl lookups in OnData can use them.
        BindControl<Components>();
    }

    protected override void BindEvents()
    {
        base.BindEvents();

        // Only the five Slot1 to Slot5 buttons receive clicks; each wrapper below forwards its
        // fixed position 0 to 4.
        BindEvent<UIButton>(Components.Slot1, OnClick_SelectSlot_1);
        BindEvent<UIButton>(Components.Slot2, OnClick_SelectSlot_2);
        BindEvent<UIButton>(Components.Slot3, OnClick_SelectSlot_3);
        BindEvent<UIButton>(Components.Slot4, OnClick_SelectSlot_4);
        BindEvent<UIButton>(Components.Slot5, OnClick_SelectSlot_5);
    }

    protected override void OnData(GridItemData _data)
    {
        base.OnData(_data);
        // Data of any other type is ignored, leaving mData and the existing slots as they were.
        if (!(_data is GridItem_SlotData))
            return;

        mData = _data as GridItem_SlotData;
        // The glow edge object is shown for the first row only, and only when Force is set.
        if (mData.Force && mData.Row == 0)
        {
            GetGameObject(Components.FX_UI_Glowedge).SetActive(true);
        }
        else
        {
            GetGameObject(Components.FX_UI_Glowedge).SetActive(false);
        }
        if (mData.IsOutOfRange())
        {
            GetGameObject(Components.OutOfRange).SetActive(true);
        }
        else
        {
            GetGameObject(Components.OutOfRange).SetActive(false);
        }

        GameObject slotObj = null;
        GameObject plusGobj = null;
        GameObject effectGobj = null;
        // Slots are rebuilt from scratch on every data bind, so SlotItem references taken earlier
        // no longer belong to the list after this call.
        slots.Clear();
        for (int i = 0; i < 5; i++)
        {
            SlotItem si = null;
            // Slot1 + 200 + i resolves to Slot{i+1}_Plus_SineQuaNon, for example i = 2 gives 202,
            // Slot3_Plus_SineQuaNon.
            slotObj = GetGameObject(Components.Slot1 + 200 + i);
            // Slot1 + 195 + i resolves to Slot{i+1}_Plus, for example i = 2 gives 197, Slot3_Plus.
            plusGobj = GetGameObject(Components.Slot1 + 195 + i);
            // Only the first position receives the glow edge object when Force is set, whatever
            // the row; the other four always get null.
            if (mData.Force && i == 0)
            {
                effectGobj = GetGameObject(Components.FX_UI_Glowedge);
            }
            else
            {
                effectGobj = null;
            }

            // An unmatched SlotType leaves si null, and that null is still added, so the list
            // keeps five entries.
            switch (mData.SlotType)
            {
            case GridItem_SlotData.EGridItemType.CARRIER:
                si = new CarrierSlotItem(i, mData.Row, slotObj, plusGobj, effectGobj, false,
                    GetGameObject(Components.Slot1_Carrier + i),
                    GetControl<UILabel>(Components.Slot1_Carrier_Label_Grade + i),
                    GetControl<UILabel>(Components.Slot1_Carrier_Label_Level + i),
                    GetControl<UISprite>(Components.Slot1_Carrier_Unit + i),
                    GetControl<UIProgressBar>(Components.Slot1_Carrier_Gauge + i),
                    GetControl<UISprite>(Components.Slot1_Carrier_Sprite_Gauge + i),
                    GetGameObject(Components.Slot1_Carrier_Status + i),
                    GetControl<UILabel>(Components.Slot1_Carrier_Label_Status + i),
                    GetGameObject(Components.Slot1_Carrier_Select + i)
                );
                break;
            case GridItem_SlotData.EGridItemType.SHIP:
                si = new ShipSlotItem(i, mData.Row, slotObj, plusGobj, effectGobj, false,
                    GetGameObject(Components.Slot1_Ship + i),
                    GetControl<UILabel>(Components.Slot1_Ship_Label_Tier + i),
                    GetControl<UISprite>(Components.Slot1_Ship_Unit + i),
                    GetControl<UISprite>(Components.Slot1_Ship_Type + i),
                    GetControl<UIProgressBar>(Components.Slot1_Ship_Gauge + i),
                    GetControl<UISprite>(Components.Slot1_Ship_Sprite_Gauge + i),
                    GetGameObject(Components.Slot1_Ship_Bunker + i),
                    GetGameObject(Components.Slot1_Ship_Status + i),
                    GetControl<UILabel>(Components.Slot1_Ship_Label_Status + i),
                    GetGameObject(Components.Slot1_Ship_Dead + i),
                    GetControl<UILabel>(Components.Slot1_Ship_Label_Dead + i)
                );
                break;
            case GridItem_SlotData.EGridItemType.SQUADRON:
                si = new AirSlotItem(i, mData.Row, slotObj, plusGobj, effectGobj, false,
                    GetGameObject(Components.Slot1_Air + i),
                    GetControl<UILabel>(Components.Slot1_Air_Label_Level + i),
                    GetControl<UISprite>(Components.Slot1_Air_Unit + i),
                    GetControl<UISprite> (Components.Slot1_Air_Type + i),
                    GetControl<UISprite> (Components.Slot1_Air_Grade + i),
                    GetControl<UIProgressBar> (Components.Slot1_Air_Gauge + i),
                    GetControl<UISprite> (Components.Slot1_Air_Sprite_Gauge + i),
                    GetControl<UILabel> (Components.Slot1_Air_Label_Grade + i),
                    GetGameObject(Components.Slot1_Air_Bunker + i),
                    GetGameObject(Components.Slot1_Air_Status + i),
                    GetControl<UILabel>(Components.Slot1_Air_Label_Status + i),
                    GetGameObject(Components.Slot1_Air_Dead + i),
                    GetControl<UILabel>(Components.Slot1_Air_Label_Dead + i)
                );
                break;
            case GridItem_SlotData.EGridItemType.ARMY:
                si = new ArmySlotItem(i, mData.Row, slotObj, plusGobj, effectGobj, false,
                    GetGameObject(Components.Slot1_Army + i),
                    GetControl<UILabel>(Components.Slot1_Army_Label_Tier + i),
                    GetControl<UISprite>(Components.Slot1_Army_Unit + i),
                    GetControl<UISprite>(Components.Slot1_Army_Type + i),
                    GetControl<UILabel>(Components.Slot1_Army_Label_Number + i)
                );
                break;
            case GridItem_SlotData.EGridItemType.MISSILE:
                // The missile constructor takes no effect object, so the glow edge chosen above is
                // not passed for missile rows.
                si = new MissileSlotItem(i, mData.Row, slotObj, plusGobj, false,
                    GetGameObject(Components.Slot1_Missile + i),
                    GetControl<UILabel>(Components.Slot1_Missile_Label_Tier + i),
                    GetControl<UISprite>(Components.Slot1_Missile_Unit + i),
                    GetControl<UISprite>(Components.Slot1_Missile_Type + i),
                    GetControl<UILabel>(Components.Slot1_Missile_Label_Number + i)
                );
                break;
            }

            slots.Add(si);
        }

        // Passes the freshly built list to the data so it can fill the slots from its own
        // contents.
        mData.SetSlot(slots);
    }

    #region Select Slot

    private void OnClick_SelectSlot_1()
    {
        OnClick_SelectSlot(0);
    }

    private void OnClick_SelectSlot_2()
    {
        OnClick_SelectSlot(1);
    }

    private void OnClick_SelectSlot_3()
    {
        OnClick_SelectSlot(2);
    }

    private void OnClick_SelectSlot_4()
    {
        OnClick_SelectSlot(3);
    }

    private void OnClick_SelectSlot_5()
    {
        OnClick_SelectSlot(4);
    }

    private void OnClick_SelectSlot(int slotIndex)
    {
        // Turns the position within the row into an index in the full list, for example row 2,
        // position 3 gives 3 + 2 * 5 = 13.
        int dataIndex = slotIndex + mData.Row * 5;
        // Each case casts mData to the subtype for its kind; a mismatch between SlotType and the
        // actual data type makes the cast yield null.
        switch (mData.SlotType)
        {
        case GridItem_SlotData.EGridItemType.SHIP:
            // No event is raised when nothing is subscribed; otherwise a click on an empty
            // position past the list still raises it, with null for the element.
            if (OnClickShipEvent != null)
            {
                if ((mData as GridItem_SlotShipData).Ships.Count > dataIndex)
                    OnClickShipEvent((mData as GridItem_SlotShipData), (mData as GridItem_SlotShipData).Ships[dataIndex], dataIndex, slots[slotIndex]);
                else
                    OnClickShipEvent((mData as GridItem_SlotShipData), null, dataIndex, slots[slotIndex]);
            }
            break;
        case GridItem_SlotData.EGridItemType.SQUADRON:
            if (OnClickAirEvent != null)
            {
                // Squadron data exposes Count and Air(index) instead of a list, but the same
                // bounds rule applies.
                if ((mData as GridItem_SlotAirData).Count > dataIndex)
                    OnClickAirEvent((mData as GridItem_SlotAirData), (mData as GridItem_SlotAirData).Air(dataIndex), dataIndex, slots[slotIndex]);
                else
                    OnClickAirEvent((mData as GridItem_SlotAirData), null, dataIndex, slots[slotIndex]);
            }
            break;
        case GridItem_SlotData.EGridItemType.ARMY:
            if (OnClickArmyEvent != null)
            {
                if ((mData as GridItem_SlotArmyData).Armys.Count > dataIndex)
                    OnClickArmyEvent((mData as GridItem_SlotArmyData), (mData as GridItem_SlotArmyData).Armys[dataIndex], dataIndex, slots[slotIndex]);
                else
                    OnClickArmyEvent((mData as GridItem_SlotArmyData), new KeyValuePair<int, int>(), dataIndex, slots[slotIndex]);
            }
            break;
        case GridItem_SlotData.EGridItemType.MISSILE:
            if (OnClickMissileEvent != null)
            {
                if ((mData as GridItem_SlotMissileData).MissileList.Count > dataIndex)
                    OnClickMissileEvent((mData as GridItem_SlotMissileData), (mData as GridItem_SlotMissileData).MissileList[dataIndex], dataIndex, slots[slotIndex]);
                else
                    OnClickMissileEvent((mData as GridItem_SlotMissileData), null, dataIndex, slots[slotIndex]);
            }
            break;
        case GridItem_SlotData.EGridItemType.CARRIER:
            if (OnClickCarrierEvent != null)
            {
                if ((mData as GridItem_SlotCarrierData).CarrierList.Count > dataIndex)
                    OnClickCarrierEvent((mData as GridItem_SlotCarrierData), (mData as GridItem_SlotCarrierData).CarrierList[dataIndex], dataIndex, slots[slotIndex]);
                else
                    OnClickCarrierEvent((mData as GridItem_SlotCarrierData), null, dataIndex, slots[slotIndex]);
            }
            break;
        default:
            break;

        }
    }

    #endregion Select Slot

    internal void Set(int row, List<Ship> ships)
    {
        // Replaces the row data's ship list before filling slots, so later clicks index into this
        // same list.
        var data = (mData as GridItem_SlotShipData);
        data.SetShips(ships);
        for (int i = 0; i < 5; i++)
        {
            // Absolute index of slot i in this row; for row 1 and 7 ships, slots 0 and 1 get ships
            // 5 and 6 and the loop stops at i = 2.
            int index = row * 5 + i;
            // Stopping here leaves the remaining slots with whatever they showed before; they are
            // not reset by this method.
            if (index >= ships.Count)
                break;
            // Requires slots to hold five entries from OnData for a ship row, since slots[i] is
            // indexed directly.
            slots[i].Ship.Set(ships[index]);
        }
        // Hands the updated slots back to the data after the loop, whether it ran to five or
        // stopped early.
        mData.SetSlot(slots);
    }

    /// <summary>
    /// Same fill rule as the ship overload: update the row data's squadron list, then fill
    /// positions until the absolute index passes the list.
    /// </summary>
    internal void Set(int row, List<Squadron> squadrons, bool showDefend = false)
    {
        var data = (mData as GridItem_SlotAirData);
        data.SetSquadrons(squadrons);
        for (int i = 0; i < 5; i++)
        {
            int index = row * 5 + i;
            if (index >= squadrons.Count)
                break;
            slots[i].Air.Set(squadrons[index]);
        }
        mData.SetSlot(slots);
    }


    /// <summary>
    /// Army rows assign the list directly to Armys, so the row data and the caller share the same
    /// list object.
    /// </summary>
    internal void SetArmy(int row, List<KeyValuePair<int, int>> listArmy)
    {
        var data = (mData as GridItem_SlotArmyData);
        data.Armys = listArmy;
        for (int i = 0; i < 5; i++)
        {
            int index = row * 5 + i;
            if (index >= listArmy.Count)
                break;
            // Looks up army info by the pair's Key and passes the Key, the Value and the info to
            // the slot.
            slots[i].Army.Set(listArmy[index].Key, listArmy[index].Value, Datas.ArmyInfo.Find(listArmy[index].Key));
        }
        mData.SetSlot(slots);
    }


    /// <summary>
    /// Here index is the position within the row (0 to 4), used directly on slots, not an absolute
    /// index.
    /// </summary>
    public void AddOrUpdateSlotArmy(int index, int kind, int value)
    {
        // The info lookup by kind runs even when the slot is about to be reset.
        var data = Datas.ArmyInfo.Find(kind);
        // A value of zero or below clears the slot instead of showing it.
        if (value > 0)
        {
            slots[index].Army.Set(kind, value, data);
        }
        else
        {
            slots[index].Army.Reset();
        }
        mData.SetSlot(slots);
    }

    /// <summary>
    /// Clears the positions of this row whose absolute index is below max, for example row 1 and
    /// max 7 resets positions 0 and 1 (indices 5 and 6) and stops at position 2.
    /// </summary>
    internal void ResetData(int row, int max)
    {
        for (int i = 0; i < slots.Count; i++)
        {
            int index = i + row * 5;
            if (index >= max)
                break;
            slots[i].Reset();
        }
    }

    public GameObject GetSlotsItemObject(int iIndex)
    {
        // The check is against the slot count, so with five slots the accepted indices are 0 to 4.
        if (iIndex >= slots.Count)
        {
            return null;
        }

        // Casting the position to Components maps 0 to 4 onto the Slot1 to Slot5 members, which
        // are the button roots.
        return GetGameObject((Components)iIndex);
    }

    /// <summary>
    /// Returns the SlotItem built by the last OnData call for this position, or null when the index
    /// is at or past the count.
    /// </summary>
    public SlotItem GetSlotsItem(int iIndex)
    {
        if (iIndex >= slots.Count)
        {
            return null;
        }

        return slots[iIndex];
    }

}
