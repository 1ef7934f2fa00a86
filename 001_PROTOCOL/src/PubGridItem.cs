using UnityEngine;

/// <summary>
/// Pub row data: one army tier and what hiring one unit of it costs, from its ArmyInfo row.
/// </summary>
public class PubGridItemInfo : InfinityGridItemInfo
{
    public Datas.ArmyInfoData unitElem;

    public int Tier;
    public long HireFood;
    public long HireIron;
    public long HireOil;
    public long HireSilver;
    public long HireTime;

    public PubGridItemInfo(Datas.ArmyInfoData info)
    {
        unitElem = info;

        Tier = info.Kind;
        HireFood = info.BuildFood;
        HireIron = info.BuildIron;
        HireOil = info.BuildOil;
        HireSilver = info.BuildSilver;
        HireTime = info.BuildTime;
    }
}

/// <summary>
/// One tier of the pub list, shown like the barracks rows: the tier image, its tier text and a
/// glow while selected.
/// </summary>
public class PubGridItem : InfinityGridItem
{
    public enum Components
    {
        Fx_Sprite_Glow,
        Sprite_Item,
        Label_Tier,
    }

    PubGridItemInfo info;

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

        info = obj[1] as PubGridItemInfo;
        if (info == null)
            return;

        // The sprite name is Kind padded to three digits, e.g. Kind 7 becomes "Tier_007".
        SetSprite(Components.Sprite_Item, string.Format("Tier_{0}", info.unitElem.Kind.ToString("d3")));
        SetText(Components.Label_Tier, PublicUIMethod.GetTierString(info.unitElem.Kind).ToString());
    }

    public PubGridItemInfo GetInfo()
    {
        return info;
    }

    public void SetGlow(bool pState)
    {
        UISprite glow = GetControl<UISprite>(Components.Fx_Sprite_Glow);
        if (glow != null)
            glow.enabled = pState;
    }
}
