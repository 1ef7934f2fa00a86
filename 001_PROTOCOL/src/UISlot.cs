/*
 * Fills NGUI slot widgets with data for one unit each: a ship, an aircraft squadron, a ground
 * troop, a missile stack or a carrier. Each class derives from SlotItem and takes every widget it
 * needs as a constructor argument. Its Set method shows the content root and fills labels and
 * sprites from the unit and from the static Datas tables. Reset hides the content again. The ship,
 * aircraft and carrier slots draw a durability gauge that turns red at or below a 10% ratio.
 */
using DEFINE;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;
using UnityEngine;

/// <summary>
/// Ship slot. The constructor supplies the widget references and Set fills them from a Ship.
/// </summary>
public class ShipSlotItem : SlotItem
{
    public GameObject listShip;               // 함선
    public UILabel listShipTier;            // 함선 티어
    public UISprite listShipUnit;   // 함선 유닛
    public UISprite listShipType;   // 함선 분류
    public UIProgressBar listShipGauge;        // 함선 내구수치
    /// <summary>
    /// Set replaces this sprite's color to match the gauge ratio, so the tint reflects the most
    /// recent Set call.
    /// </summary>
    public UISprite SpriteGauge;// 색상변경용

    // 비활성화 용
    public GameObject shipBunker;
    /// <summary>
    /// Set null-checks shipStatus and shipDead before touching them and their labels, so a layout
    /// may leave both unassigned. shipBunker has no such check.
    /// </summary>
    public GameObject shipStatus;
    public UILabel shipStatusLabel;
    public GameObject shipDead;
    public UILabel shipDeadLabel;

    /// <summary>
    /// Passes the shared placeholder objects to SlotItem and only stores the rest; no widget is
    /// shown or hidden here.
    /// </summary>
    public ShipSlotItem(int slotIndex, int row
        , GameObject plus
        , GameObject empty
        , GameObject FX
        , bool isOpen
        , GameObject listShip
        , UILabel listShipTier
        , UISprite listShipUnit
        , UISprite listShipType
        , UIProgressBar listShipGauge
        , UISprite spriteGauge
        , GameObject shipBunker
        , GameObject shipStatus
        , UILabel shipStatusLabel
        , GameObject shipDead
        , UILabel shipDeadLabel)
        : base(slotIndex, row
            , plus, empty, FX, isOpen)
    {
        this.listShip = listShip;
        this.listShipTier = listShipTier;
        this.listShipUnit = listShipUnit;
        this.listShipType = listShipType;
        this.listShipGauge = listShipGauge;
        this.SpriteGauge = spriteGauge;

        // 비활성화 용
        this.shipBunker = shipBunker;
        this.shipStatus = shipStatus;
        this.shipStatusLabel = shipStatusLabel;
        this.shipDead = shipDead;
        this.shipDeadLabel = shipDeadLabel;
    }

