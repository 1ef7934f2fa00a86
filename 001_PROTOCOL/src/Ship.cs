  /*
   * Models one ship on the client: its identity and placement, table-driven base stats, buffed
   * current stats, upgrade records, durability and repair state, and sort rules for ship lists.
   * SetShipInfo stores the ids and state and then calls SetShipBaseStat, which loads the ship
   * table row, links the ship's buff manager to the user's buff stat manager and computes max
   * durability. Current stats are filled lazily by the GetCur* getters from the base values and
   * that buff manager, and are cached until InitCurStat zeroes them. The upgrade methods add or
   * remove buffs through the same manager, so SetShipInfo must run before any of them.
   */
  using System;
  using System.Collections.Generic;
  using System.Text;
  using UnityEngine;
  using ValtaNix;
  using Datas; // ShipInfos


  public class Ship
  {

    /// <summary>
    /// Placement slot of the ship. Any negative value counts as standby in IsStandBy, while
    /// WeakCompareShip and the constructor default use exactly -1.
    /// </summary>
    public int m_posIndex = -1;

    // =============================================
    public string m_shipname = string.Empty;
    /// <summary>
    /// Server-side unique id; it also keys the per-ship buff manager in GetBuffShipManager and the
    /// territory controller lookups.
    /// </summary>
    long m_ShipUID;
    /// <summary>
    /// Ship table kind; a value of zero or less makes IsSailing true.
    /// </summary>
    int m_ShipKind;
    /// <summary>
    /// Current durability as sent by the server; a value of 1 or less counts as destroyed.
    /// </summary>
    int m_ShipDuability;
    long m_ShipGroupID;
    long m_CarrierID;
    /// <summary>
    /// Repair state from the server; only eTypeNone lets GetRepairType report damage.
    /// </summary>
    public eShipStateType m_byStatus;
    public int m_Gunpowder;
    public int m_Soldiers;
    /// <summary>
    /// Base stats copied from the ship table row in SetShipBaseStat, before any buffs.
    /// </summary>
    public int m_baseDurability;
    public int m_baseMaxLodage;
    public int m_baseGunPowerToAircraft;
    public int m_baseGunPowerToShip;
    public int m_baseGunPowerToTroop;
    public int m_baseFireSpeed;
    public int m_baseArmor;
    public int m_baseSpeed;
    public int m_baseTurn;
    public int m_baseCapGunpowder;
    public int m_baseAccuracy;
    public int m_baseCriticalRate;
    public int m_baseAutoRecoveryRate;
    public int m_baseAttackSkillGaugeRatio;
    public int m_baseGatherSpeed;
    public int m_baseCapUnits;

    /// <summary>
    /// Buffed maximum durability, set by InitCalcDuability; InitCurStat does not reset it.
    /// </summary>
    public int m_maxDurability;
    /// <summary>
    /// Buffed current stats, filled lazily by the GetCur* getters; zero means not yet computed, and
    /// InitCurStat sets them back to zero.
    /// </summary>
    public int m_curMaxLodage;
    public int m_curGunPowerToAircraft;
    public int m_curGunPowerToShip;
    public int m_curGunPowerToTroop;
    public int m_curFireSpeed;
    public int m_curArmor;
    public int m_curSpeed;
    public int m_curTurn;
    public int m_curCapGunpowder;
    public int m_curCapUnits;
    public int m_curLuck;
    /// <summary>
    /// Actual load carried; unlike the buffed stats, InitCurStat leaves it as is.
    /// </summary>
    public int m_curLodage;
    public int m_curAccuracy;
    public int m_curCriticalRate;
    public int m_curAutoRecoveryRate;
    public int m_curAttackSkillGaugeRatio;
    public int m_curGatherSpeed;

    public int m_upgradePoint;
    /// <summary>
    /// Upgrade points earned through crew, capped by the table's SpecAddEnchantPoint in
    /// IsFullUpgradePointByCrew.
    /// </summary>
    public int m_upgradePointByCrew;
    public bool m_launching;
    public bool m_AutoBattle;

    /// <summary>
    /// Table row for ShipKind, set once by SetShipBaseStat; most GetCur* getters and
    /// InitCalcDuability read UnitClass from it, so they need it set.
    /// </summary>
    Datas.ShipInfoData m_shipDataInfo;
    /// <summary>
    /// Upgrade records keyed by upgrade kind; one entry per kind, updated in place by
    /// SetShipUpgradeInfo.
    /// </summary>
    public Dictionary<int, PROTOCOL.COMMON.SHIP_UPGRADEINFO> upgradeInfoDic = new Dictionary<int, PROTOCOL.COMMON.SHIP_UPGRADEINFO>();
    public PROTOCOL.COMMON.SHIP_UPGRADE_PASSIVE_SKILL passiveSkill = new PROTOCOL.COMMON.SHIP_UPGRADE_PASSIVE_SKILL();
    /// <summary>
    /// Created with id 0, so GetShipSailPaintingInfo returns null until one of the
    /// SetShipSailPaintingInfo overloads sets a positive ship id.
    /// </summary>
    PROTOCOL.COMMON.SHIP_SAIL_PAINTING sailPaintingInfo = new PROTOCOL.COMMON.SHIP_SAIL_PAINTING(0);

    /// <summary>
    /// Title and value pair for one stat line, tagged with its status type.
    /// </summary>
    public struct ShipStatusDetailInfo
    {
      public string Title;
      public string Value;
      DEFINE.GameDefine.eSHIP_STATUS_TYPE eSHIP_STATUS_TYPE;
      public ShipStatusDetailInfo(DEFINE.GameDefine.eSHIP_STATUS_TYPE eSHIP_STATUS_TYPE, string title, string value)
      {
        this.eSHIP_STATUS_TYPE = eSHIP_STATUS_TYPE;
        Title = title;
        Value = value;
      }
    }

    public long ShipUID {get { return m_ShipUID;}}
    public int ShipKind { get { return m_ShipKind; } }
    public int ShipDuability
    { 
      get { return m_ShipDuability; }
      set { m_ShipDuability = value;} 
    }
    public long ShipGroupID
    { 
      get { return m_ShipGroupID; } 
      set { m_ShipGroupID = value; }
    }
    public long CarrierID 
    { 
      get { return m_CarrierID; } 
      set { m_CarrierID = value; } 
    }
    /// <summary>
    /// The setter also passes the new name to the user singleton, so a rename made here reaches the
    /// user's records.
    /// </summary>
    public string ShipName
    {
      get { return m_shipname; }
      set { m_shipname = value;
        NrTSingleton<User>.Instance.OnChangeShipName(ShipUID, m_shipname); }
    }

    /// <summary>
    /// Looks the buff manager up by ShipUID on every call, so it depends on SetShipInfo having set
    /// the id.
    /// </summary>
    BuffShipManager GetBuffShipManager()
    {
      return BuffStatManager.GetShip(ShipUID);
    }
    
    public Datas.ShipInfoData ShipDataInfo
    { 
      get { return m_shipDataInfo; }
    }
    /// <summary>
    /// True only when the slot equals the cave position constant.
    /// </summary>
    public bool IsBunkerUnit
    {
      get { return m_posIndex == Datas.ConstInfo.CaveShipPositionindex ? true : false; }
    }
    public bool IsStandBy 
    {
      get { return m_posIndex < 0;} 
    }
    public bool IsSailing
    {
      // A ship with no valid kind or one assigned to a ship group counts as sailing.
      get { return ShipKind <= 0 || ShipGroupID > 0; }
    }
    /// <summary>
    /// Any positive carrier id means the ship is deployed with a carrier.
    /// </summary>
    public bool IsDeploy
    {
      get { return CarrierID > 0; }
    }
    public bool IsShipRepairing { get { return m_byStatus == eShipStateType.eTypeRepairing; } }
    /// <summary>
    /// Durability 1 or less counts as destroyed, so a ship kept at 1 is treated the same as one at
    /// 0.
    /// </summary>
    public bool IsDestroy { get { return 1 >= ShipDuability; } }

    // 보급대로 수리 등이 가능한 함정
    public bool IsShipAvailable()
    {
      if (IsSailing) return false;
      if (IsStandBy) return false;
      if (IsDeploy) return false;
      return true;
    }

    /// <summary>
    /// Checks run in order and fail fast: sailing, standby, then the departure side rule (territory
    /// needs an undeployed ship, location needs a deployed one), then repairing and destroyed ships
    /// are refused.
    /// </summary>
    public bool IsShipOrganable(DEFINE.GameDefine.eDEPARTURE_SIDE beginPos)
    {
      if (IsSailing) return false;
      if (IsStandBy) return false;
      if (IsDeploy && beginPos == DEFINE.GameDefine.eDEPARTURE_SIDE.territory) return false;
      if (IsDeploy == false && beginPos == DEFINE.GameDefine.eDEPARTURE_SIDE.location) return false;
      if (IsShipRepairing) return false;
      if (IsDestroy) return false;

      return true;
    }

    /// <summary>
    /// Kinds up to 12 are the tier itself; larger kinds take the last two digits, so kind 7 gives
    /// tier 7 and kind 305 gives tier 5.
    /// </summary>
    public int GetTier()
    {
      if (ShipKind <= 12) return ShipKind;
      return ShipKind % 100;
    }

    public bool IsShipUpgrading()
    {
      // Fresh dictionary filled by the territory with its current upgrade work, then scanned for a
      // work item whose SHIP_ID is this ship.
      Dictionary<long, PROTOCOL.COMMON.WORK_INFO> upgradeWorkDic = new Dictionary<long, PROTOCOL.COMMON.WORK_INFO>();
      NrTSingleton<Territory>.Instance.GetShipUpgradeWorkDic(upgradeWorkDic);

      for (var e = upgradeWorkDic.Values.GetEnumerator(); e.MoveNext();)
      {
        PROTOCOL.COMMON.WORK_INFO work = e.Current as PROTOCOL.COMMON.WORK_INFO;
        if (work.SHIP_ID == this.ShipUID)
          return true;
      }

      return false;
    }
    public DEFINE.GameDefine.eSHIP_CLASS_TYPE GetClass()
    {
      // Falls back to TYPE_BOTH when no table row is loaded, which leaves calRepairTime with no
      // class buff.
      if (m_shipDataInfo != null)
        return (DEFINE.GameDefine.eSHIP_CLASS_TYPE)m_shipDataInfo.UnitClass;
      else
        return DEFINE.GameDefine.eSHIP_CLASS_TYPE.TYPE_BOTH;
    }

    /// <summary>
    /// Counts upgrade records by type, with type 1 counted as battle and all other types as craft,
    /// then picks the passive row for this ShipKind that matches those two counts, adds its buff at
    /// its level and copies its fields into passiveSkill. Counting stops at the first record whose
    /// kind has no table row. Cached current stats are not cleared here; only max durability is
    /// recomputed at the end.
    /// </summary>
    public void SetPassiveSkillBuff()
    {
      Dictionary<int, PROTOCOL.COMMON.SHIP_UPGRADEINFO>.Enumerator e = this.upgradeInfoDic.GetEnumerator();
      int battleKinds = 0;
      int craftKinds = 0;

      // 전투 항목, 기술 항목 수
      while (e.MoveNext())
      {
        ShipUpgradeInfoData shipUpgradeInfoData = Datas.ShipUpgradeInfo.Find(e.Current.Value.UpgradeKind);
        if (shipUpgradeInfoData == null) break;

        int shipUpgradeType = shipUpgradeInfoData.UpgradeType;
        if (shipUpgradeType == 1)
          battleKinds += 1;
        else
          craftKinds += 1;
      }

      List<ShipUpgradePassiveInfoData> shipUpgradePassiveInfoDatas = ShipKind.GetDatas();
      ShipUpgradePassiveInfoData shipUpgradePassiveInfoData = shipUpgradePassiveInfoDatas.GetScoreType(battleKinds, craftKinds); // 정각 데이터
      if (shipUpgradePassiveInfoData != null)
      {
        int buffUid = shipUpgradePassiveInfoData.BuffUid; // 버프번호(UID)
        BuffInfoData buffInfoData = BuffInfo.Find(buffUid);
        // With no buff row the method returns before both the passiveSkill copy and the durability
        // recompute.
        if (buffInfoData == null)
          return;
        BuffShipManager bufMgr = this.GetBuffShipManager();
        // The owner type of the buff row selects which slot of the ship buff manager receives the
        // buff.
        bufMgr[buffInfoData.GetOwnerType(buffInfoData.OwnerType)].AddBuff(buffUid, shipUpgradePassiveInfoData.BuffLevel);  // 버프리스트에 LEVEL 적용
        this.passiveSkill.Kind = shipUpgradePassiveInfoData.Kind;   // 스킬 종류( 정각 종류 )
        this.passiveSkill.ShipKind = shipUpgradePassiveInfoData.ShipKind;
        this.passiveSkill.UpgradeType = shipUpgradePassiveInfoData.UpgradeType;
        this.passiveSkill.BuffID = shipUpgradePassiveInfoData.BuffUid;
        this.passiveSkill.BuffLevel = shipUpgradePassiveInfoData.BuffLevel;
      }
      this.InitCalcDuability();
    }

    // 함선 개발 버프를 설정한다.
    public void SetShipUpgradeBuff(int skillKind = 0)
    {
      InitCurStat();

      ShipUpgradeInfoData shipUpgradeInfoData = null;

      // A positive skillKind adds only that kind's buffs at its stored level; zero or less re-adds
      // the buffs of every stored upgrade kind.
      if (0 < skillKind)  // 새로 적용된 개발 스킬 종류에 대한해서만 개발 버프 추가
      {
        PROTOCOL.COMMON.SHIP_UPGRADEINFO shipUpgradeInfo = null;
        if (this.upgradeInfoDic.TryGetValue(skillKind, out shipUpgradeInfo))
        {
          // The table row is chosen by kind and the level stored in upgradeInfoDic, so
          // SetShipUpgradeInfo must have recorded the level first.
          shipUpgradeInfoData = ShipUpgradeInfoExtensions.Get(skillKind, shipUpgradeInfo.UpgradeLevel);
          if (shipUpgradeInfoData != null)
          {
            for (int i = 0; i < shipUpgradeInfoData.BuffUidLength; ++i)
            {
              int buffUid = shipUpgradeInfoData.GetBuffUid(i);
              BuffInfoData buffInfoData = BuffInfo.Find(buffUid);
              if (buffInfoData == null) continue;
              BuffShipManager bufMgrShip = this.GetBuffShipManager();
              bufMgrShip[buffInfoData.GetOwnerType(buffInfoData.OwnerType)].AddBuff(buffUid, shipUpgradeInfoData.Level);
            }
          }
        }
      }
      else
      {
        var upgradeInfoEnum = this.upgradeInfoDic.GetEnumerator();
        Dictionary<short, List<PROTOCOL.COMMON.SHIP_UPGRADEINFO>> groupedResults = new Dictionary<short, List<PROTOCOL.COMMON.SHIP_UPGRADEINFO>>();
        short group = 0;

        while (upgradeInfoEnum.MoveNext())
        {
          shipUpgradeInfoData = ShipUpgradeInfoExtensions.Get(upgradeInfoEnum.Current.Key, upgradeInfoEnum.Current.Value.UpgradeLevel);
          // Any upgrade kind with no row for its level ends the whole method, so the later kinds
          // get no buffs and max durability is not recomputed.
          if (shipUpgradeInfoData == null) return;
          for (int i = 0; i != shipUpgradeInfoData.BuffUidLength; i++)
          {
            int buffUid = shipUpgradeInfoData.GetBuffUid(i);
            BuffInfoData buffInfoData = BuffInfo.Find(buffUid);
            if (buffInfoData == null) continue;
            BuffShipManager bufMgrShip = this.GetBuffShipManager();
            bufMgrShip[buffInfoData.GetOwnerType(buffInfoData.OwnerType)].AddBuff(buffUid, shipUpgradeInfoData.Level);
          }
          group = shipUpgradeInfoData.Group;
          if (!groupedResults.ContainsKey(group))
            groupedResults.Add(group, new List<PROTOCOL.COMMON.SHIP_UPGRADEINFO>());
          groupedResults[group].Add(upgradeInfoEnum.Current.Value);
        }
      }
      // Max durability depends on buffs, so it is recomputed after they change.
      this.InitCalcDuability();
    }

    // 함선 개발 버프를 삭제한다.
    public void RemoveShipUpgradeBuffs()
    {
      this.InitCurStat();

      ShipUpgradeInfoData shipUpgradeInfoData = null;
      Dictionary<int, PROTOCOL.COMMON.SHIP_UPGRADEINFO>.Enumerator upgradeInfoEnum = this.upgradeInfoDic.GetEnumerator();

      while (upgradeInfoEnum.MoveNext())
      {
        shipUpgradeInfoData = ShipUpgradeInfoExtensions.Get(upgradeInfoEnum.Current.Key, upgradeInfoEnum.Current.Value.UpgradeLevel);
        if (shipUpgradeInfoData == null) continue;

        for (int i = 0; i != shipUpgradeInfoData.BuffUidLength; i++)
        {
          int buffUid = shipUpgradeInfoData.GetBuffUid(i);
          BuffShipManager bufMgrShip = this.GetBuffShipManager();
          // Deletion always targets manager slot 2, whatever owner type the buff row names.
          bufMgrShip[2].DeleteBuff(buffUid);
        }
      }

      this.InitCalcDuability();
    }

    /// <summary>
    /// Loads base stats from the table row for ShipKind and links the ship's buff manager to the
    /// given parent manager; an unknown kind leaves every field unchanged.
    /// </summary>
    public void SetShipBaseStat(BuffStatManager buffStatManager)
    {
      ShipInfoData shipInfoData = ShipInfo.Find(ShipKind);
      if (shipInfoData == null)
        return;

      // The table row is only stored when none is set yet, so a later call with a different
      // ShipKind refreshes the base stats but keeps the first row, and its UnitClass, for the
      // getters.
      if( m_shipDataInfo == null )
        this.m_shipDataInfo = shipInfoData;

      GetBuffShipManager().Parent = buffStatManager;  // 상위 버프(Max 버프) 적용

      // 기본 기본내구도
      this.m_baseDurability = shipInfoData.SpecDurability;

      // 기본 최대 적재량
      this.m_baseMaxLodage = shipInfoData.SpecMaxloadge;

      // 기본 항공기 공격력
      this.m_baseGunPowerToAircraft = shipInfoData.SpecGunpowerToAircraft;

      // 기본 함선 공격력
      this.m_baseGunPowerToShip = shipInfoData.SpecGunpowerToShip;

      // 기본 지상 공격력
      this.m_baseGunPowerToTroop = shipInfoData.SpecGunpowerToTroop;

      // 기본 사격 속도
      this.m_baseFireSpeed = shipInfoData.SpecFireSpeed;


      // 기본 장갑 집중력
      this.m_baseArmor = shipInfoData.SpecArmor;

      // 기본 속력
      this.m_baseSpeed = shipInfoData.SpecSpeed;

      // 기본 선회력
      this.m_baseTurn = shipInfoData.SpecTurn;

      // 기본 탄약 장전랑
      this.m_baseCapGunpowder = shipInfoData.SpecGunpowder;

      // 기본 병력 장전량
      this.m_baseCapUnits = shipInfoData.SpecAmry;

      // 명중률
      this.m_baseAccuracy = shipInfoData.SpecAccuracy;

      // 심격률
      this.m_baseCriticalRate = shipInfoData.SpecCriticalAttackRate;

      // 자동 수리
      this.m_baseAutoRecoveryRate = shipInfoData.SpecAutoRecoveryRate;

      // 스킬 게이지 비율
      this.m_baseAttackSkillGaugeRatio = shipInfoData.ShipAttackSkillGaugeRatio;

      this.m_baseGatherSpeed = shipInfoData.SpecGatherSpeed;

      InitCalcDuability();
    }
    
    /// <summary>
    /// Walks the levels 1 through level and looks up each row; the total starts at 0 and is
    /// returned as it is.
    /// </summary>
    private int GetTotalUpgradeValue(int kind, int level)
    {
      int totalValue = 0;
      ShipUpgradeInfoData shipUpgradeInfoData = null;
      for (int index = 1; index <= level; ++index)
      {
        shipUpgradeInfoData = ShipUpgradeInfoExtensions.Get(kind, index);
        if (shipUpgradeInfoData == null)
          continue;
      }
      return totalValue;
    }

    /// <summary>
    /// Maps a buff stat kind, including its dolmen and cave variants, to the matching base stat;
    /// aircraft and carrier variants return the gunpower-to-ship base, and the equipment capacity
    /// kinds return the unit capacity base.
    /// </summary>
    public int GetBaseStatData( DEFINE.GameDefine.eBUFF_STAT_KIND statKind )
    {
      // 기본 항모 공격력
      if (statKind == DEFINE.GameDefine.eBUFF_STAT_KIND.BS_GUNPOWERTOSHIP ||
          statKind == DEFINE.GameDefine.eBUFF_STAT_KIND.BS_CHANGE_GUNPOWERTOCARRIER ||
          statKind == DEFINE.GameDefine.eBUFF_STAT_KIND.BS_CHANGE_GUNPOWERTOAIRCRAFT)
      {
        return m_baseGunPowerToShip;
      }
      // 기본 지상 공격력
      else if (statKind == DEFINE.GameDefine.eBUFF_STAT_KIND.BS_GUNPOWERTOTROOP ||
         statKind == DEFINE.GameDefine.eBUFF_STAT_KIND.BS_CHANGE_GUNPOWERTODOLMEN ||
         statKind == DEFINE.GameDefine.eBUFF_STAT_KIND.BS_CHANGE_GUNPOWERTOCAVE)
      {
        return m_baseGunPowerToTroop;
      }
      // 사격 속도
      else if (statKind == DEFINE.GameDefine.eBUFF_STAT_KIND.BS_FIRESPEED ||
         statKind == DEFINE.GameDefine.eBUFF_STAT_KIND.BS_CHANGE_FIRESPEEDTODOLMEN ||
         statKind == DEFINE.GameDefine.eBUFF_STAT_KIND.BS_CHANGE_FIRESPEEDTOCAVE)
      {
        return m_baseFireSpeed;
      }
      // 장갑 집중력
      else if (statKind == DEFINE.GameDefine.eBUFF_STAT_KIND.BS_ARMOR ||
        statKind == DEFINE.GameDefine.eBUFF_STAT_KIND.BS_CHANGE_ARMORTODOLMEN ||
        statKind == DEFINE.GameDefine.eBUFF_STAT_KIND.BS_CHANGE_ARMORTOCAVE)
      {
        return m_baseArmor;
      }
      // 내구도
      else if (statKind == DEFINE.GameDefine.eBUFF_STAT_KIND.BS_DURABILITY ||
         statKind == DEFINE.GameDefine.eBUFF_STAT_KIND.BS_CHANGE_DURABILITYTODOLMEN ||
         statKind == DEFINE.GameDefine.eBUFF_STAT_KIND.BS_CHANGE_DURABILITYTOCAVE)
      {
        return m_baseDurability;
      }
      // 장비 장전량
      else if (statKind == DEFINE.GameDefine.eBUFF_STAT_KIND.BS_CAPACITYEQUIP ||
         statKind == DEFINE.GameDefine.eBUFF_STAT_KIND.BS_CHANGE_CAPACITYEQUIPTODOLMEN ||
         statKind == DEFINE.GameDefine.eBUFF_STAT_KIND.BS_CHANGE_CAPACITYEQUIPTOCAVE)
      {
        return m_baseCapUnits;
      }
      // 추진력
      else if (statKind == DEFINE.GameDefine.eBUFF_STAT_KIND.BS_TURN ||
         statKind == DEFINE.GameDefine.eBUFF_STAT_KIND.BS_CHANGE_TURNTODOLMEN ||
         statKind == DEFINE.GameDefine.eBUFF_STAT_KIND.BS_CHANGE_TURNTOCAVE)
      {
        return m_baseTurn;
      }
      // 최대 인양량
      else if (statKind == DEFINE.GameDefine.eBUFF_STAT_KIND.BS_LOADAGE ||
         statKind == DEFINE.GameDefine.eBUFF_STAT_KIND.BS_CHANGE_LOADAGETODOLMEN ||
         statKind == DEFINE.GameDefine.eBUFF_STAT_KIND.BS_CHANGE_LOADAGETOCAVE)
      {
        return m_baseMaxLodage;
      }
      // 탄약 장전량
      else if (statKind == DEFINE.GameDefine.eBUFF_STAT_KIND.BS_GUNPOWDER ||
         statKind == DEFINE.GameDefine.eBUFF_STAT_KIND.BS_CHANGE_GUNPOWDERTODOLMEN ||
         statKind == DEFINE.GameDefine.eBUFF_STAT_KIND.BS_CHANGE_GUNPOWDERTOCAVE)
      {
        return m_baseCapGunpowder;
      }

      // 못찾으면 0을 돌려준다.
      return 0;
    }

    /// <summary>
    /// Packs type and kind into one key, e.g. type 3 and kind 12 give 3012; kinds of 1000 or more
    /// would run into the next type.
    /// </summary>
    public int GetFreightKey( int keyType, int keyKind)
    {
      return keyType * 1000 + keyKind;
    }

    /// <summary>
    /// Buffed max load minus the load carried; it can be negative if buffs drop the maximum below
    /// the current load.
    /// </summary>
    public int GetRemainLoadage()
    {
      return GetCurMaxLodage() - m_curLodage;
    }

    public int GetCurLoadage()
    {
      return m_curLodage;
    }

    /// <summary>
    /// An existing record only has its level changed; the shipid argument is used only when a new
    /// record is created.
    /// </summary>
    public void SetShipUpgradeInfo(long shipid, int upgradeKind, int upgradeLevel)
    {
      // 이미 해당 함선 개선 종류 정보가 존재한다면 데이터만 업데이트 해준다.
      if (upgradeInfoDic.ContainsKey(upgradeKind))
        upgradeInfoDic[upgradeKind].UpgradeLevel = upgradeLevel;
      else
      {
        PROTOCOL.COMMON.SHIP_UPGRADEINFO upgrade = new PROTOCOL.COMMON.SHIP_UPGRADEINFO();
        upgrade.ShipUID = shipid;
        upgrade.UpgradeKind = upgradeKind;
        upgrade.UpgradeLevel = upgradeLevel;
        upgradeInfoDic.Add(upgradeKind, upgrade);
      }
    }

    public PROTOCOL.COMMON.SHIP_UPGRADEINFO GetShipUpgradeInfo(int kind)
    {
      if (upgradeInfoDic.ContainsKey(kind))
        return upgradeInfoDic[kind];
      return null;
    }

    /// <summary>
    /// Returns the first stored upgrade whose table row has the given group; if several match,
    /// Dictionary enumeration order decides which one.
    /// </summary>
    public PROTOCOL.COMMON.SHIP_UPGRADEINFO GetShipUpgradeInfo_FromKindGroup(int kindGroup)
    {
      var iter = upgradeInfoDic.GetEnumerator();
      while (iter.MoveNext())
      {
        ShipUpgradeInfoData data = Datas.ShipUpgradeInfo.Find(iter.Current.Value.UpgradeKind);
        if (data == null) continue;
        if (data.Group == kindGroup)
          return iter.Current.Value;
      }
      return null;
    }

    internal void SetShipSailPaintingInfo(long shipid)
    {
      sailPaintingInfo.Set(shipid);
    }
    internal void SetShipSailPaintingInfo(long shipid, ref PROTOCOL.FLATBUFFERS.SHIP_SAIL_PAINTING_INFO data)
    {
      sailPaintingInfo.Set(shipid, data);
    }

    public PROTOCOL.COMMON.SHIP_SAIL_PAINTING GetShipSailPaintingInfo()
    {
      // Only a painting set for a real ship (id above 0) is returned; the default object from
      // construction gives null.
      if (sailPaintingInfo == null) return null;
      if (sailPaintingInfo.i64ShipID > 0)
        return sailPaintingInfo;
      return null;
    }



    /// <summary>
    /// Status defaults to 0, i.e. eTypeNone. Setting the ids first matters because SetShipBaseStat
    /// looks up the table row by ShipKind and the buff manager by ShipUID.
    /// </summary>
    public void SetShipInfo(long shipID, int shipKind, int shipDuability, long shipGroupID, long carrierID, int posIndex, short Status = 0)
    {
      this.m_ShipUID = shipID;
      this.m_ShipKind = shipKind;
      this.m_ShipDuability = shipDuability;
      this.m_ShipGroupID = shipGroupID;
      this.m_CarrierID = carrierID;
      this.m_posIndex = posIndex;
      this.m_byStatus = (eShipStateType)Status;

      SetShipBaseStat(NrTSingleton<User>.Instance.GetBuffStatManager());
    }
    /// <summary>
    /// Same steps as the other overload, with the values taken from a protocol SHIP_INFO.
    /// </summary>
    public void SetShipInfo(PROTOCOL.COMMON.SHIP_INFO shipInfo)
    {
      this.m_ShipUID = shipInfo.shipUID;
      this.m_ShipKind = shipInfo.ShipKind;
      this.m_ShipDuability = shipInfo.ShipDuarbility;
      this.m_ShipGroupID = shipInfo.ShipGroupID;
      this.m_CarrierID = shipInfo.CarrierID;
      this.m_byStatus = (eShipStateType)shipInfo.Status;
      this.m_posIndex = shipInfo.ShipPositionIndex;

      // 함선 기본 스텟 할당(기본 무장 등)
      SetShipBaseStat(NrTSingleton<User>.Instance.GetBuffStatManager());
    }
    /// <summary>
    /// Does nothing when the ship has no controller on the territory view.
    /// </summary>
    public void AttatchEffectTerritoryShip(Recycler.KIND_OBJ kind)
    {
      TerritoryObjectController shipController = TerritoryController.Instance.GetShipController(ShipUID);
      if (shipController == null)
        return;

      shipController.AttachEffect(kind);
    }
    /// <summary>
    /// Returns early for a non-positive kind or when both value and percentage are zero or below.
    /// </summary>
    public void SetStatBuffData(DEFINE.GameDefine.eBUFF_STAT_KIND eBuffKind, float value, float pecentage)
    {
      if ((int)eBuffKind <= 0) return;
      if (value <= 0f && pecentage <= 0f) return;
    }

    /// <summary>
    /// Zeroing these fields clears the getter caches; the next GetCur* call recomputes each one
    /// from the buff manager. m_curLodage and m_maxDurability are not part of this reset.
    /// </summary>
    public void InitCurStat()
    {
      this.m_curMaxLodage = 0;
      this.m_curGunPowerToAircraft = 0;
      this.m_curGunPowerToShip = 0;
      this.m_curGunPowerToTroop = 0;
      this.m_curFireSpeed = 0;
      this.m_curArmor = 0;
      this.m_curSpeed = 0;
      this.m_curTurn = 0;
      this.m_curCapGunpowder = 0;
      this.m_curCapUnits = 0;
      this.m_curLuck = 0;
      this.m_curAccuracy = 0;
      this.m_curCriticalRate = 0;
      this.m_curAutoRecoveryRate = 0;
      this.m_curAttackSkillGaugeRatio = 0;
      this.m_curGatherSpeed = 0;
    }

    /// <summary>
    /// Cache test is "greater than zero", so a computed result of 0 is never cached and is
    /// recomputed on each call. The buffed float is rounded up, e.g. 120.2 becomes 121.
    /// </summary>
    public int GetCurMaxLodage()
    {
      if (this.m_curMaxLodage > 0) return this.m_curMaxLodage;

      this.m_curMaxLodage = Mathf.CeilToInt((float)GetBuffShipManager().GetMaxLoadge(m_baseMaxLodage, this.m_shipDataInfo.UnitClass, new GameLogic.BuffEx.BuffCondition(), null));

      return this.m_curMaxLodage;
    }

    public int GetCurAccuracy()
    {
      // Accuracy uses a rate from the buff manager applied to the base through GetTotalDirectly,
      // and the result is truncated by the int cast rather than rounded up.
      if (this.m_curAccuracy > 0) return this.m_curAccuracy;

      double retValue = this.GetBuffShipManager().GetRateAccuracy(new GameLogic.BuffEx.BuffCondition(), null);
      this.m_curAccuracy = (int)(GameLogic.BuffEx.BuffRef.GetTotalDirectly(m_baseAccuracy, retValue));

      return this.m_curAccuracy;

    }

    public int GetCurFireSpeed()
    {
      if (this.m_curFireSpeed > 0)
        return this.m_curFireSpeed;

      // Needs m_shipDataInfo, so SetShipBaseStat must have found a table row before this is
      // called.
      this.m_curFireSpeed = Mathf.CeilToInt((float)this.GetBuffShipManager().GetFireSpeed(this.m_baseFireSpeed, this.m_shipDataInfo.UnitClass, new GameLogic.BuffEx.BuffCondition(), null));

      return this.m_curFireSpeed;
    }

    public int GetCurGunPowerToShip()
    {
      if (0 < this.m_curGunPowerToShip)
        return this.m_curGunPowerToShip;

      this.m_curGunPowerToShip = Mathf.CeilToInt((float)this.GetBuffShipManager().GetGunpowerToShip(this.m_baseGunPowerToShip, this.m_shipDataInfo.UnitClass, new GameLogic.BuffEx.BuffCondition(), null));

      return this.m_curGunPowerToShip;
    }

    public int GetCurGunPowerToAircraft()
    {
      if (this.m_curGunPowerToAircraft > 0)
        return this.m_curGunPowerToAircraft;

      this.m_curGunPowerToAircraft = Mathf.CeilToInt((float)this.GetBuffShipManager().GetGunpowerToAircraft(this.m_baseGunPowerToAircraft, this.m_shipDataInfo.UnitClass, new GameLogic.BuffEx.BuffCondition(), null));

      return this.m_curGunPowerToAircraft;
    }

    public int GetCurGunPowerToTroop()
    {
      if (this.m_curGunPowerToTroop > 0)
        return this.m_curGunPowerToTroop;

      this.m_curGunPowerToTroop = Mathf.CeilToInt((float)this.GetBuffShipManager().GetGunpowerToTroop(this.m_baseGunPowerToTroop, this.m_shipDataInfo.UnitClass, new GameLogic.BuffEx.BuffCondition(), null));

      return this.m_curGunPowerToTroop;
    }

    public int GetCurArmor()
    {
      if (this.m_curArmor > 0)
        return this.m_curArmor;

      this.m_curArmor = Mathf.CeilToInt((float)this.GetBuffShipManager().GetArmor(this.m_baseArmor, this.m_shipDataInfo.UnitClass, new GameLogic.BuffEx.BuffCondition(), null));

      return this.m_curArmor;
    }

    /// <summary>
    /// The result is cached in one field regardless of speedKind, so the first value computed after
    /// InitCurStat is returned for every later call.
    /// </summary>
    public int GetCurSpeed(DEFINE.GameDefine.eBUFF_STAT_KIND speedKind)
    {
      if (this.m_curSpeed > 0)
        return this.m_curSpeed;

      this.m_curSpeed = Mathf.CeilToInt((float)this.GetBuffShipManager().GetSpeed(this.m_baseSpeed, this.m_shipDataInfo.UnitClass, new GameLogic.BuffEx.BuffCondition(), null));

      return this.m_curSpeed;
    }

    public int GetCurTurn()
    {
      if (this.m_curTurn > 0)
        return this.m_curTurn;

      // Like accuracy, turn applies a rate to the base and truncates instead of rounding up.
      double rateTurn = this.GetBuffShipManager().GetRateTurn(this.m_shipDataInfo.UnitClass, new GameLogic.BuffEx.BuffCondition(), null);
      this.m_curTurn = (int)(GameLogic.BuffEx.BuffRef.GetTotalDirectly(m_baseTurn, rateTurn));

      return this.m_curTurn;
    }

    public int GetCurCapGunpowder()
    {
      if (this.m_curCapGunpowder > 0)
        return this.m_curCapGunpowder;

      this.m_curCapGunpowder = Mathf.CeilToInt((float)this.GetBuffShipManager().GetGunpowder(this.m_baseCapGunpowder, this.m_shipDataInfo.UnitClass, new GameLogic.BuffEx.BuffCondition(), null));

      return this.m_curCapGunpowder;
    }

    public int GetCurCriticalRate()
    {
      if (this.m_curCriticalRate > 0)
        return this.m_curCriticalRate;

      this.m_curCriticalRate = Mathf.CeilToInt((float)this.GetBuffShipManager().GetCriticalRate(this.m_baseCriticalRate, this.m_shipDataInfo.UnitClass, new GameLogic.BuffEx.BuffCondition(), null));

      return this.m_curCriticalRate;
    }

    public int GetCurAutoRecoveryRate()
    {
      if (this.m_curAutoRecoveryRate > 0)
        return this.m_curAutoRecoveryRate;

      // Auto recovery and gauge ratio are computed without the ship class.
      this.m_curAutoRecoveryRate = Mathf.CeilToInt((float)this.GetBuffShipManager().GetAutoRecovery(this.m_baseAutoRecoveryRate, new GameLogic.BuffEx.BuffCondition(), null));

      return this.m_curAutoRecoveryRate;
    }

    public int GetCurAttackSkillGaugeRatio()
    {
      if (this.m_curAttackSkillGaugeRatio > 0)
        return this.m_curAttackSkillGaugeRatio;

      this.m_curAttackSkillGaugeRatio = Mathf.CeilToInt((float)this.GetBuffShipManager().GetGaugeRate(this.m_baseAttackSkillGaugeRatio, new GameLogic.BuffEx.BuffCondition(), null));

      return this.m_curAttackSkillGaugeRatio;
    }

    public int GetCurGatherSpeed()
    {
      if (this.m_curGatherSpeed > 0)
        return this.m_curGatherSpeed;

      this.m_curGatherSpeed = Mathf.CeilToInt((float)this.GetBuffShipManager().GetGatherSpeed(this.m_baseGatherSpeed, new GameLogic.BuffEx.BuffCondition(), null));

      return this.m_curGatherSpeed;
    }


    // 내구도 계산의 경우.
    // 기본 내구도와 버프테이블을 사용하여 계산하는걸 해주지만, 여기서는 서버에서 보내주는 현재 선박 상태의 최대 내구도를 사용하려고 한다.
    // 그래서 useServerMaxDurability 값이 true 이면 버프 계산을 사용하지 않음으로서, 서버의 값을 그대로 사용,
    // 단 m_maxDurability 의 값이 0 이하일 경우에만 버프 계산으로 최대값을 구한다.
    public void InitCalcDuability()
    {
      // When the server value is not used, max durability is always recomputed from the buffed
      // base; when it is used, the buff calculation only fills a value that is still zero or
      // negative.
      if (NrTSingleton<User>.Instance.useServerMaxDurability == false )
      {
        this.m_maxDurability = Mathf.CeilToInt((float)this.GetBuffShipManager().GetDurability(this.m_baseDurability, this.m_shipDataInfo.UnitClass, new GameLogic.BuffEx.BuffCondition(), null));
      }
      else if (this.m_maxDurability <= 0)
      {
        this.m_maxDurability = Mathf.CeilToInt((float)this.GetBuffShipManager().GetDurability(this.m_baseDurability, this.m_shipDataInfo.UnitClass, new GameLogic.BuffEx.BuffCondition(), null));
      }
    }

    public int GetCurDuability()
    {
      return this.ShipDuability;
    }

    /// <summary>
    /// Damage fraction: durability 250 of max 1000 gives 0.75. Returns 0 when max is unset, which
    /// makes an unloaded ship look undamaged.
    /// </summary>
    public float RatioDurability()
    {
      if (m_maxDurability <= 0) return 0f;

      return 1 - (ShipDuability / (float)m_maxDurability);
    }
    public float PercentDurability()
    {
      // 사용자에게 보여지는 소수점 한자리 기준 값이 막연이 100.0 이 되어서 99.9 이하로만 하게 함.
      if (m_maxDurability <= 0) return 0;
      // Damage as a percent, cut down to one decimal: 333 of 1000 gives 66.7; 0 of 1000 gives 100,
      // which is returned as 99.9.
      double result = 100-(ShipDuability / (float)m_maxDurability ) * 100;

      if(100 <= result )
        return 99.9f;

      // The assignment inside Floor scales result by 10 before flooring, so 66.78 becomes 667 and
      // then 66.7 after the division.
      result = System.Math.Floor(result *= 10);
      result = result/10;

      return (float)result;
    }

    public int GetMaxDurability()
    {
      return m_maxDurability;
    }

    // 수리 종류 가져오기
    public eShipRepairType GetRepairType()
    {
      if (m_posIndex < 0)
      {
        return eShipRepairType.eTypeNone;
      }

      // 선단에 있는 경우
      if ( ShipGroupID > 0 )
      {
        return eShipRepairType.eTypeNone;
      }

      // 파괴
      if (ShipDuability <= 1 && m_byStatus == eShipStateType.eTypeNone) 
      {
        return eShipRepairType.eTypeDestruction;
      }
      // 파손
      if (ShipDuability < m_maxDurability && m_byStatus == eShipStateType.eTypeNone) 
      {
        return eShipRepairType.eTypeDisrepair;
      }

      // 수리상태가 아님
      return eShipRepairType.eTypeNone;
    }

    // 수리가 가능한 상태인지 ( 함선 선택 창에서 사용 )
    public bool CheckNeedRepair(eShipRepairPosType type = eShipRepairPosType.eTypeAll)
    {
      // 접속 함대만을 체크 시 보급대 일땐 자신이 보급중이 아니면 false
      if (type == eShipRepairPosType.eTypeCarrier && m_CarrierID <= 0)
        return false;

      // 보급시설만을 체크 시 보급대 일땐 자신이 보급센터에 있으면 false
      if (type == eShipRepairPosType.eTypeTerritory && m_CarrierID > 0)
        return false;

      switch (GetRepairType())
      {
        case eShipRepairType.eTypeDestruction:
        case eShipRepairType.eTypeDisrepair:
          return true;
      }
      return false;
    }

    // 수리 중이거나, 수리가 필요한 상태인가.
    public bool IsNeedRepairOrReparing(eShipRepairPosType type = eShipRepairPosType.eTypeAll)
    {
      if (m_posIndex < 0)
      {
        return false;
      }

      // 선단에 있는 경우
      if (ShipGroupID > 0)
      {
        return false;
      }

      // 접속 함대만을 체크 시 보급대 일땐 자신이 보급중이 아니면 false
      if (type == eShipRepairPosType.eTypeCarrier && m_CarrierID <= 0)
        return false;

      // 보급시설만을 체크 시 보급대 일땐 자신이 보급센터에 있으면 false
      if (type == eShipRepairPosType.eTypeTerritory && m_CarrierID > 0)
        return false;

      if (ShipDuability < m_maxDurability)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// 원샷 수리 가능 여부
    /// </summary>
    /// <param name="realRepairTime">내부 프리타임 돌려보낸 후 나온 시간</param>
    /// <returns>원샷 수리 가능 여부</returns>
    public bool IsImmediateRepair(out long realRepairTime)
    {
      // 무료 원샷 초
      int repairMinuteSec = Datas.ConstInfo.RepairFreeTime;

      // The repair time here already has the class speed buff applied.
      long repairTime = calRepairTime(true);

      // Time left after the free part; e.g. repair 400 with 300 free gives 100, and repair 250
      // gives 0 and a true result.
      realRepairTime = repairTime - repairMinuteSec;
      // 음수면 0으로 보낸다.
      realRepairTime = realRepairTime <= 0 ? 0 : realRepairTime;


      return repairTime <= repairMinuteSec ? true : false;
    }
    /// <summary>
    /// 원샷 수리 계산
    /// 내구도 깍인 후 계산해야 한다.
    /// </summary>
    /// <param name="Checkbuff">버프 적용여부</param>
    /// <returns>수리 시간</returns>
    public long calRepairTime(bool Checkbuff = true)
    {
      // Base is 1.2 plus the damage fraction and the exponent grows with tier; tier 5 with no
      // damage gives 1.2 raised to 10.84, about 7.2, so floor(70 + 7.2) = 77.
      float baseValue = 1.2f + RatioDurability();
      double valueShipTier = 9.04f + 0.36f * GetTier();
      double repairValue = System.Math.Floor(70 + System.Math.Pow(baseValue, valueShipTier));

      // A destroyed ship's time is scaled by a table ratio expressed in units of 1/10000.
      if (ShipDuability <= 1)
      {
        repairValue *= (Datas.ConstInfo.ShipReparingAddtimeRatio / 10000f);
      }

      long repairTime = PublicMethod.REVISE_WAITINGTIME(repairValue);

      if (Checkbuff)
      {
        int buffKind = 0;
        // Each ship class picks its own buff kind; any other class, including the TYPE_BOTH
        // fallback, keeps the unbuffed time.
        switch (GetClass())
        {
          case DEFINE.GameDefine.eSHIP_CLASS_TYPE.TYPE_HEAVY:
            buffKind = 4083;
            break;
          case DEFINE.GameDefine.eSHIP_CLASS_TYPE.TYPE_LIGHT:
            buffKind = 4084;
            break;
          case DEFINE.GameDefine.eSHIP_CLASS_TYPE.TYPE_SPEEDBOAT:
            buffKind = 4085;
            break;
          default:
            break;

        }
        if (buffKind > 0)
          repairTime = BuffCalculator.GetTimeWithSpeedBuff(NrTSingleton<User>.Instance.GetBuffStatManager(), buffKind, repairValue);

      }

      return repairTime;
    }

    // 승무원으로 얻는 강화 포인트가 최대인지
    public bool IsFullUpgradePointByCrew()
    {
      ShipInfoData shipInfoData = ShipInfo.Find(ShipKind);
      // False when the ship kind has no table row.
      if (shipInfoData != null && m_upgradePointByCrew >= shipInfoData.SpecAddEnchantPoint)
        return true;
      return false;
    }

    public void UpdateShipHeadUpIcon()
    {
      TerritoryObjectController shipController = TerritoryController.Instance.GetShipController(ShipUID);
      if (shipController != null)
        shipController.ShowHeadupDlg();
    }

    // 비교 함선보다 우선하는지 ( 대기 함선, 티어, 개발 레벨 합, 위치 순 )
    public bool WeakCompareShip(Ship compare)
    {
      if (ReferenceEquals(this, compare)) return false;
      if (compare == null) return false;
      if (m_posIndex == -1) return true;
      if (compare.m_posIndex == -1) return false;

      if (GetTier() > compare.GetTier()) return true;

      if (GetTier() == compare.GetTier())
      {
        int myLevelSum = 0;
        int compareLevelSum = 0;
        foreach (PROTOCOL.COMMON.SHIP_UPGRADEINFO info in upgradeInfoDic.Values)
          myLevelSum += info.UpgradeLevel;
        foreach (PROTOCOL.COMMON.SHIP_UPGRADEINFO info in compare.upgradeInfoDic.Values)
          compareLevelSum += info.UpgradeLevel;

        if (myLevelSum > compareLevelSum) return true;
        if (myLevelSum == compareLevelSum && m_posIndex > compare.m_posIndex) return true;
      }

      return false;
    }

    /// <summary>
    /// Any positive durability allows sailing.
    /// </summary>
    public static bool IsVoyageable(int iDurability, DEFINE.GameDefine.eSHIP_CLASS_TYPE eShipClass)
    {
      // 함선 파괴 상태가 아닐시 항해 가능
      return iDurability > 0;
    }
    public bool HasNoName()
    {
      return string.IsNullOrEmpty(this.m_shipname);
    }

    /// <summary>
    /// One builder is shared by every ship and cleared before each use; the text is copied out by
    /// ToString before returning.
    /// </summary>
    private static StringBuilder stringBuilder = new StringBuilder();
    /// <summary>
    /// With no custom name this returns the table name for the kind, or an empty string when the
    /// kind is unknown. With showDetail it returns "custom(table name)".
    /// </summary>
    public string GetShipName(bool showDetail = false)
    {
      if (HasNoName())
      {
        ShipInfoData shipData = ShipInfo.Find(ShipKind);
        if (shipData != null)
          return NTextManager.Instance.GetText(shipData.Name);
        return string.Empty;
      }

      if (showDetail)
      {
        ShipInfoData shipData = ShipInfo.Find(ShipKind);
        if (shipData != null)
        {
          stringBuilder.Clear();
          stringBuilder.AppendFormat("{0}({1})", m_shipname, NTextManager.Instance.GetText(shipData.Name));
          return stringBuilder.ToString();
        }
      }

      return m_shipname;
    }
    public bool IsOnTerritoryShip()
    {
      // A ship on a carrier, in a group, in the cave slot, on standby or in the recovery slot does
      // not count as on the territory.
      if (CarrierID > 0 || ShipGroupID > 0 || IsBunkerUnit || m_posIndex < 0 || m_posIndex == Datas.ConstInfo.RecoveryShipPositionindex)
        return false;

      return true;
    }

    /// <summary>
    /// Returns false when the user has no ship with this id; otherwise opens the disassemble popup
    /// for it and returns true.
    /// </summary>
    public static bool SellShipProcess(long shipID, int shipKind, UIForm dlg)
    {
      Ship ship = NrTSingleton<User>.Instance.GetSearchShipInfo(shipID);
      if (ship == null)
        return false;

      DisassemblePopupDlg disassemblePopupDlg = UIFormManager.Instance.OpenUIForm<DisassemblePopupDlg>("DisassemblePopupDlg", "UI Root", true);
      disassemblePopupDlg.SetDisassumbleUnit(shipID, 0);
      return true;
    }

    public static bool SellShip(long lShipID, int iShipKind, short sBuildPos)
    {
      // Refuses a negative id, a non-positive kind or a non-positive build position before
      // anything is sent.
      if (lShipID < 0 || iShipKind <= 0 || sBuildPos <= 0)
        return false;

      // The request body is built inside a delegate that SendBytes receives, and it uses the
      // shared FlatBuffers builder.
      System.Func<object> f = () =>
      {
        return PROTOCOL.FLATBUFFERS.GS_SHIP_SELL_REQ.CreateGS_SHIP_SELL_REQ(
           FlatBuffers.NFlatBufferBuilder.FBB,
           lShipID,
           iShipKind,
           sBuildPos);
      };

      FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_SHIP_SELL_REQ>(
      PROTOCOL.GAME.ID.ePACKET_ID.GS_SHIP_SELL_REQ,
      PROTOCOL.GAME.ID.ePACKET_ID.GS_SHIP_SELL_REQ,
      f);

      return true;
    }
    public enum eShipRepairPosType
    {
      eTypeAll = 0,
      eTypeTerritory = 1,
      /// <summary>
      /// Implicitly 2; eTypeMax is 3.
      /// </summary>
      eTypeCarrier,
      eTypeMax,
    }
    // 수리 종류
    public enum eShipRepairType
    {
      eTypeNone = 0,      // 기본
      eTypeDisrepair = 1,    // 파손
      eTypeDestruction,   // 파괴
      /// <summary>
      /// Alias of eTypeNone, so it compares equal to it.
      /// </summary>
      None = eTypeNone,
      /// <summary>
      /// Shares the value 3, following eTypeDestruction at 2.
      /// </summary>
      eNoNeedRepair = 3,
    }

    public enum eShipStateType
    {
      eTypeNone = 0,        // 기본
      eTypeRepairing,      // 수리중이라는 상태가 필요함. 서버에서는 기본 0으로 들어옴.
    }

    /// <summary>
    /// Sorts ship lists in descending order: Compare returns -1 when a should come before b because
    /// its value is higher.
    /// </summary>
    public class ShipComparer : IComparer<Ship>
    {
      Datas.eQUICK_SORT_TYPE sortType;
      Datas.eATTACK_MODE mode;
      public ShipComparer(Datas.eATTACK_MODE mode = Datas.eATTACK_MODE.BATTLE_READY_MAX, Datas.eQUICK_SORT_TYPE sortType = Datas.eQUICK_SORT_TYPE.QICK_SORT_NONE)
      {
        this.sortType = sortType;
        this.mode = mode;
      }

      public int Compare(Ship a, Ship b)
      {
        switch (sortType)
        {
          case Datas.eQUICK_SORT_TYPE.QICK_SORT_BATTLE:
            return CompareBattle(a, b);
          case Datas.eQUICK_SORT_TYPE.QICK_SORT_LOADAGE:
          // Both loadage and durability sort types use max loadage.
          case Datas.eQUICK_SORT_TYPE.QICK_SORT_DURABILITY:
            return CompareCapacity(a, b);
          case Datas.eQUICK_SORT_TYPE.QICK_SORT_TIER:
            return CompareTier(a, b);
          default:
            return CompareNone(a, b);
        }
      }

      // 정렬되지 않은 class
      int CompareNone(Ship a, Ship b)
      {
        // Higher kind first, then higher UID; 0 only when both match.
        if (a.ShipKind > b.ShipKind)
          return -1;

        if (a.ShipKind < b.ShipKind)
          return 1;

        if (a.ShipUID > b.ShipUID)
          return -1;

      if (a.ShipUID < b.ShipUID)
          return 1;

        return 0;
      }

      // 전투력 class
      int CompareBattle(Ship a, Ship b)
      {
        // 전투 준비 창일 때 장거리 우선
        if (mode == Datas.eATTACK_MODE.BATTLE_READY_NONE)
        {
          bool aIsLongRange = a.m_posIndex == Datas.ConstInfo.CaveShipPositionindex;
          bool bIsLongRange = b.m_posIndex == Datas.ConstInfo.CaveShipPositionindex;

          if (aIsLongRange != bIsLongRange)
          {
            if (a.m_posIndex == Datas.ConstInfo.CaveShipPositionindex)
              return -1;
            if (b.m_posIndex == Datas.ConstInfo.CaveShipPositionindex)
              return 1;
          }
        }

        // Both powers are computed for the current user; the higher power sorts first.
        double attackPower = BattleManager.ShipBattlePower(NrTSingleton<User>.Instance.UID, a.ShipUID, a.m_ShipKind, a);
        double defensePower = BattleManager.ShipBattlePower(NrTSingleton<User>.Instance.UID, b.ShipUID, b.m_ShipKind, b);
        if (attackPower > defensePower)
          return -1;

        if (attackPower < defensePower)
          return 1;

        return 0;
      }

      // 최대 적재량
      int CompareCapacity(Ship a, Ship b)
      {
        // Uses the cached buffed max load, computing it on first use.
        int capA = a.GetCurMaxLodage();
        int capB = b.GetCurMaxLodage();
        if (capA > capB)
          return -1;

        if (capA < capB)
          return 1;

        return 0;
      }

      // 티어 class
      int CompareTier(Ship a, Ship b)
      {
        // Tier follows GetTier, so kinds 5 and 105 tie.
        int tierA = a.GetTier();
        int tierB = b.GetTier();
        if (tierA > tierB)
          return -1;

        if (tierA < tierB)
          return 1;

        return 0;
      }
    }




  }
