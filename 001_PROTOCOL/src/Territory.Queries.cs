using System.Collections.Generic;
using DEFINE;
using PROTOCOL.COMMON;
using UnityEngine;

/// <summary>
/// What the screens and packet handlers ask of the territory beyond its records: what may be built,
/// the resource fields' production, the carriers, the fleets' field works (trade cities, the
/// summoned emperor, carrier supply), distances on the field and the workshop's stored choice.
/// </summary>
public partial class Territory
{
    /// <summary>
    /// A ship's durability at or below Destory counts as destroyed.
    /// </summary>
    public enum ShipDurabilty
    {
        Destory = 0,
    }

    static readonly int[] RESOURCE_BUILDINGS = { GameDefine.KIND_BUILD_FARM, GameDefine.KIND_BUILD_IRON, GameDefine.KIND_BUILD_OIL, GameDefine.KIND_BUILD_SILVERMINE };

    /// <summary>
    /// The workshop's last confirmed choice.
    /// </summary>
    public static readonly EquipMaterialStoredData EquipStoredData = new EquipMaterialStoredData();

    // The buff level each building kind grants (its level when built or raised).
    readonly Dictionary<int, int> _buildingBuffs = new Dictionary<int, int>();
    readonly List<CaveIconInfo> _caveIcons = new List<CaveIconInfo>();
    readonly HashSet<Vector2> _fireWorksIsles = new HashSet<Vector2>();
    readonly Dictionary<long, Carrier> _territoryCarriers = new Dictionary<long, Carrier>();
    readonly Dictionary<long, Carrier> _fieldCarriers = new Dictionary<long, Carrier>();
    readonly HashSet<long> _shipUpdateEffects = new HashSet<long>();
    TerritoryCarrier _constructCarrier;
    bool _territoryFire = false;

    /// <summary>
    /// When the isle's shield ends (server time); 0 without a shield.
    /// </summary>
    public long ShieldEndTime { get; private set; }

    #region buildings

    public static bool IsResourceBuilding(int kind)
    {
        return System.Array.IndexOf(RESOURCE_BUILDINGS, kind) >= 0;
    }

    public void AddBuildingBuff(int kind, int level)
    {
        int known;
        if (!_buildingBuffs.TryGetValue(kind, out known) || known < level)
            _buildingBuffs[kind] = level;
    }

    /// <summary>
    /// How many buildings of the kind the castle's level allows.
    /// </summary>
    public int GetBuildingPossessionLimitCount(int kind)
    {
        return Datas.BuildingInfo.GetPossessionLimitCount(kind, GetCastleLevel());
    }

    /// <summary>
    /// A worker is free and the castle allows one more building of the kind; without a kind, one
    /// more resource field of any kind.
    /// </summary>
    public bool CanBuild(int kind = 0)
    {
        if (GetCanBuildCount() <= 0)
            return false;
        if (kind != 0)
            return GetBuildingCount(kind) < GetBuildingPossessionLimitCount(kind);
        foreach (int resourceKind in RESOURCE_BUILDINGS)
        {
            if (GetBuildingCount(resourceKind) < GetBuildingPossessionLimitCount(resourceKind))
                return true;
        }
        return false;
    }

    /// <summary>
    /// The resource plate at that position is empty (no building, no forest) and a resource field
    /// may be built.
    /// </summary>
    public bool CanBuildResourcePlate(int posIndex)
    {
        return GetBuildInfoFromPosIDX(posIndex) == null && !HasForest(posIndex) && CanBuild();
    }

    /// <summary>
    /// The next castle level that allows more resource fields; 0 when none does.
    /// </summary>
    public int GetCastleLevel_NextResourceStep()
    {
        int castleLevel = GetCastleLevel();
        int maxLevel = 0;
        for (int i = 0; i < Datas.BuildingInfo.Length; ++i)
        {
            Datas.BuildingInfoData data = Datas.BuildingInfo.Get(i);
            if (data != null && data.Kind == GameDefine.KIND_BUILD_CASTLE && data.Level > maxLevel)
                maxLevel = data.Level;
        }
        for (int level = castleLevel + 1; level <= maxLevel; ++level)
        {
            foreach (int kind in RESOURCE_BUILDINGS)
            {
                if (Datas.BuildingInfo.GetPossessionLimitCount(kind, level) > Datas.BuildingInfo.GetPossessionLimitCount(kind, castleLevel))
                    return level;
            }
        }
        return 0;
    }

