/*
 * Rebuilds a battle from a mailed battle report and replays it by running the fight again through
 * BattleManager, one phase at a time. Prepare must come first. It imports the report, which builds
 * one BattleUser per participant, merges each side into a single union user, seeds both random
 * generators from the battle ID, loads the report's per-phase checksums and sums a header
 * checksum. It then derives the battle-type flags. BattlePhase1, BattlePhase2 and BattlePhase3 are
 * then called in order, and each hands both unions, both generators, the checksum array and the
 * running win value to BattleManager. Static fields hold the rally flags, the replay speed and the
 * time scale, and these together set Unity's Time.timeScale.
 */
using PROTOCOL.FLATBUFFERS;
using System.Collections.Generic;
using DEFINE;
using Framework.WellRandom;
using UnityEngine;
using System;
using static DEFINE.GameDefine;

public class ReplayBattle
{
    public static int iRallyMaxShipPlateCount = 5;
    public static int ShowMaxAircraftCount = 12;
    /// <summary>
    /// Bit flags combined into battleType with Util.ADD_FLAG and tested with Util.IS_FLAG. A strike
    /// can be set together with either carrier or normal, for example 2 | 4 = 6 for a strike on a
    /// carrier defender.
    /// </summary>
    public enum ENUM_BATTLE_TYPE
    {
        eBATTLE_TYPE_NONE = 0,
        eBATTLE_TYPE_NORMAL = 1,
        
        eBATTLE_TYPE_CARRIER = 2,
        eBATTLE_TYPE_STRIKE = 4,
    }

    /// <summary>
    /// A win value plus four resource amounts; clear() zeroes every field. Only isAttackerWin is
    /// read in this class, as the running result that the phase computations update by ref.
    /// </summary>
    public struct BATTLE_RESULT
    {
        public short isAttackerWin;
        public long i64Food;
        public long i64Oil;
        public long i64Iron;
        public long i64Silver;
        public void clear()
        {
            isAttackerWin = 0;
            i64Food = 0;
            i64Oil = 0;
            i64Iron = 0;
            i64Silver = 0;
        }
    };

    /// <summary>
    /// Static, so the value from the most recent import is shared by every instance and any other
    /// code that reads it.
    /// </summary>
    public static bool isRallyCombat = false;
    public static bool isBattleTestFile = false;
    public List<BattleUser> replayAttackers = new List<BattleUser>();
    public List<BattleUser> replayDefenders = new List<BattleUser>();

    public BattleUser unionAttacker = new BattleUser();
    public BattleUser unionDefender = new BattleUser();

    /// <summary>
    /// Both generators start with seed 0 and are reseeded from the battle ID in FlatImport. A given
    /// report therefore always gives the same random sequences, which the checksums depend on.
    /// </summary>
    public Framework.WellRandom.Random WellRand = new Framework.WellRandom.Random(0);
    public Framework.WellRandom.Random WellRandTurn = new Framework.WellRandom.Random(0);

    /// <summary>
    /// Picks the player's side of the per-participant lists using isPlayerAttacker, so it is only
    /// meaningful after FlatImport has set that flag.
    /// </summary>
    public List<BattleUser> Allys
    {
        get
        {
            return this.isPlayerAttacker ? replayAttackers : replayDefenders;
        }
    }
    public List<BattleUser> Enemys
    {
        get
        {
            return this.isPlayerAttacker ? replayDefenders : replayAttackers;
        }
    }

	/// <summary>
	/// Holds the checksum values that came with the report, indexed by phase. checkSum holds the
	/// values this replay builds up, and index 0 is filled by LogHeader.
	/// </summary>
	public List<long> checkSumList = new List<long>();
    public long[] checkSum = new long[(int)GameDefine.BattleStepType.BST_MAX];
    /// <summary>
    /// Tells whether a phase should be skipped. The troop-attack phase is always skipped in a
    /// carrier battle. An index below BST_READY or past the report's checksum count is never
    /// treated as skipped. Otherwise a phase whose report checksum is exactly 0 counts as not
    /// having happened.
    /// </summary>
    internal bool IsSkipedPhase(int phase)
    {
        if(phase == (int)BattleStepType.BST_TROOP_ATTACK && IsCarrierBattle ())
        {
            return true;
        }

        if (phase < (int)BattleStepType.BST_READY 
        || phase >= checkSumList.Count )
        {
            return false;
        }
        else
        {
            return (checkSumList[phase] == 0);

        }
    }

