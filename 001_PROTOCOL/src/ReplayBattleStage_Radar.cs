using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Framework.CFSM;
using Framework.WellRandom;
using DEFINE;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using System;

public partial class ReplayBattleStage_Radar : CoState
{
    private const short LOW_3_TURN = 100;
    private const short MAX_3_TURN = 200;
    private const short DIE = 300;
    private const short WIN = 400;
    public const int MAX_TURRET_MODEL = 4;
    public const int MAX_RAM_UNIT_MODEL = 22;
    public static bool isRallyCombat;
    public static int waitSelectGroupCount;
    public BattleReplayDlg02 battleReplayDlg;
    public BattleReplayProgressDlg battleReplayProgressPopup;
    public int m_iMaxUnitCount;
    public GameObject defRampart;
    public GameObject defRampartHitPoint;
    public GameObject defCarrier;
    public bool lockChoiseGroup;
    public bool selectedGroup;
    public ReplayStatus Status;
    public GameDefine.ReplayStep CurStep;
    private bool isFinishedBattleAll;
    private bool isNextBattleStep;
    private bool useClickPopup;
    private bool firstStartCheck;
    private int oneUnitCount;
    private int AtkArmoredBattleUnitCount;
    private int AtkTankBattleUnitCount;
    private int AtkArtilleryBattleUnitCount;
    private int DefArmoredBattleUnitCount;
    private int DefTankBattleUnitCount;
    private int DefArtilleryBattleUnitCount;
    private long battleId;
    private GS_MAIL_BATTLE_REPORT flatReport;
    private bool forceReturn;
    private uint battleType;
    private BattleManager.Result.PerTurn lastTurn;
    /// <summary>
    /// Eleven entries, each no smaller than the one before it. Each entry's four numbers are stored
    /// in Rect's x, y, width and height slots as pairs of opposite sign, so any reader must take
    /// them back out by that same slot order rather than as a true position and size.
    /// </summary>
    private Rect[] areaScrollCamera = new Rect[11]
    {
        new Rect(-11f, 11f, -11f, 11f),
        new Rect(-12f, 12f, -12f, 12f),
        new Rect(-14f, 14f, -21f, 21f),
        new Rect(-16f, 16f, -29f, 29f),
        new Rect(-17f, 17f, -37f, 37f),
        new Rect(-22f, 22f, -43f, 43f),
        new Rect(-22f, 22f, -51f, 51f),
        new Rect(-25f, 25f, -58f, 58f),
        new Rect(-28f, 28f, -65f, 65f),
        new Rect(-31f, 31f, -71f, 71f),
        new Rect(-33f, 33f, -79f, 79f)
    };
    /// <summary>
    /// Attacker and defender rosters for the replay, kept next to the two combined BattleUser
    /// objects below; the air and sea phases in this class read aircraft and ships only from
    /// unionAttacker and unionDefender.
    /// </summary>
    public List<BattleUser> replayAttackers = new List<BattleUser>();
    public List<BattleUser> replayDefenders = new List<BattleUser>();
    public BattleUser unionAttacker = new BattleUser();
    public BattleUser unionDefender = new BattleUser();
    public List<GameObject> LampartUnits = new List<GameObject>();
    public List<N3DReplayViewDlg> ListN3DReplayViewDlgs = new List<N3DReplayViewDlg>();
    /// <summary>
    /// Scene objects keyed by the combat UID of the ship, aircraft or turret. AirFight removes an
    /// aircraft entry once CheckDieAircraft reports it destroyed, and SeaFireFightDirect looks
    /// ships up here to copy their dye pattern.
    /// </summary>
    public Dictionary<long, GameObject> dicShips = new Dictionary<long, GameObject>();
    public Dictionary<long, GameObject> dicAircrafts = new Dictionary<long, GameObject>();
    public Dictionary<long, GameObject> dicTurrets = new Dictionary<long, GameObject>();
    public Dictionary<int, List<GameObject>> dicAtkUnits = new Dictionary<int, List<GameObject>>();
    public Dictionary<int, List<GameObject>> dicDefUnits = new Dictionary<int, List<GameObject>>();
    public List<GameObject> atkUnitsList = new List<GameObject>();
    public List<GameObject> defUnitsList = new List<GameObject>();
    private GameObject[] defMissileObj = new GameObject[4];
    private List<BattleMissile> defBattleMissileList = new List<BattleMissile>();
    private List<BattleTurret> defBattleTurretList = new List<BattleTurret>();
    public rampartUnitInfo solderIndexRnd = new rampartUnitInfo();
    /// <summary>
    /// Starts at -1, which lies outside any list index, until a group is chosen.
    /// </summary>
    public int combatGroup = -1;
    /// <summary>
    /// Both generators start from seed 0 and are passed into BattleManager.BattleCompute1Phase. A
    /// fixed seed gives the same number sequence each time, so their state carries from one
    /// computed phase to the next.
    /// </summary>
    public Framework.WellRandom.Random WellRand = new Framework.WellRandom.Random(0);
    public Framework.WellRandom.Random WellRandTurn = new Framework.WellRandom.Random(0);
    public List<long> checkSumList = new List<long>();
    /// <summary>
    /// Five slots handed to the phase computation together with the generators; it receives the
    /// array object itself, so it can fill the slots in place.
    /// </summary>
    public long[] checkSum = new long[5];
    private Vector3 tempPos = Vector3.zero;
    private Vector3 tempPos2 = Vector3.zero;

