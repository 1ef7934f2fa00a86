/*
 * Plays the first replay phase as a chain of cutscenes. It grades the battle into a result class,
 * counts destroyed aircraft per kind, and builds a shuffled list of four cutscenes with their
 * paths, aircraft kinds and damage. It then loads the case prefabs, the outro and the intro scene.
 * StartReplay must run after Prepare and after BattleResult, IsPlayerAttacker and the strike flag
 * are set. It steps through the scenes using two counters, readyNextScene and sceneChangeComplete,
 * which other code clears through ReadyNextScene and SceneChangeComplete.
 */
using DEFINE;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ReplayManager_1Phase : MonoBehaviour
{
    /// <summary>
    /// One planned cutscene: the prefab path, the scene kind, the ally and enemy aircraft kinds
    /// shown, and the damage computed from those two kinds.
    /// </summary>
    public class CutsceneData {
        public string path;
        public SceneKind sceneKind;
        public int playerKind;
        public int enemyKind;
        public int damage;
    }

    public enum SceneKind {
        Avoid,      // "희비교차" 적 항공기 대파에 따른 회피 모션(아군 항모 피격없이) 
        Baste,      // "일시적 우위" 적 항공기 대파에 따른 기총 체후방 갈김
        Crushed,    // "전면 붕괴" 아군 항공기 대파에 따른 기총 갈림
    }

    BattleReplayDlg02 replayHeadUpDlg;
    BattleUser ally;
    BattleUser enemy;

    /// <summary>
    /// The declaration order matters: LoadOutro casts the value to an index into outroPaths, so
    /// Admirable..Excuted pick P1_outro_01..05.
    /// </summary>
    enum ResultClass {
        Admirable,  // "경이로운 전과" 완전승리
        Brilliant,
        Contend,
        Defeated,   // "궤멸에 가까운 손해" 궤멸에 가까운 패배
        Excuted,    // "궤멸적인 패배" 궤멸적인 패배
    }

    ResultClass resultClass;
    

    /// <summary>
    /// Per aircraft kind, the number of aircraft on that side whose current durability is zero or
    /// less; kinds with no losses are kept with 0.
    /// </summary>
    Dictionary<int, int> allyAircraftKinds = new Dictionary<int, int>();
    /// <summary>
    /// Per aircraft kind, how many times MakeSceneData has already assigned that kind to a
    /// cutscene, so assignments spread evenly over kinds.
    /// </summary>
    Dictionary<int, int> tempAllyAircraftKinds = new Dictionary<int, int>();
    Dictionary<int, int> enemyAircraftKinds = new Dictionary<int, int>();
    Dictionary<int, int> tempEnemyAircraftKinds = new Dictionary<int, int>();
    List<CutsceneData> cutscenes = new List<CutsceneData>();
    /// <summary>
    /// The number of cutscenes actually played and instantiated; the outro comes after them.
    /// </summary>
    int activeCutsceneCount = 0;

    public bool IsPlayerAttacker { get; set; }
    public BattleManager.Result BattleResult { get; set; }
    public bool IsStrike { get { return ReplayManager.IsStrike; } }

    public bool isPhaseSkip = false;

    /// <summary>
    /// Each result class maps to exactly four scene kinds, matching the four paths per kind in
    /// MakeSceneData and the four aircraft slot pairs in LoadWholeAsync.
    /// </summary>
    readonly Dictionary<ResultClass, SceneKind[]> sceneKinds = new Dictionary<ResultClass, SceneKind[]>
    {
        { ResultClass.Admirable, new []{ SceneKind.Baste, SceneKind.Baste, SceneKind.Baste, SceneKind.Baste } },
        { ResultClass.Brilliant, new []{ SceneKind.Avoid, SceneKind.Baste, SceneKind.Baste, SceneKind.Crushed } },
        { ResultClass.Contend,   new []{ SceneKind.Avoid, SceneKind.Avoid, SceneKind.Baste, SceneKind.Crushed } },
        { ResultClass.Defeated,  new []{ SceneKind.Avoid, SceneKind.Baste, SceneKind.Crushed, SceneKind.Crushed } },
        { ResultClass.Excuted,   new []{ SceneKind.Crushed, SceneKind.Crushed, SceneKind.Crushed, SceneKind.Crushed } },
    };

    static string[] outroPaths = {
        "P1_outro_01",
        "P1_outro_02",
        "P1_outro_03",
        "P1_outro_04",
        "P1_outro_05",
    };
    
    int readyNextScene = 0;
    /// <summary>
    /// Handshake counter: StartReplay sets it to 1 and waits for this call; the &gt; 0 check keeps
    /// repeated calls from driving it negative and skipping a later wait.
    /// </summary>
    public void ReadyNextScene() { if (readyNextScene > 0) readyNextScene--; }

    /// <summary>
    /// Second handshake counter: it is set to 1 before a scene switch and is cleared by
    /// SceneChangeComplete or by SkipPhase's activation path.
    /// </summary>
    public int sceneChangeComplete = 0;

    int currentTurn = 0;
    public int Turn { get { return currentTurn; } }

    public CutsceneData currentScene;

    void Update()
    {
        // F12 saves a screenshot named with the current local time to the second, so captures
        // taken in different seconds do not overwrite each other.
        if (Input.GetKeyUp(KeyCode.F12)) {
            var currentDate = System.DateTime.Now.ToString("yyyy_MM_dd_HHmmss");
            Debug.Log("ScreenShot Complete!!");
            ScreenCapture.CaptureScreenshot("Screenshot_" + currentDate + ".png");
        }        
    }

    public void SceneChangeComplete()   { if (sceneChangeComplete > 0) sceneChangeComplete--; }

    internal void Prepare(BattleUser ally, BattleUser enemy)
    {
        this.ally = ally;
        this.enemy = enemy;

        // Both sides are grouped with the smaller squadron count, so ally and enemy end up with
        // the same number of groups.
        int count = Math.Min(ally.m_ListSquadron.Count, enemy.m_ListSquadron.Count);
        ally.MakeSquadronGroup(count, 3);
        enemy.MakeSquadronGroup(count, 3);

        // If the dialog fails to open, replayHeadUpDlg stays null and every head-up method below
        // returns without doing anything.
        BattleReplayDlg02 dlg = UIFormManager.Instance.OpenUIForm<BattleReplayDlg02>("BattleReplayDlg02", "UI Root", true);
        if(dlg != null)
        {
            dlg.InitTopInfo(ally, enemy, false);
            dlg.InitSideInfo(GameDefine.ReplayStep.BATTLEINFO, ally, enemy);
            dlg.SetActiveChangeSpeed(false);
            replayHeadUpDlg = dlg;
        }
    }

    internal void EffectAction()
    {
        if (replayHeadUpDlg != null)
        {
            // Shows the turn data for the current turn before advancing, so the first call shows
            // turn 0.
            BattleManager.Result.PerTurn perturn = BattleResult.GetTurnData(currentTurn);
            if (perturn != null)
                replayHeadUpDlg.SetSideInfo(perturn, false, true);
        }

        currentTurn++;
    }

    public void ShowHeadUpDlg()
    {
        if (replayHeadUpDlg == null)
            return;

        replayHeadUpDlg.Show();
    }

    public void SkipPhase()
    {
        isPhaseSkip = true;

        // A scene being held at 90% is released for activation. sceneChangeComplete is set so the
        // loop waits for that scene to report its change.
        if (ReplayManager.Instance.nextSceneRequest != null)
        {
            ReplayManager.Instance.nextSceneRequest.allowSceneActivation = true;
            sceneChangeComplete = 1;
        }
        // The request is cleared even when none was pending, and isPhaseSkip stops LoadSceneAsync
        // from starting new loads.
        ReplayManager.Instance.nextSceneRequest = null;
        HideHeadUpDlg();
    }

    public void HideHeadUpDlg()
    {
        if (replayHeadUpDlg == null)
            return;

        replayHeadUpDlg.Hide();
    }

    void HideTurn()
    {
        if (replayHeadUpDlg == null)
            return;

        replayHeadUpDlg.HideTurnGauge();
    }

    void SetTurn(int sceneIndex)
    {
        int turnMax = 4;
        // Only scene indexes 1 to 4 show the gauge. Index 0 and anything above four leave it
        // unchanged.
        if (sceneIndex < 1 || sceneIndex > turnMax)
            return;

        if (replayHeadUpDlg == null)
            return;

        replayHeadUpDlg.ShowTurnGage(false, false);
        replayHeadUpDlg.SetTurnGage(sceneIndex, turnMax);
    }

    void SetSideInfo(BattleManager.Result.PerTurn perturn)
    {
        BattleReplayDlg02 dlg = replayHeadUpDlg;
        if (dlg == null)
            return;

        dlg.SetSideInfo(perturn, false, true);
    }

    ResultClass GetResultClass()
    {
        if (IsStrike)
        {
            // The player wins when exactly one of the two conditions holds: for example, the
            // player is the attacker and Phase1Win is not ATTACKER_DEF gives true and Admirable.
            bool playerWin = IsPlayerAttacker ^ (BattleResult.Phase1Win == BattleManager.ePhaseWin.ATTACKER_DEF);
            return playerWin ? ResultClass.Admirable : ResultClass.Defeated;
        }

        int allyOri = 0, allyCur = 0;
        ally.m_ReportSquadron.ForEach(p =>
        {
            allyOri += p.GetOriDurability();
            allyCur += p.GetCurDurability();
        });
        // With no original durability the ratio is 0, so an empty ally side is graded Excuted.
        var allyRatio = allyOri > 0 ? (float)allyCur / allyOri : 0f;        // 남아 있는 아군 비율
        if (allyRatio == 0) return ResultClass.Excuted;

        int enemyOri = 0, enemyCur = 0;
        enemy.m_ReportSquadron.ForEach(p =>
        {
            enemyOri += p.GetOriDurability();
            enemyCur += p.GetCurDurability();
        });
        var enemyRatio = enemyOri > 0 ? (float)enemyCur / enemyOri : 0f;        // 남아 있는 적군 비율
        // A near-intact ally side (over 90% durability left) that wiped out the enemy is the only
        // path to Admirable outside strikes.
        if (allyRatio > 0.9 && enemyRatio == 0) return ResultClass.Admirable;

        var allyLost = allyOri - allyCur;
        var enemyLost = enemyOri - enemyCur;
        // Ratio of enemy durability lost to ally durability lost. With no ally loss it is 10,
        // which always grades Brilliant. Example: enemy lost 120 and ally lost 100 gives 1.2,
        // Brilliant; 100 against 100 gives 1.0, Contend; 80 against 100 gives 0.8, Defeated.
        var lostRatio = allyLost > 0 ? (float)enemyLost / allyLost : 10f;       // 잃어 버린 항공기 비율
        if (lostRatio > 1.11f) return ResultClass.Brilliant;
        if (lostRatio > 0.90f) return ResultClass.Contend;
        return ResultClass.Defeated;
    }

    internal void MakeSceneData()
    {
        // All random calls up to EndRandom (shuffle, path picks) run between these two
        // ReplayManager calls.
        ReplayManager.BeginRandom();

        Dictionary<SceneKind, List<string>> paths = new Dictionary<SceneKind, List<string>>
        {
            { SceneKind.Avoid,   new List<string> { "P1_case2_01", "P1_case2_02", "P1_case4_01", "P1_case4_02", } },
            { SceneKind.Baste,   new List<string> { "P1_case1_01", "P1_case1_02", "P1_case1_03", "P1_case1_04", } },
            { SceneKind.Crushed, new List<string> { "P1_case3_01", "P1_case3_02", "P1_case3_03", "P1_case3_04", } },
        };

        // Copies the template so the rewrites below do not change the shared table.
        var kinds = sceneKinds[resultClass].ToList();

        if (!IsStrike)
        {
            int allyDeadCount = allyAircraftKinds.Values.Sum();
            int enemyDeadCount = enemyAircraftKinds.Values.Sum();

            // Baste : t2_baste > deadEnemyTurn ? t2_avoid : t2_baste
            int basteCount = 0;
            // The k-th Baste becomes Avoid when fewer than k enemy aircraft were destroyed, so
            // Baste scenes never outnumber enemy losses. Example: Brilliant with one enemy and no
            // ally loss turns Avoid, Baste, Baste, Crushed into Avoid, Baste, Avoid, Avoid.
            kinds = kinds.Select(p =>
            {
                if (p == SceneKind.Baste)
                {
                    ++basteCount;
                    if (enemyDeadCount < basteCount)
                        return SceneKind.Avoid;
                }
                return p;
            }).ToList();

            // Crushed : t2_crushed > deadAllyTurn ? t2_avoid : t2_crushed
            int crushedCoount = 0;
            // Same cap for Crushed against ally losses; every Baste and Crushed left here has a
            // matching destroyed aircraft for makeDeadKind.
            kinds = kinds.Select(p =>
            {
                if (p == SceneKind.Crushed)
                {
                    ++crushedCoount;
                    if (allyDeadCount < crushedCoount)
                        return SceneKind.Avoid;
                }
                return p;
            }).ToList();
        }

        kinds.Shuffle();
        cutscenes.Clear();

        foreach (var kind in kinds)
        {
            var cd = new CutsceneData();
            cd.sceneKind = kind;
            // Each kind has four paths and at most four scenes of one kind exist, so the pool
            // holds enough entries for the draws.
            cd.path = paths[kind].PopRandom();

            cutscenes.Add(cd);
        }

        // Plays one cutscene per recorded turn, capped at the four prepared ones; strikes always
        // play all four.
        activeCutsceneCount = BattleResult.turns.Count;

        if (activeCutsceneCount > cutscenes.Count)
            activeCutsceneCount = cutscenes.Count;

        if (IsStrike)
            activeCutsceneCount = cutscenes.Count;

        // Picks the kind used least so far, breaking ties by the last such key in enumeration
        // order, and counts the use. Example: counts {A:1, B:0, C:0} gives C.
        Func<Dictionary<int, int>, int> makeKind = p =>
        {
            var min = p.Values.Min();
            var kind = p.Last(q => q.Value == min).Key;
            p[kind]++;
            return kind;
        };

        // Like makeKind but only among kinds still used fewer times than they lost aircraft, so
        // each destroyed aircraft is shown at most once. The caps applied earlier leave at least
        // one such kind for each call.
        Func<Dictionary<int, int>, Dictionary<int, int>, int> makeDeadKind = (p, deads) =>
        {
            var datas = p.Where(q => q.Value < deads[q.Key]);
            var min = datas.Min(q => q.Value);
            var kind = datas.Last(q => q.Value == min).Key;
            p[kind]++;
            return kind;
        };

        // Destroyed-kind assignments run before the general loop below, so plain makeKind calls on
        // the same counters cannot use up those capped slots first.
        foreach (var it in cutscenes.Where(p => p.sceneKind == SceneKind.Baste))
        {
            if (IsStrike)
                it.enemyKind = makeKind(tempEnemyAircraftKinds);
            else
                it.enemyKind = makeDeadKind(tempEnemyAircraftKinds, enemyAircraftKinds);
        }

        foreach (var it in cutscenes.Where(p => p.sceneKind == SceneKind.Crushed))
        {
            if (IsStrike)
                it.playerKind = makeKind(tempAllyAircraftKinds);
            else
                it.playerKind = makeDeadKind(tempAllyAircraftKinds, allyAircraftKinds);
        }

        // Fills in whichever side each kind has not set yet; damage needs both kinds, so SetDamage
        // comes last.
        foreach (var it in cutscenes)
        {
            switch(it.sceneKind)
            {
                case SceneKind.Avoid:
                    it.playerKind = makeKind(tempAllyAircraftKinds);
                    it.enemyKind = makeKind(tempEnemyAircraftKinds);
                    break;
                case SceneKind.Baste:
                    it.playerKind = makeKind(tempAllyAircraftKinds);
                    break;
                case SceneKind.Crushed:
                    it.enemyKind = makeKind(tempEnemyAircraftKinds);
                    break;
            }

            SetDamage(it);
        }

        ReplayManager.EndRandom();
    }

    void SetDamage(CutsceneData scene)
    {
        // Matches a squadron by the kind of its first aircraft; First throws if no squadron's
        // first aircraft has that kind.
        var allyAircraft = ally.m_ReportSquadron.First(p => p.m_ReportAircrafts[0].GetKind() == scene.playerKind).m_ReportAircrafts[0];
        var enemyAircraft = enemy.m_ReportSquadron.First(p => p.m_ReportAircrafts[0].GetKind() == scene.enemyKind).m_ReportAircrafts[0];

        // Damage is always from the battle's attacker to its defender, whichever of them the
        // cutscene shows as ally.
        var attacker = IsPlayerAttacker ? allyAircraft : enemyAircraft;
        var defender = IsPlayerAttacker ? enemyAircraft : allyAircraft;

        double gunKindPowerBonus = attacker.GetPowerRate();
        double fGunPowerToAircraft = attacker.GetCurGunPowerToAircraft() * gunKindPowerBonus;
        // Gun power against aircraft is scaled by the power rate and then reduced against the
        // defender's current armor by BattleManager.
        int fDamage = BattleManager.ComputeAircraftDamage(fGunPowerToAircraft, defender.GetCurArmor());

        scene.damage = fDamage;
    }

    internal void MakeAircraftData()
    {
        allyAircraftKinds.Clear();
        ally.m_ReportSquadron.ForEach(p =>
        {
            p.m_ReportAircrafts.ForEach(aircraft =>
            {
                int kind = aircraft.GetKind();
                if (!allyAircraftKinds.ContainsKey(kind))
                    allyAircraftKinds[kind] = 0;

                int count = allyAircraftKinds[kind];
                // Only destroyed aircraft add to the count, but the key is created first so
                // surviving kinds can still be picked by makeKind.
                if (aircraft.GetCurDurability() <= 0)
                    allyAircraftKinds[kind] = count + 1;
            });
        });

        tempAllyAircraftKinds.Clear();
        // Usage counters start at zero for exactly the kinds seen on that side.
        allyAircraftKinds.Keys.ToList().ForEach(p => tempAllyAircraftKinds[p] = 0);

        enemyAircraftKinds.Clear();
        enemy.m_ReportSquadron.ForEach(p =>
        {
            p.m_ReportAircrafts.ForEach(aircraft =>
            {
                int kind = aircraft.GetKind();
                if (!enemyAircraftKinds.ContainsKey(kind))
                    enemyAircraftKinds[kind] = 0;

                int count = enemyAircraftKinds[kind];
                if (aircraft.GetCurDurability() <= 0)
                    enemyAircraftKinds[kind] = count + 1;
            });
        });

        tempEnemyAircraftKinds.Clear();
        enemyAircraftKinds.Keys.ToList().ForEach(p => tempEnemyAircraftKinds[p] = 0);
    }

    internal IEnumerator StartReplay()
    {
        // Order matters: MakeSceneData reads resultClass and the destroyed-aircraft counts built
        // by the two calls before it.
        resultClass = GetResultClass();
        MakeAircraftData();
        MakeSceneData();

        yield return StartCoroutine(LoadWholeAsync());

        // The head-up dialog appears three seconds after loading ends rather than at once.
        MonoBehaviourInvoke.Invoke(this, ShowHeadUpDlg, 3f);
        ReplayManager.IsStartReplay = true;
        // The loop runs one step past the last cutscene, and that step shows the outro stored at
        // cases[activeCutsceneCount].
        for(int i = 0; i <= activeCutsceneCount; ++i)
        {
            SetTurn(i);
            
            // Waits for ReadyNextScene before switching, then waits again for SceneChangeComplete
            // after switching.
            readyNextScene = 1;
            ReplayManager.Instance.nextSceneRequest = null;
            
            while (readyNextScene != 0)
                yield return null;

            sceneChangeComplete = 1;
            // currentScene is null while the outro plays.
            currentScene = i < activeCutsceneCount ? cutscenes[i] : null;
            // Step 0 hides the intro; later steps hide the previous case so only one is active at
            // a time.
            if (i == 0)
                Intro.SetActive(false);
            else
                cases[i - 1].SetActive(false);
            cases[i].SetActive(true);
            
            while (sceneChangeComplete != 0)
                yield return null;
        }
        ReplayManager.IsStartReplay = false;
        HideHeadUpDlg();
        // One last ReadyNextScene handshake after the outro before the coroutine ends.
        readyNextScene = 1;
        while (readyNextScene != 0)
            yield return null;

        yield return null;
    }

    IEnumerator LoadSceneAsync(CutsceneData data)
    {
        ReplayManager.Instance.objectManager.AddAircraftObject(1, data.playerKind);
        ReplayManager.Instance.objectManager.AddAircraftObject(2, data.enemyKind);
        yield return StartCoroutine(ReplayManager.Instance.objectManager.LoadResourcesAsync());
        // When the phase is skipped, only the aircraft resources are loaded and no scene load
        // starts.
        if(!isPhaseSkip)
        {
            var async = SceneManager.LoadSceneAsync(data.path, LoadSceneMode.Additive);
            ReplayManager.Instance.nextSceneRequest = async;

            // goto yield line and stop update, coroutine, etc while 90%
            async.allowSceneActivation = false;
            while (async.progress < 0.9f)
                yield return null;
            
            ReadyNextScene( );
        }
    }

    List<GameObject> cases = new List<GameObject>();
    public GameObject Intro { get; set; }

    IEnumerator LoadWholeAsync() {
        BattleReplayGameTip.SetActive(true);
        yield return null;

        // Registers the aircraft for all four planned cutscenes, ally in slots 1 to 4 and enemy in
        // slots 5 to 8, even if fewer are played.
        for (int i = 0; i < 4; ++i) {
            ReplayManager.Instance.objectManager.AddAircraftObject(i + 1, cutscenes[i].playerKind);
            ReplayManager.Instance.objectManager.AddAircraftObject(i + 5, cutscenes[i].enemyKind);
        }

        yield return StartCoroutine(ReplayManager.Instance.objectManager.LoadResourcesAsync());

        // Cases are added first, at indexes 0 to activeCutsceneCount - 1, with the outro after
        // them, so StartReplay can index them by step.
        for (int i = 0; i < activeCutsceneCount; ++i)
            LoadCases(i);
        LoadOutro();

        var async = SceneManager.LoadSceneAsync("P1_Intro");
        // The counter is set right after the load starts, so a SceneChangeComplete call from the
        // intro clears it before the wait below ends.
        sceneChangeComplete = 1;
        yield return async;
        BattleReplayGameTip.SetActive(false);

        yield return ReplayManager.Instance.PlayStartAnimation();
        while (sceneChangeComplete != 0)
            yield return null;

        // The case and outro objects are gathered under one new "Cases" object only after the
        // intro has finished switching in.
        var parent = new GameObject("Cases");
        cases.ForEach(p => p.transform.SetParent(parent.transform));
    }
    
    void LoadCases(int index) {
        var cs = cutscenes[index];
        var path = string.Format("Assets/Bundles/Background/Replay/P1/Phase1/{0}.prefab", cs.path);
        GameObject caseObject = Instantiate(Assets.Bundles.Load<GameObject>(path));
        caseObject.transform.SetParent(ReplayManager.Instance.transform);
        cases.Add(caseObject);
    }

    void LoadOutro() {
        // The outro prefab is chosen by result class through outroPaths.
        var path = string.Format("Assets/Bundles/Background/Replay/P1/Phase1/{0}.prefab", outroPaths[(int)resultClass]);
        GameObject outroObject = Instantiate(Assets.Bundles.Load<GameObject>(path));
        outroObject.transform.SetParent(ReplayManager.Instance.transform);
        cases.Add(outroObject);
    }
}
