/*
 * Fills a grid row from a ShipDetailInfo: it sets the ship portrait and tier sprites from the
 * ship's kind and hides the five unit boxes.
 */
using UnityEngine;
using ValtaNix;

public class GridItem_ShipDetail : InfinityGridItem
{
    private ShipDetailInfo _info = null;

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

        _info = obj[1] as ShipDetailInfo;
        if (_info == null)
            return;

        // Kinds above 100 are reduced by 100, so kind 103 gives portrait "Ship_003" and tier
        // sprite "03". Kinds of 100 or below are used as they are.
        var shipKind = _info.ship.ShipKind > 100 ? _info.ship.ShipKind - 100 : _info.ship.ShipKind;
        SetSprite(Components.Sprite_ShipPortrait, string.Format("Ship_{0:D3}", shipKind));
        SetSprite(Components.Sprite_Tier, string.Format("{0:D2}", shipKind));

        // Box1 + i depends on Box1 through Box5 being consecutive enum values, so i from 0 to 4
        // covers exactly the five boxes.
        for (int i = 0; i < 5; i++)
        {
            GetGameObject(Components.Box1 + i).SetActive(false);
        }
    }

    public enum Components
    {
        Sprite_ShipPortrait,    // 아이콘 표시
        Sprite_Tier,            // 티어 표시
        Box1,
        Box2,
        Box3,
        Box4,
        Box5,

        Label_UnitNum1, // 숫자
        Label_UnitNum2, // 숫자
        Label_UnitNum3, // 숫자
        Label_UnitNum4, // 숫자
        Label_UnitNum5, // 숫자

        Sprite_UnitTier1,
        Sprite_UnitTier2,
        Sprite_UnitTier3,
        Sprite_UnitTier4,
        Sprite_UnitTier5,
    }
}

/// <summary>
/// Row data for GridItem_ShipDetail, which reads ship.ShipKind.
/// </summary>
public class ShipDetailInfo : InfinityGridItemInfo
{
    public Ship ship = null;
}