    /// <summary>
    /// Builds the close-up intro for the air phase: it hides camera layer C0 and the turn gauge,
    /// waits 0.4 s, then puts pooled aircraft models on named plates and restarts the intro
    /// animation. AirFightPrepare later plays that animation, releases these same models and shows
    /// C0 again.
    /// </summary>
    private IEnumerator AirFightDirect()
    {
        GameCameraController.Instance.HideCamera(GameCameraController.CameraLayerType.C0);
        this.battleReplayDlg.HideTurnGauge();
        yield return CFSM.WaitForSec(0.4f);

        GameObject PhaseObjectDirect = NkUtil.GetChild(ReplayMapMono.Instance.gameObject, "S_Fire_Direct");
        if (null != PhaseObjectDirect)
        {
            // Up to four attacker plates, named with a two-digit suffix (1 becomes 01). Each plate
            // is hidden first, so plates beyond the number of aircraft stay hidden.
            for (int i = 1; i <= 4; ++i)
            {
                GameObject plate = NkUtil.GetChild(PhaseObjectDirect, "Plate_Attacker_S_Fire_Direct" + i.ToString("D2"));
                if (null == plate)
                    continue;

                plate.SetActive(false);
                if (i > this.unionAttacker.m_AircraftList.Count)
                    continue;

                CombatAircraft aircraft = this.unionAttacker.m_AircraftList[i - 1];

                // Maps the aircraft kind onto a run of 18 pooled model ids starting at the F18
                // entry. Kind 5 gives base + 4. Kind 0 is clamped to 1 and gives the base. Kind 25
                // is clamped to 18 and gives base + 17.
                int kind = (int)Recycler.KIND_OBJ._1801_BATTLE_AIRCRAFT_BALLA_F18 + Mathf.Clamp(aircraft.GetKind(), 1, 18) - 1;
                kind = Recycler.KindId.GetKindValue(Recycler.RecycleType.COMBAT, kind);
                GameObject InstAircraft = RecycleManager.Instance.AcquireInstance(kind);
                // SetParent appends the model as the plate's last child, which is why
                // AirFightPrepare releases the last child of each plate.
                InstAircraft.transform.SetParent(plate.transform);
                InstAircraft.transform.localPosition = Vector3.zero;
                InstAircraft.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
                InstAircraft.transform.localScale = new Vector3(3f, 3f, 3f);
                InstAircraft.SetActive(true);

                plate.SetActive(true);
            }

            // Same steps for up to ten defender plates.
            for (int i = 1; i <= 10; ++i)
            {
                GameObject plate = NkUtil.GetChild(PhaseObjectDirect, "Plate_Defender_S_Fire_Direct" + i.ToString("D2"));
                if (null == plate)
                    continue;

                plate.SetActive(false);
                if (i > this.unionDefender.m_AircraftList.Count)
                    continue;

                CombatAircraft aircraft = this.unionDefender.m_AircraftList[i - 1];

                int kind = (int)Recycler.KIND_OBJ._1801_BATTLE_AIRCRAFT_BALLA_F18 + Mathf.Clamp(aircraft.GetKind(), 1, 18) - 1;
                kind = Recycler.KindId.GetKindValue(Recycler.RecycleType.COMBAT, kind);
                GameObject InstAircraft = RecycleManager.Instance.AcquireInstance(kind);
                InstAircraft.transform.SetParent(plate.transform);
                InstAircraft.transform.localPosition = Vector3.zero;
                InstAircraft.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
                InstAircraft.transform.localScale = new Vector3(3f, 3f, 3f);
                InstAircraft.SetActive(true);

                plate.SetActive(true);
            }

            // Rebind resets the Animator to its default pose before the object is shown, so a
            // second run starts the intro animation from the beginning.
            PhaseObjectDirect.GetComponent<Animator>().Rebind();
            PhaseObjectDirect.SetActive(true);
        }
        yield return null;
    }

