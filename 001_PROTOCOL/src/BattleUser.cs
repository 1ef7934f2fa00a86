/*
 * Models one side of a battle simulation: its ships, aircraft squadrons, ground units, missiles, a
 * carrier and a wall, plus identity and resource values. The MAIL_USER constructor reads a
 * flatbuffers record and skips entries with a non-positive kind, UID or count. It then runs the
 * Sort methods, which derive the per-class ship and unit lists, the live aircraft list, the report
 * lists and m_UnitOwnerList from the master lists. Targeting turns a random value and a class bit
 * mask into a weighted pick using ratio constants from BattleManager. Turn hooks update gauges,
 * crowd control and buffs, damage helpers prune the class lists, and the battle-power helpers sum
 * BattleManager formulas.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DEFINE;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;

using WellRandom = Framework.WellRandom.Random;

/// <summary>
/// Derives from CombatUnitOwner, which lets this object sit in its own m_UnitOwnerList next to the
/// carrier. Once the Sort methods have run, the per-class lists hold the same object instances as
/// the master lists.
/// </summary>
public class BattleUser : CombatUnitOwner
{
    //==================================================
    //  Properties
    //==================================================
    private eCOMBAT_UNIT_OWNER_TYPE m_i32CombatUnitOwnerType;

    /// <summary>
    /// Owner UID stamped into every ship and aircraft that the MAIL_USER constructor creates, and
    /// passed to each BattleManager battle-power call below.
    /// </summary>
    public long m_uid;
    public string m_guildname;
    public string m_lordname;
    public short m_lordlevel;
    public short m_lordImageID;
    public short m_guildFlagID;

    /// <summary>
    /// Initialized to empty so that a BattleUser built by the default or copy constructor has a
    /// non-null path; only the MAIL_USER constructor assigns it.
    /// </summary>
    public string m_profilePath = string.Empty;

    //---------- user ship ---------//
    public List<CombatShip> m_ReportShips = new List<CombatShip>();
    /// <summary>
    /// Master ship list. SortShip sorts it with CompareShipTier and classifies from it, and the
    /// targeting and turn hooks iterate it. UpdateRetreatShip and RemoveShipInfoList remove from it
    /// without touching the report list.
    /// </summary>
    public List<CombatShip> m_ListShips = new List<CombatShip>();          //전투단위의 배
    /// <summary>
    /// The three class lists are rebuilt by SortShip from m_ListShips, hold the same ship objects
    /// in CompareShipTier order, and are the inputs to the single-target
    /// GetEachCombatObjectForTarget overload.
    /// </summary>
    public List<CombatShip> m_DestroyerList = new List<CombatShip>();      //구축함 리스트.
    public List<CombatShip> m_FrigateList = new List<CombatShip>();        //호위함 리스트.
    public List<CombatShip> m_SubmarineList = new List<CombatShip>();      //잠수함 리스트
    /// <summary>
    /// Holds the carrier and/or this user, in that order, when they have ground units or missiles.
    /// It is rebuilt by SortShip and SortShipBattleInfoForDummyUser and pruned by
    /// RefreshUnitOwnerList.
    /// </summary>
    public List<CombatUnitOwner> m_UnitOwnerList = new List<CombatUnitOwner>();  // 유닛들의 주인.
    //---------- user unit --------//
    public List<CombatUnit> m_ReportUnits = new List<CombatUnit>();
    /// <summary>
    /// Master ground-unit list. DecUnitGroupHealthFromClass removes destroyed units only from the
    /// class lists, so entries here can remain with a unit count of zero.
    /// </summary>
    public List<CombatUnit> m_ListUnits = new List<CombatUnit>();
    /// <summary>
    /// The three unit class lists are filled by SortUnits according to the ArmyInfo class. Every
    /// count, attack, defense, health and damage helper reads these lists rather than m_ListUnits.
    /// </summary>
    public List<CombatUnit> m_ArmoredList = new List<CombatUnit>();        //장갑 리스트
    public List<CombatUnit> m_TankList = new List<CombatUnit>();           //전차 리스트
    public List<CombatUnit> m_ArtilleryList = new List<CombatUnit>();      //포병 리스트
    /// <summary>
    /// Flattened snapshot of aircraft with durability above zero. Within this class only
    /// SortAircraft writes it, so it reflects durability as of that call.
    /// </summary>
    public List<CombatAircraft> m_AircraftList = new List<CombatAircraft>();//항공기 리스트
    /// <summary>
    /// Filled by MakeSquadronGroup; each inner list is one group of squadrons, and
    /// GetAircraftForGroupTarget indexes into it.
    /// </summary>
    private List<List<CombatSquadron>> m_GroupSquadronList = new List<List<CombatSquadron>>(); //마지막 턴 편대 그룹 정보.
    //---------- user GunBoat --------//
    public List<CombatSquadron> m_ReportSquadron = new List<CombatSquadron>();
    /// <summary>
    /// The MAIL_USER constructor adds each squadron object to both this list and m_ReportSquadron,
    /// so damage through one is visible through the other. MakeSquadronGroup re-sorts only this
    /// list.
    /// </summary>
    public List<CombatSquadron> m_ListSquadron = new List<CombatSquadron>();      //함선의 정보 리스트.
    /// <summary>
    /// Copied from the record; Clear resets m_carrierID but leaves m_shipGroupID unchanged.
    /// </summary>
    public long m_carrierID;
    public long m_shipGroupID;
    //---------- user turret --------//
    public List<CombatTurret> m_ListTurrets = new List<CombatTurret>();
    /// <summary>
    /// Cleared by the MAIL_USER constructor and by Clear; only the copy constructor sets it from
    /// another user's values.
    /// </summary>
    public CombatWall m_Wall = new CombatWall();
    public CombatCarrier m_Carrier = new CombatCarrier();
    //---------- user missile --------//
    public List<CombatMissile> m_ReportMissile = new List<CombatMissile>();
    /// <summary>
    /// As with squadrons, the MAIL_USER constructor adds the same missile object to this list and
    /// to m_ReportMissile. DecMissile, GetMissileAttack and GetMissileCount read only this list.
    /// </summary>
    public List<CombatMissile> m_ListMissile = new List<CombatMissile>();
    //---------- user Asset --------//
    public long m_food;
    public long m_iron;
    public long m_oil;
    public long m_silver;
    
    //---------- user BattleSummary --------//
    public Damage m_Damage = new Damage();
    /// <summary>
    /// Reset to zero by Clear; the MAIL_USER constructor adds the count of removed ship IDs to it.
    /// </summary>
    public int m_shinkCount;

    //---------- user Buff --------//
    public int m_MissileLaunchCountPerTurnBuff;

    //==================================================
    //  Constructor
    //==================================================

    //==================================================
    public BattleUser()
    {
        // Only the owner type is set here. Every list, along with the wall, carrier and damage
        // objects, comes from the field initializers, so they all start empty.
        this.m_i32CombatUnitOwnerType = eCOMBAT_UNIT_OWNER_TYPE.eTYPE_USER;
    }

	public BattleUser(BattleUser battleUser)
	{
        // Deep-copies the ship, squadron, ground-unit and missile lists through Clone, so battle
        // changes on the copy do not reach the source's objects. m_ReportUnits, the per-class
        // lists, m_UnitOwnerList, m_AircraftList, m_GroupSquadronList, m_profilePath and m_Damage
        // are not copied. The list-typed ones stay empty until the Sort methods run.
        this.m_i32CombatUnitOwnerType = eCOMBAT_UNIT_OWNER_TYPE.eTYPE_USER;
        this.m_uid = battleUser.m_uid;
        this.m_carrierID = battleUser.m_carrierID;
        this.m_shipGroupID = battleUser.m_shipGroupID;
        this.m_guildname = battleUser.m_guildname;
        this.m_lordname = battleUser.m_lordname;
        this.m_lordlevel = battleUser.m_lordlevel;
        this.m_lordImageID = battleUser.m_lordImageID;
        this.m_guildFlagID = battleUser.m_guildFlagID;

        this.m_food = battleUser.m_food;
        this.m_iron = battleUser.m_iron;
        this.m_oil = battleUser.m_oil;
        this.m_silver = battleUser.m_silver;
        this.m_MissileLaunchCountPerTurnBuff = battleUser.m_MissileLaunchCountPerTurnBuff;
        this.m_shinkCount = battleUser.m_shinkCount;

        this.m_ListShips = new List<CombatShip>();
        // Ships and report ships are cloned independently, so each report ship here is a separate
        // object from its counterpart in m_ListShips, and damage to one is not reflected in the
        // other.
        battleUser.m_ListShips.ForEach(p => { this.m_ListShips.Add((CombatShip)p.Clone()); });
		this.m_ReportShips = new List<CombatShip>();
        battleUser.m_ReportShips.ForEach(p => { this.m_ReportShips.Add((CombatShip)p.Clone()); });

        this.m_ListSquadron = new List<CombatSquadron>();
        battleUser.m_ListSquadron.ForEach(p => { this.m_ListSquadron.Add((CombatSquadron)p.Clone()); });
        this.m_ReportSquadron = new List<CombatSquadron>();
        battleUser.m_ReportSquadron.ForEach(p => { this.m_ReportSquadron.Add((CombatSquadron)p.Clone()); });

        this.m_ListUnits = new List<CombatUnit>();
        battleUser.m_ListUnits.ForEach(p => { this.m_ListUnits.Add((CombatUnit)p.Clone()); });

        this.m_ListMissile = new List<CombatMissile>();
        battleUser.m_ListMissile.ForEach(p => { this.m_ListMissile.Add((CombatMissile)p.Clone()); });
        this.m_ReportMissile = new List<CombatMissile>();
        battleUser.m_ReportMissile.ForEach(p => { this.m_ReportMissile.Add((CombatMissile)p.Clone()); });

        m_Carrier.Clear();
        // The original durability is passed in the position of the current durability, so the
        // copied carrier starts at its original durability rather than the source's current value.
        // The damage reduction ratio is cast to int.
        m_Carrier.Set(this, battleUser.m_Carrier.GetUID(), battleUser.m_Carrier.GetKind(), battleUser.m_Carrier.GetOriDurability(), battleUser.m_Carrier.GetMaxDurability(), battleUser.m_Carrier.GetOriDurability(), (int)battleUser.m_Carrier.GetDamageReductionRatio());
        m_Carrier.m_ListUnits = new List<CombatUnit>();
        // Carrier ground units are cloned into the fresh list assigned just above.
        battleUser.m_Carrier.m_ListUnits.ForEach(p => { this.m_Carrier.m_ListUnits.Add((CombatUnit)p.Clone()); });

        // Turrets are not copied; the list is only emptied.
        this.m_ListTurrets.Clear();
        m_Wall.Clear();
        // As with the carrier, the wall's original durability is reused as its current value.
        m_Wall.Set(battleUser.m_Wall.GetOriDurability(), battleUser.m_Wall.GetMaxDurability(), battleUser.m_Wall.GetOriDurability(), battleUser.m_Wall.GetCurArmor());
	}

    public BattleUser(MAIL_USER flatUser, ref WellRandom WellRand)
    {
        this.m_ReportShips.Clear();
        this.m_ListShips.Clear();
        this.m_UnitOwnerList.Clear();
        this.m_DestroyerList.Clear();
        this.m_FrigateList.Clear();
        this.m_SubmarineList.Clear();
        this.m_AircraftList.Clear();

        this.m_ReportSquadron.Clear();
        this.m_ListSquadron.Clear();
        for(int i =0; i< m_GroupSquadronList.Count; ++i)
        {
            this.m_GroupSquadronList[i].Clear();
        }
        this.m_GroupSquadronList.Clear();

        this.m_ReportUnits.Clear();
        this.m_ArmoredList.Clear();
        this.m_TankList.Clear();
        this.m_ArtilleryList.Clear();

        this.m_ReportMissile.Clear();
        this.m_ListMissile.Clear();

        // Guild and lord names are decoded only when their byte vector is non-empty and are
        // string.Empty otherwise; the profile path below is decoded without that check.
        m_uid = flatUser.UID;
        m_carrierID = flatUser.CarrierId;
        m_shipGroupID = flatUser.ShipGroupID;
        if (flatUser.GuildNameLength > 0)
            m_guildname = TKString.BytesString(flatUser.GetGuildNameBytes());
        else m_guildname = string.Empty;
        if (flatUser.LordNameLength > 0)
            m_lordname = TKString.BytesString(flatUser.GetLordNameBytes());
        else m_lordname = string.Empty;
        m_lordlevel = flatUser.LordLevel;
        m_lordImageID = flatUser.LordImage;
        m_guildFlagID = flatUser.GuildFlagID;
        m_profilePath = TKString.BytesString(flatUser.GetProfilePathBytes());

        // Asset is optional in the record; when it is absent, the four resources keep their
        // values, which are zero on a new object.
        if (flatUser.Asset != null)
        {
            this.m_food = flatUser.Asset.Food;
            this.m_iron = flatUser.Asset.Iron;
            this.m_oil = flatUser.Asset.Oil;
            this.m_silver = flatUser.Asset.Silver;
        }
        m_MissileLaunchCountPerTurnBuff = flatUser.MissileLaunchCountPerTurnBuff;

        // The += runs on a freshly constructed object, so the result is simply the removed-ship
        // count from this record.
        m_shinkCount += flatUser.RemoveShipIDLength;

        // Ships are built in record order. Entries with a non-positive Kind are skipped before any
        // object is created.
        for (int i = 0; i < flatUser.ShipLength; ++i)
        {
            MAIL_SHIP flatShip = flatUser.GetShip(i);
            if (flatShip.Base.Kind <= 0)
                continue;

            CombatShip pNewShip = new CombatShip();
            CombatShipSailPainting combatShipSailPainting = new CombatShipSailPainting();

            combatShipSailPainting.Set(flatShip.Base.ShipType,flatShip.Base.ShipPattern,flatShip.Base.ShipColor,flatShip.Base.ShipScale);
            // m_lordname is assigned earlier in this constructor, so every ship receives the
            // decoded owner name, together with this user as its owner object.
            pNewShip.Set(  this
                            , m_uid
                            , this.m_lordname
                            , flatShip.Base.UID
                            , flatShip.Base.Kind
                            , flatShip.Base.OriginDurability
                            , flatShip.Base.MaxDurability
                            , flatShip.Base.CurGunPowerToAircraft
                            , flatShip.Base.CurGunPowerToShip
                            , flatShip.Base.CurGunPowerToTroop
                            , flatShip.Base.CurFireSpeed
                            , flatShip.Base.CurArmor
                            , flatShip.Base.BaseTurn
                            , flatShip.Base.CurTurnRate
                            , flatShip.Base.CurCapGunpowder
                            , combatShipSailPainting
                            , flatShip.Base.CurGunPowerToCarrier
                            , flatShip.Base.CurAttackSkillGaugeRatio
                            , flatShip.Base.BaseAccuracy
                            , flatShip.Base.CurAccuracyRate
                            , flatShip.Base.CurAutoRecoveryRate
                            , flatShip.Base.CriticalAttackRate
                            , flatShip.Base.CurTurnToDestroyer
                            , flatShip.Base.CurTurnToFrigate
                            , flatShip.Base.CurTurnToSubmarine
                            , flatShip.Base.CurAccuracyRateToDestroyer
                            , flatShip.Base.CurAccuracyRateToFrigate
                            , flatShip.Base.CurAccuracyRateToSubmarine
                            , flatShip.Base.CurArmorPenetrationRate
                            , flatShip.Base.CurArmorPenetrationRateToDestroyer
                            , flatShip.Base.CurArmorPenetrationRateToFrigate
                            , flatShip.Base.CurArmorPenetrationRateToSubmarine
                            , flatShip.Base.CurBattleStartChargeSkillGaugeRatio
                            , flatShip.Base.CurDamegeDecreaseRate
                            , flatShip.Base.CurTurnChargePreemptiveGauge
                            , flatShip.Base.CurBattleStartChargePreemptiveGauge
                            , flatShip.Base.OriBattlePower
                        );

            // The same generator is passed by ref through skill setup and then critical-attack
            // setup, ship by ship in record order. Whatever draws these calls take therefore come
            // from one sequence in that fixed order.
            for (int j = 0; j < flatShip.Base.CombatSkillLength; ++j)
            {
                MAIL_COMBAT_SKILL flatCombategSkill = flatShip.Base.GetCombatSkill(j);
                if (flatCombategSkill != null)
                {
                    pNewShip.AddSkill(flatCombategSkill, ref WellRand);
                }
            }

            pNewShip.GetCriticalAttack().Set(pNewShip, flatShip.Base.CriticalAttack, ref WellRand);

            this.m_ListShips.Add(pNewShip);                    
        }

        // Squadrons with a non-positive UID are skipped. A squadron whose aircraft are all skipped
        // is still kept with an empty aircraft list, which MakeSquadronGroup later excludes from
        // grouping.
        for (int i = 0; i < flatUser.SquadronLength; ++i)
        {
            MAIL_SQUADRON flatSquadron = flatUser.GetSquadron(i);
            if (flatSquadron.UID <= 0)
                continue;

            CombatSquadron squadronInfo = new CombatSquadron();
            squadronInfo.Set(m_uid, flatSquadron);

            for (int j = 0; j < flatSquadron.AircraftLength; ++j)
            {
                MAIL_AIRCRAFT flatAircraft = flatSquadron.GetAircraft(j);
                // Aircraft with a non-positive Kind are dropped. The record's LeftDurability is
                // passed alongside the origin and max durability.
                if (flatAircraft.Kind <= 0)
                    continue;

                CombatAircraft newAircraft = new CombatAircraft();
                newAircraft.Set(  this
                                    , m_uid
                                    , this.m_lordname
                                    , flatAircraft.UID
                                    , flatAircraft.Kind
                                    , flatAircraft.Level
                                    , flatAircraft.OriginDurability
                                    , flatAircraft.MaxDurability
                                    , flatAircraft.LeftDurability
                                    , flatAircraft.CurGunPowerToAircraft
                                    , flatAircraft.CurGunPowerToShip
                                    , flatAircraft.CurGunPowerToTroop
                                    , flatAircraft.CurFireSpeed
                                    , flatAircraft.CurArmor
                                    , flatAircraft.BaseTurn
                                    , flatAircraft.CurTurnRate
                                    , flatAircraft.CurCriticalRate
                                );

                squadronInfo.AddAircraftList(newAircraft);
            }

            this.m_ListSquadron.Add(squadronInfo);
            // The same squadron object goes into both lists.
            this.m_ReportSquadron.Add(squadronInfo);
        }

        for (int i = 0; i < flatUser.UnitsLength; ++i)
        {
            // A unit is kept only if its Kind has an ArmyInfo entry, its Kind is positive and its
            // OriginCount is positive. OriginCount is passed as both of the first two count
            // arguments.
            Datas.ArmyInfoData armyInfo = Datas.ArmyInfo.Find(flatUser.GetUnits(i).Kind);
            if (armyInfo == null)
                continue;

            MAIL_UNIT flatUnit = flatUser.GetUnits(i);
            if (flatUnit.Kind <= 0 || flatUnit.OriginCount <= 0)
                continue;

            this.m_ListUnits.Add(new CombatUnit(flatUnit.Kind
                                                , flatUnit.OriginCount
                                                , flatUnit.OriginCount
                                                , flatUnit.CurAttack
                                                , flatUnit.CurDefense
                                                , flatUnit.CurHealth
                                                , flatUnit.CurAttackSpeed));
        }

        for (int i = 0; i < flatUser.MissileLength; ++i)
        {
            MAIL_MISSILE flatMissile = flatUser.GetMissile(i);
            // A missile needs a positive Kind and OriginCount and a MissileInfo entry. The raw
            // TargetType is cast to eMISSILE_TARGET_TYPE, which the missile helpers filter on.
            if (flatMissile.Kind <= 0 || flatMissile.OriginCount <= 0)
                continue;


            Datas.MissileInfoData missileInfo = Datas.MissileInfo.Find(flatMissile.Kind);
            if (missileInfo == null)
                continue;

            CombatMissile combatMissile = new CombatMissile(flatMissile.Kind
                                                                , (DEFINE.GameDefine.eMISSILE_TARGET_TYPE)flatMissile.TargetType
                                                                , flatMissile.OriginCount
                                                                , flatMissile.OriginCount
                                                                , flatMissile.CurAttack
                                                                , flatMissile.CurAttackSpeed );

            this.m_ListMissile.Add(combatMissile);
            // The same missile object goes into both lists.
            this.m_ReportMissile.Add(combatMissile);
        }

        // The carrier is cleared first, so a record without a Carrier table leaves it empty.
        m_Carrier.Clear();
        this.m_ListTurrets.Clear();

        if (flatUser.Carrier != null)
        {
            m_Carrier.Set(this, flatUser.Carrier.UID, flatUser.Carrier.Kind, flatUser.Carrier.OriginDurability, flatUser.Carrier.MaxDurability, flatUser.Carrier.OriginDurability, flatUser.Carrier.DamageReductionRatio);
            // Carrier units follow the same Kind and OriginCount rule but, unlike the user's own
            // units, are not checked against ArmyInfo.
            for (int i = 0; i < flatUser.Carrier.UnitsLength; ++i)
            {
                MAIL_UNIT flatUnit = flatUser.Carrier.GetUnits(i);
                if (flatUnit.Kind <= 0 || flatUnit.OriginCount <= 0)
                    continue;

                m_Carrier.m_ListUnits.Add(new CombatUnit(flatUnit.Kind
                                                , flatUnit.OriginCount
                                                , flatUnit.OriginCount
                                                , flatUnit.CurAttack
                                                , flatUnit.CurDefense
                                                , flatUnit.CurHealth
                                                , flatUnit.CurAttackSpeed));
            }
        }

        // The wall is only cleared here; no wall values are read from the record.
        m_Wall.Clear();
       

        // Derives the working lists: live aircraft from the squadrons, then the per-class ship
        // lists, owner list and report ships, then the per-class and report units, then the
        // carrier's own unit order.
        SortAircraft();
        SortShip();
        SortUnits();
        SortCarrierUnit();
    }

    //==================================================
    //  Virtual Function
    //==================================================
    //-------------------------------- User Common -------------------------------//
    public long GetCarrierID() { return m_carrierID; }
    /// <summary>
    /// Declared with new, so it hides any base member rather than overriding it; a call made
    /// through a CombatUnitOwner reference does not reach this body.
    /// </summary>
    public new eCOMBAT_UNIT_OWNER_TYPE GetCombatUnitOwnerType()
    {
        return m_i32CombatUnitOwnerType;
    }
    public new List<List<CombatSquadron>> GetGroupSquadronList()
    {
        // Also hidden with new. It returns the live list, so callers that modify it change the
        // groups seen by GetAircraftForGroupTarget.
        return m_GroupSquadronList;
    }
    public void SetMissileLaunchCountPerTurnBuff(int missileLaunchCountPerTurnBuff)
    {
        // Holds the per-turn missile launch buff taken from the record; Clear resets it to 0.
        m_MissileLaunchCountPerTurnBuff = missileLaunchCountPerTurnBuff;
    }

    public int GetMissileLaunchCountPerTurnBuff()
    {
        return m_MissileLaunchCountPerTurnBuff;
    }

    //==================================================
    public void Clear()
    {
        // Resets the object for reuse. The lord level returns to 1 rather than 0, while
        // m_shipGroupID and m_profilePath keep their values.
        m_uid = 0;
        m_guildname = string.Empty;
        m_lordname = string.Empty;
        m_lordlevel = 1;
        m_lordImageID = 0;
        m_guildFlagID = 0;
        m_carrierID = 0;
        m_shinkCount = 0;
        m_food = 0;
        m_iron = 0;
        m_oil = 0;
        m_silver = 0;

        m_MissileLaunchCountPerTurnBuff = 0;

        m_ReportShips.Clear();
        m_ListShips.Clear();
        m_UnitOwnerList.Clear();
        m_DestroyerList.Clear();
        m_FrigateList.Clear();
        m_SubmarineList.Clear();
        m_AircraftList.Clear();

        m_ReportSquadron.Clear();
        m_ListSquadron.Clear();
        for (int i = 0; i < m_GroupSquadronList.Count; ++i)
        {
            this.m_GroupSquadronList[i].Clear();
        }
        m_GroupSquadronList.Clear();

        m_ListTurrets.Clear();
        m_Wall.Clear();
        m_Carrier.Clear();

        m_ReportUnits.Clear();
        m_ListUnits.Clear();
        m_ArmoredList.Clear();
        m_TankList.Clear();
        m_ArtilleryList.Clear();

        m_ReportMissile.Clear();
        m_ListMissile.Clear();

        m_Damage.Clear();
    }

    //==================================================
    public void SortShipBattleInfoForDummyUser()
    {
        // Works from the three class lists as they stand, not from m_ListShips. It sorts them and
        // concatenates them into m_ListShips in destroyer, frigate, submarine order, replacing the
        // old contents. Ships of any other class are therefore dropped, and unlike SortShip the
        // report list is left alone.
        this.m_DestroyerList.Sort(CompareShipTier);
        this.m_FrigateList.Sort(CompareShipTier);
        this.m_SubmarineList.Sort(CompareShipTier);

        this.m_ListShips.Clear();
        this.m_ListShips.AddRange(m_DestroyerList);
        this.m_ListShips.AddRange(m_FrigateList);
        this.m_ListShips.AddRange(m_SubmarineList);

        this.m_UnitOwnerList.Clear();
        // The owner list is rebuilt with the same carrier-first rule as SortShip.
        if (this.m_Carrier.GetUnitCount() > 0)
        {
            this.m_UnitOwnerList.Add(m_Carrier);
        }

        if (this.GetUnitCount() > 0
            || this.GetMissileCount() > 0)
        {
            this.m_UnitOwnerList.Add(this);
        }
    }

    //==================================================
    public void SortShip()
    {
        // Rebuilds the class lists and the owner list from scratch, so it can be called again
        // after m_ListShips changes.
        this.m_DestroyerList.Clear();
        this.m_FrigateList.Clear();
        this.m_SubmarineList.Clear();
        this.m_UnitOwnerList.Clear();
        this.m_ListShips.Sort(CompareShipTier);

        for (int i = 0; i < this.m_ListShips.Count; ++i)
        {
            CombatShip pShip = this.m_ListShips[i];
            // Only ships with a positive UID and Kind are classified. Others stay in m_ListShips
            // but are invisible to class-based targeting and to the report list.
            if (pShip.GetUID() > 0 && pShip.GetKind() > 0)
            {
                switch (pShip.m_eShipClass)
                {
                    case DEFINE.GameDefine.eSHIP_CLASS_TYPE.CLASS_DESTROYER:
                        this.m_DestroyerList.Add(pShip);
                        break;

                    case DEFINE.GameDefine.eSHIP_CLASS_TYPE.CLASS_FRIGATE:
                        this.m_FrigateList.Add(pShip);
                        break;

                    case DEFINE.GameDefine.eSHIP_CLASS_TYPE.CLASS_SUBMARINE:
                        this.m_SubmarineList.Add(pShip);
                        break;

                    default:
                        break;
                }
            }
        }

        if (this.m_Carrier.GetUnitCount() > 0)
        {
            this.m_UnitOwnerList.Add(m_Carrier);
        }

        // This user enters the owner list if any class list holds units or any missile remains;
        // both counts read the lists as they stand at the time of this call.
        if (this.GetUnitCount() > 0 || this.GetMissileCount() > 0)
        {
            this.m_UnitOwnerList.Add(this);
        }
        // 보고용 리스트 갱신.
        this.m_ReportShips.Clear();
        // The report list is ordered by class first and by CompareShipTier within each class.
        this.m_ReportShips.AddRange(m_DestroyerList);
        this.m_ReportShips.AddRange(m_FrigateList);
        this.m_ReportShips.AddRange(m_SubmarineList);
    }

    //==================================================
    public static int CompareShipTier(CombatShip a, CombatShip b)
    {
        // Sorts descending by Kind, with ties broken by ascending UID. Example: (Kind 5, UID 9),
        // (Kind 7, UID 2), (Kind 5, UID 3) sort to (7, 2), (5, 3), (5, 9).
        if (a.m_i32Kind < b.m_i32Kind)
            return 1;
        else if (a.m_i32Kind > b.m_i32Kind)
            return -1;
        else
        {
            if (a.m_i64UID > b.m_i64UID)
                return 1;
            else if (a.m_i64UID < b.m_i64UID)
                return -1;
        }

        return 0;
    }

    //==================================================
    public static int CompareShipTierASC(CombatShip a, CombatShip b)
    {
        // Mirror of CompareShipTier with ascending Kind; UID ties still sort ascending.
        if (a.m_i32Kind > b.m_i32Kind)
            return 1;
        else if (a.m_i32Kind < b.m_i32Kind)
            return -1;
        else
        {
            if (a.m_i64UID > b.m_i64UID)
                return 1;
            else if (a.m_i64UID < b.m_i64UID)
                return -1;
        }

        return 0;
    }

    //==================================================
    public static int CompareUnitTier(CombatUnit a, CombatUnit b)
    {
        // Sorts ascending by Kind with no tiebreak. List.Sort is not stable, so units of equal
        // Kind may come out in any order.
        if (a.m_i32Kind > b.m_i32Kind)
            return 1;
        else
        if (a.m_i32Kind < b.m_i32Kind)
            return -1;
        else
            return 0;
    }

    //==================================================
    public CombatShip FindInShipList(long shipID)
    {
        // Linear search returning the first ship with that UID, or null; null entries are
        // tolerated. Ships already removed by UpdateRetreatShip or RemoveShipInfoList are not
        // found.
        return m_ListShips.Find((CombatShip ship) => { return ship == null ? false : (ship.GetUID() == shipID); });
    }

    //==================================================
    public void SortUnits()
    {
        // Units whose Kind has no ArmyInfo entry, or whose class is not one of the three, go into
        // no class list. They are then ignored by the count, attack, defense, health and damage
        // helpers.
        this.m_ReportUnits.Clear();
        m_ArmoredList.Clear();        //장갑 리스트
        m_TankList.Clear();           //전차 리스트
        m_ArtilleryList.Clear();      //포병 리스트

        this.m_ListUnits.Sort(CompareUnitTier);

        // 고정 Unit 분류
        for (int i = 0; i < this.m_ListUnits.Count; ++i)
        {
            CombatUnit pUnitInfo = this.m_ListUnits[i];
            Datas.ArmyInfoData armyInfo = Datas.ArmyInfo.Find(pUnitInfo.GetUnitKind());
            if (armyInfo != null)
            {
                switch ((GameDefine.eUNIT_CLASS_TYPE)armyInfo.ArmyClass)
                {
                    case DEFINE.GameDefine.eUNIT_CLASS_TYPE.UNIT_ARMORED: //1.장갑
                        m_ArmoredList.Add(pUnitInfo);
                        break;

                    case DEFINE.GameDefine.eUNIT_CLASS_TYPE.UNIT_TANK: //2.전차
                        m_TankList.Add(pUnitInfo);
                        break;

                    case DEFINE.GameDefine.eUNIT_CLASS_TYPE.UNIT_ARTILLERY: //3.포병
                        m_ArtilleryList.Add(pUnitInfo);
                        break;
                }
            }
        }
        //보고용 리스트 등록하기.
        this.m_ReportUnits.AddRange(m_ArmoredList);
        this.m_ReportUnits.AddRange(m_TankList);
        this.m_ReportUnits.AddRange(m_ArtilleryList);
        // The class-ordered concatenation is re-sorted with CombatShip.OnlyReportUnitTier, which
        // decides the final report order.
        this.m_ReportUnits.Sort(CombatShip.OnlyReportUnitTier);
    }

    //==================================================
    public void SortCarrierUnit()
    {
        m_Carrier.SortUnits();
    }

    //==================================================
    public void SortAircraft()
    {
        // Flattens the squadrons in list order, skipping null squadrons, null aircraft and
        // aircraft with no durability left.
        m_AircraftList.Clear();        //항공기 리스트

        for (int i = 0; i < this.m_ListSquadron.Count; ++i)
        {
            CombatSquadron squadron = this.m_ListSquadron[i];
            if (squadron == null) continue;

            for (int j = 0; j < squadron.m_ListAircrafts.Count; ++j)
            {
                if (squadron.m_ListAircrafts[j] == null) continue;
                if (squadron.m_ListAircrafts[j].GetCurDurability() <= 0) continue;

                this.m_AircraftList.Add(squadron.m_ListAircrafts[j]);
            }
        }
    }

    //==================================================
    public List<CEachCombatObject> GetEachCombatObjectForMultiTarget(uint targetType, ref WellRandom WellRand, int targetCount, CEachCombatObject mainTarget = null, GameDefine.eSHIP_CLASS_TYPE attackerShipClass = GameDefine.eSHIP_CLASS_TYPE.NONE_SHIP)
    {
        // targetType is a bit mask: 1 for destroyers, 2 for frigates, 4 for submarines, 8 for
        // aircraft. Candidates are built here from m_ListShips, keeping only ships with durability
        // and gunpowder above zero, so this path does not use the member class lists.
        List<CEachCombatObject> returnVec = new List<CEachCombatObject>();

        if (targetType == 0)
            return returnVec;

        List<CombatShip> destroyerList = new List<CombatShip>();      //구축함 리스트.
        List<CombatShip> frigateList = new List<CombatShip>();        //호위함 리스트.
        List<CombatShip> submarineList = new List<CombatShip>();      //잠수함 리스트
        foreach (CombatShip pShip in this.m_ListShips)
        {
            if (pShip.GetCurDurability() <= 0 || pShip.GetCurCapGunpowder() <= 0)
                continue;

            if (pShip.m_eShipClass == GameDefine.eSHIP_CLASS_TYPE.CLASS_DESTROYER) destroyerList.Add(pShip);
            else if (pShip.m_eShipClass == GameDefine.eSHIP_CLASS_TYPE.CLASS_FRIGATE) frigateList.Add(pShip);
            else if (pShip.m_eShipClass == GameDefine.eSHIP_CLASS_TYPE.CLASS_SUBMARINE) submarineList.Add(pShip);
        }
        // A copy, so removing picked aircraft does not change m_AircraftList.
        List<CombatAircraft> aircraftList = this.m_AircraftList.GetRange(0, this.m_AircraftList.Count);

        //  특별타입인 경우 타입 대상별로 묶어서 리턴
        if (targetCount < 0)
        {
            //구축함
            if(Util.IS_FLAG(targetType, 1u))
                returnVec.AddRange(destroyerList.Cast<CEachCombatObject>().ToList());
            //호위함함
            if (Util.IS_FLAG(targetType, 2u))
                returnVec.AddRange(frigateList.Cast<CEachCombatObject>().ToList());
            //잠수함
            if (Util.IS_FLAG(targetType, 4u))
                returnVec.AddRange(submarineList.Cast<CEachCombatObject>().ToList());

            // A negative targetCount returns every eligible ship of each flagged ship class,
            // grouped as destroyers, frigates, then submarines. The aircraft bit, mainTarget,
            // attackerShipClass and the generator are not used on this path.
            return returnVec;
        }

        //  타입 대상자를 찾아서 등록
        Action<CEachCombatObject> EraseTarget = (CEachCombatObject pTargetObject) =>
        {
            //구축함
            Action<List<CombatShip>, CEachCombatObject> EraseTagetFunc = (List<CombatShip> vec, CEachCombatObject pRemoveObject) =>
            {
                // Removes only the first match from each candidate list, so a picked object cannot
                // be drawn again in the loop below.
                for (int i = 0; i < vec.Count; i++)
                    if (vec[i] == pRemoveObject)
                    {
                        vec.RemoveAt(i);
                        break;
                    }

            };
            EraseTagetFunc(destroyerList, pTargetObject);
            EraseTagetFunc(frigateList, pTargetObject);
            EraseTagetFunc(submarineList, pTargetObject);

            for (int i = 0; i < aircraftList.Count; i++)
            {
                if (aircraftList[i] == pTargetObject)
                {
                    aircraftList.RemoveAt(i);
                    break;
                }
            }
        };
        // mainTarget always comes first and counts toward targetCount. It is also removed from the
        // candidates so it is not returned twice.
        if (mainTarget != null)
        {
            returnVec.Add(mainTarget);
            EraseTarget(mainTarget);
        }

        // Each pass picks from the candidates that remain and stops early when none are left. For
        // example, targetCount 3 with only two eligible targets and no mainTarget returns two
        // objects.
        while (returnVec.Count < targetCount)
        {
            // This single value both chooses the class and indexes within the chosen list.
            int randValue = WellRand.Range(0, 10000);

            CEachCombatObject pEachCombatObject = GetEachCombatObjectForTarget(targetType, randValue, attackerShipClass, destroyerList, frigateList, submarineList, aircraftList);
            if (pEachCombatObject == null)
                break;

            returnVec.Add(pEachCombatObject);
            EraseTarget(pEachCombatObject);
        }

        return returnVec;
    }

    //==================================================
    public CEachCombatObject GetEachCombatObjectForTarget(uint targetType, int randValue, GameDefine.eSHIP_CLASS_TYPE attackerShipClass = GameDefine.eSHIP_CLASS_TYPE.NONE_SHIP)
    {
        // Passes copies of the member class lists and m_AircraftList, so the worker cannot alter
        // them. These lists are not filtered by durability or gunpowder here, unlike on the
        // multi-target path.
        return GetEachCombatObjectForTarget(targetType, randValue, attackerShipClass, 
            m_DestroyerList.GetRange(0, m_DestroyerList.Count), 
            m_FrigateList.GetRange(0, m_FrigateList.Count), 
            m_SubmarineList.GetRange(0, m_SubmarineList.Count), 
            m_AircraftList.GetRange(0, m_AircraftList.Count)
        );
    }

    //==================================================
    public CEachCombatObject GetEachCombatObjectForTarget(uint targetType, int randValue, GameDefine.eSHIP_CLASS_TYPE attackerShipClass
        , List<CombatShip> destroyerList, List<CombatShip> frigateList, List<CombatShip> submarineList, List<CombatAircraft> aircraftList)
    {
        double rateForDestroyer = 0;      //구축함 리스트.
        double rateForFrigate = 0;        //호위함 리스트.
        double rateForSubmarine = 0;      //잠수함 리스트
        double rateForAircraft = 0;       //항공기 리스트

        // Weights are indexed destroyer, frigate, submarine, aircraft. The array first holds the
        // raw ratios and is later reused for the normalized values.
        double[] pRateHelper = new double[4]; // dest, frigate, submarine, aircraft

        List<int> tempHelper = null;
        // A ship attacker uses its class's ratio list from BattleManager for the three ship
        // weights.
        if (attackerShipClass == GameDefine.eSHIP_CLASS_TYPE.CLASS_DESTROYER)
        {
            tempHelper = BattleManager.LOCAL_CONST_FOCUS_DESTROYER_TO_SHIP_RATIO;
        }
        else if (attackerShipClass == GameDefine.eSHIP_CLASS_TYPE.CLASS_FRIGATE)
        {
            tempHelper = BattleManager.LOCAL_CONST_FOCUS_FRIGATE_TO_SHIP_RATIO;
        }
        else if (attackerShipClass == GameDefine.eSHIP_CLASS_TYPE.CLASS_SUBMARINE)
        {
            tempHelper = BattleManager.LOCAL_CONST_FOCUS_SUBMARINE_TO_SHIP_RATIO;
        }

        if (tempHelper != null)
        {
            // At most three entries are copied. If the list is shorter, the missing ship weights
            // stay 0 and that class can never be chosen.
            for (int i = 0; i < Math.Min(3, tempHelper.Count); ++i)
            {
                pRateHelper[i] = tempHelper[i];
            }
        }
        else
        {            
            // Any other attacker class, including the NONE_SHIP default, uses the generic
            // per-class ratios.
            pRateHelper[0] = BattleManager.LOCAL_CONST_FOCUS_TO_DESTROYER_RATIO;
            pRateHelper[1] = BattleManager.LOCAL_CONST_FOCUS_TO_FRIGATE_RATIO;
            pRateHelper[2] = BattleManager.LOCAL_CONST_FOCUS_TO_SUBMARINE_RATIO;
        }

        // The aircraft weight does not depend on the attacker class, although a submarine attacker
        // excludes aircraft below.
        pRateHelper[3] = BattleManager.LOCAL_CONST_FOCUS_TO_AIRCRAFT_RATIO;

        //  타입이 아닌 경우 대상을 랜덤하게 리턴
        int targetTypeCount = 0;
        // A class contributes its weight only when its candidate list is non-empty and its bit is
        // set. Exhausted classes therefore drop out, and the remaining weights share the whole
        // range.
        if (destroyerList.Count > 0 && Util.IS_FLAG(targetType, 1u) == true)
        {
            rateForDestroyer = pRateHelper[0];
            targetTypeCount++;
        }
        if (frigateList.Count > 0 && Util.IS_FLAG(targetType, 2u) == true)
        {
            rateForFrigate = pRateHelper[1];
            targetTypeCount++;
        }
        if (submarineList.Count > 0 && Util.IS_FLAG(targetType, 4u) == true)
        {
            rateForSubmarine = pRateHelper[2];
            targetTypeCount++;
        }
        // 잠수함은 항공기를 공격하지 않음
        if (aircraftList.Count > 0 && Util.IS_FLAG(targetType, 8u) == true
            && attackerShipClass != GameDefine.eSHIP_CLASS_TYPE.CLASS_SUBMARINE)
        {
            rateForAircraft = pRateHelper[3];
            targetTypeCount++;
        }

        // With no eligible class the result is null, which also ends the multi-target loop.
        if (targetTypeCount == 0)
            return null;
        
        int randRate = randValue % 10000;
        // Normalizes the four weights to parts of 10000. Example: weights 40, 30, 30 and 0 give
        // 4000, 3000, 3000 and 0.
        pRateHelper[0] = rateForDestroyer / (rateForDestroyer + rateForFrigate + rateForSubmarine + rateForAircraft) * 10000;
        pRateHelper[1] = rateForFrigate / (rateForDestroyer + rateForFrigate + rateForSubmarine + rateForAircraft) * 10000;
        pRateHelper[2] = rateForSubmarine / (rateForDestroyer + rateForFrigate + rateForSubmarine + rateForAircraft) * 10000;
        pRateHelper[3] = rateForAircraft / (rateForDestroyer + rateForFrigate + rateForSubmarine + rateForAircraft) * 10000;
        rateForDestroyer = pRateHelper[0];
        rateForFrigate = pRateHelper[1];
        rateForSubmarine = pRateHelper[2];
        rateForAircraft = pRateHelper[3];

        List<CEachCombatObject> pTargetListObject = null;
        // Bands are laid out from the top of 0..9999: destroyers take the highest band, then
        // frigates, submarines and aircraft. With 4000/3000/3000/0, randRate 6000..9999 picks
        // destroyers, 3000..5999 frigates and 0..2999 submarines.
        if (randRate >= (rateForFrigate + rateForSubmarine + rateForAircraft))
            pTargetListObject = destroyerList.Cast<CEachCombatObject>().ToList();
        else if (randRate >= (rateForSubmarine + rateForAircraft))
            pTargetListObject = frigateList.Cast<CEachCombatObject>().ToList();
        else if (randRate >= (rateForAircraft))
            pTargetListObject = submarineList.Cast<CEachCombatObject>().ToList();
        else
            pTargetListObject = aircraftList.Cast<CEachCombatObject>().ToList();

        if (pTargetListObject == null)
            return null;

        if (pTargetListObject.Count > 0)
        {
            // The same randRate picks the index within the chosen list. Example: randRate 7234
            // with three destroyers gives 7234 % 3 = 1, the second destroyer.
            int targetIndex = randRate % pTargetListObject.Count;
            return pTargetListObject[targetIndex];
        }

        return null;
    }

    //==================================================
    /// <summary>
    /// 받은 함선 UID를 가진 함선을, 유저의 리스트에서 검색해서 Remove한다.
    /// <param>
    /// => pHitShip             : 리스트에서 빼낼 함선의 정보.
    /// => bRemoveInAllList => 검색 방법을 어떻게 할 것인지.
    ///              true   : flatHitUser의 shipType 기준으로, flatUser의 동일 shipType 을 가진 모든 리스트에서 제거해 버린다.
    ///              false  : flatHitUser의 shipType 기준으로, flatUser의 동일 shipType 을 가진 리스트에서만제거해 버린다.
    /// </param>
    public void RemoveShipInfoList(CombatShip pHitShip, bool bRemoveInAllList)
    {
        // Returns without removing anything when the ship is null or its Kind has no ShipInfo
        // entry; the lookup result serves only as that existence check.
        if (pHitShip == null)
        {
            return;
        }

        Datas.ShipInfoData tempData = Datas.ShipInfo.Find(pHitShip.m_i32Kind);
        if (tempData == null)
        {
            return;
        }

        // 모든 리스트 다 사용하는 경우.
        if (bRemoveInAllList == true)
        {
            // With bRemoveInAllList, the first ship with the same UID is also removed from
            // m_ListShips. The class list matching the ship's class is searched in every case, and
            // the report lists are never touched.
            for (int i = 0; i < m_ListShips.Count; ++i)
            {
                if (m_ListShips[i].m_i64UID == pHitShip.m_i64UID)
                {
                    m_ListShips.RemoveAt(i);
                    break;
                }
            }
        }
        if (pHitShip.m_eShipClass == GameDefine.eSHIP_CLASS_TYPE.CLASS_DESTROYER)
        {
            for (int i = 0; i < m_DestroyerList.Count; ++i)
            {
                if (m_DestroyerList[i].m_i64UID == pHitShip.m_i64UID)
                {
                    m_DestroyerList.RemoveAt(i);
                    break;
                }
            }
        }
        else if (pHitShip.m_eShipClass == GameDefine.eSHIP_CLASS_TYPE.CLASS_FRIGATE)
        {
            for (int i = 0; i < m_FrigateList.Count; ++i)
            {
                if (m_FrigateList[i].m_i64UID == pHitShip.m_i64UID)
                {
                    m_FrigateList.RemoveAt(i);
                    break;
                }
            }
        }
        else if (pHitShip.m_eShipClass == GameDefine.eSHIP_CLASS_TYPE.CLASS_SUBMARINE)
        {
            for (int i = 0; i < m_SubmarineList.Count; ++i)
            {
                if (m_SubmarineList[i].m_i64UID == pHitShip.m_i64UID)
                {
                    m_SubmarineList.RemoveAt(i);
                    break;
                }
            }
        }
    }

    //==================================================
    public int GetShipCount()
    {
        // Counts every ship in m_ListShips with durability above zero, whatever its class.
        int destroyerCount = 0;
        for (int i = 0; i < m_ListShips.Count; ++i)
        {
            if (m_ListShips[i].GetCurDurability() > 0)
            {
                destroyerCount++;
            }
        }

        return destroyerCount;
    }

    //==================================================
    public bool IsAttackAbleShipList()
    {
        // Stops at the first ship that reports IsAttackAble.
        for (int i = 0; i < this.m_ListShips.Count; i++)
        {
            if (this.m_ListShips[i].IsAttackAble() == true)
                return true;
        }

        return false;
    }

    //==================================================
    public void GetAttackAbleShipList(ref List<CombatShip> result)
    {
        // Appends to the caller's list without clearing it, skipping nulls and keeping m_ListShips
        // order.
        for (int i = 0; i < this.m_ListShips.Count; i++)
        {
            var ship = this.m_ListShips[i];
            if (ship != null && ship.IsAttackAble() == true)
                result.Add(ship);
        }
    }

    //==================================================
    public bool IsAliveShipList()
    {
        for (int i = 0; i < this.m_ListShips.Count; i++)
        {
            if (this.m_ListShips[i].GetCurDurability() > 0)
                return true;
        }

        return false;
    }

    //==================================================
    public bool IsActivationSkillShipList(List<CEachCombatObject> attackTargetList, List<CEachCombatObject> activeBuffTargetList)
    {
        for (int i = 0; i < this.m_ListShips.Count; ++i)
        {
            // Returns true as soon as any non-null skill of any ship in m_ListShips reports
            // eACTIVATE for the given lists; ship durability is not checked here.
            List<CombatSkill> cSkillList = m_ListShips[i].GetSkillList();
            for (int j = 0; j < cSkillList.Count; ++j)
            {
                if (cSkillList[j] == null)
                    continue;

                if (cSkillList[j].IsActivation(attackTargetList, activeBuffTargetList) == CombatSkill.eSKILL_ACTIVATE_CONDITION.eACTIVATE)
                    return true;
            }
        }

        return false;
    }

    //==================================================
    public void OnBattleStart()
    {
        for (int i = 0; i < this.m_ListShips.Count; i++)
        {
            // Only ships with durability above zero receive their battle-start preemptive and
            // skill gauge charges.
            if (this.m_ListShips[i] != null && this.m_ListShips[i].GetCurDurability() > 0)
            {
                this.m_ListShips[i].IncreasePreemptiveGauge(this.m_ListShips[i].GetCurBattleStartChargePreemptiveGauge());
                this.m_ListShips[i].IncreaseSkillGauge(this.m_ListShips[i].GetCurBattleStartChargeSkillGaugeRatio());
            }
        }
    }

    //==================================================
    public void OnTurnEnd(ref WellRandom WellRand, bool isPreemptiveBattleTurn = false)
    {
        for (int i = 0; i < this.m_ListShips.Count; i++)
        {
            CombatShip pShip = this.m_ListShips[i];
            // Null ships are skipped, but destroyed ships are processed too.
            if (pShip == null)
                continue;

            // 선제공격차지
            if (!isPreemptiveBattleTurn)
            {
                // On a normal turn, a ship that did not attack gets its per-turn preemptive
                // charge, and then its flag is reset for the next turn. On a preemptive battle
                // turn neither step happens, so the flag carries over.
                if (!pShip.GetIsAttackThisTurn())
                {
                    // 턴 제한 시간 교전하지 못한 경우 차지조건 조건 달성으로 간주
                    pShip.IncreasePreemptiveGauge(pShip.GetCurTurnChargePreemptiveGauge());
                }
                pShip.SetIsAttackThisTurn(false);
            }
            
            // CC해제
            CombatCrowdControlDefence pCCDefence = pShip.GetCCDefence();

            // Crowd-control steps run in a fixed order: fire the current effects, roll auto
            // recovery with the shared generator, count down turns, then apply reserved effects,
            // so reserved effects are applied after the countdown.
            pCCDefence.FireCrowdControlProcess(pShip);
            pCCDefence.AutoRecovery(ref WellRand);
            pCCDefence.ReduceTurn(pShip);
            pCCDefence.ApplyReserve();
            
            // 버프해제는 한턴 차감 사후에 진행(완전 즉시발동은 턴감소에 안함)
            CombatActiveBuff pActiveBuff = pShip.GetActiveBuff();
            // Buffs are counted down before reserved buffs are applied, the same order as for
            // crowd control.
            pActiveBuff.ReduceTurn(pShip);
            pActiveBuff.ApplyReserve();
        }
    }

    //==================================================
    public int GetUnitGroupAttackFromClass(DEFINE.GameDefine.eUNIT_CLASS_TYPE unitClass, int BaseSpeed)
    {
        // Each unit contributes attack / BaseSpeed * attack speed, truncated to int per unit
        // before summing. Example: attack 300, BaseSpeed 1000 and speed 1500 give 0.3 * 1500 =
        // 450. NONE_CLASS sums all three class lists; any other class value returns 0.
        int Attack = 0;

        switch (unitClass)
        {
            case GameDefine.eUNIT_CLASS_TYPE.NONE_CLASS:
                {
                    foreach (CombatUnit data in this.m_ArmoredList)
                    {
                        Attack += (int)((data.GetCurUnitAttack() / (double)BaseSpeed) * data.GetCurUnitAttackSpeed());
                    }
                    foreach (CombatUnit data in this.m_TankList)
                    {
                        Attack += (int)((data.GetCurUnitAttack() / (double)BaseSpeed) * data.GetCurUnitAttackSpeed());
                    }
                    foreach (CombatUnit data in this.m_ArtilleryList)
                    {
                        Attack += (int)((data.GetCurUnitAttack() / (double)BaseSpeed) * data.GetCurUnitAttackSpeed());
                    }
                }
                break;

            case GameDefine.eUNIT_CLASS_TYPE.UNIT_ARMORED:
                {
                    foreach (CombatUnit data in this.m_ArmoredList)
                    {
                        Attack += (int)((data.GetCurUnitAttack() / (double)BaseSpeed) * data.GetCurUnitAttackSpeed());
                    }
                }
                break;

            case GameDefine.eUNIT_CLASS_TYPE.UNIT_TANK:
                {
                    foreach (CombatUnit data in this.m_TankList)
                    {
                        Attack += (int)((data.GetCurUnitAttack() / (double)BaseSpeed) * data.GetCurUnitAttackSpeed());
                    }
                }
                break;

            case GameDefine.eUNIT_CLASS_TYPE.UNIT_ARTILLERY:
                {
                    foreach (CombatUnit data in this.m_ArtilleryList)
                    {
                        Attack += (int)((data.GetCurUnitAttack() / (double)BaseSpeed) * data.GetCurUnitAttackSpeed());
                    }
                }
                break;
        }

        return Attack;
    }

    //==================================================
    public int GetUnitGroupDeffenseFromClass(DEFINE.GameDefine.eUNIT_CLASS_TYPE unitClass)
    {
        // Plain sum of current defense over the chosen class list, or over all three for
        // NONE_CLASS.
        int Deffense = 0;

        switch (unitClass)
        {
            case GameDefine.eUNIT_CLASS_TYPE.NONE_CLASS:
                {
                    foreach (CombatUnit data in this.m_ArmoredList)
                    {
                        Deffense += data.GetCurUnitDefense();
                    }
                    foreach (CombatUnit data in this.m_TankList)
                    {
                        Deffense += data.GetCurUnitDefense();
                    }
                    foreach (CombatUnit data in this.m_ArtilleryList)
                    {
                        Deffense += data.GetCurUnitDefense();
                    }
                }
                break;

            case GameDefine.eUNIT_CLASS_TYPE.UNIT_ARMORED:
                {
                    foreach (CombatUnit data in this.m_ArmoredList)
                    {
                        Deffense += data.GetCurUnitDefense();
                    }
                }
                break;

            case GameDefine.eUNIT_CLASS_TYPE.UNIT_TANK:
                {
                    foreach (CombatUnit data in this.m_TankList)
                    {
                        Deffense += data.GetCurUnitDefense();
                    }
                }
                break;

            case GameDefine.eUNIT_CLASS_TYPE.UNIT_ARTILLERY:
                {
                    foreach (CombatUnit data in this.m_ArtilleryList)
                    {
                        Deffense += data.GetCurUnitDefense();
                    }
                }
                break;
        }

        return Deffense;
    }

    //==================================================
    public int GetUnitGroupHealthFromClass(DEFINE.GameDefine.eUNIT_CLASS_TYPE unitClass)
    {
        // Same selection rule as the defense sum, applied to current health.
        int Health = 0;

        switch (unitClass)
        {
            case GameDefine.eUNIT_CLASS_TYPE.NONE_CLASS:
                {
                    foreach (CombatUnit data in this.m_ArmoredList)
                    {
                        Health += data.GetCurUnitHealth();
                    }
                    foreach (CombatUnit data in this.m_TankList)
                    {
                        Health += data.GetCurUnitHealth();
                    }
                    foreach (CombatUnit data in this.m_ArtilleryList)
                    {
                        Health += data.GetCurUnitHealth();
                    }
                }
                break;

            case GameDefine.eUNIT_CLASS_TYPE.UNIT_ARMORED:
                {
                    foreach (CombatUnit data in this.m_ArmoredList)
                    {
                        Health += data.GetCurUnitHealth();
                    }
                }
                break;

            case GameDefine.eUNIT_CLASS_TYPE.UNIT_TANK:
                {
                    foreach (CombatUnit data in this.m_TankList)
                    {
                        Health += data.GetCurUnitHealth();
                    }
                }
                break;

            case GameDefine.eUNIT_CLASS_TYPE.UNIT_ARTILLERY:
                {
                    foreach (CombatUnit data in this.m_ArtilleryList)
                    {
                        Health += data.GetCurUnitHealth();
                    }
                }
                break;
        }

        return Health;
    }

    //==================================================
    public void DecUnitGroupHealthFromClass(DEFINE.GameDefine.eUNIT_CLASS_TYPE unitClass, int decreaseValue, ref int deadValue)
    {
        // Damage is spread over the chosen class list in its order, which is ascending Kind after
        // SortUnits. NONE_CLASS applies nothing.
        List<CombatUnit> cleanList = new List<CombatUnit>();

        switch (unitClass)
        {
            // All
            case GameDefine.eUNIT_CLASS_TYPE.NONE_CLASS:
                {
                }
                break;

            case GameDefine.eUNIT_CLASS_TYPE.UNIT_ARMORED:
                {
                    foreach (CombatUnit data in this.m_ArmoredList)
                    {
                        // Each unit's health is subtracted from the remaining damage. Example:
                        // damage 500 over units with health 300 and 400 leaves 200 after the
                        // first, so the first is zeroed; the second gives -200, is set to 200
                        // health, and the loop stops. Damage exactly equal to a unit's health also
                        // zeroes it.
                        decreaseValue -= data.GetCurUnitHealth();

                        if (decreaseValue >= 0)
                        {
                            cleanList.Add(data);
                            // deadValue accumulates whatever SetCalcHealth returns for each unit
                            // touched; a fully consumed unit also has its count set to 0.
                            deadValue += data.SetCalcHealth(0);
                            data.SetUnitCount(0);
                        }
                        else
                        {
                            deadValue += data.SetCalcHealth(-(decreaseValue));
                            break;
                        }
                    }
                    // Destroyed units are removed after the loop, because changing a List inside a
                    // foreach over it throws. They remain in m_ListUnits.
                    this.m_ArmoredList.RemoveAll(cleanList.Contains);
                }
                break;

            case GameDefine.eUNIT_CLASS_TYPE.UNIT_TANK:
                {
                    foreach (CombatUnit data in this.m_TankList)
                    {
                        decreaseValue -= data.GetCurUnitHealth();

                        if (decreaseValue >= 0)
                        {
                            cleanList.Add(data);
                            deadValue += data.SetCalcHealth(0);
                            data.SetUnitCount(0);
                        }
                        else
                        {
                            deadValue += data.SetCalcHealth(-(decreaseValue));
                            break;
                        }
                    }
                    this.m_TankList.RemoveAll(cleanList.Contains);
                }
                break;

            case GameDefine.eUNIT_CLASS_TYPE.UNIT_ARTILLERY:
                {
                    foreach (CombatUnit data in this.m_ArtilleryList)
                    {
                        decreaseValue -= data.GetCurUnitHealth();

                        if (decreaseValue >= 0)
                        {
                            cleanList.Add(data);
                            deadValue += data.SetCalcHealth(0);
                            data.SetUnitCount(0);
                        }
                        else
                        {
                            deadValue += data.SetCalcHealth(-(decreaseValue));
                            break;
                        }
                    }
                    this.m_ArtilleryList.RemoveAll(cleanList.Contains);
                }
                break;
        }
    }

    //==================================================
    // 육군 유닛
    public int GetUnitCount(DEFINE.GameDefine.eUNIT_CLASS_TYPE unitClass = GameDefine.eUNIT_CLASS_TYPE.NONE_CLASS)
    {
        int unitCount = 0;
        switch(unitClass)
        {
            // Sums current unit counts over the class lists, skipping null entries and those with
            // a non-positive Kind or count. NONE_CLASS covers all three lists; an unknown class
            // value returns 0.
            case GameDefine.eUNIT_CLASS_TYPE.NONE_CLASS:
                {
                    //장갑 리스트
                    for (int i = 0; i < m_ArmoredList.Count; ++i)
                    {
                        var unit = m_ArmoredList[i];
                        if (unit == null) continue;
                        if (unit.GetUnitKind() <= 0) continue;
                        if (unit.GetUnitCount() <= 0) continue;

                        unitCount += unit.GetUnitCount();
                    }

                    //전차 리스트
                    for (int i = 0; i < m_TankList.Count; ++i)
                    {
                        var unit = m_TankList[i];
                        if (unit == null) continue;
                        if (unit.GetUnitKind() <= 0) continue;
                        if (unit.GetUnitCount() <= 0) continue;

                        unitCount += unit.GetUnitCount();
                    }


                    //포병 리스트
                    for (int i = 0; i < m_ArtilleryList.Count; ++i)
                    {
                        var unit = m_ArtilleryList[i];
                        if (unit == null) continue;
                        if (unit.GetUnitKind() <= 0) continue;
                        if (unit.GetUnitCount() <= 0) continue;

                        unitCount += unit.GetUnitCount();
                    }
                }
                break;
            default:
                {
                    switch(unitClass)
                    {
                        case GameDefine.eUNIT_CLASS_TYPE.UNIT_ARMORED:
                            {
                                //장갑 리스트
                                for (int i = 0; i < m_ArmoredList.Count; ++i)
                                {
                                    var unit = m_ArmoredList[i];
                                    if (unit == null) continue;
                                    if (unit.GetUnitKind() <= 0) continue;
                                    if (unit.GetUnitCount() <= 0) continue;

                                    unitCount += unit.GetUnitCount();
                                }
                            }
                            break;
                        case GameDefine.eUNIT_CLASS_TYPE.UNIT_TANK:
                            {
                                //전차 리스트
                                for (int i = 0; i < m_TankList.Count; ++i)
                                {
                                    var unit = m_TankList[i];
                                    if (unit == null) continue;
                                    if (unit.GetUnitKind() <= 0) continue;
                                    if (unit.GetUnitCount() <= 0) continue;

                                    unitCount += unit.GetUnitCount();
                                }
                            }
                            break;
                        case GameDefine.eUNIT_CLASS_TYPE.UNIT_ARTILLERY:
                            {
                                //포병 리스트
                                for (int i = 0; i < m_ArtilleryList.Count; ++i)
                                {
                                    var unit = m_ArtilleryList[i];
                                    if (unit == null) continue;
                                    if (unit.GetUnitKind() <= 0) continue;
                                    if (unit.GetUnitCount() <= 0) continue;

                                    unitCount += unit.GetUnitCount();
                                }
                            }
                            break;
                    }
                }
                break;
        }
        return unitCount;
    }
    //==================================================
    // 유저 보유한 육군 유닛
    public int GetUserTotalUnitCount(DEFINE.GameDefine.eUNIT_CLASS_TYPE unitClass = GameDefine.eUNIT_CLASS_TYPE.NONE_CLASS)
    {
        int unitCount = 0;
        // Adds up the count each owner reports, so the carrier's units are included when the
        // carrier is in m_UnitOwnerList; the result depends on how that list was last built.
        for (int i = 0; i < m_UnitOwnerList.Count; ++i)
        {
            unitCount += m_UnitOwnerList[i].GetUnitCount(unitClass);
        }

        return unitCount;
    }

    //==================================================
    public void DecMissile(int decreaseValue, ref int deadValue, DEFINE.GameDefine.eMISSILE_TARGET_TYPE targetType = DEFINE.GameDefine.eMISSILE_TARGET_TYPE.NONE_TARGET)
    {
        // NONE_TARGET matches every missile; otherwise only missiles of that target type are hit.
        // Each call's return value is taken off the remaining amount and added to deadValue, and
        // the walk stops once the amount is used up. Example: with 10 requested, a first entry
        // returning 4 leaves 6 for the next matching entry.
        for (int i = 0; i < m_ListMissile.Count; ++i)
        {
            var missile = m_ListMissile[i];
            if (missile == null) continue;
            if (targetType != DEFINE.GameDefine.eMISSILE_TARGET_TYPE.NONE_TARGET && targetType != missile.GetTargetType())
                continue;

            int dead = missile.DecMissile(decreaseValue);

            decreaseValue -= dead;
            deadValue += dead;

            if (decreaseValue <= 0)
                return;
        }
    }
    public int GetMissileAttack(DEFINE.GameDefine.eMISSILE_TARGET_TYPE targetType, int attackAmount, int BaseSpeed)
    {
        int Attack = 0;

        // Unlike in DecMissile, NONE_TARGET is not a wildcard here: only missiles whose target
        // type equals targetType count. attackAmount is consumed stack by stack in list order. A
        // fully covered stack contributes GetCurMissileAttack / BaseSpeed * speed. The stack where
        // the amount runs out contributes m_curAttack times the remaining amount instead, and then
        // the loop ends. Example: amount 5 over stacks of 3 and 4 uses the full formula for the
        // first stack and m_curAttack * 2 for the second.
        for (int i = 0; i < m_ListMissile.Count; ++i)
        {
            CombatMissile data = m_ListMissile[i];
            if (data == null)
                continue;
            if (targetType != data.GetTargetType())
                continue;

            // If attackAmount is already 0, a stack that still has missiles goes to the partial
            // branch and adds 0.
            if (attackAmount >= data.GetMissileCount())
            {
                Attack += (int)((data.GetCurMissileAttack() / (double)BaseSpeed) * data.GetCurMissileAttackSpeed());
                attackAmount -= data.GetMissileCount();
            }
            else
            {
                Attack += (int)((data.m_curAttack * attackAmount / (double)BaseSpeed) * data.GetCurMissileAttackSpeed());
                attackAmount = 0;
                break;
            }
        }        
        return Attack;
    }

    //==================================================
    public int GetMissileCount(DEFINE.GameDefine.eMISSILE_TARGET_TYPE targetType = DEFINE.GameDefine.eMISSILE_TARGET_TYPE.NONE_TARGET)
    {
        int missileCount = 0;
        // Counts missiles with a positive Kind and count; NONE_TARGET counts all target types.
        for (int i = 0; i < m_ListMissile.Count; ++i)
        {
            var missile = m_ListMissile[i];
            if (missile == null) continue;
            if (missile.GetKind() <= 0) continue;
            if (missile.GetMissileCount() <= 0) continue;
            if (targetType != DEFINE.GameDefine.eMISSILE_TARGET_TYPE.NONE_TARGET && targetType != missile.GetTargetType())
                continue;

            missileCount += missile.GetMissileCount();
        }

        return missileCount;
    }
    
    //==================================================
    public void RefreshUnitOwnerList()
    {
        // Drops owners with neither ground units nor missiles. The index advances only when
        // nothing was removed, so the entry shifted into place is still checked.
        for(int i =0; i<m_UnitOwnerList.Count;)
        {
            if(m_UnitOwnerList[i].GetUnitCount() <= 0 && m_UnitOwnerList[i].GetMissileCount() <= 0)
            {
                m_UnitOwnerList.RemoveAt(i);
                continue;
            }
            else
            {
                ++i;
            }
        }
    }
    //==================================================
    public int GetUnitOwnerUnitCountTotal()
    {
        int total = 0;
        // Counts ground units of all classes only; missiles are not included.
        for (int i = 0; i < m_UnitOwnerList.Count; ++i)
        {
            total += m_UnitOwnerList[i].GetUnitCount();
        }
        return total;
    }

    //==================================================
    public void MakeSquadronGroup(int GroupMax, int MaxCount = 3)
    {
        // 이전 턴의 쿼드론 그룹 제거
        for (int i = 0; i < this.m_GroupSquadronList.Count; ++i)
        {
            this.m_GroupSquadronList[i].Clear();
        }
        // Previous groups are discarded on every call; with GroupMax at or below zero the method
        // stops here with no groups.
        this.m_GroupSquadronList.Clear();

        if (GroupMax <= 0)
            return;

        // 우선순위가 높은 순서대로 정렬
        m_ListSquadron.Sort(new Comparison<CombatSquadron>((CombatSquadron squadronInfo1, CombatSquadron squadronInfo2) =>
        {
            // Sorts m_ListSquadron in place with the highest priority first and ascending UID on
            // ties, so later readers of m_ListSquadron see this order.
            if (squadronInfo1.GetPriority() < squadronInfo2.GetPriority()) return 1;
            else if (squadronInfo1.GetPriority() > squadronInfo2.GetPriority()) return -1;

            if (squadronInfo1.GetPriority() == squadronInfo2.GetPriority())
            {
                if (squadronInfo1.GetSquadronUID() > squadronInfo2.GetSquadronUID()) return 1;
                if (squadronInfo1.GetSquadronUID() < squadronInfo2.GetSquadronUID()) return -1;
            }

            return 0;
        }));

        // 우선순위가 높은 쿼드론별로 그룹을 지정
        int orders = 0;

        for (int i = 0; i < m_ListSquadron.Count; ++i)
        {
            CombatSquadron squadronInfo = m_ListSquadron[i];
            if (squadronInfo == null) continue;
            if (squadronInfo.GetSquadronUID() <= 0) continue;
            // Squadrons with a non-positive UID or no aircraft entries at all are skipped without
            // using up a slot; aircraft durability is not checked.
            if (squadronInfo.GetAircraftList().Count <= 0) continue;

            // 최대 그룹 숫자이상이면 기존 갯수가 적은쪽에 넣고 아님 분류그룹 추가
            if (this.m_GroupSquadronList.Count >= GroupMax)
            {
                // The first GroupMax eligible squadrons each start a group. After that, a squadron
                // goes to group orders % GroupMax if that group has fewer than MaxCount members,
                // and is dropped otherwise. Example: with GroupMax 2, MaxCount 3 and seven
                // squadrons A..G, A, C and E go to group 0 and B, D and F to group 1, and G, aimed
                // at the full group 0, is left out.
                if (this.m_GroupSquadronList[orders % GroupMax].Count < MaxCount)
                {
                    this.m_GroupSquadronList[orders % GroupMax].Add(squadronInfo);
                }
            }
            else
            {
                List<CombatSquadron> vec = new List<CombatSquadron>();
                vec.Add(squadronInfo);
                this.m_GroupSquadronList.Add(vec);
            }

            // orders advances for every eligible squadron, including dropped ones, so the round
            // robin keeps cycling through the groups in order.
            ++orders;
        }
    }

    //==================================================
    // 유저의 군대 정보
    public int GetTotalUnitCount(DEFINE.GameDefine.eUNIT_CLASS_TYPE unitClass = GameDefine.eUNIT_CLASS_TYPE.NONE_CLASS)
    {
        int count = 0;

        // Sums GetMaxUnitCount rather than current counts. Units at zero are included, but only
        // those still in the class lists.
        switch (unitClass)
        {
            //전체
            case GameDefine.eUNIT_CLASS_TYPE.NONE_CLASS:
                {
                    //장갑 리스트
                    for (int i = 0; i < m_ArmoredList.Count; ++i)
                    {
                        var unit = m_ArmoredList[i];
                        if (unit == null) continue;

                        count += unit.GetMaxUnitCount();
                    }

                    //전차 리스트
                    for (int i = 0; i < m_TankList.Count; ++i)
                    {
                        var unit = m_TankList[i];
                        if (unit == null) continue;

                        count += unit.GetMaxUnitCount();
                    }

                    //포병 리스트
                    for (int i = 0; i < m_ArtilleryList.Count; ++i)
                    {
                        var unit = m_ArtilleryList[i];
                        if (unit == null) continue;

                        count += unit.GetMaxUnitCount();
                    }
                }
                break;

            //장갑
            case GameDefine.eUNIT_CLASS_TYPE.UNIT_ARMORED:
                {
                    //장갑 리스트
                    for (int i = 0; i < m_ArmoredList.Count; ++i)
                    {
                        var unit = m_ArmoredList[i];
                        if (unit == null) continue;

                        count += unit.GetMaxUnitCount();
                    }
                }
                break;

            //전차
            case GameDefine.eUNIT_CLASS_TYPE.UNIT_TANK:
                {
                    //전차 리스트
                    for (int i = 0; i < m_TankList.Count; ++i)
                    {
                        var unit = m_TankList[i];
                        if (unit == null) continue;

                        count += unit.GetMaxUnitCount();
                    }
                }
                break;

            //포병
            case GameDefine.eUNIT_CLASS_TYPE.UNIT_ARTILLERY:
                {
                    //포병 리스트
                    for (int i = 0; i < m_ArtilleryList.Count; ++i)
                    {
                        var unit = m_ArtilleryList[i];
                        if (unit == null) continue;

                        count += unit.GetMaxUnitCount();
                    }
                }
                break;
        }

        return count;
    }

    //==================================================
    public void ClearDeadReportShip()
    {
        // Only report ships with durability at or below zero are removed; the other lists are
        // untouched.
        this.m_ReportShips.RemoveAll((CombatShip s) => s.GetCurDurability() <= 0);
    }

    //==================================================
    // 전투에 참여할 수 없는 함선 제거
    public void UpdateRetreatShip()
    {
        // Ships with no durability or no gunpowder leave m_ListShips, while the class and report
        // lists keep them. The index advances only when nothing was removed.
        for (int i = 0; i < this.m_ListShips.Count;)
        {
            if (this.m_ListShips[i].GetCurDurability() <= 0 || this.m_ListShips[i].GetCurCapGunpowder() <= 0)
            {
                this.m_ListShips.RemoveAt(i);
            }
            else
            {
                i = i + 1;
            }
        }
    }

    //==================================================
    public int GetAliveAircraftCount()
    {
        int count = 0;

        // Reads current durability directly from the squadrons, so unlike m_AircraftList it
        // reflects damage taken after SortAircraft.
        for (int i = 0; i < this.m_ListSquadron.Count; ++i)
        {
            var squad = this.m_ListSquadron[i];
            if (squad == null) continue;

            for (int j = 0; j < squad.m_ListAircrafts.Count; ++j)
            {
                var aircraft = squad.m_ListAircrafts[j];
                if (aircraft != null && aircraft.GetCurDurability() > 0)
                    count++;
            }
        }

        return count;
    }

    //==================================================
    public bool IsAliveAircraft()
    {
        for (int i = 0; i < this.m_ListSquadron.Count; ++i)
        {
            var squad = this.m_ListSquadron[i];
            if (squad == null) continue;

            for (int j = 0; j < squad.m_ListAircrafts.Count; ++j)
            {
                var aircraft = squad.m_ListAircrafts[j];
                if (aircraft != null && aircraft.GetCurDurability() > 0)
                    return true;
            }
        }

        return false;
    }

    //==================================================
    public bool IsAliveGroupAircraft()
    {
        // Scans m_ListSquadron exactly as IsAliveAircraft does; m_GroupSquadronList is not
        // consulted.
        for (int i = 0; i < this.m_ListSquadron.Count; i++)
        {
            var squad = this.m_ListSquadron[i];
            if (squad == null) continue;

            for (int j = 0; j < squad.m_ListAircrafts.Count; j++)
            {
                var aircraft = squad.m_ListAircrafts[j];
                if (aircraft != null && aircraft.GetCurDurability() > 0)
                    return true;
            }
        }

        return false;
    }

    //==================================================
    public bool IsCheckSquadronListHpRateUnder(int hpRateCondition)
    {
        // 강화형태 회차공습 사용 조건체크용 처리
        // 전체등록된 쿼드론 단위로 잔여 체력 비율이 회차 공습 사용 조건보다 낮은지 체크
        // 전체 쿼드론 단위 체력 = 체력비율 체크용(임의이며 기획측에선 정해진 로직이 없는 상태임)
        // 실제 공습대상 쿼드론은 회차 공습시 공습이 가능한 쿼드론이라 수치가 다를 수 있음

        double iAllSquadronOriginDurability = 0;
        double iAllSquadronCurDurability = 0;

        for (int i = 0; i < this.m_ListSquadron.Count; ++i)
        {
            var squad = this.m_ListSquadron[i];
            if (squad == null) continue;

            iAllSquadronOriginDurability += squad.GetOriDurability();
            iAllSquadronCurDurability += squad.GetCurDurability();
        }

        // Compares the remaining share of total durability on a 10000 scale. Example: current 4500
        // of original 10000 gives 4500, which is at or under a condition of 5000. With no
        // squadrons, or a zero total original durability, the method returns true.
        if (iAllSquadronOriginDurability > 0)
        {
            double rate = iAllSquadronCurDurability / iAllSquadronOriginDurability;
            return (rate * 10000) <= hpRateCondition;
        }

        return true;
    }
    //==================================================
    // 편대 전투력 합산
    public long GetSquadronListBattlePower()
    {
        long iTotalBattlePower = 0;
        for (int i = 0; i < this.m_ListSquadron.Count; ++i)
        {
            CombatSquadron squad = this.m_ListSquadron[i];
            if (squad == null) continue;
            if (squad.GetAliveAircraftCount() <= 0) continue;

            // The kind and level come from the squadron's first aircraft entry, alive or not, and
            // are combined with the live count and HP rate. A squadron whose first entry is null
            // is skipped.
            CombatAircraft aircraft = squad.m_ListAircrafts[0];
            if (aircraft == null) continue;

            iTotalBattlePower += (long)BattleManager.SquadronBattlePower(this.m_uid
                                                                , squad.GetSquadronUID()
                                                                , aircraft.GetKind()
                                                                , aircraft.GetLevel()
                                                                , squad.GetAliveAircraftCount()
                                                                , squad.GetCurrentHpRate());
        }

        return iTotalBattlePower;
    }

    //==================================================
    // 함선 전투력 합산
    public long GetShipListBattlePower()
    {
        long iTotalBattlePower = 0;
        for (int i = 0; i < this.m_ListShips.Count; ++i)
        {
            // Every ship in m_ListShips is passed with its current durability, destroyed ones
            // included; ships removed by UpdateRetreatShip no longer count.
            CombatShip ship = this.m_ListShips[i];
            if (ship == null) continue;

            iTotalBattlePower += (long)BattleManager.ShipBattlePower(this.m_uid, ship.GetUID(), ship.GetKind(), ship.GetCurDurability());
        }

        return iTotalBattlePower;
    }

    //==================================================
    // 육군 유닛 전투력 합산
    public long GetUnitListBattlePower()
    {
        long iTotalBattlePower = 0;
        // Uses m_ListUnits, so units removed from the class lists by DecUnitGroupHealthFromClass
        // still contribute with their current count.
        for (int i = 0; i < this.m_ListUnits.Count; ++i)
        {
            CombatUnit unit = this.m_ListUnits[i];
            if (unit == null) continue;

            iTotalBattlePower += (long)BattleManager.ArmyBattlePower(this.m_uid, unit.GetUnitKind(), unit.GetUnitCount(), unit.GetUnitClass());
        }

        return iTotalBattlePower;
    }

    //==================================================
    public long GetSquadronReportBattlePower()
    {
        long iTotalBattlePower = 0;
        // Same formula as GetSquadronListBattlePower over m_ReportSquadron. When the MAIL_USER
        // constructor built both lists, they hold the same squadron objects.
        for (int i = 0; i < this.m_ReportSquadron.Count; ++i)
        {
            var squad = this.m_ReportSquadron[i];
            if (squad == null) continue;
            if (squad.GetAliveAircraftCount() <= 0) continue;

            var aircraft = squad.m_ListAircrafts[0];
            if (aircraft == null) continue;

            iTotalBattlePower += (long)BattleManager.SquadronBattlePower(this.m_uid
                                                                , squad.GetSquadronUID()
                                                                , aircraft.GetKind()
                                                                , aircraft.GetLevel()
                                                                , squad.GetAliveAircraftCount()
                                                                , squad.GetCurrentHpRate());
        }

        return iTotalBattlePower;
    }

    //==================================================
    public long GetShipReportBattlePower()
    {
        long iTotalBattlePower = 0;
        // Same formula as GetShipListBattlePower over m_ReportShips, which keeps retreated ships
        // until ClearDeadReportShip removes the destroyed ones.
        for (int i = 0; i < this.m_ReportShips.Count; ++i)
        {
            var ship = this.m_ReportShips[i];
            if (ship == null) continue;

            iTotalBattlePower += (long)BattleManager.ShipBattlePower(this.m_uid, ship.GetUID(), ship.GetKind(), ship.GetCurDurability());
        }

        return iTotalBattlePower;
    }

    //==================================================
    public long GetUnitReportBattlePower()
    {
        long iTotalBattlePower = 0;
        // Same formula as GetUnitListBattlePower over m_ReportUnits, which holds only the
        // classified units, in report order.
        for (int i = 0; i < this.m_ReportUnits.Count; ++i)
        {
            var unit = this.m_ReportUnits[i];
            if (unit == null) continue;

            iTotalBattlePower += (long)BattleManager.ArmyBattlePower(this.m_uid, unit.GetUnitKind(), unit.GetUnitCount(), unit.GetUnitClass());
        }

        return iTotalBattlePower;
    }

    //==================================================
    public float GetSquadronListStrikeSuccessRatio()
    {
        int iTotalSuccessRatio = 0;
        int count = 0;

        // Averages StrikeSuccessRatio over squadrons with live aircraft, using each one's first
        // aircraft, and scales the result by 0.0001. Example: ratios 6000 and 8000 average to
        // 7000, giving 0.7.
        for (int i = 0; i < this.m_ListSquadron.Count; ++i)
        {
            CombatSquadron squad = this.m_ListSquadron[i];
            if (squad == null) continue;
            if (squad.GetAliveAircraftCount() <= 0) continue;

            CombatAircraft aircraft = squad.m_ListAircrafts[0];
            if (aircraft == null) continue;

            Datas.AircraftInfoData aircraftInfo = Datas.AircraftInfo.Find(aircraft.GetKind(), aircraft.GetLevel());
            // A missing AircraftInfo entry for any counted squadron makes the whole result 0.
            if (aircraftInfo == null) return 0;

            iTotalSuccessRatio += aircraftInfo.StrikeSuccessRatio;
            count += 1;
        }

        return (iTotalSuccessRatio / (float)count) * 0.0001f;
    }

    //==================================================
    public CombatAircraft GetAircraftForGroupTarget(int randValue, int groupIndex)
    {
        // An index outside the current groups returns null.
        if (groupIndex < 0 || groupIndex >= this.m_GroupSquadronList.Count)
            return null;

        int randRate = randValue % 10000;
        List<CombatAircraft> tempList = new List<CombatAircraft>();

        for (int i = 0; i < this.m_GroupSquadronList[groupIndex].Count; ++i)
        {
            CombatSquadron squad = this.m_GroupSquadronList[groupIndex][i];
            // All aircraft of every squadron in the group are pooled with no durability check, and
            // randValue % 10000 picks one by remainder. Example: randValue 12345 gives 2345, and
            // with four aircraft 2345 % 4 = 1, the second.
            tempList.AddRange(squad.m_ListAircrafts.ToList());
        }

        if (tempList.Count > 0)
        {
            int targetIndex = randRate % tempList.Count;
            return tempList[targetIndex];
        }

        return null;
    }

    //==================================================
    public void ClearCrowdControl()
    {
        // Iterates m_ReportShips, so ships already dropped from m_ListShips also have their crowd
        // control cleared.
        for (int i = 0; i < this.m_ReportShips.Count; ++i)
        {
            var ship = this.m_ReportShips[i];
            if (ship == null) continue;

            ship.GetCCDefence().ClearCrowdControl();
        }
    }

    //==================================================
    public void ApplyCrowdControl()
    {
        // Unlike ClearCrowdControl, iterates m_ListShips, applying each ship's reserved crowd
        // control.
        for (int i = 0; i < this.m_ListShips.Count; ++i)
        {
            var ship = this.m_ListShips[i];
            if (ship == null) continue;

            ship.GetCCDefence().ApplyReserve();
        }
    }
}
