/*
 * A selectable ship row in a grid. It fills two matching panels, a selected one and an available
 * one, from the same ship data, so switching between them needs no refill. BindControls must run
 * before OnData, because OnData writes straight into the cached controls. A click raises
 * OnSelectButton with this item. SetActiveDetail shows one panel, hides the other and stores the
 * choice back on the bound data object, so the state is kept when the item is shown again.
 */
using DG.Tweening;
using UnityEngine;

public class GridItem_DetailShip : JCGridItem
{
    public GridItem_DetailShipData mData = null;

    public delegate void DetailShipSelectHandler(GridItem_DetailShip gridItem);
    public event DetailShipSelectHandler OnSelectButton;

    /// <summary>
    /// Controls are looked up by these enum values, so each name must match a bound child. The
    /// Selected_ and Able_ groups mirror each other, one group per panel.
    /// </summary>
    enum Components
    {
        DetailButton = 0,

        Detail_Ship_Selected, 
        Selected_Info_Label_Name,
        Selected_Info_Label_FleetDapacity_Number,
        Selected_Info_Label_Durability_Number,
        Selected_Info_Durability_Gauge,
        Selected_Info_Ship_Gauge,
        Selected_Itembox_Label_Tier,
        Selected_Itembox_Sprite_Bunker, 
        Selected_Itembox_Unit,   
        Selected_Itembox_Type,
        
        Detail_Ship_Able, 
        Able_Info_Label_Name,
        Able_Info_Label_FleetDapacity_Number,
        Able_Info_Label_Durability_Number,
        Able_Info_Durability_Gauge,
        Able_Info_Ship_Gauge,
        Able_Itembox_Label_Tier,
        Able_Itembox_Sprite_Bunker,
        Able_Itembox_Unit, 
        Able_Itembox_Type,
    }

    //-----------------------------------------------------------------------
    // info control
    //-----------------------------------------------------------------------
    UILabel Selected_Info_Label_Name;
    UILabel Selected_Info_Label_FleetDapacity_Number;
    UILabel Selected_Info_Label_Durability_Number;
    UISprite Selected_Itembox_Unit;
    UISprite Selected_Itembox_Sprite_Bunker;
    UILabel Selected_Itembox_Label_Tier;
    UISprite Selected_Itembox_Type;
    UIProgressBar Selected_Info_Durability_Gauge;
    UISprite Selected_Info_Gauge_Sprite;
    
    UILabel Able_Info_Label_Name;
    UILabel Able_Info_Label_FleetDapacity_Number;
    UILabel Able_Info_Label_Durability_Number;
    UISprite Able_Itembox_Unit;
    UISprite Able_Itembox_Sprite_Bunker;
    UILabel Able_Itembox_Label_Tier;
    UISprite Able_Itembox_Type;
    UIProgressBar Able_Info_Durability_Gauge;
    UISprite Able_Info_Gauge_Sprite;

    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();

        Selected_Info_Label_Name = GetControl<UILabel>(Components.Selected_Info_Label_Name);
        Selected_Info_Label_FleetDapacity_Number = GetControl<UILabel>(Components.Selected_Info_Label_FleetDapacity_Number);
        Selected_Info_Label_Durability_Number = GetControl<UILabel>(Components.Selected_Info_Label_Durability_Number);
        Selected_Itembox_Unit = GetControl<UISprite>(Components.Selected_Itembox_Unit);
        Selected_Itembox_Sprite_Bunker = GetControl<UISprite>(Components.Selected_Itembox_Sprite_Bunker);
        Selected_Itembox_Label_Tier = GetControl<UILabel>(Components.Selected_Itembox_Label_Tier);
        Selected_Itembox_Type = GetControl<UISprite>(Components.Selected_Itembox_Type);
        Selected_Info_Durability_Gauge = GetControl<UIProgressBar>(Components.Selected_Info_Durability_Gauge);
        // The gauge fill sprite is bound from the Selected_Info_Ship_Gauge entry, not from the
        // progress bar entry on the line above.
        Selected_Info_Gauge_Sprite = GetControl<UISprite>(Components.Selected_Info_Ship_Gauge);