    private string emptyDummyName = string.Empty;

    private Vector3 pos_plate = new Vector3(0f, 0f, 0f);

    private Quaternion ros_plate = new Quaternion(0f, 0f, 0f, 0f);

    private Transform[] groupTrns = new Transform[ 2 ];

    private Vector3 baseCameraPos = Vector3.zero;

    private ReplayBattle.BATTLE_RESULT BattleResult = default(ReplayBattle.BATTLE_RESULT);

    private string[] m_AtkShipPath = new string[]
    {
        "Char/3D/Replay/Prefabs/Radar/R_Ship_Destroyer/R_Ship_Destroyer_Atk",
        "Char/3D/Replay/Prefabs/Radar/R_Ship_Cruiser/R_Ship_Cruiser_Atk",
        "Char/3D/Replay/Prefabs/Radar/R_Ship_Landing/R_Ship_Landing_Atk"
    };

    private string[] m_DefShipPath = new string[]
    {
        "Char/3D/Replay/Prefabs/Radar/R_Ship_Destroyer/R_Ship_Destroyer_Def",
        "Char/3D/Replay/Prefabs/Radar/R_Ship_Cruiser/R_Ship_Cruiser_Def",
        "Char/3D/Replay/Prefabs/Radar/R_Ship_Landing/R_Ship_Landing_Def"
    };

    private string m_AtkAircraftPath = "Char/3D/Replay/Prefabs/Radar/R_Aircraft/R_Aircraft_Atk";

    private string m_DefAircraftPath = "Char/3D/Replay/Prefabs/Radar/R_Aircraft/R_Aircraft_Def";

    private string[] m_AtkUnitPath = new string[]
    {
        "Char/3D/Replay/Prefabs/Radar/R_Army_Armored/R_ArmyArmored_Atk",
        "Char/3D/Replay/Prefabs/Radar/R_Army_Vehicle/R_ArmyVehicle_Atk",
        "Char/3D/Replay/Prefabs/Radar/R_Army_Tank/R_ArmyTank_Atk"
    };

    private string[] m_DefUnitPath = new string[]
    {
        "Char/3D/Replay/Prefabs/Radar/R_Army_Armored/R_ArmyArmored_Def",
        "Char/3D/Replay/Prefabs/Radar/R_Army_Vehicle/R_ArmyVehicle_Def",
        "Char/3D/Replay/Prefabs/Radar/R_Army_Tank/R_ArmyTank_Def"
    };

    private float m_fMaxUnitPerLineCount = 12f;