    public BattleUser Ally
    {
        get
        {
            return this.isPlayerAttacker ? unionAttacker : unionDefender;
        }
    }
    public BattleUser Enemy
    {
        get
        {
            return this.isPlayerAttacker ? unionDefender : unionAttacker;
        }
    }
    public ReplayStep CurrentStep;
    /// <summary>
    /// One more than the ReplayStep value. This matches the number each BattlePhase method passes
    /// when it constructs its Result.
    /// </summary>
    public int CurrentPhase
    {
        get { return (int)CurrentStep + 1; }
    }
    public BattleManager.Result.PerTurn lastTurn;
    public bool isPlayerAttacker = false;
    /// <summary>
    /// The attacker counts as winner for any isAttackerWin value other than BW_DEFENDER_WIN. The
    /// value starts at 1 in Prepare and is then rewritten by the phase computations, so it reflects
    /// the replayed outcome rather than the report's outcome.
    /// </summary>
    public bool IsPlayerWin
    {
        get { return isPlayerAttacker ? (BattleResult.isAttackerWin != (short)GameDefine.BATTLE_WIN.BW_DEFENDER_WIN) : (BattleResult.isAttackerWin == (short)GameDefine.BATTLE_WIN.BW_DEFENDER_WIN); }
    }

    bool isAttackerWinByReport = false;

    /// <summary>
    /// Compares against the winner recorded in the report. It is true when the player attacked and
    /// the attacker won, or when the player defended and the attacker lost.
    /// </summary>
    public bool IsPlayerWinByReport
    {
        get { return isPlayerAttacker == isAttackerWinByReport; }
    }

    public long BattleID
    {
        get
        {
            return battleId;
        }
    }

    private long battleId = 0;

    private BATTLE_RESULT BattleResult = new BATTLE_RESULT();
    uint battleType;

    public bool isFinishedBattleAll = false;
    bool isNextBattleStep = false;

    /// <summary>
    /// The order is required. InitReplay reads the union users that FlatImport builds, such as the
    /// defender's carrier ID and the attacker's ship and aircraft counts.
    /// </summary>
    public void Prepare(GS_MAIL_BATTLE_REPORT report)
    {
        BattleResult.isAttackerWin = 1;
        FlatImport(report);
        InitReplay();
    }

