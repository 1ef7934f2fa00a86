using UnityEngine;

/// <summary>
/// Missile factory row data: one missile and whether the factory can make it now, which it can
/// when the factory's current level row allows the missile's tier (Value0 at least its Kind).
/// </summary>
public class MissileFactoryGridItemInfo : InfinityGridItemInfo
{
    public Datas.MissileInfoData unitElem;
    public bool CanHire = false;
    public TerritoryBuildingController buildingController = null;

    public MissileFactoryGridItemInfo(Datas.MissileInfoData info)
    {
        unitElem = info;

        TerritoryBuildingController factory = TerritoryController.Instance.GetBuildingController_ByKind(DEFINE.GameDefine.KIND_BUILD_MISSILEFACTORY);
        if (factory == null)
            return;

        Datas.BuildingInfoData buildingNowInfo = Datas.BuildingInfo.Find(factory.BuildingData.kind, factory.BuildingData.Level);
        CanHire = buildingNowInfo != null && buildingNowInfo.Value0 >= info.Kind;
    }
}

/// <summary>
/// One missile of the factory list, shown like the barracks rows: its tier, its target type, a
/// lock while the factory cannot make it yet, and a glow while selected.
/// </summary>
public class MissileFactoryGridItem : InfinityGridItem
{
    public enum Components
    {
        Fx_Sprite_Glow,
        Sprite_UnitType,
        Label_Tier,
        Lock,
    }

    MissileFactoryGridItemInfo info;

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

        info = obj[1] as MissileFactoryGridItemInfo;
        if (info == null)
            return;

        SetSprite(Components.Sprite_UnitType, PublicUIMethod.GetMissileTypeString_Common((DEFINE.GameDefine.eMISSILE_TARGET_TYPE)info.unitElem.MissileTarget));
        SetText(Components.Label_Tier, PublicUIMethod.GetTierString(info.unitElem.Kind).ToString());
        SetActive(Components.Lock, !info.CanHire);
    }

    public MissileFactoryGridItemInfo GetInfo()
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