    /// <summary>
    /// Lays out both air groups on the S_Fire formation, plays the close-up animation, hands its
    /// pooled aircraft back, and sets firstStartCheck once about 7.7 s of fixed waits have passed.
    /// The method stops at once if S_Fire is not in the map.
    /// </summary>
    private IEnumerator AirFightPrepare()
    {
        Camera cameraN3d = GameCameraController.Instance.GetCamera();
        GameObject PhaseObjectSF = NkUtil.GetChild(ReplayMapMono.Instance.gameObject, "S_Fire");
        if (null == PhaseObjectSF)
            yield break;

        int iMaxLine = 2;

        // Each formation row is described by a centre plate (01) and two side plates (02, 03).
        // Only the centre's world position and the vectors from it to the side plates are kept.
        Transform posA1 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Attacker_S_Fire_A01").transform;
        Transform posA2 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Attacker_S_Fire_A02").transform;
        Transform posA3 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Attacker_S_Fire_A03").transform;

        Transform posB1 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Attacker_S_Fire_B01").transform;
        Transform posB2 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Attacker_S_Fire_B02").transform;
        Transform posB3 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Attacker_S_Fire_B03").transform;
        Vector3[] Center = new Vector3[iMaxLine];
        Vector3[] OffsetL = new Vector3[iMaxLine];
        Vector3[] OffsetR = new Vector3[iMaxLine];
        for (int i = 0; i < iMaxLine; ++i)
        {
            switch (i)
            {
                case 0:
                    Center[i] = posA1.position;
                    OffsetL[i] = posA2.position - posA1.position;
                    OffsetR[i] = posA3.position - posA1.position;
                    break;
                case 1:
                    Center[i] = posB1.position;
                    OffsetL[i] = posB2.position - posB1.position;
                    OffsetR[i] = posB3.position - posB1.position;
                    break;
            }
        }

        int iCurLine = 0;

        for (int line = 0; line < iMaxLine; ++line)
        {
            // Only row 0 has a case, so every aircraft of a side is placed by a single call. Row
            // B's data is computed but not passed on by any case.
            switch (line)
            {
                case 0:
                    if (this.unionAttacker.m_AircraftList.Count > 0)
                    {
                        this.SetCombatAircraftInit(iCurLine, cameraN3d, this.unionAttacker.m_AircraftList, Center, OffsetL, OffsetR, true);
                        iCurLine++;
                    }
                    break;
            }
        }

        // The same Center, OffsetL and OffsetR arrays are overwritten in place with the defender
        // plates, so the attacker call above must already have run.
        posA1 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Defender_S_Fire_A01").transform;
        posA2 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Defender_S_Fire_A02").transform;
        posA3 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Defender_S_Fire_A03").transform;

        posB1 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Defender_S_Fire_B01").transform;
        posB2 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Defender_S_Fire_B02").transform;
        posB3 = NkUtil.GetChild(PhaseObjectSF.transform, "Plate_Defender_S_Fire_B03").transform;

        for (int i = 0; i < iMaxLine; ++i)
        {
            switch (i)
            {
                case 0:
                    Center[i] = posA1.position;
                    OffsetL[i] = posA2.position - posA1.position;
                    OffsetR[i] = posA3.position - posA1.position;
                    break;
                case 1:
                    Center[i] = posB1.position;
                    OffsetL[i] = posB2.position - posB1.position;
                    OffsetR[i] = posB3.position - posB1.position;
                    break;
            }
        }

        iCurLine = 0;

        for (int line = 0; line < iMaxLine; ++line)
        {
            switch (line)
            {
                case 0:
                    if (this.unionDefender.m_AircraftList.Count > 0)
                    {
                        // Here the loop index is passed rather than iCurLine. Both are 0 in the
                        // only case that runs.
                        this.SetCombatAircraftInit(line, cameraN3d, this.unionDefender.m_AircraftList, Center, OffsetL, OffsetR, false);
                        iCurLine++;
                    }
                    break;
            }
        }

        if (null != PhaseObjectSF)
            PhaseObjectSF.SetActive(true);

        GameObject PhaseObjectDirect = NkUtil.GetChild(ReplayMapMono.Instance.gameObject, "S_Fire_Direct");

        // Done before the 1.7 s wait, so the formation is shown without those forms on top.
        UIFormManager.Instance.AllClose("BattleReplayDlg02", "MainWorkerDlg");

        yield return CFSM.WaitForSec(1.7f);

        AudioManager.Instance.PlayUI(ReplayMapMono.Instance.gameObject, "battle_start", AudioManager.ePlayType.FORCE);
        // The listener follows the game's audio setting, and the battle music is started only when
        // that setting left it on.
        GameCameraController.Instance.audioListener.enabled = GameFramework.Instance.audioState;
        if (GameCameraController.Instance.audioListener.enabled)
            AudioManager.Instance.PlayBGM("bgm_battle", 1.0f);

        if (null != PhaseObjectDirect)
        {
            // Play restarts the intro state that AirFightDirect prepared. The 2.5 s and 0.5 s
            // waits together hold it on screen for 3 s before it is hidden.
            PhaseObjectDirect.GetComponent<Animator>().Play("S_Fire_Direct");
            yield return CFSM.WaitForSec(2.5f);

            yield return CFSM.WaitForSec(0.5f); // 캐릭터들이 사라짐.

            PhaseObjectDirect.SetActive(false);

            // Releases each attacker model under the same pooled id that AirFightDirect acquired
            // it with. The id must be recomputed by the same clamp, or the instance would go back
            // to the wrong pool. Plates beyond the aircraft count are skipped because nothing was
            // added to them.
            for (int i = 1; i <= 4; ++i)
            {
                GameObject plate = NkUtil.GetChild(PhaseObjectDirect, "Plate_Attacker_S_Fire_Direct" + i.ToString("D2"));
                if (null == plate)
                    continue;

                if (i > this.unionAttacker.m_AircraftList.Count)
                    continue;

                CombatAircraft aircraft = this.unionAttacker.m_AircraftList[i - 1];

                int kind = (int)Recycler.KIND_OBJ._1801_BATTLE_AIRCRAFT_BALLA_F18 + Mathf.Clamp(aircraft.GetKind(), 1, 18) - 1;
                kind = Recycler.KindId.GetKindValue(Recycler.RecycleType.COMBAT, kind);
                if (plate.transform.childCount > 0)
                    RecycleManager.Instance.ReleaseInstance(kind, plate.transform.GetChild(plate.transform.childCount - 1).gameObject);
            }

            for (int i = 1; i <= 10; ++i)
            {
                GameObject plate = NkUtil.GetChild(PhaseObjectDirect, "Plate_Defender_S_Fire_Direct" + i.ToString("D2"));
                if (null == plate)
                    continue;

                if (i > this.unionDefender.m_AircraftList.Count)
                    continue;

                CombatAircraft aircraft = this.unionDefender.m_AircraftList[i - 1];

                int kind = (int)Recycler.KIND_OBJ._1801_BATTLE_AIRCRAFT_BALLA_F18 + Mathf.Clamp(aircraft.GetKind(), 1, 18) - 1;
                kind = Recycler.KindId.GetKindValue(Recycler.RecycleType.COMBAT, kind);
                if (plate.transform.childCount > 0)
                    RecycleManager.Instance.ReleaseInstance(kind, plate.transform.GetChild(plate.transform.childCount - 1).gameObject);
            }
            // Shown again only inside this branch. If S_Fire_Direct is missing, layer C0 stays
            // hidden from AirFightDirect.
            GameCameraController.Instance.ShowCamera(GameCameraController.CameraLayerType.C0);
        }

        AudioManager.Instance.PlayAMB("amb_F_sea", 1.0f);


        yield return CFSM.WaitForSec(1.0f);

        AudioManager.Instance.PlayUI(ReplayMapMono.Instance.gameObject, "battle_subtitle", AudioManager.ePlayType.FORCE);

        yield return CFSM.WaitForSec(2.0f);

        // Set only after all waits above have finished, so it means the prepare sequence ran to
        // its end.
        this.firstStartCheck = true;
    }