    /// <summary>
    /// In a strike, no first-phase fight is computed. The phase winner comes from the report's
    /// flag, the battle is marked as finished so no later phase runs, and FakeCompute1PhasePerTurn
    /// fills the result for each of the TURN_MAX turns. Otherwise the real computation updates the
    /// finished flag, the next-step flag, the win value, the generators and the checksums.
    /// </summary>
    public BattleManager.Result BattlePhase1()
    {
        CurrentStep = ReplayStep.READY;
        BattleManager.Result result = new BattleManager.Result((int)(ReplayStep.READY + 1));
        if (Util.IS_FLAG(battleType, (uint)ENUM_BATTLE_TYPE.eBATTLE_TYPE_STRIKE))
        {
            result.Phase1Win = isAttackerWinByReport ? BattleManager.ePhaseWin.AttackerWin : BattleManager.ePhaseWin.DefenderWin;

            this.isFinishedBattleAll = true;

            for (int turn = 0; turn < (int)GameDefine.ePointUse.TURN_MAX; ++turn)
            {
                BattleManager.FakeCompute1PhasePerTurn(this.unionAttacker, this.unionDefender, turn, result);
            }

            return result;
        }

        BattleManager.BattleCompute1Phase(this.unionAttacker, this.unionDefender, this.battleType, ref this.isFinishedBattleAll, ref this.isNextBattleStep, ref this.BattleResult.isAttackerWin, this.WellRand, WellRandTurn, this.checkSum, result);
        return result;
    }
    /// <summary>
    /// Carrier battles use their own second-phase computation.
    /// </summary>
    public BattleManager.Result BattlePhase2()
    {
        this.CurrentStep = (ReplayStep)GameDefine.ReplayStep.BATTLE;
        BattleManager.Result result = new BattleManager.Result((int)(ReplayStep.BATTLE + 1));
        if (IsCarrierBattle())
        {
            BattleManager.BattleComputeCarrier2Phase(this.unionAttacker, this.unionDefender, this.battleType, ref this.isFinishedBattleAll, ref this.isNextBattleStep, ref this.BattleResult.isAttackerWin, this.WellRand, WellRandTurn, this.checkSum, result);
        }
        else
        {
            BattleManager.BattleCompute2Phase(this.unionAttacker, this.unionDefender, this.battleType, ref this.isFinishedBattleAll, ref this.isNextBattleStep, ref this.BattleResult.isAttackerWin, this.WellRand, WellRandTurn, this.checkSum, result);
        }

        // Crowd-control effects from the main battle are cleared on both unions, so they do not
        // carry into the after-battle phase.
        this.unionAttacker.ClearCrowdControl();
        this.unionDefender.ClearCrowdControl();

        return result;
    }
    public BattleManager.Result BattlePhase3()
    {
        this.CurrentStep = (ReplayStep)GameDefine.ReplayStep.AFTER_BATTLE;
        BattleManager.Result result = new BattleManager.Result((int)(ReplayStep.AFTER_BATTLE + 1));

        BattleManager.BattleCompute3Phase(this.unionAttacker, this.unionDefender, this.battleType, ref this.isFinishedBattleAll, ref this.isNextBattleStep, ref this.BattleResult.isAttackerWin, this.WellRand, WellRandTurn, this.checkSum, result);
        return result;
    }
    /// <summary>
    /// A null report leaves the current state as it is. Otherwise every participant list, the union
    /// users, the checksums and the side flags are rebuilt from scratch.
    /// </summary>
    public void FlatImport(GS_MAIL_BATTLE_REPORT report)
    {
        GS_MAIL_BATTLE_REPORT pFlatBattleReport = report;
        if (pFlatBattleReport is not null)
        {
            this.replayAttackers.Clear();
            this.replayDefenders.Clear();

            // In test-file mode the report's constants are not pushed into BattleManager.
            if (!isBattleTestFile)
            {
                BattleManager.SetConst(pFlatBattleReport);
            }

            battleId = pFlatBattleReport.Base.BattleID;
            isAttackerWinByReport = pFlatBattleReport.Base.IsAttackerWin;
            // The modulus keeps the seed within int range. For example, battle ID 268435460 gives
            // seed 5. Both generators get the same seed, so they start with the same sequence.
            WellRand.Seed((int)(battleId % 268435455L));
            WellRandTurn.Seed((int)(battleId % 268435455L));

            // Each BattleUser is built with a ref to WellRand and may draw from it. Building
            // attackers before defenders therefore fixes the generator's state for the battle that
            // follows.
            for (int i = 0; i < pFlatBattleReport.AttackersLength; ++i)
            {
                this.replayAttackers.Add(new BattleUser(pFlatBattleReport.GetAttackers(i), ref WellRand));
            }
            for (int i = 0; i < pFlatBattleReport.DefendersLength; ++i)
            {
                this.replayDefenders.Add(new BattleUser(pFlatBattleReport.GetDefenders(i), ref WellRand));
            }

            // A rally is any report with more than one participant on either side.
            if (pFlatBattleReport.DefendersLength > 1 || pFlatBattleReport.AttackersLength > 1)
            {
                isRallyCombat = true;
            }
            else
            {
                isRallyCombat = false;
            }

            // The leader IDs from the report decide whose identity, troops, carrier and wall each
            // union user takes on.
            CreateUnionUser(pFlatBattleReport.Base.AttackerLeaderID, this.replayAttackers, ref unionAttacker);
            CreateUnionUser(pFlatBattleReport.Base.DefenderLeaderID, this.replayDefenders, ref unionDefender);

			unionAttacker.SortShip();
            unionAttacker.SortUnits();
            //유니온 공격 인원 기체 정렬

            unionAttacker.SortAircraft();
            unionDefender.SortShip();
            unionDefender.SortUnits();
            
            //수비인원 기체 정렬
            unionDefender.SortAircraft();
            //유니온 수비자 캐리어 정보 정렬
            unionDefender.SortCarrierUnit();
            // Each report value is stored, and the matching local accumulator is reset to 0. This
            // reset runs before LogHeader adds its sums into checkSum[0].
            checkSumList.Clear();
            if (pFlatBattleReport.CheckSum is not null)
            {
                for (int i = 0; i < pFlatBattleReport.CheckSum.CheckValueLength; i++)
                {
                    checkSumList.Add(pFlatBattleReport.CheckSum.GetCheckValue(i));
                    checkSum[i] = 0;
                }
            }

            lastTurn = new BattleManager.Result.PerTurn(unionAttacker, unionDefender);

            // The local player is the attacker if their UID appears among the attackers. This
            // drives Ally, Allys, Enemy, Enemys and IsPlayerWin.
            this.isPlayerAttacker = replayAttackers.Exists(p => p.m_uid == NrTSingleton<User>.Instance.UID);

            // This flag is separate from isRallyCombat. It is set when either union has more than
            // 10 ships, however many participants there are.
            if (unionAttacker.m_ListShips.Count > 10 || unionDefender.m_ListShips.Count > 10)
            {
                isRallyReplay = true;
            }
            else
            {
                isRallyReplay = false;
            }

            LogHeader();
        }
    }