    /// <summary>
    /// The gold that completes a work at once: the resources (times count) and the time, less the
    /// discount in percent.
    /// </summary>
    public long GetImmediateCompleteResource(long food, long iron, long oil, long silver, int count, int discountPercent, double timeSec)
    {
        long gold = PublicMethod.exchange_resource_to_gold(food * count, iron * count, oil * count, silver * count, timeSec);
        return gold - gold * discountPercent / 100;
    }

    /// <summary>
    /// Building a carrier shipyard brings the carrier's unlock notice.
    /// </summary>
    public bool IsCarrierUnlockWaitEventCondition(int buildKind)
    {
        return buildKind == GameDefine.KIND_BUILD_CARRIERSSHIPYARD;
    }

    /// <summary>
    /// The army units a fleet takes along: the barracks' capacity (value 1).
    /// </summary>
    public int GetArmyOrganMaxCount()
    {
        return (int)PublicMethod.GetCurrentBuildingMaxAmount(GameDefine.KIND_BUILD_BARRACK, 1);
    }

    /// <summary>
    /// The lowest kind among the units the territory holds; 0 when it holds none.
    /// </summary>
    public int GetWeakestUnitKind()
    {
        int weakest = 0;
        foreach (UNIT_INFO unit in UnitDic.Values)
        {
            if (unit.i32Cnt > 0 && (weakest == 0 || unit.i32UnitKind < weakest))
                weakest = unit.i32UnitKind;
        }
        return weakest;
    }

    #endregion

    #region resource production

    // The building's record as the server keeps it.
    BUILD_INFO BuildInfoOf(TerritoryBuilding building)
    {
        return building != null ? GetBuildInfoFromPosIDX(building.posIndex) : null;
    }

    /// <summary>
    /// How full a resource field is, from 0 to 1: the hours since its production started times its
    /// hourly yield (value 0), against its capacity (value 1).
    /// </summary>
    public float GetProducedResourcePercent(TerritoryBuilding building)
    {
        BUILD_INFO info = BuildInfoOf(building);
        if (info == null || !IsResourceBuilding(info.i32BuildKind) || info.i64Production_StartTime <= 0)
            return 0f;
        Datas.BuildingInfoData data = Datas.BuildingInfo.Find(info.i32BuildKind, info.i32Level);
        if (data == null || data.Value1 <= 0f)
            return 0f;
        long seconds = PublicMethod.GetUTCDueDay(0L) - info.i64Production_StartTime;
        float produced = data.Value0 * seconds / 3600f;
        return Mathf.Clamp01(produced / data.Value1);
    }

    /// <summary>
    /// The depot is full for the resource the building kind yields.
    /// </summary>
    public bool IsOverProduceKind(int buildKind)
    {
        Datas.DepotInfoData depotInfo = Datas.DepotInfo.Find(GetBuildLevelFromKind(GameDefine.KIND_BUILD_DEPOT));
        if (depotInfo == null)
            return false;
        User user = NrTSingleton<User>.Instance;
        switch (buildKind)
        {
            case GameDefine.KIND_BUILD_FARM: return user.Food >= depotInfo.MaxFood;
            case GameDefine.KIND_BUILD_IRON: return user.Iron >= depotInfo.MaxIron;
            case GameDefine.KIND_BUILD_OIL: return user.Oil >= depotInfo.MaxOil;
            case GameDefine.KIND_BUILD_SILVERMINE: return user.Silver >= depotInfo.MaxSilver;
        }
        return false;
    }

    /// <summary>
    /// The depot is full for every resource, so a harvest of all fields takes nothing.
    /// </summary>
    public bool IsOverProduce()
    {
        foreach (int kind in RESOURCE_BUILDINGS)
        {
            if (!IsOverProduceKind(kind))
                return false;
        }
        return true;
    }

    /// <summary>
    /// Some resource field holds enough to be harvested.
    /// </summary>
    public bool IsValidProduceResourceAll()
    {
        if (TerritoryController.Instance == null)
            return false;
        foreach (BUILD_INFO info in BuildingDic.Values)
        {
            if (!IsResourceBuilding(info.i32BuildKind))
                continue;
            TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController_ByIdx(info.i64IDX);
            if (controller != null && GetProducedResourcePercent(controller.BuildingData) >= Datas.ConstInfo.HarvestMinRatio * 0.0001f)
                return true;
        }
        return false;
    }

    #endregion

    #region carriers

    /// <summary>
    /// The carrier under construction shows the castle level's progress.
    /// </summary>
    public void SetConstructCarrierModel(TerritoryCarrier model, int castleLevel)
    {
        _constructCarrier = model;
        model.SetConstructProgress(castleLevel);
    }

    public void SetBuildingLevelCarrierModelChange(int castleLevel)
    {
        if (_constructCarrier != null)
            _constructCarrier.SetConstructProgress(castleLevel);
    }