    /// <summary>
    /// Runs the whole air phase at once through BattleManager.BattleCompute1Phase, which also
    /// writes the finish, next-step and attacker-win flags by ref. It then replays the stored turns
    /// one by one. Each turn starts every aircraft animation, waits, removes destroyed aircraft,
    /// and waits again, and it checks Status between these steps for pause and rewind.
    /// </summary>
    private IEnumerator AirFight()
    {
        this.Status = ReplayStatus.Play;
        this.useClickPopup = true;

        GameObject PhaseObjectSFD = NkUtil.GetChild(ReplayMapMono.Instance.gameObject, "S_Fire_Direct");
        if (null != PhaseObjectSFD)
        {
            PhaseObjectSFD.SetActive(false);
        }

        Camera cameraN3d = GameCameraController.Instance.GetCamera();

        // Gives one frame to the hidden close-up before the battle is computed.
        yield return null;

		BattleManager.Result bmResult = new BattleManager.Result(1, false);
		BattleManager.BattleCompute1Phase(this.unionAttacker, this.unionDefender, 
            this.battleType, ref this.isFinishedBattleAll, ref this.isNextBattleStep, 
            ref this.BattleResult.isAttackerWin, this.WellRand, this.WellRandTurn, this.checkSum, bmResult );

        for ( int turn = 0; turn < bmResult.turns.Count; ++turn )
		{
			BattleManager.Result.PerTurn turnData = bmResult.GetTurnData( turn );

            float yieldtime = 0f;

            // Each call may raise yieldtime through the ref argument. The lambda captures the
            // local, so all aircraft of both sides add to one value for the turn.
            turnData.attacker.aircrafts.ForEach( delegate(BattleManager.Result.Aircraft aircraft) {
                this.UpdateAttackAircraftAnimation(aircraft, ref yieldtime);
			} );

            turnData.defender.aircrafts.ForEach( delegate(BattleManager.Result.Aircraft aircraft) {
                this.UpdateAttackAircraftAnimation(aircraft, ref yieldtime);
			} );

			// A rewind ends the coroutine before any wait or removal for this turn.
			if ( Status == ReplayStatus.Backward )
				yield break;

			if ( Status == ReplayStatus.Paused )
				yield return Pauseloop();

			// When any animation was reported, the wait is at least 2.5 s, divided by speedup. For
			// example, yieldtime 1.2 with speedup 2 waits 2.5 / 2 = 1.25 s. A turn that reports 0
			// does not wait at all. If Pauseloop returns with Status set to Play, this wait still
			// runs.
			if ( Status == ReplayStatus.Play )
				yield return CFSM.WaitForSec( ( yieldtime > 0f ? Mathf.Max( 2.5f, yieldtime ) : 0f ) / speedup );

			if ( Status == ReplayStatus.Backward )
				yield break;

			// Reset for the second wait of the turn: 0.5 s only while playing, so a turn that is
			// still paused does not add a delay after the removals.
			yieldtime = 0f;
			if ( Status == ReplayStatus.Play )
				yieldtime = 0.5f;

			foreach ( var data in turnData.attacker.aircrafts )
			{
				// Each destroyed aircraft is dropped from dicAircrafts so that later phases no
				// longer find it under its UID.
				if ( this.CheckDieAircraft( data, turn, cameraN3d ) )
				{
					this.dicAircrafts.Remove( data.aircraft.GetUID() );
				}
			}

			foreach ( var data in turnData.defender.aircrafts )
			{
				if ( this.CheckDieAircraft( data, turn, cameraN3d ) )
				{
					this.dicAircrafts.Remove( data.aircraft.GetUID() );
				}
			}

			if ( Status == ReplayStatus.Paused )
				yield return Pauseloop();

			if ( Status == ReplayStatus.Play )
				yield return CFSM.WaitForSec( yieldtime / speedup );

			yield return null;
		}

        // A closing 3 s delay through WaitTimePlaying after the last turn, before the phase
        // coroutine ends.
        yield return WaitTimePlaying(3f);

        yield return null;
    }