    /// <summary>
    /// Builds a fresh user rather than filling the one passed in, and the ref parameter then points
    /// at it. Ship lists, squadrons and sink counts are merged from every participant. Identity,
    /// resources, troops, turrets, missiles, carrier and wall are copied only from the participant
    /// whose uid matches. If none matches, the union keeps the merged ships and squadrons but has
    /// default values for everything else.
    /// </summary>
    void CreateUnionUser(long uid, List<BattleUser> attackers, ref BattleUser pNewUser)
    {
        pNewUser.Clear();

        BattleUser tempUser = new BattleUser();

        for (int i = 0; i < attackers.Count; i++)
        {
            BattleUser user = attackers[i];
            #region user의 모든 리스트를 통합 유저에 넣어준다.
            if (user.m_DestroyerList.Count > 0)
            {
                tempUser.m_DestroyerList.AddRange(user.m_DestroyerList);
            }
            if (user.m_FrigateList.Count > 0)
            {
                tempUser.m_FrigateList.AddRange(user.m_FrigateList);
            }
            if (user.m_SubmarineList.Count > 0)
            {
                tempUser.m_SubmarineList.AddRange(user.m_SubmarineList);
            }

            if (user.m_ReportSquadron.Count > 0)
            {
                tempUser.m_ReportSquadron.AddRange(user.m_ReportSquadron);
            }
            if (user.m_ListSquadron.Count > 0)
            {
                tempUser.m_ListSquadron.AddRange(user.m_ListSquadron);
            }

            tempUser.m_shinkCount += user.m_shinkCount;

            #endregion

            // Participants other than the leader only add to the merged lists above.
            if(uid != user.m_uid) { continue; }

            #region uid가 맞는 user의 정보들만 넣어준다.
            tempUser.m_uid = user.m_uid;
            tempUser.m_guildname = user.m_guildname;
            tempUser.m_lordname = user.m_lordname;
            tempUser.m_lordlevel = user.m_lordlevel;
            tempUser.m_lordImageID = user.m_lordImageID;
            tempUser.m_guildFlagID = user.m_guildFlagID;
            tempUser.m_carrierID = user.m_carrierID;
            tempUser.m_shipGroupID = user.m_shipGroupID;
            tempUser.m_food = user.m_food;
            tempUser.m_oil = user.m_oil;
            tempUser.m_iron = user.m_iron;
            tempUser.m_silver = user.m_silver;
            tempUser.m_profilePath = user.m_profilePath;
            // Clearing first means a later participant with the same uid replaces these lists
            // instead of adding to them.
            tempUser.m_ListUnits.Clear();
            tempUser.m_ArmoredList.Clear();
            tempUser.m_TankList.Clear();
            tempUser.m_ArtilleryList.Clear();
            tempUser.m_ReportUnits.Clear();

            tempUser.m_ListUnits.AddRange(user.m_ListUnits);
            tempUser.m_ArmoredList.AddRange(user.m_ArmoredList);
            tempUser.m_TankList.AddRange(user.m_TankList);
            tempUser.m_ArtilleryList.AddRange(user.m_ArtilleryList);
            tempUser.m_ReportUnits.AddRange(user.m_ReportUnits);

            tempUser.m_ListTurrets.Clear();
            tempUser.m_ListTurrets.AddRange(user.m_ListTurrets);
            tempUser.m_ReportMissile.AddRange(user.m_ReportMissile);
            tempUser.m_ListMissile.AddRange(user.m_ListMissile);

            tempUser.m_Carrier.Clear();
            // The carrier is set up with the union user as its owner, using the leader carrier's
            // uid, kind, durabilities and damage-reduction ratio. Its troop lists are then copied
            // over separately.
            tempUser.m_Carrier.Set(tempUser, user.m_Carrier.GetUID(), user.m_Carrier.GetKind(), user.m_Carrier.m_oriDurability, user.m_Carrier.m_maxDurability, user.m_Carrier.m_oriDurability, (int)user.m_Carrier.GetDamageReductionRatio());
            tempUser.m_Carrier.m_ListUnits.Clear();
            tempUser.m_Carrier.m_ArmoredList.Clear();
            tempUser.m_Carrier.m_TankList.Clear();
            tempUser.m_Carrier.m_ArtilleryList.Clear();
            tempUser.m_Carrier.m_ReportUnits.Clear();
            tempUser.m_Carrier.m_ListUnits.AddRange(user.m_Carrier.m_ListUnits);
            tempUser.m_Carrier.m_ArmoredList.AddRange(user.m_Carrier.m_ArmoredList);
            tempUser.m_Carrier.m_TankList.AddRange(user.m_Carrier.m_TankList);
            tempUser.m_Carrier.m_ArtilleryList.AddRange(user.m_Carrier.m_ArtilleryList);
            tempUser.m_Carrier.m_ReportUnits.AddRange(user.m_Carrier.m_ReportUnits);

            tempUser.m_Wall.Clear();
			tempUser.m_Wall.Set(user.m_Wall.m_oriDurability, user.m_Wall.m_maxDurability, user.m_Wall.m_oriDurability, user.m_Wall.m_curArmor );
            #endregion
        }

        pNewUser = tempUser;
        // Sorting runs on the new merged user after it replaces the reference, so later sorting in
        // FlatImport works on the sorted lists.
        pNewUser.SortShipBattleInfoForDummyUser();
    }
    /// <summary>
    /// Adds a weighted sum of every combat stat into checkSum[0]. Covered are both unions' ships,
    /// skills and crowd-control entries, the ship categories, troops and squadrons. After that come
    /// the defender union's carrier and missiles. Any change to the weights, the loop order or the
    /// fields included changes the resulting value.
    /// </summary>
    void LogHeader()
    {
        for (int i = 0; i < 2; i++)
        {
            BattleUser pUser = null;
            switch (i)
            {
                case 0: pUser = this.unionAttacker; break;
                case 1: pUser = this.unionDefender; break;
            }
            List<CombatShip> pShipList = pUser.m_ListShips;
            for (int j = 0; j < pShipList.Count; j++)
            {
                CombatShip pShip = pShipList[j];
                if (pShip is null) { continue; }

                // Uid and kind are multiplied by the list index, so a ship at index 0 adds nothing
                // for them. For example, index 2 with uid 100 and kind 3 adds 200 + 6, plus the
                // weighted stat terms.
                checkSum[0] += pShip.GetUID() * j + pShip.GetKind() * j +
                    pShip.GetCurDurability() + pShip.GetCurFireSpeed() * 2 +
                    pShip.GetCurGunPowerToAircraft() * 3 + pShip.GetCurGunPowerToShip() * 4 +
                    pShip.GetCurGunPowerToTroop() * 5 + pShip.GetCurArmor() * 6 +
                    pShip.GetCurTurnRate() * 7 + pShip.GetCurCapGunpowder() * 8;

                //스킬 체크섬
                List<CombatSkill> pSkillList = pShip.GetSkillList();
                for (int k = 0; k < pSkillList.Count; k++)
                {
                    CombatSkill pSkill = pSkillList[k];
                    if (pSkill is null) { continue; }

                    // Uses the ship's auto-recovery rate, not a skill value, and adds it once for
                    // each non-null skill.
                    checkSum[0] += (int)pSkill.GetKind() * j + (int)pSkill.GetType() * 2 +
                        pSkill.GetCost() * 4 + pSkill.GetTargetCount() * 5 +
                        pSkill.GetCCOffense().GetRate() * 6 + (int)pSkill.GetCCOffense().GetCastingType() * 7 +
                        pShip.GetCCDefence().GetAutoRecoveryRate() * 8;

                    foreach (var ccPair in pSkill.GetCCOffense().GetCCList())
                    {
                        CrowdControlInfo pCCInfo = ccPair.Value;
                        checkSum[0] += pCCInfo.m_index + (int)pCCInfo.m_kind * 2 +
                            pCCInfo.GetPower() * 3 + (int)pCCInfo.m_valueType * 4 +
                            pCCInfo.m_maintainTurn * 5 + pCCInfo.m_recoveryIgnoreTurn * 6;
                    }
                }
            }


            // Walks category indices from 0 up to PC_MAX and picks the destroyer, frigate or
            // submarine list for each.
            for (int j = 0; j < (int)GameDefine.ePARTS_CATEGORY.PC_MAX; j++)
            {
                List<CombatShip> pFreegateList = null;
                switch (j)
                {
                    case (int)GameDefine.ePARTS_CATEGORY.PC_DESTROYER: pFreegateList = pUser.m_DestroyerList; break;
                    case (int)GameDefine.ePARTS_CATEGORY.PC_FREEGATE: pFreegateList = pUser.m_FrigateList; break;
                    case (int)GameDefine.ePARTS_CATEGORY.PC_SUBMARINE: pFreegateList = pUser.m_SubmarineList; break;
                }
                for (int k = 0; k < pFreegateList.Count; k++)
                {
                    CombatShip pShip = pFreegateList[k];
                    if (pShip is null) { continue; }

                    checkSum[0] += pShip.GetUID() * k + pShip.GetKind() * k +
                    pShip.GetCurDurability() + pShip.GetCurFireSpeed() * 2 +
                    pShip.GetCurGunPowerToAircraft() * 3 + pShip.GetCurGunPowerToShip() * 4 +
                    pShip.GetCurGunPowerToTroop() * 5 + pShip.GetCurArmor() * 6 +
                    pShip.GetCurTurnRate() * 7 + pShip.GetCurCapGunpowder() * 8;
                }
            }
            // Loops up to the same PC_MAX bound but chooses lists by eArmyType values. It
            // therefore relies on those army-type values being the numbers the loop reaches.
            for (int j = 0; j < (int)GameDefine.ePARTS_CATEGORY.PC_MAX; j++)
            {
                List<CombatUnit> pArmyList = null;
                switch (j)
                {
                    case (int)GameDefine.eArmyType.DEFEND: pArmyList = pUser.m_ArmoredList; break;
                    case (int)GameDefine.eArmyType.ATTACK: pArmyList = pUser.m_TankList; break;
                    case (int)GameDefine.eArmyType.ARTILLERY: pArmyList = pUser.m_ArtilleryList; break;
                }
                for (int k = 0; k < pArmyList.Count; k++)
                {
                    CombatUnit pUnit = pArmyList[k];
                    if (pUnit is null) { continue; }

                    int curAttack = pUnit.m_curAttack;
                    int curDefense = pUnit.m_curDefense;
                    int curHealth = pUnit.m_curHealth;
                    int curAttackSpeed = pUnit.GetCurUnitAttackSpeed();

                    checkSum[0] += pUnit.GetUnitKind() * k + pUnit.GetUnitCount() +
                        curAttack * 2 + curDefense * 3 + curHealth * 4 + curAttackSpeed * 5;
                }
            }
            //유닛 체크섬 끝

            //기체 체크섬 시작
            List<CombatSquadron> pSquadronList = pUser.m_ListSquadron;
            for (int j = 0; j < pSquadronList.Count; j++)
            {
                CombatSquadron pSquadron = pSquadronList[j];
                if (pSquadron is null) { continue; }

                List<CombatAircraft> pAircraftList = pSquadron.GetAircraftList();

                // Each squadron is checked using only its first aircraft, and a squadron with no
                // aircraft adds nothing.
                if (pAircraftList.Count <= 0) { continue; }
                CombatAircraft pAircraft = pAircraftList[0];

                if (pAircraft is null) { continue; }

                checkSum[0] += pSquadron.GetSquadronUID() * j + pAircraft.GetKind() * j + pSquadron.GetCurDurability() + pAircraft.GetCurFireSpeed() * 2 +
                    pAircraft.GetCurGunPowerToAircraft() * 3 + pAircraft.GetCurGunPowerToShip() * 4 + pAircraft.GetCurGunPowerToTroop() * 5 + pAircraft.GetCurArmor() * 6 +
                    pAircraft.GetCurTurnRate() * 7 + pAircraft.GetCurCriticalRate() * 8 + pAircraft.GetLevel() * 9 + (int)pSquadron.GetCCOffense().GetCastingType() * 10 +
                    pSquadron.GetCCOffense().GetRate() * 11;

                foreach (var ccPair in pSquadron.GetCCOffense().GetCCList())
                {
                    CrowdControlInfo pCCInfo = ccPair.Value;
                    checkSum[0] += pCCInfo.m_index + (int)pCCInfo.m_kind * 2 + pCCInfo.GetPower() * 3 +
                        (int)pCCInfo.m_valueType * 4 + pCCInfo.m_maintainTurn * 5 + pCCInfo.m_recoveryIgnoreTurn * 6;
                }
            }
            //기체 및 스킬 체크섬 끝
        }

        //유니온 수비자 캐리어 체크
        CombatCarrier pCarrier = this.unionDefender.m_Carrier;
        if (pCarrier is not null)
        {
            checkSum[0] += pCarrier.GetUID() * 10;
            checkSum[0] += pCarrier.GetKind() * 7;
            checkSum[0] += pCarrier.GetCurArmor() * 5;
            checkSum[0] += pCarrier.GetMaxDurability() * 3;
            checkSum[0] += pCarrier.GetOriDurability();

            for (int j = 0; j < (int)GameDefine.ePARTS_CATEGORY.PC_MAX; j++)
            {
                List<CombatUnit> pArmyList = null;
                switch (j)
                {
                    case (int)GameDefine.eArmyType.DEFEND: pArmyList = pCarrier.m_ArmoredList; break;
                    case (int)GameDefine.eArmyType.ATTACK: pArmyList = pCarrier.m_TankList; break;
                    case (int)GameDefine.eArmyType.ARTILLERY: pArmyList = pCarrier.m_ArtilleryList; break;
                }
                for (int k = 0; k < pArmyList.Count; k++)
                {
                    CombatUnit pUnit = pArmyList[k];
                    if (pUnit is null) { continue; }

                    int curAttack = pUnit.m_curAttack;
                    int curDefense = pUnit.m_curDefense;
                    int curHealth = pUnit.m_curHealth;
                    int curAttackSpeed = pUnit.GetCurUnitAttackSpeed();

                    checkSum[0] += pUnit.GetUnitKind() * k + pUnit.GetUnitCount() +
                        curAttack * 2 + curDefense * 3 + curHealth * 4 + curAttackSpeed * 5;
                }
            }
        }
        //유니온 수비자 캐리어 체크 끝

        List<CombatMissile> pMissileList = unionDefender.m_ListMissile;
        for (int i = 0; i < pMissileList.Count; i++)
        {
            CombatMissile pMissile = pMissileList[i];
            if (pMissile is null) { continue; }
        
            checkSum[0] += pMissile.m_i32Kind * i + pMissile.m_MaxCount * 2 + pMissile.m_curAttack * 3 + pMissile.m_curAttackSpeed * 4 + (int)pMissile.m_targetType * 5;
        }

    }

