/*
 * Fills one ship entry in a selectable list from a GridItem_ShipInfo. It shows the tier, name,
 * image and a three-line stat text. Selection is kept only as the info's waitFieldCommand flag,
 * which the two buttons set or clear.
 */
using PROTOCOL;
using PROTOCOL.GAME.ID;
using UnityEngine;

public class GridItem_ShipUnit : InfinityGridItem
{
    public enum Components : int { 
        Button_Select = 0,
        Button_NoSelect,

        Label_Condition,
        Label_ConditionNum,
        Sprite_Level,
        Fx_Sprite_Glow,
        Sprite_Ship,
        Label_Name2,
    }
    
    GridItem_ShipInfo info;

    #region [[ PUBLIC FUNCTIONS ]]
    public GridItem_ShipInfo Info { get { return info; } }

    public override void BindControls()
    {
        base.BindControls();
        this.BindControl<Components>();
    }

    protected override void BindEvents()
    {
        base.BindEvents();

        // Pressing Button_Select clears waitFieldCommand, and pressing Button_NoSelect sets it.
        this.BindEvent<UIButton>(Components.Button_Select, NoSelect);
        this.BindEvent<UIButton>(Components.Button_NoSelect, Select);
    }

    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);
        // The info is expected at index 1 of the grid data array and is used without a null check.
        info = obj[1] as GridItem_ShipInfo;
        
        GetControl<UISprite>(Components.Sprite_Level).spriteName = string.Format("{0:D2}", info.shipKind);

        SetText(Components.Label_Name2, string.Format("{0}", info.strName));

        if (GetControl<UISprite>(Components.Sprite_Ship) != null)
        {
            string _imageName = "Ship_" + info.shipKind.ToString("d3");
            SetSprite(Components.Sprite_Ship, string.Format(_imageName));
        }

        if (GetControl<UILabel>(Components.Label_ConditionNum) != null)
        {
            // The three lines are max loadage, a literal 0 and durability. Loadage 500 with
            // durability 80 shows "500\n0\n80".
            GetControl<UILabel>(Components.Label_ConditionNum).text = string.Format("{0}\n{1}\n{2}", info.maxLodage, 0, info.durability);
        }
        // Each refresh resets the selection flag.
        NoSelect();
    }

    public GridItem_ShipInfo GetInfo()
    {
        return info;
    }

    public void Select()
    {
        info.waitFieldCommand = true;
    }

    public void NoSelect()
    {
        Info.waitFieldCommand = false;
    }

    public void SetGlow(bool pState)
    {
        if (GetControl<UISprite>(Components.Fx_Sprite_Glow) != null)
        {
            GetControl<UISprite>(Components.Fx_Sprite_Glow).enabled = pState;
        }
    }

    #endregion
}