    /// <summary>
    /// Turns the plus placeholder off and the ship content on, then fills tier, sprites, gauge and
    /// markers in that order.
    /// </summary>
    public void Set(Ship shipInfo)
    {
        plus.SetActive(false);
        listShip.SetActive(true);
        listShipTier.text = PublicUIMethod.GetTierString(shipInfo.GetTier());
        // The kind is zero-padded to three digits, e.g. ShipKind 7 gives sprite "Ship_007".
        listShipUnit.spriteName = string.Format("Ship_{0:D3}", shipInfo.ShipKind);
        listShipType.spriteName = PublicUIMethod.GetShipTypeIconName_Common(shipInfo.GetClass());
        // The float cast avoids integer division. For example, 30 of 200 gives 0.15 and shows
        // green, while 20 of 200 gives exactly 0.1 and shows red, because the comparison is
        // strict.
        listShipGauge.value = (shipInfo.GetCurDuability() / (float)shipInfo.GetMaxDurability());
        if (0.1f < listShipGauge.value)
        {
            SpriteGauge.color = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.GREEN_ORA);
        }
        else
        {
            SpriteGauge.color = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.RED_ORA);
        }

        // The bunker marker follows the ship's flag whatever its repair or carrier state.
        shipBunker.SetActive(shipInfo.IsBunkerUnit);

        //수리중?
        if (shipInfo.IsShipRepairing)
        {
            if (shipStatus)
            {
                shipStatus.SetActive(true);
                shipStatusLabel.text = NTextManager.Instance.GetText("UI_HANGAR_LISTBOOK_BUTTON_STAT_REPAIR");
            }
            if (shipDead)
            {
                shipDead.SetActive(false);
            }
        }
        else
        {
            if (shipStatus)
            {
                // When not repairing, the status shows only for a ship attached to a carrier
                // (positive CarrierID). Otherwise the label is cleared so no earlier text stays
                // behind.
                shipStatus.SetActive(0 < shipInfo.CarrierID);
                shipStatusLabel.text = 0 < shipInfo.CarrierID ? NTextManager.Instance.GetText("UI_AIRCRAFT_SQUADRON_BUTTON_STATUS_ONCARRIER") : string.Empty;
            }

            if (shipDead)
            {
                // Durability of 1 or less counts as destroyed, so a ship with a single point left
                // shows the destroyed marker. The repairing branch above hides this marker.
                shipDead.SetActive(shipInfo.GetCurDuability() <= 1);
                shipDeadLabel.text = shipInfo.GetCurDuability() <= 1 ? NTextManager.Instance.GetText("CONDITION_SHIP_PERFECT_BROKEN") : string.Empty;
            }
        }
    }

    /// <summary>
    /// Calls the base reset first, then hides the ship content and both the plus and empty
    /// placeholders.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        listShip.SetActive(false);
        plus.SetActive(false);
        emptyPlus.SetActive(false);
    }
}


/// <summary>
/// Aircraft squadron slot. The aircraft table row for kind and level supplies grade text and color.
/// </summary>
public class AirSlotItem : SlotItem
{
    public GameObject air;                  // 항공기
    public UILabel airLevel;                // 항공기 레벨
    public UISprite airUnit;            // 항공기 유닛
    public UISprite airType;            // 항공기 분류
    public UISprite airGrade;           // 항공기 등급
    public UIProgressBar airGauge;                // 항공기 내구수치
    public UISprite SpriteGauge;// 색상변경용
    public UILabel airGradeLabel;
    public GameObject airBunker;            // 벙커
    public GameObject airStatus;
    public UILabel airStatusLabel;
    public GameObject airDead;
    public UILabel airDeadLabel;

    public AirSlotItem(int slotIndex, int row
        , GameObject plus, GameObject empty, GameObject FX
        , bool isOpen
        , GameObject air
        , UILabel airLevel
        , UISprite airUnit
        , UISprite airType
        , UISprite airGrade
        , UIProgressBar airGauge
        , UISprite spriteGauge
        , UILabel airGradeLabel
        , GameObject airBunker
        , GameObject airStatus
        , UILabel airStatusLabel
        , GameObject airDead
        , UILabel airDeadLabel)
        : base(slotIndex, row, plus, empty, FX, isOpen)
    {
        this.air = air;
        this.airLevel = airLevel;
        this.airUnit = airUnit;
        this.airType = airType;
        this.airGrade = airGrade;
        this.airGauge = airGauge;
        this.SpriteGauge = spriteGauge;
        this.airGradeLabel = airGradeLabel;
        this.airBunker = airBunker;
        this.airStatus = airStatus;
        this.airStatusLabel = airStatusLabel;
        this.airDead = airDead;
        this.airDeadLabel = airDeadLabel;

        // Set shows this icon only for squadrons with crowd-control data and hides it
        // otherwise.
        this.airType.SetActive(false);
    }

    /// <summary>
    /// Set runs first and sets the bunker marker from squadron.IsBunkerUnit. The following line
    /// then overwrites it with isBunker, so the argument wins.
    /// </summary>
    public void Init(Squadron squadron, Datas.AircraftInfoData infoData, bool isBunker = false)
    {
        Set(squadron);
        airBunker.SetActive(isBunker);
    }