    /// <summary>
    /// battleType is rebuilt from zero each time. The defender union gets the carrier flag if its
    /// carrier ID is positive, and the normal flag otherwise. The strike flag is added when the
    /// attacker union has no ships but at least one aircraft.
    /// </summary>
    void InitReplay()
    {
        // 전투 타입을 설정한다.
        battleType = 0;
        
        // 캐리어 전투이면..
        if (this.unionDefender.GetCarrierID() > 0)
        {
            Util.ADD_FLAG(ref battleType, (uint)ENUM_BATTLE_TYPE.eBATTLE_TYPE_CARRIER);
        }
        else
        {
            Util.ADD_FLAG(ref battleType, (uint)ENUM_BATTLE_TYPE.eBATTLE_TYPE_NORMAL);
        }

        // 기습이면..
        Int32 iAttackerShipCount = this.unionAttacker.m_ListShips.Count;
        Int32 iAttackerDroneCount = this.unionAttacker.m_AircraftList.Count;
        if (iAttackerShipCount <= 0 && iAttackerDroneCount > 0)
        {
            Util.ADD_FLAG(ref battleType, (uint)ENUM_BATTLE_TYPE.eBATTLE_TYPE_STRIKE);
        }

        // Only the stored base scale and speed are reset here. Time.timeScale is not changed until
        // SetTimeScale or InitTimeScale runs.
        CurTimeScale = 1f;
        ReplaySpeed = ReplayBattle.eREPLAY_SPEED.eSPEED_1X;
    }