        Able_Info_Label_Name = GetControl<UILabel>(Components.Able_Info_Label_Name);
        Able_Info_Label_FleetDapacity_Number = GetControl<UILabel>(Components.Able_Info_Label_FleetDapacity_Number);
        Able_Info_Label_Durability_Number = GetControl<UILabel>(Components.Able_Info_Label_Durability_Number);
        Able_Itembox_Unit = GetControl<UISprite>(Components.Able_Itembox_Unit);
        Able_Itembox_Sprite_Bunker = GetControl<UISprite>(Components.Able_Itembox_Sprite_Bunker);
        Able_Itembox_Label_Tier = GetControl<UILabel>(Components.Able_Itembox_Label_Tier);
        Able_Itembox_Type = GetControl<UISprite>(Components.Able_Itembox_Type);
        Able_Info_Durability_Gauge = GetControl<UIProgressBar>(Components.Able_Info_Durability_Gauge);
        Able_Info_Gauge_Sprite = GetControl<UISprite>(Components.Able_Info_Ship_Gauge);
    }


    protected override void BindEvents()
    {
        base.BindEvents();

        BindEvent<UIButton>(Components.DetailButton, OnClick);
    }
    
    /// <summary>
    /// Data of any other type fails the cast and is ignored, which leaves mData and every label as
    /// they were.
    /// </summary>
    protected override void OnData(GridItemData data)
    {
        base.OnData(data);

        var detailShipData = data as GridItem_DetailShipData;
        if (detailShipData != null)
        {
            mData = detailShipData;

            var ship = mData.Ship;
            
            string tierString = PublicUIMethod.GetTierString(ship.GetTier());
            // D3 zero-pads the kind to three digits, so ShipKind 7 becomes "Ship_007" and 123
            // stays "Ship_123".
            string unitFile = $"Ship_{ship.ShipKind:D3}";

            var c = ship.GetClass();
            
            string shipName = ship.GetShipName(true);
            int fleetCapacity = ship.GetCurMaxLodage();
            int curDurawillity = ship.GetCurDuability();
            int durawillity = ship.GetMaxDurability();
            
            Selected_Info_Label_Name.text = shipName;
            Selected_Info_Label_FleetDapacity_Number.text = $"{fleetCapacity}";
            Selected_Info_Label_Durability_Number.text = $"{curDurawillity}/{durawillity}";
            // The cast to float makes this real division rather than integer division. For
            // example, 45 of 60 gives 0.75, while integer division would give 0.
            Selected_Info_Durability_Gauge.value = curDurawillity / (float) durawillity;
            Selected_Itembox_Unit.spriteName = unitFile;
            Selected_Itembox_Sprite_Bunker.SetActive(ship.IsBunkerUnit);
            Selected_Itembox_Label_Tier.text = tierString;
            Selected_Itembox_Type.spriteName = PublicUIMethod.GetShipTypeIconName_Common(c);

            // The fill turns to the R color at or below 10%. For example, 5/60 ≈ 0.083 takes the R
            // color, and 45/60 = 0.75 takes the W color.
            if (Selected_Info_Durability_Gauge.value > 0.1f)
            {
                Selected_Info_Gauge_Sprite.color = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.SHIP_DURWILL_COLOR_W);
            }
            else
            {
                Selected_Info_Gauge_Sprite.color = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.SHIP_DURWILL_COLOR_R);
            }
            
            // This is the same data written into the Able panel, so both panels stay in step
            // whichever one is visible.
            Able_Info_Label_Name.text = shipName;
            Able_Info_Label_FleetDapacity_Number.text = $"{fleetCapacity}";
            Able_Info_Label_Durability_Number.text = $"{curDurawillity}/{durawillity}";
            Able_Info_Durability_Gauge.value = curDurawillity / (float) durawillity;            
            Able_Itembox_Unit.spriteName = unitFile;
            Able_Itembox_Sprite_Bunker.SetActive(ship.IsBunkerUnit);
            Able_Itembox_Label_Tier.text = tierString;            
            Able_Itembox_Type.spriteName = PublicUIMethod.GetShipTypeIconName_Common(c);

            if (Able_Info_Durability_Gauge.value > 0.1f)
            {
                Able_Info_Gauge_Sprite.color = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.SHIP_DURWILL_COLOR_W);
            }
            else
            {
                Able_Info_Gauge_Sprite.color = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.SHIP_DURWILL_COLOR_R);
            }

            // This restores the panel that was last stored on the data, so a reused grid item
            // shows the right state.
            SetActiveDetail(mData.Selected);
        }
    }

    /// <summary>
    /// When nothing is subscribed the click does nothing. Otherwise each handler receives this
    /// item, which gives it access to ShipID and SetActiveDetail.
    /// </summary>
    protected override void OnClick()
    {
        if (OnSelectButton != null)
            OnSelectButton(this);
    }
    
    /// <summary>
    /// This writes into mData, so it can only be called after OnData has bound data.
    /// </summary>
    public void SetActiveDetail(bool isSelect)
    {
        if(isSelect)
        {
            GetGameObject(Components.Detail_Ship_Selected).SetActive(true);
            GetGameObject(Components.Detail_Ship_Able).SetActive(false);
        }
        else
        {
            GetGameObject(Components.Detail_Ship_Selected).SetActive(false);
            GetGameObject(Components.Detail_Ship_Able).SetActive(true);
        }
        
        mData.Selected = isSelect;
    }
    
    /// <summary>
    /// This reads the UID from the bound data object, so it needs OnData to have run first.
    /// </summary>
    public long ShipID => mData.ShipUID;

}
