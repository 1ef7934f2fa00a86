/*
 * Shows one guild flag symbol. The info copies kind, name and sprite name from a
 * GuildFlagSymbolData, and SetGridData takes that info from obj[1] and draws the symbol sprite by
 * its sprite name. GetInfo returns the bound info, which is null until a valid entry is bound.
 */
#region

using Datas;

#endregion

public class GridItem_GuildSymbolInfo : InfinityGridItemInfo
{
    public short _Kind;

    public string _Name = string.Empty;
    public string _SprName = string.Empty;

    public GridItem_GuildSymbolInfo(GuildFlagSymbolData data)
    {
        _Kind = data.Kind;
        _Name = data.Name;
        _SprName = data.SprName;
    }
}

public class GridItem_GuildSymbol : InfinityGridItem
{
    public enum Components
    {
        Sprite_Symbol
    }

    private GridItem_GuildSymbolInfo _info;

    public GridItem_GuildSymbolInfo GetInfo()
    {
        return _info;
    }

    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();
    }

    protected override void BindEvents()
    {
        base.BindEvents();
    }

    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        // A missing or wrong-typed entry leaves _info null and the sprite unchanged.
        _info = obj[1] as GridItem_GuildSymbolInfo;

        if (_info == null)
            return;

        SetSprite(Components.Sprite_Symbol, _info._SprName, false);
    }
}