    public bool IsCarrierBattle()
    {
        return Util.IS_FLAG(battleType, (uint)ENUM_BATTLE_TYPE.eBATTLE_TYPE_CARRIER);
    }

    public bool IsStrike()
    {
        return Util.IS_FLAG(battleType, (uint)ENUM_BATTLE_TYPE.eBATTLE_TYPE_STRIKE);
    }
    public void ShowCheckSumWarningDlg()
    {
    }

    #region TimeScale 관련
    /// <summary>
    /// The base scale before the speed multiplier is applied. It is static and shared by all
    /// replays.
    /// </summary>
    public static float CurTimeScale = 1.0f;

    /// <summary>
    /// Resets the speed to 1x but keeps the current base scale, so Time.timeScale ends up equal to
    /// CurTimeScale.
    /// </summary>
    public static void InitTimeScale()
    {
        Time.timeScale = 1.0f;

        // 기본 스피드는 1배속
        ReplaySpeed = ReplayBattle.eREPLAY_SPEED.eSPEED_1X;
        
        SetTimeScale(CurTimeScale);
    }

    /// <summary>
    /// The applied scale is the base times the speed factor. For example, a base of 0.5 at 4x gives
    /// Time.timeScale 2.0.
    /// </summary>
    public static void SetTimeScale(float fTimeScale)
    {
        CurTimeScale = fTimeScale;
        Time.timeScale = CurTimeScale * GetSpeed();
    }