    public void ClearConstructCarrier()
    {
        _constructCarrier = null;
    }

    /// <summary>
    /// Keeps a carrier moored in the territory, its model at its berth.
    /// </summary>
    public void MakeTerritoryCarrier(Carrier carrier, bool inTerritory, byte effectType = 0)
    {
        _fieldCarriers.Remove(carrier.m_iCarrierID);
        _territoryCarriers[carrier.m_iCarrierID] = carrier;
        if (inTerritory && TerritoryController.Instance != null)
            TerritoryController.Instance.MakeTerritoryCarrier(carrier);
    }

    /// <summary>
    /// Keeps a carrier that is away from the territory.
    /// </summary>
    public void MakeFieldTerritoryCarrier(long carrierId, int kind, int durability, int maxRepairDurability, int position)
    {
        Carrier carrier;
        if (!_fieldCarriers.TryGetValue(carrierId, out carrier))
            carrier = new Carrier();
        carrier.m_iCarrierID = carrierId;
        carrier.m_iCarrierKind = kind;
        carrier.m_iCarrierDuability.Value = durability;
        carrier.m_iCarrierMaxRepairDuability = maxRepairDurability;
        _territoryCarriers.Remove(carrierId);
        _fieldCarriers[carrierId] = carrier;
    }

    /// <summary>
    /// Forgets the carriers moored in the territory and returns their models.
    /// </summary>
    public void ClearTerritorryCarrier()
    {
        _territoryCarriers.Clear();
        if (TerritoryController.Instance != null)
            TerritoryController.Instance.ReleaseToPoolTerritoryAircraftCarrier();
    }

    /// <summary>
    /// A carrier supply run of the player's is under way.
    /// </summary>
    public bool IsWorkingCarrierSupplyUnit()
    {
        return HasFieldWork(GameDefine.eFIELD_COMMAND_TYPE.CARRIER_UNIT_SUPPLY);
    }

    #endregion

    #region ships and isle

    /// <summary>
    /// The ship's record has changed: its model shows the update.
    /// </summary>
    public void SetShipUpdateEffect(long shipId)
    {
        _shipUpdateEffects.Add(shipId);
    }

    /// <summary>
    /// The isle's fire as a direction shows it (a tutorial), besides a fire the server reports.
    /// </summary>
    public void OnTerritoryFire(bool fire)
    {
        _territoryFire = fire;
    }

    /// <summary>
    /// The shield's end from the shield work running now; the screens following the works redraw.
    /// </summary>
    public void UpdateShieldRemainTime()
    {
        WORK_INFO shield = RunningWork(GameDefine.eCOMMAND_TYPE.ISLE_SHIELD_TYPE) ?? RunningWork(GameDefine.eCOMMAND_TYPE.ISLE_BEGINNER_SHIELD_TYPE);
        ShieldEndTime = shield != null ? shield.COMPLETETIME : 0;
        if (onChangeWork != null)
            onChangeWork();
    }

    /// <summary>
    /// The guild has changed: the works asking it for help show again.
    /// </summary>
    public void UpdateWorkGuildRequest()
    {
        WorkStateShowUI();
    }

    public void AddCaveIconList(CaveIconInfo info)
    {
        _caveIcons.RemoveAll(icon => icon.position == info.position);
        _caveIcons.Add(info);
    }

    #endregion

    #region field works

    bool HasFieldWork(GameDefine.eFIELD_COMMAND_TYPE commandType)
    {
        foreach (FieldWorkInfo work in FieldWorkDic.Values)
        {
            if (work.commandType == (byte)commandType)
                return true;
        }
        return false;
    }

    /// <summary>
    /// The fleets' works show on the status screen again; on the field, the field's own reserved
    /// changes run first.
    /// </summary>
    public void FieldWorkStateShowUI(bool onField = false)
    {
        if (onField)
            ExcuteReservedFieldChangeEvent(FieldEventType.eFieldOnUpdate);
        StatusDlg dlg = UIFormManager.Instance.FindUIForm<StatusDlg>("StatusDlg");
        if (dlg != null)
            dlg.UpdateGridItem();
    }

    /// <summary>
    /// The first of the player's own fleets (EMPIRE_NORMAL) whose field work is of that fleet type,
    /// a fleet's type being the field command it runs (eFIELD_COMMAND_TYPE's number).
    /// </summary>
    public FieldWorkInfo GetFieldWork(int belongsType, int fleetType)
    {
        if (belongsType != (int)SHIP_BELONGS_TYPE.EMPIRE_NORMAL)
            return null;
        foreach (FieldWorkInfo work in FieldWorkDic.Values)
        {
            if (work.commandType == fleetType)
                return work;
        }
        return null;
    }

