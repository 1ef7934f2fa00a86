using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The state of the phase 2 replay that its parts share: the result it plays, the player's side,
/// the scene data and head-up dialog it drives, the rally fleets, and its timings.
/// </summary>
public partial class ReplayManager_2Phase : MonoBehaviour
{
    /// <summary>Timings of the anti-aircraft fire, in seconds.</summary>
    public static class Consts
    {
        /// <summary>The ships' anti-aircraft guns start within this time of each other.</summary>
        public const float antiaircraftGunStartTimeRandomRange = 1.0f;
        /// <summary>How long one burst of anti-aircraft fire shows.</summary>
        public const float antiaircraftGunDuration = 1.5f;
        /// <summary>When the ally air raid starts after the bombing begins.</summary>
        public const float allyAircraftDelayTime = 0.0f;
        /// <summary>When the enemy air raid starts, a second after the ally's so they don't overlap.</summary>
        public const float enemyAircraftDelayTime = 1.0f;
    }

    /// <summary>One rally participant's fleet: its ships' results, and the ship that stands for it on screen.</summary>
    public class ReplayRallyShipData
    {
        public List<BattleManager.Result.Ship> m_ResultShipsDataList = new List<BattleManager.Result.Ship>();
        public ReplayScenePhase2Ship m_CurDataReplayShip;
        /// <summary>The shown ships of the participant's fleet.</summary>
        public List<ReplayScenePhase2Ship> m_CurDataReplayShipList = new List<ReplayScenePhase2Ship>();
    }

    /// <summary>Missile objects pooled per ship: a ship fires at most this many at once.</summary>
    public static int m_siMissileMultiple = 2;
    public static float m_fGapTimeCameraZoomIn = 1.0f;
    public static float m_fGapTimeShipMissile = 1.5f;
    public static float m_fGapTimeShipTorpedo = 1.5f;
    /// <summary>Missiles fired and hit in the phase so far (the log counts them).</summary>
    public static int m_iShootMissileCount;

    public BattleManager.Result BattleResult { get; set; }
    public bool IsPlayerAttacker { get; set; }
    public long m_lAllyUID;

    public ReplayScenePhase2Data m_CurReplayScenePhase2Data;
    public TransSnapshot transSnapshot;
    public BattleReplayDlg02 replayHeadUpDlg;
    public EReplayPhase2Type m_NextReplayPhase2Type = EReplayPhase2Type.eTypeFightShip;

    /// <summary>The phase 2 scenes, set on the prefab: [0] the bombing, [1] the ship fight.</summary>
    public string[] m_P2SceneName = new string[2];

    public BattleUser m_PhaseStartAlly;
    public BattleUser m_PhaseStartEnemy;

    public List<ReplayRallyShipData> m_RallyAllyShipsData = new List<ReplayRallyShipData>();
    public List<ReplayRallyShipData> m_RallyEnemyShipsData = new List<ReplayRallyShipData>();
    public List<List<BattleManager.Result.Ship>> m_RallyAllyShipsDummy = new List<List<BattleManager.Result.Ship>>();
    public List<List<BattleManager.Result.Ship>> m_RallyEnemyShipsDummy = new List<List<BattleManager.Result.Ship>>();

    public float m_fGapTimeNextTurn = 1.0f;
    public float m_EndMainCameraFOV = 40f;

    public int m_iHitMissileCount;
    public int readyNextScene;

    public bool m_bPhase2End;
    public bool m_bShipDieCameraZoomAniStart;
    public bool m_IsEnableTouch;
    bool m_IsPrepareSceneLoadStart;
    bool m_IsPrepareSceneLoadEnd;
}