    public void Set(Squadron squadron)
    {
        // The lookup uses both aircraft kind and squadron level, so the grade shown belongs to the
        // row for that exact level.
        Datas.AircraftInfoData infoData = Datas.AircraftInfo.Find(squadron.m_iAircraftKind, squadron.m_sSquadronLevel);
        plus.SetActive(false);
        air.SetActive(true);
        // The level is inserted into a localized format string rather than a fixed pattern.
        airLevel.text = string.Format(NTextManager.Instance.GetText("UI_COMMON_LEVEL_FORMAT"), squadron.m_sSquadronLevel);
        airUnit.spriteName = string.Format("Aircraft_{0:D3}", squadron.m_iAircraftKind);

        // 에어 크라우드 컨트롤
        Datas.CrowdControlInfoData CCinfo = Datas.CrowdControlInfo.Find(squadron.m_CrowdIndex);
        // Only a squadron with a crowd-control row gets the icon. The sprite name comes from the
        // crowd-control UI table, keyed by that row's Kind.
        if (null != CCinfo)
        {
            this.airType.SetActive(true); ;
            Datas.CrowdControlUiInfoData ccui = Datas.CrowdControlUiInfo.Find(CCinfo.Kind);
            this.airType.spriteName = ccui.Icon;
        }
        else
        {
            this.airType.SetActive(false);
        }

        // Same ratio rule as ships: above 0.1 is green, 0.1 or below is red.
        airGauge.value = (squadron.GetCurDurablilty() / (float)squadron.GetMaxDurability());
        if (0.1f < airGauge.value)
        {
            SpriteGauge.color = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.GREEN_ORA);
        }
        else
        {
            SpriteGauge.color = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.RED_ORA);
        }

        // Text and color both derive from the same table grade, so they always match.
        airGradeLabel.text = PublicUIMethod.GetSquadronGradeStringKey(infoData.Grade); //1등급 , 2등급 등으로 표시함.
        airGradeLabel.color = PublicUIMethod.GetColorAircraftGrade(infoData.Grade);

        airBunker.SetActive(squadron.IsBunkerUnit);
        // Both optional markers are switched off first so that only the branch below can turn one
        // back on. A slot filled again with a different squadron therefore drops markers from the
        // earlier one. airStatusLabel text is not cleared.
        if (airDead)
        {
            airDead.SetActive(false);
        }
        if (airStatus)
        {
            airStatus.SetActive(false);
        }

        //수리중?
        if (squadron.IsSquadronRepairing())
        {
            if (airStatus)
            {
                airStatus.SetActive(true);
                airStatusLabel.text = NTextManager.Instance.GetText("UI_HANGAR_LISTBOOK_BUTTON_STAT_REPAIR");
            }

        }
        else if (0 < squadron.m_lCarrierID)
        {
            if (airStatus)
            {
                airStatus.SetActive(true);
                airStatusLabel.text = NTextManager.Instance.GetText("UI_AIRCRAFT_SQUADRON_BUTTON_STATUS_ONCARRIER");
            }
        }
        else 
        {
            // Uses the same threshold as ships: durability 1 or less counts as destroyed.
            if (squadron.GetCurDurablilty() <= 1)
            {
                if (airDead)
                {
                    airDead.SetActive(true);
                    airDeadLabel.text = NTextManager.Instance.GetText("CONDITION_SHIP_PERFECT_BROKEN");
                }
            }
        }
    }

    public override void Reset()
    {
        base.Reset();
        air.SetActive(false);
        plus.SetActive(false);
        emptyPlus.SetActive(false);
    }
}

/// <summary>
/// Ground troop slot. The caller supplies kind, count and table row, so this class does no lookup
/// of its own.
/// </summary>
public class ArmySlotItem : SlotItem
{
    public GameObject listArmy;               // 육전대
    public UILabel listArmyTier;            // 육전대 티어
    public UISprite listArmyUnit;   // 육전대 군닛
    public UISprite listArmyType;   // 육전대 분류
    public UILabel listArmyGrade;   // 육전대 병력