    /// <summary>
    /// The field work of the summoned legend emperor (its monster kind in value1).
    /// </summary>
    public FieldWorkInfo GetEmperorFieldWork()
    {
        foreach (Dictionary<long, FieldWorkInfo> works in new[] { FieldWorkDic, _serverFieldWorkDic })
        {
            foreach (FieldWorkInfo work in works.Values)
            {
                if (work.value1 > 0 && Datas.LegendEmperorInfo.IsEmperor((int)work.value1))
                    return work;
            }
        }
        return null;
    }

    public int GetSummoningEmperorKind()
    {
        FieldWorkInfo work = GetEmperorFieldWork();
        return work != null ? (int)work.value1 : 0;
    }

    /// <summary>
    /// Seconds the summoned emperor stays; 0 when none is summoned.
    /// </summary>
    public long GetRemainSummonTime()
    {
        FieldWorkInfo work = GetEmperorFieldWork();
        return work != null ? System.Math.Max(0L, PublicMethod.leftUTCDueDay(work.compleateTime)) : 0L;
    }

    public bool IsFireWorksIsle(Vector2 position)
    {
        return _fireWorksIsles.Contains(new Vector2(Mathf.Round(position.x), Mathf.Round(position.y)));
    }

    public void RemoveFireWorksIslePosition(Vector2 position)
    {
        _fireWorksIsles.Remove(position);
    }

    public void ClearFireWorksIslePosition()
    {
        _fireWorksIsles.Clear();
    }

    #endregion

    #region trade cities and distances

    static Vector2 HomePosition()
    {
        User user = NrTSingleton<User>.Instance;
        return new Vector2(user._field_Pos_X, user._field_Pos_Y);
    }

    public float GetTargetDistanceFromHomeBase(int x, int y)
    {
        return Vector2.Distance(HomePosition(), new Vector2(x, y));
    }

    /// <summary>
    /// From the carrier: its forward position when deployed, else the home isle.
    /// </summary>
    public float GetTargetDistanceFromCarrier(int x, int y)
    {
        Vector2 carrier = IsForwardDeploying() ? new Vector2(GetForwardDeployFieldPosX(), GetForwardDeployFieldPosY()) : HomePosition();
        return Vector2.Distance(carrier, new Vector2(x, y));
    }

    /// <summary>
    /// A trade city's cell from the quotes the player knows; zero when none is known. With
    /// nearest, the one nearest the home isle, else the first listed.
    /// </summary>
    public Vector2 GetAnyTradecityPosition(bool nearest)
    {
        Vector2 found = Vector2.zero;
        float best = float.MaxValue;
        foreach (QuotesTradeCity city in NrTSingleton<User>.Instance._dicQuotesTradeCityInfo.Values)
        {
            Vector2 position = new Vector2(city.GetPosition_X(), city.GetPosition_Y());
            if (position == Vector2.zero)
                continue;
            if (!nearest)
                return position;
            float distance = Vector2.Distance(HomePosition(), position);
            if (distance < best)
            {
                best = distance;
                found = position;
            }
        }
        return found;
    }

    /// <summary>
    /// One of the player's fleets is stationed at the trade city.
    /// </summary>
    public bool IsTradeCityTroop(int cityKind)
    {
        TradeCity city;
        if (!NrTSingleton<User>.Instance._dicTradeCity.TryGetValue(cityKind, out city))
            return false;
        foreach (long shipGroupIdx in city._DicTroopInfo.Keys)
        {
            if (FieldWorkDic.ContainsKey(shipGroupIdx))
                return true;
        }
        return false;
    }

    /// <summary>
    /// One of the player's fleets is on a trade city work.
    /// </summary>
    public bool IsTradecityTroop()
    {
        return HasFieldWork(GameDefine.eFIELD_COMMAND_TYPE.TRADE_CITY);
    }

    /// <summary>
    /// One of the player's fleets sails to the trade city.
    /// </summary>
    public bool IsShipAheadTradeCity(int cityKind)
    {
        QuotesTradeCity city;
        if (!NrTSingleton<User>.Instance._dicQuotesTradeCityInfo.TryGetValue(cityKind, out city))
            return false;
        foreach (FieldWorkInfo work in FieldWorkDic.Values)
        {
            if (work.commandType == (byte)GameDefine.eFIELD_COMMAND_TYPE.TRADE_CITY
                && work.end_cell_X == city.GetPosition_X() && work.end_cell_Y == city.GetPosition_Y())
                return true;
        }
        return false;
    }

    #endregion
}