    public static void ChangeSpeed()
    {
        // Moves to the next speed and wraps from 4x back to 1x when it reaches eSPEED_MAX, then
        // re-applies the current base scale.
        ReplaySpeed = (ReplayBattle.eREPLAY_SPEED)((int)ReplaySpeed + 1);
        if (ReplaySpeed >= ReplayBattle.eREPLAY_SPEED.eSPEED_MAX)
        {
            ReplaySpeed = ReplayBattle.eREPLAY_SPEED.eSPEED_1X;
        }
        SetTimeScale(CurTimeScale);

        // The chosen speed is saved under a fixed PlayerPrefs key only in manual battles that are
        // not the mini-game.
        if(ManualBattle.m_isManualBattle && ManualBattleManager.isMiniGame == false)
        {
            //선택된 전투 스피드 저장
            PlayerPrefs.SetInt("ManualBattleSpeed", (int)ReplaySpeed);
            PlayerPrefs.Save();
        }
    }

    //UnityEngine.Time.timeScale에 설정할 Factor 설정
    private static float GetSpeed()
    {
        // Any value outside the three listed speeds, including eSPEED_MAX, falls back to a factor
        // of 1.
        switch (ReplaySpeed)
        {
            case ReplayBattle.eREPLAY_SPEED.eSPEED_1X: return 1.0f;
            case ReplayBattle.eREPLAY_SPEED.eSPEED_2X: return 2.0f;
            case ReplayBattle.eREPLAY_SPEED.eSPEED_4X: return 4.0f;
        }
        return 1.0f;
    }
    //리플레이 배속(UI표시용)
    public enum eREPLAY_SPEED
    {
        eSPEED_1X,
        eSPEED_2X,
        eSPEED_4X,
        eSPEED_MAX
    }

    #endregion

    /// <summary>
    /// Static, and rewritten on every import from the union ship counts.
    /// </summary>
    public static bool isRallyReplay = false;

    /// <summary>
    /// Read by GetSpeed each time the time scale is applied.
    /// </summary>
    public static eREPLAY_SPEED ReplaySpeed = eREPLAY_SPEED.eSPEED_1X;
}
