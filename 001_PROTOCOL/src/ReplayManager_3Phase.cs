/*
 * Builds and plays a three-phase battle replay as a chain of Unity cutscene scenes: an intro, a
 * skirmish scene, up to four engagement scenes picked from the recorded turns, and an outro. Init
 * records the two sides and the intro's ships and aircraft. StartPrepare grades the result, fills
 * a queue of CutsceneData and starts loading every scene, holding back activation of the intro,
 * which loads in Single mode. The fields readyNextScene and sceneChangeComplete act as countdowns
 * that coroutines spin on until public calls such as ReadyNextScene and SceneChangeComplete bring
 * them to zero. StartReplay then dequeues each cutscene, shows its scene object and switches the
 * heads-up dialog between phases.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.SceneManagement;
using DG.Tweening;

/// <summary>
/// Calls must go Init, then StartPrepare, then StartReplay: StartPrepare relies on the users and
/// intro data from Init, and StartIntro's ReadyNextScene only counts once StartPrepare has set the
/// counter to 3.
/// </summary>
public class ReplayManager_3Phase : MonoBehaviour
{
    BattleReplayDlg02 replayHeadUpDlg;
    BattleUser allyUser;
    BattleUser enemyUser;
    /// <summary>
    /// The battle's attacker and defender, picked from ally and enemy in Init by IsPlayerAttacker.
    /// </summary>
    BattleUser attacker;
    BattleUser defender;
    public bool IsPlayerAttacker { get; set; }
    public BattleManager.Result BattleResult { get; set; }
    /// <summary>
    /// Turn shown by the cutscene now playing; StartReplay sets it from each dequeued scene, and
    /// Ally, Enemy and EffectAction read it.
    /// </summary>
    BattleManager.Result.PerTurn currentTurnData;

    ReplaySkirmishObjectManager skirmishObjectManager = new ReplaySkirmishObjectManager();
    ResultClass resultClass;
    /// <summary>
    /// Set by SkipPhase during the intro or skirmish; StartReplay then treats a current intro like
    /// a finished skirmish and sets up the side HUD.
    /// </summary>
    bool skipIntro;

    /// <summary>
    /// Numbers for the skirmish scene, written by MakeSkirmishSceneData and SetUnitSkirmishData and
    /// turned into objects by AddSkirmishObjectRequests and InitiateSkirmishObjects.
    /// </summary>
    [System.Serializable]
    public class SkirmishData
    {
        /// <summary>
        /// Chosen from the number of recorded turns in MakeSkirmishSceneData: None above 5, ATGM
        /// for 3 to 5, Bombing for 2 or fewer.
        /// </summary>
        public enum EndCondition
        {
            None,
            Bombing,
            ATGM
        }

        [System.Serializable]
        public struct Unit
        {
            /// <summary>
            /// count is how many objects of this kind InitiateSkirmishObjects spawns; armyClass
            /// sets the final order of the list.
            /// </summary>
            public int kind;
            public int count;
            public DEFINE.GameDefine.eUNIT_CLASS_TYPE armyClass;
        }

        /// <summary>
        /// Count of the defender's reported missiles with target type AIR, taken only when turn 0
        /// exists and is not skipped.
        /// </summary>
        public int missileSACount;
        public int missileATGMCount;
        public int aircraftKind;
        public int aircraftCount;
        /// <summary>
        /// Turn 0 aircraft whose durability is 0 or less; left at its earlier value when turn 0 is
        /// missing or skipped.
        /// </summary>
        public int aircraftCrushed;
        /// <summary>
        /// Kinds of the attacker's first and second ship in turn 0; both kinds are requested and
        /// spawned even when left unset.
        /// </summary>
        public int ship1Kind;
        public int ship2Kind;

        /// <summary>
        /// How many of each side's shown units form the centre group; the rest of the counts in
        /// attackerUnits or defenderUnits make up the outer part.
        /// </summary>
        public int attackerUnitCenterCount;
        public int defenderUnitCenterCount;

        public EndCondition endCondition;

        /// <summary>
        /// Turn 4 data, possibly null or skipped; InitSideUI shows side info from it.
        /// </summary>
        public BattleManager.Result.PerTurn turn;

        /// <summary>
        /// Filled by CollectSkirmishUnit; a side with no units keeps whatever the list held before.
        /// </summary>
        public List<Unit> attackerUnits = new List<Unit>();
        public List<Unit> defenderUnits = new List<Unit>();
    }

    /// <summary>
    /// Spawned skirmish objects grouped by role; the constructor creates one list for each of the
    /// four types, so GetList finds every enum value.
    /// </summary>
    public class SkirmishObject
    {
        public enum Type
        {
            Aircraft,
            AttackerArmy,
            DefenderArmy,
            Ship
        }

        Dictionary<Type, List<GameObject>> objects;

        public SkirmishObject()
        {
            objects = new Dictionary<Type, List<GameObject>>()
            {
                {Type.Aircraft, new List<GameObject>()},
                {Type.AttackerArmy, new List<GameObject>()},
                {Type.DefenderArmy, new List<GameObject>()},
                {Type.Ship, new List<GameObject>()}
            };
        }

        public List<GameObject> GetList(Type type)
        {
            return objects[type];
        }
    }

    /// <summary>
    /// Selects which Add method AddObjectManagerData calls on the object manager.
    /// </summary>
    public enum CombatObject
    {
        Ship,
        Aircraft,
        Army,
        Turret,
        Missile
    }

    /// <summary>
    /// One object to show in a cutscene; index is shared by all data with the same objectType and
    /// kind, and combatable is null for missiles.
    /// </summary>
    [System.Serializable]
    public class CombatObjectData
    {
        public CombatObject objectType;
        public int kind;
        public int index;
        public ICombatable combatable;
    }

    /// <summary>
    /// Matches data by objectType and kind only, ignoring index and combatable, so
    /// combatObjectIndexer holds one entry per pair; a null on either side never matches.
    /// </summary>
    public class CombatObjectDataComparer : IEqualityComparer<CombatObjectData>
    {
        public bool Equals(CombatObjectData x, CombatObjectData y)
        {
            if (x == null || y == null)
                return false;
            
            return (x.objectType == y.objectType && x.kind == y.kind);
        }

        public int GetHashCode(CombatObjectData objectData)
        {
            // Example: Aircraft (enum value 1) of kind 7 gives 1 * 1000 + 7 = 1007; pairs that
            // Equals matches always give equal hashes, as a comparer requires.
            int hash = objectData.objectType.GetHashCode() * 1000 + objectData.kind.GetHashCode();
            Debug.LogFormat("{0} - hash of {1}{2}", hash, objectData.objectType, objectData.kind);
            return hash;
        }
    }

    public enum SceneKind
    {
        Intro,
        Skirmish,
        AllyBaste,
        AllyCrushed,
        Outro
    }

    /// <summary>
    /// One queued scene: the scene path to load, which combat objects appear in it, the turn it
    /// shows, its damage figure and, once loaded, its root object.
    /// </summary>
    [System.Serializable]
    public class CutsceneData
    {
        public string path;

        public SceneKind sceneKind;

        public bool isPlayerAttacker;

        public List<CombatObjectData> attackerCombatObjects = new List<CombatObjectData>();

        public List<CombatObjectData> defenderCombatObjects = new List<CombatObjectData>();

        public CombatObjectData missileData;
        public int damage;
        public BattleManager.Result.PerTurn turn;

        /// <summary>
        /// Example: for AllyBaste with the player attacking, IsShotAttacker is true, so the shooter
        /// lands in attackerCombatObjects.
        /// </summary>
        public List<CombatObjectData> ShotCombatObjects
        {
            get
            {
                return IsShotAttacker ? attackerCombatObjects : defenderCombatObjects;
            }
        }

        /// <summary>
        /// Gives the attacker list when "ally is hit" equals isPlayerAttacker. For AllyBaste and
        /// AllyCrushed this is the list opposite ShotCombatObjects; for every other kind both
        /// properties pick the same list.
        /// </summary>
        public List<CombatObjectData> HitCombatObjects
        {
            get
            {
                bool isHitAlly = sceneKind == SceneKind.AllyCrushed;
                return (isHitAlly == isPlayerAttacker) ? attackerCombatObjects : defenderCombatObjects;
            }
        }

        bool IsShotAttacker
        {
            get
            {
                bool isShotAlly = sceneKind == SceneKind.AllyBaste;
                return (isShotAlly == isPlayerAttacker);
            }
        }

        /// <summary>
        /// Assigned by EnqueueSceneObject while the scene loads; StartReplay activates it and
        /// SkipPhase deactivates it.
        /// </summary>
        public GameObject sceneObject { get; set; }
    }

    /// <summary>
    /// Filled in the order skirmish, engagements, outro; the intro is held apart in introData.
    /// </summary>
    Queue<CutsceneData> cutscenes = new Queue<CutsceneData>();
    CutsceneData introData;
    /// <summary>
    /// Points at the scene being loaded during loading and at the scene being played during
    /// playback; EnqueueSceneObject and SkipPhase act on it.
    /// </summary>
    internal CutsceneData CurrentCutsceneData { get; set; }

    public SkirmishData skirmishData;
    public SkirmishObject skirmishObjects;

    public CutsceneData currentScene;

    /// <summary>
    /// The player's side of the current turn: the attacker data when IsPlayerAttacker is set, else
    /// the defender; null before a turn is set.
    /// </summary>
    BattleManager.Result.User Ally
    {
        get
        {
            if (currentTurnData == null)
                return null;
            return IsPlayerAttacker ? currentTurnData.attacker : currentTurnData.defender;
        }
    }

    BattleManager.Result.User Enemy
    {
        get
        {
            if (currentTurnData == null)
                return null;
            return IsPlayerAttacker ? currentTurnData.defender : currentTurnData.attacker;    
        }
    }

    /// <summary>
    /// Engagement kinds per result class; MakeSceneData takes a prefix of up to three, shuffles it
    /// and appends a final kind set by the winner. Higher classes hold more AllyBaste entries.
    /// </summary>
    readonly Dictionary<ResultClass, SceneKind[]> engagementSceneKinds = new Dictionary<ResultClass, SceneKind[]>()
    {
        {ResultClass.Admirable, new []{SceneKind.AllyBaste, SceneKind.AllyBaste, SceneKind.AllyBaste}},
        {ResultClass.Brilliant, new []{SceneKind.AllyBaste, SceneKind.AllyBaste, SceneKind.AllyCrushed}},
        {ResultClass.Contend, new []{SceneKind.AllyBaste, SceneKind.AllyCrushed, SceneKind.AllyCrushed}},
        {ResultClass.Defeated, new []{SceneKind.AllyCrushed, SceneKind.AllyCrushed, SceneKind.AllyBaste}},
        {ResultClass.Excuted, new []{SceneKind.AllyCrushed, SceneKind.AllyCrushed, SceneKind.AllyCrushed}}
    };

    public bool IsPlayerWin { get; internal set; }


    /// <summary>
    /// Countdown that waiting coroutines spin on; ReadyNextScene lowers it by one and never below
    /// zero, so calls made at zero are dropped.
    /// </summary>
    private int readyNextScene = 0;
    public void ReadyNextScene()
    {
        if (readyNextScene > 0)
            readyNextScene -= 1;
    }

    /// <summary>
    /// Set to 1 when a scene is shown or skipped; StartIntro and StartReplay wait until
    /// SceneChangeComplete brings it to zero, with calls at zero dropped.
    /// </summary>
    public int sceneChangeComplete = 0;
    public void SceneChangeComplete()
    {
        if (sceneChangeComplete > 0)
            sceneChangeComplete -= 1;
    }

    int currentTurn;

    /// <summary>
    /// Index for each distinct type and kind pair, handed out from 1 in order of first request and
    /// kept for the life of this component.
    /// </summary>
    Dictionary<CombatObjectData, int> combatObjectIndexer = new Dictionary<CombatObjectData, int>(new CombatObjectDataComparer());

    public CombatObjectData CreateCombatObjectData(CombatObject type, int kind, ICombatable combatable = null)
    {
        var data = new CombatObjectData();
        data.objectType = type;
        data.kind = kind;
        // The next free index is assigned first and replaced below when the pair is already known.
        // Example: Ship kind 5 gets 1, Aircraft kind 2 gets 2, and a second Ship kind 5 gets 1
        // again.
        data.index = combatObjectIndexer.Count + 1;
        data.combatable = combatable;

        if (combatObjectIndexer.ContainsKey(data))
        {
            data.index = combatObjectIndexer[data];
        }
        else
        {
            combatObjectIndexer.Add(data, data.index);
        }
        return data;
    }

    /// <summary>
    /// Army unit totals taken at Init; GetResultClass divides the remaining army counts by them.
    /// </summary>
    int allyTotalCountBase;
    int enemyTotalCountBase;

    internal void Init(BattleUser ally, BattleUser enemy)
    {
        // Reset here so a new replay starts with the intro unskipped.
        skipIntro = false;
        allyUser = ally;
        enemyUser = enemy;
        attacker = IsPlayerAttacker ? ally : enemy;
        defender = IsPlayerAttacker ? enemy : ally;

        allyTotalCountBase = ally.GetTotalUnitCount(DEFINE.GameDefine.eUNIT_CLASS_TYPE.ARMY);
        enemyTotalCountBase = enemy.GetTotalUnitCount(DEFINE.GameDefine.eUNIT_CLASS_TYPE.ARMY);

        InitUI();

        var introData = new CutsceneData();
        introData.path = "P3_Intro_01";
        introData.sceneKind = SceneKind.Intro;
        introData.isPlayerAttacker = IsPlayerAttacker;
        // The intro shows up to three of the attacker's ships and two of its aircraft, registered
        // through CreateCombatObjectData so their indices are shared.
        introData.attackerCombatObjects = SamplingIntroTier(attacker.m_ListShips, attacker.m_ListSquadron);
        this.introData = introData;
    }

    private void InitUI()
    {
        // Opens the dialog hidden and with speed change off; later Show calls reveal it. When the
        // dialog does not open, replayHeadUpDlg stays null and most helpers below return early.
        BattleReplayDlg02 dlg = UIFormManager.Instance.OpenUIForm<BattleReplayDlg02>("BattleReplayDlg02", "UI Root", true);
        if (dlg != null)
        {
            dlg.InitTopInfo(allyUser, enemyUser, false);
            dlg.InitSideInfo(DEFINE.GameDefine.ReplayStep.REPLAY_UNIT, allyUser, enemyUser);
            dlg.Hide();
            dlg.SetActiveChangeSpeed(false);

            replayHeadUpDlg = dlg;
        }
    }

    /// <summary>
    /// Shows the main HUD, fills side info from the skirmish turn and turns off the lens effect
    /// object; StartReplay schedules it after the skirmish or a skipped intro.
    /// </summary>
    private void InitSideUI()
    {
        ShowHeadUpDlgMain();

        EffectAction(skirmishData.turn);

        ReplayEnvironmentManager.lensEfxObject.SetActive(false);
    }

    /// <summary>
    /// Takes the first three ships and the first two aircraft of the first squadron in list order;
    /// shorter lists give fewer entries, and a null or empty list gives none.
    /// </summary>
    private List<CombatObjectData> SamplingIntroTier(List<CombatShip> ships, List<CombatSquadron> squadrons)
    {
        var dataList = new List<CombatObjectData>();
        if (ships != null && ships.Count > 0)
        {
            int shipCount = ships.Count;
            for (int i = 0; i < 3; i++)
            {
                if (shipCount > i)
                {
                    var ship = ships[i];
                    var data = CreateCombatObjectData(CombatObject.Ship, ship.GetKind(), ship);
                    dataList.Add(data);
                }
            }
        }

        if (squadrons != null && squadrons.Count > 0)
        {
            var squad = squadrons[0];
            int planeCount = squad.GetAircraftList().Count;
            for (int i = 0; i < 2; i++)
            {
                if (planeCount > i)
                {
                    var plane = squad.GetAircraftList()[i];
                    var data = CreateCombatObjectData(CombatObject.Aircraft, plane.GetKind(), plane);
                    dataList.Add(data);
                }
            }
        }

        return dataList;
    }

    /// <summary>
    /// Picks three army entries for the outro by cycling the missile, turret and support classes,
    /// taking the highest-kind unit left of the current class on each step.
    /// </summary>
    private List<CombatObjectData> SamplingOutroTier(List<CombatUnit> units)
    {
        int count = units.Count;
        if (count == 0)
            return new List<CombatObjectData>();

        // Sorting by kind and then reversing puts the highest kind first, so FirstOrDefault below
        // takes the highest kind of each class.
        var workingList = units.Select(p => new UnitEntry<int, int, ICombatable>(p.GetUnitKind(), p.GetUnitClass(), p)).ToList();
        workingList.Sort((p, q) => p.kind.CompareTo(q.kind));
        workingList.Reverse();

        var reservedList = workingList.ToList();
        var dataList = new List<CombatObjectData>();


        var tierOrder = new List<DEFINE.GameDefine.eUNIT_CLASS_TYPE>() 
        { 
            DEFINE.GameDefine.eUNIT_CLASS_TYPE.MISSILE, 
            DEFINE.GameDefine.eUNIT_CLASS_TYPE.TURRET,
            DEFINE.GameDefine.eUNIT_CLASS_TYPE.SUPPORT
        };

        // Only these classes are ever taken, so other units are left out; otherwise the working
        // list never empties once the last of them is taken, and the loop never ends.
        workingList.RemoveAll(p => !tierOrder.Any(t => p.unitClass == (int)t));
        // This filtered copy refills the working list whenever it runs dry, so units repeat when
        // fewer than three qualify.
        reservedList = workingList.ToList();
        if (workingList.Count == 0)
            return dataList;

        int index = 0;
        // Example: one missile unit of kind 9 and one support unit of kind 4 give missile 9, no
        // turret, support 4, then a refill and missile 9 again, so [9, 4, 9] with the repeat
        // sharing its index.
        while (dataList.Count < 3)
        {
            if (workingList.Count == 0)
                workingList = reservedList.ToList();

            var order = tierOrder[index];
            var squad = workingList.FirstOrDefault(p => p.unitClass == (int)order);
            if (squad != null)
            {
                var data = CreateCombatObjectData(CombatObject.Army, squad.kind, squad.combatable);
                dataList.Add(data);
                workingList.Remove(squad);
            }

            index++;
            if (index >= tierOrder.Count)
                index = 0;
        }

        return dataList;
    }

    /// <summary>
    /// Picks the unit with the largest count * attack * speed / 10000. Example: 10 units with
    /// attack 50 and speed 15000 score 10 * 50 * 1.5 = 750.
    /// </summary>
    private CombatObjectData SamplingShotUnit(List<BattleManager.Result.Unit> units)
    {
        BattleManager.Result.Unit unit = null;
        float attackAmount = 0;
        foreach (var u in units)
        {
            float amount = (u.count * u.unit.m_curAttack * (u.unit.m_curAttackSpeed / 10000.0f));
            // Only a strictly larger score replaces the pick, so the earlier unit wins ties, and
            // null is returned when no unit scores above 0.
            if (amount > attackAmount)
            {
                unit = u;
                attackAmount = amount;
            }
        }

        if (unit == null)
            return null;

        return CreateCombatObjectData(CombatObject.Army, unit.unit.m_i32Kind, unit.unit);
    }

    /// <summary>
    /// Picks from the baseline list the unit whose losses between the two turns, weighted by
    /// defence, are largest.
    /// </summary>
    private CombatObjectData SamplingHitUnit(List<BattleManager.Result.Unit> unitsLast, List<BattleManager.Result.Unit> units)
    {
        BattleManager.Result.Unit unit = null;
        // Starting at -1 lets a unit with no losses still be chosen, so an empty baseline list is
        // the usual way to get null back.
        int destroyedAmount = -1;
        foreach (var u in unitsLast)
        {
            // Units lost by this kind: the baseline count minus all counts of the same kind in the
            // later turn. Example: 12 before, 7 after and defence 20 give 5 * 20 = 100.
            int haveCount = u.count - units.Sum(p => p.unit.m_i32Kind == u.unit.m_i32Kind ? p.count : 0);
            int amount = haveCount * u.unit.m_curDefense;

            if (amount > destroyedAmount)
            {
                unit = u;
                destroyedAmount = amount;
            }
        }

        if (unit == null)
            return null;

        return CreateCombatObjectData(CombatObject.Army, unit.unit.m_i32Kind, unit.unit);
    }

    /// <summary>
    /// Returns false when the skip is handled here by moving to the next queued scene, and true
    /// otherwise.
    /// </summary>
    public bool SkipPhase()
    {
        if (CurrentCutsceneData.sceneKind == SceneKind.Intro || CurrentCutsceneData.sceneKind == SceneKind.Skirmish)
        {
            skipIntro = true;
            // During the intro the queue front is still the skirmish scene, so this drops it and
            // the replay moves on to the first engagement.
            if (CurrentCutsceneData.sceneKind == SceneKind.Intro)
                cutscenes.Dequeue();

            // When only the outro remains, nothing is hidden or released here and true is
            // returned.
            if (cutscenes.Count > 0 && cutscenes.Peek().sceneKind != SceneKind.Outro)
            {
                CurrentCutsceneData.sceneObject.SetActive(false);
                ReadyNextScene();
                return false;
            }
        }
        else
        {
            // From an engagement or the outro: releases the held scene load, if any, and sets
            // sceneChangeComplete so StartReplay waits for the next SceneChangeComplete call.
            if (ReplayManager.Instance.nextSceneRequest != null)
            {
                ReplayManager.Instance.nextSceneRequest.allowSceneActivation = true;
                sceneChangeComplete = 1;
            }
            ReplayManager.Instance.nextSceneRequest = null;

            HideHeadUpDlg();
        }
        return true;
    }

    /// <summary>
    /// Refreshes side info for the turn now playing; does nothing without a dialog or before a turn
    /// is set.
    /// </summary>
    internal void EffectAction()
    {
        if (replayHeadUpDlg != null)
        {
            var turnData = currentTurnData;
            if (turnData != null)
            {
                replayHeadUpDlg.SetSideInfo(turnData, false, true);
            }
        }
    }

    /// <summary>
    /// Side info for a given turn, with the last flag false unlike the public overload; InitSideUI
    /// calls it for the skirmish turn.
    /// </summary>
    void EffectAction(BattleManager.Result.PerTurn turnData)
    {
        if (replayHeadUpDlg != null && turnData != null)
        {
            replayHeadUpDlg.SetSideInfo(turnData, false, false);
        }
    }

    /// <summary>
    /// Shows the dialog with its main info panel hidden; StartReplay calls it once the intro has
    /// finished.
    /// </summary>
    public void ShowBottomUI()
    {
        if (replayHeadUpDlg == null)
            return;

        replayHeadUpDlg.Show();
        replayHeadUpDlg.HideMainInfo();
    }

    /// <summary>
    /// Re-opens the dialog when it is missing instead of returning early like the other helpers.
    /// </summary>
    public void ShowHeadUpDlgMain()
    {
        if (replayHeadUpDlg == null)
        {
            InitUI();
        }

        replayHeadUpDlg.Show();
        replayHeadUpDlg.ShowMainInfo();
    }

    public void ShowHeadUpDlgSkirmish()
    {
        if (replayHeadUpDlg == null)
        {
            return;
        }
        
        replayHeadUpDlg.Show();
        replayHeadUpDlg.HideMainInfo();
        replayHeadUpDlg.ShowSkirmishHUD();
    }


    public void HideHeadUpDlgSkirmish()
    {
        if (replayHeadUpDlg == null)
        {
            return;
        }

        replayHeadUpDlg.HideSkirmishHUD();
    }

    public void HideHeadUpDlg()
    {
        if (replayHeadUpDlg == null)
        {
            return;
        }
        
        replayHeadUpDlg.Hide();
    }

    enum ResultClass
    {
        Admirable,
        Brilliant,
        Contend,
        Defeated,
        Excuted
    }
    
    /// <summary>
    /// On a win, grades by how much of the ally's army remains: above 0.9 Admirable, above 0.6
    /// Brilliant, else Contend. Example: 20 of 30 left is 0.67, Brilliant. A base of zero gives
    /// Admirable.
    /// </summary>
    ResultClass GetResultClass()
    {
        if (IsPlayerWin)
        {
            if (allyTotalCountBase == 0)
                return ResultClass.Admirable;

            float score = ((float)allyUser.GetUnitCount(DEFINE.GameDefine.eUNIT_CLASS_TYPE.ARMY) / allyTotalCountBase);
            if (score > 0.9)
            {
                return ResultClass.Admirable;
            }
            else if (score > 0.6)
            {
                return ResultClass.Brilliant;
            }
            else 
            {
                return ResultClass.Contend;
            }
        }
        else 
        {
            if (enemyTotalCountBase == 0)
                return ResultClass.Excuted;

            // On a loss, grades by how much of the enemy's army remains: above 0.8 Excuted, else
            // Defeated. Example: 45 of 50 is 0.9, Excuted; 30 of 50 is 0.6, Defeated. A base of
            // zero gives Excuted.
            float score = ((float)enemyUser.GetUnitCount(DEFINE.GameDefine.eUNIT_CLASS_TYPE.ARMY) / enemyTotalCountBase);
            if (score > 0.8)
            {
                return ResultClass.Excuted;
            }
            else
            {
                return ResultClass.Defeated;
            }
        }
    }

    internal void MakeSceneData()
    {
        // Every Shuffle and PeekRandom in this method runs between BeginRandom and EndRandom.
        ReplayManager.BeginRandom();

        // Returns turn 4's data, possibly null; its units are the baseline that both samplers
        // compare against.
        var firstTurn = MakeSkirmishSceneData();

        // Turns 0 to 4 belong to the skirmish, so engagements come only from later turns.
        int skipTurnCount = 5;
        int allowTurnCount = BattleResult.turns.Count - skipTurnCount;
        
        if (BattleResult.turns.Count > skipTurnCount)
        {
            // Example with 13 turns: allowTurnCount 8, inc 2, four engagements, three table kinds
            // shuffled plus the final one, and turn indices 6, 8, 10 and 12.
            float inc = allowTurnCount / 4.0f;

            int engagementCount = Math.Min(4, allowTurnCount);
            // The last engagement kind is set by the winner, so only the others come from the
            // table.
            int engagementSceneCount = engagementCount > 0 ? (engagementCount - 1) : 0;
            List<SceneKind> kindList = new List<SceneKind>();
            if (engagementSceneCount > 0)
            {
                // GetRange takes a prefix before shuffling, so with fewer slots the earlier table
                // entries are used. Example: Contend with two slots gives AllyBaste and
                // AllyCrushed.
                kindList = engagementSceneKinds[resultClass].ToList().GetRange(0, engagementSceneCount);
                kindList.Shuffle();
            }
            kindList.Add(IsPlayerWin ? SceneKind.AllyBaste : SceneKind.AllyCrushed);

            var scenePathSet = new List<string>();

            var firstTurnUnit = firstTurn;
            for (int i = 0; i < engagementCount; i++)
            {
                // Spreads the engagements evenly over the later turns, clamped to the last turn.
                // Example with 7 turns: inc 0.5 gives ceil(4.5) = 5 and ceil(5.0) = 5, so both use
                // turn 5.
                int turnIndex = Math.Min(BattleResult.turns.Count - 1, (int)Math.Ceiling(skipTurnCount - 1 + inc * (i + 1)));
                firstTurn = BattleResult.GetTurnData(turnIndex);

                bool attackByAlly = kindList[i] == SceneKind.AllyCrushed;
                // attackByAllySub ends up true exactly when the battle's attacker side shoots,
                // which matches the list ShotCombatObjects picks for the same scene kind.
                bool attackByAllySub = IsPlayerAttacker ? !attackByAlly : attackByAlly;

                // The shooter is the strongest unit of the shooting side in the baseline turn; the
                // victim is the other side's unit with the largest weighted losses from the
                // baseline to this turn.
                var aggressor = SamplingShotUnit(attackByAllySub ? firstTurnUnit.attacker.units : firstTurnUnit.defender.units);
                var victim = SamplingHitUnit(attackByAllySub ? firstTurnUnit.defender.units : firstTurnUnit.attacker.units, attackByAllySub ? firstTurn.defender.units : firstTurn.attacker.units);
                // An engagement with no shooter or no victim is dropped, so fewer than
                // engagementCount scenes may be queued.
                if (aggressor == null || victim == null)
                    continue;

                var aggressorUnitType = (DEFINE.GameDefine.eUNIT_CLASS_TYPE)(aggressor.combatable as CombatUnit).GetUnitClass();
                // Only turret and support shooters get a missile object; for other classes
                // missileData stays null.
                var missile = CreateShotObjectData(aggressorUnitType, aggressor.kind);

                // Missing or skipped turns produce no scene.
                if (firstTurn != null && !firstTurn.isSkiped)
                {
                    var scene = new CutsceneData();
                    scene.turn = firstTurn;
                    // scenePathSet is shared across the loop so engagements avoid repeating a
                    // scene path while unused ones remain.
                    scene.path = GetUnitScenePath(aggressorUnitType, scenePathSet);
                    scene.sceneKind = kindList[i];
                    scene.isPlayerAttacker = IsPlayerAttacker;
                    scene.ShotCombatObjects.Add(aggressor);
                    scene.HitCombatObjects.Add(victim);
                    scene.damage = GetDamage(aggressor.combatable, victim.combatable);

                    if (missile != null)
                    {
                        scene.missileData = missile;
                    }

                    cutscenes.Enqueue(scene);
                }
            }
        }

        // On a win the outro shows up to three of the ally's units as attackerCombatObjects; on a
        // loss its object lists stay empty.
        var endScene = new CutsceneData();
        endScene.path = "P3_Outro_" + (IsPlayerWin ? "Win" : "Lose");
        endScene.sceneKind = SceneKind.Outro;
        if (IsPlayerWin)
        {
            if (IsPlayerAttacker)
            {
                endScene.attackerCombatObjects = SamplingOutroTier(allyUser.m_ListUnits);
            }
            else 
            {
                endScene.attackerCombatObjects = SamplingOutroTier(allyUser.m_ListUnits);
            }
        }
        // The outro is always last in the queue; SkipPhase and StartReplay check for it with Peek.
        cutscenes.Enqueue(endScene);

        ReplayManager.EndRandom();
    }

    /// <summary>
    /// Enqueues the skirmish scene first so it leads the queue, then fills skirmishData from turns
    /// 0, 1 and 4.
    /// </summary>
    private BattleManager.Result.PerTurn MakeSkirmishSceneData()
    {
        var skirmishScene = new CutsceneData();
        skirmishScene.path = "P3_Intro_02";
        skirmishScene.sceneKind = SceneKind.Skirmish;
        skirmishScene.isPlayerAttacker = IsPlayerAttacker;
        cutscenes.Enqueue(skirmishScene);

        if (BattleResult.turns.Count > 5)
        {
            skirmishData.endCondition = SkirmishData.EndCondition.None;
        }
        else if (BattleResult.turns.Count > 2)
        {
            skirmishData.endCondition = SkirmishData.EndCondition.ATGM;
        }
        else 
        {
            skirmishData.endCondition = SkirmishData.EndCondition.Bombing;
        }

        SetUnitSkirmishData();

        var firstTurn = BattleResult.GetTurnData(0);
        var turnAttackerUnit = firstTurn.attacker;
        // Ship kinds come from the attacker's first two ships in turn 0; a kind keeps its earlier
        // value when there are fewer ships.
        int shipCount = turnAttackerUnit.ships.Count;
        if (shipCount > 0)
        {
            skirmishData.ship1Kind = turnAttackerUnit.ships[0].combatShip.GetKind();
        }

        if (shipCount > 1)
        {
            skirmishData.ship2Kind = turnAttackerUnit.ships[1].combatShip.GetKind();
        }

        // Turn 0 supplies the air missile count and the aircraft figures including losses.
        if (firstTurn != null && !firstTurn.isSkiped)
        {
            skirmishData.missileSACount = firstTurn.defender.user.m_ReportMissile.Where(p => p.GetTargetType() == DEFINE.GameDefine.eMISSILE_TARGET_TYPE.AIR).Count();

            if (firstTurn.attacker.aircrafts.Count > 0)
            {
                var turnAttackerAircraft = firstTurn.attacker.aircrafts[0].aircraft;
                skirmishData.aircraftKind = turnAttackerAircraft.GetKind();
                skirmishData.aircraftCount = firstTurn.attacker.aircrafts.Count;
                skirmishData.aircraftCrushed = firstTurn.attacker.aircrafts.Where(p => p.durability <= 0).Count();
            }
        }
        else 
        {
            // When turn 0 is missing or skipped, turn 1 supplies the aircraft kind and count, but
            // the loss count and air missile count are left unchanged.
            firstTurn = BattleResult.GetTurnData(1);
            if (firstTurn != null && !firstTurn.isSkiped && firstTurn.attacker.aircrafts.Count > 0)
            {
                var turnAttackerAircraft = firstTurn.attacker.aircrafts[0].aircraft;
                skirmishData.aircraftKind = turnAttackerAircraft.GetKind();
                skirmishData.aircraftCount = firstTurn.attacker.aircrafts.Count;
            }
        }

        firstTurn = BattleResult.GetTurnData(4);
        if (firstTurn != null && !firstTurn.isSkiped)
        {
            // Sums the counts of the defender's NORMAL-target missiles in turn 4.
            skirmishData.missileATGMCount = firstTurn.defender.missiles.Where(p => p.missile.GetTargetType() == DEFINE.GameDefine.eMISSILE_TARGET_TYPE.NORMAL).Sum(p => p.count);
        }
        // skirmishData.turn and the return value are both turn 4's data, whether null, skipped or
        // not.
        skirmishData.turn = firstTurn;

        Debug.Log("Skirmish Data ====================");
        Debug.LogFormat("Aircraft {0} Crushed {1}", skirmishData.aircraftCount, skirmishData.aircraftCrushed);
        Debug.LogFormat("Attacker Unit Center {0} of {1}", skirmishData.attackerUnitCenterCount, skirmishData.attackerUnits.Sum(p => p.count));
        Debug.LogFormat("Defender Unit Center {0} of {1}", skirmishData.defenderUnitCenterCount, skirmishData.defenderUnits.Sum(p => p.count));
        Debug.LogFormat("Ship tier {0} and {1}", skirmishData.ship1Kind, skirmishData.ship2Kind);
        Debug.LogFormat("Missile ground {0} air {1}", skirmishData.missileATGMCount, skirmishData.missileSACount);
        Debug.LogFormat("End condition {0}", Enum.GetName(typeof(SkirmishData.EndCondition), skirmishData.endCondition));

        return firstTurn;
    }

    /// <summary>
    /// Splits count objects across cUnits in proportion to each unit's maximum count, writing the
    /// result into sUnits.
    /// </summary>
    void CollectSkirmishUnit(List<SkirmishData.Unit> sUnits, List<CombatUnit> cUnits, int count, int total)
    {
        // Returns without clearing, so a side with no units or a zero total keeps what the list
        // held before.
        if (total == 0 || cUnits.Count == 0)
            return;

        sUnits.Clear();

        // Example: count 27 of total 60 gives rate 0.45, so units with maxima 40 and 20 get 18 and
        // 9.
        float rate = (float)count / total;
        foreach (var cUnit in cUnits)
        {
            int unitCount = Mathf.RoundToInt(cUnit.GetMaxUnitCount() * rate);
            if (unitCount > 0)
            {
                sUnits.Add(new SkirmishData.Unit
                {
                    kind = cUnit.GetUnitKind(),
                    armyClass = (DEFINE.GameDefine.eUNIT_CLASS_TYPE)cUnit.m_baseClass,
                    count = unitCount
                });
            }
        }

        // Rounding can miss the target either way; the difference, which may be negative, goes to
        // the largest entry. Example: maxima 25, 25 and 10 at rate 0.15 round to 4, 4 and 2, so
        // rest is -1 and the largest entry drops to 3.
        int rest = count - sUnits.Sum(p => p.count);
        sUnits.Sort((p, q) => q.count.CompareTo(p.count));

        if (sUnits.Count > 0)
        {
            // Unit is a struct, so the list indexer returns a copy; the changed copy must be
            // written back or the change is lost.
            var first = sUnits[0];
            first.count += rest;
            sUnits[0] = first;
        }
        // The final order is by class, which InitiateSkirmishObjects follows when spawning.
        sUnits.Sort((p, q) => p.armyClass.CompareTo(q.armyClass));
    }

    /// <summary>
    /// Sizes the skirmish crowd. largerUnitCount holds the larger side's total,
    /// and ties count the defender as larger. If the larger side has at most 12 units, both sides
    /// are shown in full. Otherwise the larger side shows a centre of 12 plus min(15, larger - 12)
    /// around it. The smaller side is scaled by other/larger with floors of 5 and 1. Example: 60
    /// against 20 gives 12 + 15 = 27 of 60 and 4 + 5 = 9 of 20. If either side has no units, the
    /// lists keep their previous contents.
    /// </summary>
    void SetUnitSkirmishData()
    {
        Range<int> attackerRange = new Range<int>() { min = 5, max = 15 };
        Range<int> defenderRange = new Range<int>() { min = 1, max = 12 };

        var attackerUnits = attacker.m_ReportUnits;
        var defenderUnits = defender.m_ReportUnits;

        int attackerUnitCount = attackerUnits.Sum(p => p.GetMaxUnitCount());
        int defenderUnitCount = defenderUnits.Sum(p => p.GetMaxUnitCount());
        
        if (attackerUnitCount > 0 && defenderUnitCount > 0)
        {
            bool attackerBigger = attackerUnitCount > defenderUnitCount;

            int largerUnitCount = attackerBigger ? attackerUnitCount : defenderUnitCount;
            // Both sides fit within the centre limit of 12, so all of their units count as centre.
            if (largerUnitCount <= defenderRange.max)
            {
                CollectSkirmishUnit(skirmishData.attackerUnits, attackerUnits, attackerUnitCount, attackerUnitCount);
                CollectSkirmishUnit(skirmishData.defenderUnits, defenderUnits, defenderUnitCount, defenderUnitCount);

                skirmishData.attackerUnitCenterCount = attackerUnitCount;
                skirmishData.defenderUnitCenterCount = defenderUnitCount;
            }
            else
            {
                int otherCount = attackerBigger ? defenderUnitCount : attackerUnitCount;
                int randomSubCount = Mathf.Max(attackerRange.min, Mathf.RoundToInt((otherCount * attackerRange.max) / (float)largerUnitCount));
                int centerCount = Mathf.Max(defenderRange.min, Mathf.RoundToInt((otherCount * defenderRange.max) / (float)largerUnitCount));

                // centerCount can never exceed otherCount here, so either branch ends with the
                // whole smaller side as centre and no outer part. Example: 40 against 6 gives 5 +
                // 2 = 7 > 6, so centre 6 and outer 0.
                if (randomSubCount + centerCount > otherCount)
                {
                    if (centerCount < otherCount)
                    {
                        centerCount = otherCount;
                        randomSubCount = 0;
                    }
                    else
                    {
                        randomSubCount = otherCount - centerCount;
                    }
                }

                int randomCount = attackerRange.max;
                // When the larger side has fewer than 27 units, its outer part is whatever remains
                // after the centre of 12. Example: 20 against 13 gives 8, so 12 + 8 shows all 20,
                // while 13 shows as centre.
                if (largerUnitCount < defenderRange.max + attackerRange.max)
                {
                    randomCount = largerUnitCount - defenderRange.max;
                }

                // The larger side gets the full centre of 12 and the outer count; the smaller side
                // gets centerCount and randomSubCount.
                int attackerSubCount = attackerBigger ? randomCount : randomSubCount;
                int defenderSubCount = attackerBigger ? randomSubCount : randomCount;
                int attackerCenterCount = attackerBigger ? defenderRange.max : centerCount;
                int defenderCenterCount = attackerBigger ? centerCount : defenderRange.max;

                CollectSkirmishUnit(skirmishData.attackerUnits, attackerUnits, attackerSubCount + attackerCenterCount, attackerUnitCount);
                CollectSkirmishUnit(skirmishData.defenderUnits, defenderUnits, defenderSubCount + defenderCenterCount, defenderUnitCount);

                skirmishData.attackerUnitCenterCount = attackerCenterCount;
                skirmishData.defenderUnitCenterCount = defenderCenterCount;
            }
        }
    }

    /// <summary>
    /// Chooses a scene path set by the shooter's class (missile, turret, or army for anything else)
    /// and prefers a path not yet in playedScenes.
    /// </summary>
    string GetUnitScenePath(DEFINE.GameDefine.eUNIT_CLASS_TYPE shotUnitClass, List<string> playedScenes)
    {
        List<string> armySceneSet = new List<string>() { "P3_Case1_A1_01", "P3_Case1_A1_02" };
        List<string> missileSceneSet = new List<string>() { "P3_Case1_B1_01", "P3_Case1_B1_02" };
        List<string> turretSceneSet = new List<string>() { "P3_Case1_C1_01", "P3_Case1_C1_02" };
        var currentScenes = shotUnitClass == DEFINE.GameDefine.eUNIT_CLASS_TYPE.MISSILE ? missileSceneSet : shotUnitClass == DEFINE.GameDefine.eUNIT_CLASS_TYPE.TURRET ? turretSceneSet : armySceneSet;

        // The code treats a null pick as every path of the set having been used; it then picks
        // from the full set and records nothing.
        string path = currentScenes.FindAll(p => !playedScenes.Exists(q => q.Equals(p))).PeekRandom();
        if (path == null)
            path = currentScenes.PeekRandom();
        else
            playedScenes.Add(path);
        return path;
    }

    /// <summary>
    /// Only turret and support shooters get a missile object, each with a fixed missile kind; army,
    /// missile and other classes return null.
    /// </summary>
    private CombatObjectData CreateShotObjectData(DEFINE.GameDefine.eUNIT_CLASS_TYPE shotUnitClass, int kind)
    {
        switch (shotUnitClass)
        {
            case DEFINE.GameDefine.eUNIT_CLASS_TYPE.ARMY:
                break;
            case DEFINE.GameDefine.eUNIT_CLASS_TYPE.TURRET:
                return CreateCombatObjectData(CombatObject.Missile, 3, null);
            case DEFINE.GameDefine.eUNIT_CLASS_TYPE.MISSILE:
                break;
            case DEFINE.GameDefine.eUNIT_CLASS_TYPE.SUPPORT:
                return CreateCombatObjectData(CombatObject.Missile, 7, null);
        }
        return null;
    }

    /// <summary>
    /// Returns 0 when either side has no combatable object, such as a missile entry.
    /// </summary>
    private int GetDamage(ICombatable shot, ICombatable hit)
    {
        int damage = 0;
        if (shot != null && hit != null)
        {
            damage = shot.GetDamage(hit);
        }
        return damage;
    }

    internal void StartPrepare()
    {
        // Counts down to zero after three calls: the skirmish objects being built, the intro load
        // reaching 0.9, and StartIntro, in any order; the intro scene activates after that.
        readyNextScene = 3;

        resultClass = GetResultClass();
        MakeSceneData();
        StartCoroutine(LoadWholeAsync());
    }

    /// <summary>
    /// Loads everything in order: skirmish objects, each queued scene, then the intro, whose
    /// activation is held until the countdown ends.
    /// </summary>
    IEnumerator LoadWholeAsync()
    {
        // Cleared first because the object manager collects the entries of every scene registered
        // below.
        ReplayManager.Instance.objectManager.ClearObjects();

        yield return StartCoroutine(LoadSkirmishObjectAsync());

        // Queued scenes load additively with withObject false, so their combat objects are only
        // registered; the intro's load with withObject true then loads all registered resources at
        // once.
        foreach (var scene in cutscenes)
        {
            yield return StartCoroutine(LoadSceneAsync(scene, false));
            yield return null;
        }

        yield return StartCoroutine(LoadIntroAsync());
        while (readyNextScene != 0)
            yield return null;

        ReplayManager.Instance.nextSceneRequest.allowSceneActivation = true;
    }

    /// <summary>
    /// Attaches the object to whichever cutscene is current. LoadSceneAsync sets
    /// CurrentCutsceneData before each load and loads one scene at a time, so a call made while a
    /// scene loads lands on that scene.
    /// </summary>
    public void EnqueueSceneObject(GameObject cutsceneObject)
    {
        cutsceneObject.SetActive(false);
        cutsceneObject.transform.SetParent(this.transform);
        CurrentCutsceneData.sceneObject = cutsceneObject;
    }

    /// <summary>
    /// Plays the intro, then each queued scene: wait for ReadyNextScene, dequeue and show the scene
    /// object, then wait for SceneChangeComplete.
    /// </summary>
    internal IEnumerator StartReplay()
    {
        BattleReplayGameTip.SetActive(true);
        yield return StartCoroutine(StartIntro());
        BattleReplayGameTip.SetActive(false);

        ShowBottomUI();

        // Raised while the queued scenes play and lowered before the final wait.
        ReplayManager.IsStartReplay = true;

        while (cutscenes.Count > 0)
        {
            // Each scene waits here for a ReadyNextScene call, which SkipPhase also makes.
            readyNextScene = 1;
            while (readyNextScene != 0)
                yield return null;

            // Leaving the skirmish, or an intro skipped past the skirmish, hides the skirmish HUD
            // and sets up the side HUD, unless only the outro is left.
            if (CurrentCutsceneData.sceneKind == SceneKind.Skirmish || (CurrentCutsceneData.sceneKind == SceneKind.Intro && skipIntro))
            {
                HideHeadUpDlgSkirmish();
                if (cutscenes.Count > 0 && cutscenes.Peek().sceneKind != SceneKind.Outro)
                {
                    MonoBehaviourInvoke.Invoke(this, InitSideUI);
                }
            }

            var scene = cutscenes.Dequeue();
            currentTurnData = scene.turn;
            CurrentCutsceneData = scene;
            // Set before activation so a SceneChangeComplete call made while the object wakes up
            // is counted.
            sceneChangeComplete = 1;

            scene.sceneObject.SetActive(true);

            while (sceneChangeComplete != 0)
                yield return null;

            // The skirmish HUD shows only after the skirmish scene reports its change complete.
            if (CurrentCutsceneData.sceneKind == SceneKind.Skirmish)
            {
                ShowHeadUpDlgSkirmish();
            }
        }

        ReplayManager.IsStartReplay = false;

        if (CurrentCutsceneData.sceneKind == SceneKind.Outro)
        {
            HideHeadUpDlg();
        }

        // One more ReadyNextScene call is needed after the last scene before the coroutine ends.
        readyNextScene = 1;
        while (readyNextScene != 0)
            yield return null;
        yield return null;
    }

    /// <summary>
    /// Registers the scene's combat objects, optionally loads their resources, then loads the scene
    /// by path.
    /// </summary>
    IEnumerator LoadSceneAsync(CutsceneData data, bool withObject = true)
    {
        bool isIntro = data.sceneKind == SceneKind.Intro;
        // Set before loading so EnqueueSceneObject, if called during this load, attaches its
        // object to this scene.
        CurrentCutsceneData = data;

        var objectManager = ReplayManager.Instance.objectManager;

        data.attackerCombatObjects.ForEach(p => { AddObjectManagerData(objectManager, p); });
        data.defenderCombatObjects.ForEach(p => { AddObjectManagerData(objectManager, p); });

        if (data.missileData != null)
        {
            AddObjectManagerData(objectManager, data.missileData);
        }

        if (withObject)
        {
            yield return StartCoroutine(objectManager.LoadResourcesAsync(false));
        }

        // Single mode replaces the loaded scenes when it activates, so the intro is held with
        // allowSceneActivation false; while held, progress stops at 0.9, which is why the loop
        // waits for that value.
        LoadSceneMode mode = isIntro ? LoadSceneMode.Single : LoadSceneMode.Additive;
        AsyncOperation async = SceneManager.LoadSceneAsync(data.path, mode);
        if (isIntro)
        {
            ReplayManager.Instance.nextSceneRequest = async;
            async.allowSceneActivation = false;
            while (async.progress < 0.9f)
                yield return null;
            ReadyNextScene();
        }
        else
        {
            // Additive scenes activate at once; the extra frame follows activation.
            yield return async;
            yield return null;
        }
    }

    /// <summary>
    /// Passes each object's shared index and kind to the matching Add method; data of the same type
    /// and kind go in with the same index.
    /// </summary>
    public static void AddObjectManagerData(ReplayObjectManager objectManager, CombatObjectData data)
    {
        switch (data.objectType)
        {
            case CombatObject.Ship:
                objectManager.AddShipObject(data.index, data.kind);
                break;
            case CombatObject.Aircraft:
                objectManager.AddAircraftObject(data.index, data.kind);
                break;
            case CombatObject.Army:
                objectManager.AddArmyObject(data.index, data.kind);
                break;
            case CombatObject.Turret:
                objectManager.AddTurretObject(data.index, data.kind);
                break;
            case CombatObject.Missile:
                objectManager.AddMissileObject(data.index, data.kind);
                break;
        }
    }

    /// <summary>
    /// Requests every needed kind, loads them, spawns the objects under this transform, then takes
    /// one count off readyNextScene.
    /// </summary>
    IEnumerator LoadSkirmishObjectAsync()
    {
        AddSkirmishObjectRequests(skirmishData, skirmishObjectManager);
        yield return skirmishObjectManager.LoadResourcesAsync();

        skirmishObjects = InitiateSkirmishObjects(transform, skirmishData, skirmishObjectManager);
        ReadyNextScene();
    }

    /// <summary>
    /// One request per unit entry rather than per count; InitiateSkirmishObjects spawns the repeats
    /// from the loaded kinds.
    /// </summary>
    public static void AddSkirmishObjectRequests(SkirmishData skirmishData, ReplaySkirmishObjectManager skirmishObjectManager)
    {
        skirmishObjectManager.AddRequestAircraft(skirmishData.aircraftKind);
        skirmishObjectManager.AddRequestShip(skirmishData.ship1Kind);
        skirmishObjectManager.AddRequestShip(skirmishData.ship2Kind);

        skirmishData.attackerUnits.ForEach(p => { skirmishObjectManager.AddRequestArmy(p.kind); });
        skirmishData.defenderUnits.ForEach(p => { skirmishObjectManager.AddRequestArmy(p.kind); });
    }

    /// <summary>
    /// Spawns at most two aircraft, both ships and one army object per unit count for each side,
    /// skipping any null result.
    /// </summary>
    public static SkirmishObject InitiateSkirmishObjects(Transform root, SkirmishData skirmishData, ReplaySkirmishObjectManager skirmishObjectManager)
    {
        Action<List<GameObject>, GameObject> collect = (targetList, spawned) =>
        {
            if (spawned == null)
                return;

            // With worldPositionStays false the spawned object keeps its local transform relative
            // to root.
            spawned.transform.SetParent(root, false);
            targetList.Add(spawned);
        };

        var objects = new SkirmishObject();
        var aircrafts = objects.GetList(SkirmishObject.Type.Aircraft);
        var ships = objects.GetList(SkirmishObject.Type.Ship);
        var attackerArmies = objects.GetList(SkirmishObject.Type.AttackerArmy);
        var defenderArmies = objects.GetList(SkirmishObject.Type.DefenderArmy);

        int aircraftEachCount = Mathf.Min(2, skirmishData.aircraftCount);
        for (int i = 0; i < aircraftEachCount; i++)
        {
            collect(aircrafts, skirmishObjectManager.GetAircraft(skirmishData.aircraftKind));
        }

        collect(ships, skirmishObjectManager.GetShip(skirmishData.ship1Kind));
        collect(ships, skirmishObjectManager.GetShip(skirmishData.ship2Kind));

        foreach (var attackerUnit in skirmishData.attackerUnits)
        {
            for (int i = 0; i < attackerUnit.count; i++)
            {
                collect(attackerArmies, skirmishObjectManager.GetArmy(attackerUnit.kind));
            }
        }

        foreach (var defenderUnit in skirmishData.defenderUnits)
        {
            for (int i = 0; i < defenderUnit.count; i++)
            {
                collect(defenderArmies, skirmishObjectManager.GetArmy(defenderUnit.kind));
            }
        }

        Debug.Log("Skirmish Ojbect loading ====================");
        Debug.LogFormat("Aircrafts {0}", aircrafts.Count);
        Debug.LogFormat("Attacker Units {0}", attackerArmies.Count);
        Debug.LogFormat("Defender Units {0}", defenderArmies.Count);
        Debug.LogFormat("Ships {0}", ships.Count);

        return objects;
    }

    /// <summary>
    /// Loads the intro with all registered resources, then releases its activation once the
    /// countdown reaches zero.
    /// </summary>
    IEnumerator LoadIntroAsync()
    {
        yield return StartCoroutine(LoadSceneAsync(introData, true));

        while (readyNextScene != 0)
            yield return null;

        ReplayManager.Instance.nextSceneRequest.allowSceneActivation = true;
    }

    /// <summary>
    /// Supplies the last of the three counts StartPrepare set, then waits for a SceneChangeComplete
    /// call.
    /// </summary>
    IEnumerator StartIntro()
    {
        ReadyNextScene();
        sceneChangeComplete = 1;
        while (sceneChangeComplete != 0)
        {
            yield return null;
        }
    }
}