    public ArmySlotItem(int slotIndex, int row
        , GameObject plus
        , GameObject empty
        , GameObject FX
        , bool isOpen
        , GameObject listArmy
        , UILabel listArmyTier
        , UISprite listArmyUnit
        , UISprite listArmyType
        , UILabel listArmyGrade)
        : base(slotIndex, row, plus, empty, FX, isOpen)
    {
        this.listArmy = listArmy;
        this.listArmyTier = listArmyTier;
        this.listArmyUnit = listArmyUnit;
        this.listArmyType = listArmyType;
        this.listArmyGrade = listArmyGrade;
    }

    /// <summary>
    /// armyInfoData is dereferenced without a check, so callers must pass a found row.
    /// </summary>
    public void Set(int armyKind, int armyCount, Datas.ArmyInfoData armyInfoData)
    {
        plus.SetActive(false);
        listArmy.SetActive(true);
        listArmyTier.text = PublicUIMethod.GetTierString(armyKind);
        // The kind is padded to three digits, e.g. armyKind 12 gives "Tier_012". The same kind
        // also drives the tier label.
        listArmyUnit.spriteName = string.Format("Tier_{0:D3}", armyKind);
        // The table stores the class as a number, which is cast to the unit-class enum the icon
        // helper expects.
        listArmyType.spriteName = PublicUIMethod.GetArmyTypeString_Common((GameDefine.eUNIT_CLASS_TYPE)armyInfoData.ArmyClass);
        // The count is printed without digit grouping, unlike the missile count.
        listArmyGrade.text = string.Format("{0}", armyCount);
    }

    public override void Reset()
    {
        base.Reset();
        listArmy.SetActive(false);
        plus.SetActive(false);
        emptyPlus.SetActive(false);
    }
}

/// <summary>
/// Missile slot. It passes null as the effect object to SlotItem, and its widget fields are
/// private.
/// </summary>
public class MissileSlotItem : SlotItem
{
    GameObject Object;
    UILabel Missile_Label_Tier;
    UISprite Missile_Unit;
    UISprite Missile_Type;
    UILabel Missile_Label_Number;

    public MissileSlotItem(int slotIndex, int row, GameObject plus, GameObject empty, bool isOpen
        , GameObject _object
        , UILabel missile_Label_Tier
        , UISprite missile_Unit
        , UISprite missile_Type
        , UILabel missile_Label_Number)
        : base(slotIndex, row, plus, empty, null, isOpen)
    {
        Object = _object;
        Missile_Label_Tier = missile_Label_Tier;
        Missile_Unit = missile_Unit;
        Missile_Type = missile_Type;
        Missile_Label_Number = missile_Label_Number;

    }

    /// <summary>
    /// If the missile table has no row for the kind, the unit and type sprites keep whatever names
    /// they had before. Tier and count are still updated.
    /// </summary>
    public void Set(MISSILE_INFO info)
    {
        plus.SetActive(false);
        Object.SetActive(true);

        Datas.MissileInfoData missileInfoData = Datas.MissileInfo.Find(info.i32MissileKind);
        if( missileInfoData != null)
        {
            Missile_Unit.spriteName = PublicUIMethod.GetMissileSpriteName(missileInfoData.Kind);
            Missile_Type.spriteName = PublicUIMethod.GetMissileTypeString_Common((GameDefine.eMISSILE_TARGET_TYPE)missileInfoData.MissileType);
        }

        Missile_Label_Tier.text = PublicUIMethod.GetTierString(info.i32MissileKind);
        // N0 adds group separators and no decimals, e.g. 12345 becomes "12,345" under a culture
        // that groups with commas.
        Missile_Label_Number.text = string.Format("{0:N0}", info.i32Cnt);
    }