    /// <summary>
    /// After the air phase, unless the replay is rewinding, hides the replay dialog, brings the
    /// aircraft objects in line with the result, and opens the progress dialog for the AirFight
    /// step. The coroutine waits frame by frame until that dialog is closed, so the next step
    /// cannot start while the summary is up.
    /// </summary>
    private IEnumerator AirFightResult()
    {
        if (this.Status != ReplayStatus.Backward)
        {
            this.HideBattleReplayDlg();
            this.ResultUpdateAircraftGameObject();

            BattleReplayProgressDlg dlg = UIFormManager.Instance.GetUIForm<BattleReplayProgressDlg>("BattleReplayProgressDlg");
            if (null != dlg)
            {
                // Ally, enemy and the carrier-battle flag come from the current replay in
                // ReplayManager.
                dlg.SetUser(GameDefine.ReplayStep.AirFight, ReplayManager.Instance.replayBattle.Ally, ReplayManager.Instance.replayBattle.Enemy, ReplayManager.Instance.replayBattle.IsCarrierBattle());
                dlg.Open();
                while (dlg.gameObject.activeSelf)
                    yield return null;
            }
        }

        yield return null;
    }

    #region Sea Fire Fight
    /// <summary>
    /// Sea counterpart of AirFightDirect. It hides layer C0 and the turn gauge, waits 0.4 s, then
    /// fills up to five attacker plates and ten defender plates with ship models and shows
    /// S_Fire_Direct. Unlike the aircraft, the ships are loaded from Resources by kind and
    /// instantiated instead of taken from the pool. Here the Animator is not rebound before the
    /// object is activated.
    /// </summary>
    private IEnumerator SeaFireFightDirect()
    {
        GameCameraController.Instance.HideCamera(GameCameraController.CameraLayerType.C0);
        this.battleReplayDlg.HideTurnGauge();
        yield return CFSM.WaitForSec(0.4f);

        GameObject PhaseObjectDirect = NkUtil.GetChild(ReplayMapMono.Instance.gameObject, "S_Fire_Direct");
        if (null != PhaseObjectDirect)
        {
            for (int i = 1; i <= 5; ++i)
            {
                GameObject plate = NkUtil.GetChild(PhaseObjectDirect, "Plate_Attacker_S_Fire_Direct" + i.ToString("D2"));
                if (null == plate)
                    continue;

                plate.SetActive(false);

                if (i > this.unionAttacker.m_ListShips.Count)
                    continue;

                CombatShip ship = this.unionAttacker.m_ListShips[i - 1];
                int kind = ship.GetKind();
                // The model path depends only on the ship kind, so two ships of one kind load the
                // same prefab.
                GameObject prefab = Resources.Load<GameObject>(ShipInfoDataExtensions.GetShipModelPath(kind));
                GameObject InstShip = GameObject.Instantiate(prefab) as GameObject;
                InstShip.transform.SetParent(plate.transform);
                InstShip.transform.localPosition = Vector3.zero;
                InstShip.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
                InstShip.transform.localScale = Vector3.one;
                InstShip.SetActive(true);
                // The effect mount is found under T_Ship_Root/DM_FX_Move. The prefab is expected
                // to contain both.
                Transform rootB = InstShip.transform.Find("T_Ship_Root");

                // Only the first ShadowController found in the model's children is switched off.
                ShadowController sC = InstShip.GetComponentInChildren<ShadowController>();
                if (null != sC)
                    sC.gameObject.SetActive(false);

                GameObject dmB = rootB.Find("DM_FX_Move").gameObject;
                // The movement effect is attached to the DM_FX_Move node, and its local rotation
                // is then reset to zero.
                GameObject fxDM = FXManager.Instance.AcquireInstance((Recycler.KIND_OBJ)2127, dmB, true, 10f);
                fxDM.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);

                GameObject objShip;
                // If the same ship already exists in the scene under its UID, its dye pattern is
                // copied so that the close-up looks like the fleet model. A ship with no scene
                // object keeps the prefab's default look.
                if (dicShips.TryGetValue(ship.GetUID(), out objShip))
                {
                    ShipDyeController dye = InstShip.GetComponent<ShipDyeController>();
                    if (null != dye)
                    {
                        ShipDyeController dyeRef = objShip.GetComponent<ShipDyeController>();
                        if (null != dyeRef)
                        {
                            dye.SetShipPattern(ref dyeRef);
                        }
                    }
                }

                plate.SetActive(true);
            }

            // Defender side with the same steps, up to ten plates.
            for (int i = 1; i <= 10; ++i)
            {
                GameObject plate = NkUtil.GetChild(PhaseObjectDirect, "Plate_Defender_S_Fire_Direct" + i.ToString("D2"));
                if (null == plate)
                    continue;

                plate.SetActive(false);

                if (i > this.unionDefender.m_ListShips.Count)
                    continue;

                CombatShip ship = this.unionDefender.m_ListShips[i - 1];
                int kind = ship.GetKind();
                GameObject prefab = Resources.Load<GameObject>(ShipInfoDataExtensions.GetShipModelPath(kind));
                GameObject InstShip = GameObject.Instantiate(prefab) as GameObject;
                InstShip.transform.SetParent(plate.transform);
                InstShip.transform.localPosition = Vector3.zero;
                InstShip.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
                InstShip.transform.localScale = Vector3.one;
                InstShip.SetActive(true);
                Transform rootB = InstShip.transform.Find("T_Ship_Root");

                ShadowController sC = InstShip.GetComponentInChildren<ShadowController>();
                if (null != sC)
                    sC.gameObject.SetActive(false);

                GameObject dmB = rootB.Find("DM_FX_Move").gameObject;
                GameObject fxDM = FXManager.Instance.AcquireInstance((Recycler.KIND_OBJ)2127, dmB, true, 10f);
                fxDM.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);

                GameObject objShip;
                if (dicShips.TryGetValue(ship.GetUID(), out objShip))
                {
                    ShipDyeController dye = InstShip.GetComponent<ShipDyeController>();
                    if (null != dye)
                    {
                        ShipDyeController dyeRef = objShip.GetComponent<ShipDyeController>();
                        if (null != dyeRef)
                        {
                            dye.SetShipPattern(ref dyeRef);
                        }
                    }
                }

                plate.SetActive(true);
            }

            // The parent is activated only after every plate has been filled, and no wait follows
            // here.
            PhaseObjectDirect.SetActive(true);
        }
    }
    #endregion

}