    /// <summary>
    /// Hides the missile content and both placeholders without calling the base reset.
    /// </summary>
    public override void Reset()
    {
        Object.SetActive(false);
        plus.SetActive(false);
        emptyPlus.SetActive(false);
    }
}

/// <summary>
/// Carrier slot. The grade, level and sprite group come from the carrier table rather than the
/// carrier instance.
/// </summary>
public class CarrierSlotItem : SlotItem
{
    GameObject Carrier;
    UILabel Carrier_Label_Grade;
    UILabel Carrier_Label_Level;
    UISprite Carrier_Unit;
    UIProgressBar Carrier_Gauge;
    UISprite Carrier_Sprite_Gauge;

    GameObject Carrier_Status;
    UILabel Carrier_Label_Status;
    // 선택창 용
    GameObject Carrier_Select;
    public CarrierSlotItem(int slotIndex, int row, GameObject plus, GameObject emptyPlus, GameObject FX, bool isOpen,
        GameObject carrier,
        UILabel carrier_Label_Grade,
        UILabel carrier_Label_Level,
        UISprite carrier_Unit,
        UIProgressBar carrier_Gauge,
        UISprite carrier_Sprite_Gauge,
        GameObject carrier_Status,
        UILabel carrier_Label_Status,
        GameObject carrier_Select
        ) : base(slotIndex, row, plus, emptyPlus, FX, isOpen)
    {
        Carrier = carrier;
        Carrier_Label_Grade = carrier_Label_Grade;
        Carrier_Label_Level = carrier_Label_Level;
        Carrier_Unit = carrier_Unit;
        Carrier_Gauge = carrier_Gauge;
        Carrier_Sprite_Gauge = carrier_Sprite_Gauge;

        Carrier_Status = carrier_Status;
        Carrier_Label_Status = carrier_Label_Status;

        Carrier_Select = carrier_Select;
    }

    /// <summary>
    /// Unlike the other slots, this Set does not hide the plus placeholder.
    /// </summary>
    public void Set(Carrier carrier)
    {
        Carrier.SetActive(true);

        // carrierinfo is used without a null check, so the carrier kind must exist in the table.
        Datas.CarrierInfoData carrierinfo = Datas.CarrierInfo.Find(carrier.m_iCarrierKind);
        Carrier_Label_Grade.text = PublicUIMethod.GetSquadronGradeStringKey(carrierinfo.Grade);
        // The grade is cast to short for the shared aircraft grade color helper.
        Carrier_Label_Grade.color = PublicUIMethod.GetColorAircraftGrade((short)carrierinfo.Grade);
        Carrier_Label_Level.text = string.Format(NTextManager.Instance.GetText("UI_COMMON_LEVEL_FORMAT"), carrierinfo.Level);
        // The group is padded to three digits, e.g. Group 5 gives "Carrier_005".
        Carrier_Unit.spriteName = "Carrier_" + carrierinfo.Group.ToString("d3");

        // The ratio uses the carrier's current maximum durability. The same 0.1 threshold then
        // picks the tint.
        Carrier_Gauge.value = (carrier.m_iCarrierDuability.Value / (float)carrier.curCarrierMaxDurability);

        if (0.1f < Carrier_Gauge.value)
        {
            Carrier_Sprite_Gauge.color = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.GREEN_ORA);
        }
        else
        {
            Carrier_Sprite_Gauge.color = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.RED_ORA);
        }

        // The status object is shown only when m_iCarrierStatus equals 1.
        Carrier_Status.SetActive(carrier.m_iCarrierStatus == 1);
        // The label text is written on every call, so only the object's visibility separates the
        // two states.
        Carrier_Label_Status.text = NTextManager.Instance.GetText("UI_AIRCRAFT_SQUADRON_BUTTON_STATUS_ONCARRIER");
        Carrier_Select.SetActive(carrier.Position == 0 ? true : false);
    }

    /// <summary>
    /// Calls the base reset, then hides the carrier content. The plus and empty placeholders are
    /// not touched here.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        Carrier.SetActive(false);
    }
}
