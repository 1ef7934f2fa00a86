/*
 * Places attacker models into the slots of a phase-3 intro cutscene. Awake takes the cutscene data
 * and object manager from the running ReplayManager. When run standalone, it instead builds a new
 * manager from the inspector data and starts replay BGM. It then walks the attackers in order,
 * filling the ship, aircraft and missile slots, and registers the camera and sun point. carrier1
 * is filled only by CollectObjects, which looks up every slot by plate name. Start raises
 * SceneChangeComplete, and OnCutSceneEnd raises ReadyNextScene and then hides the cutscene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ReplayIntroPhase3Data : ButtonMonoBehaviour {
    public Transform ship1;
    public Transform ship2;
    public Transform ship3;
    public Transform aircraft1;
    public Transform aircraft2;
    public Transform missile1;
    public Transform missile2;
    public Transform missile3;
    public Transform carrier1;
    public Transform sunPoint;
    public Camera sceneCam;
    /// <summary>
    /// Filled from the inspector for standalone runs; in managed mode Awake replaces it with the
    /// phase-3 manager's current cutscene data.
    /// </summary>
    public ReplayManager_3Phase.CutsceneData data;

    private ReplayObjectManager objectManager;
    /// <summary>
    /// Holds the name of the CollectObjects method, which is returned through Buttons.
    /// </summary>
    private List<string> buttons = new List<string> { "CollectObjects" };
    public override List<string> Buttons { get { return buttons; } }

    [Range(0f, 1f)]
    public float testBGMVolume = 0.5f;

    private void Awake () {
        if (ReplayManager.Instance != null) {
            data = ReplayManager.Instance.replayManager_3Phase.CurrentCutsceneData;
            objectManager = ReplayManager.Instance.objectManager;
            // Records this GameObject on the shared cutscene data object.
            data.sceneObject = gameObject;
        } else {
            objectManager = new ReplayObjectManager();
            // Standalone mode registers every attacker in a fresh object manager, then calls
            // LoadResources once after all registrations are done.
            foreach (ReplayManager_3Phase.CombatObjectData combatObject in data.attackerCombatObjects) {
                ReplayManager_3Phase.AddObjectManagerData(objectManager, combatObject);
            }
            objectManager.LoadResources();

            AudioManager audioManager = AudioManager.Instance;
            if (!audioManager.IsPlayingBGM()) {
                audioManager.PlayBGM("bgm_replay", testBGMVolume);
            }
        }

        // Skips a null slot entirely. Otherwise it parents the fetched object with its local pose
        // kept, and it activates the slot even when no object came back.
        Action<Transform, ReplayManager_3Phase.CombatObjectData> setTarget = (Transform t, ReplayManager_3Phase.CombatObjectData combatData) => {
            if (t == null) {
                return;
            }

            GameObject targetObject = objectManager.GetObject(combatData.index);
            if (targetObject != null) {
                targetObject.transform.SetParent(t, false);
                targetObject.SetActive(true);
            }
            t.gameObject.SetActive(true);
        };

        Transform[] ships = { ship1, ship2, ship3 };
        Transform[] aircrafts = { aircraft1, aircraft2 };
        Transform[] missiles = { missile1, missile2, missile3 };
        int shipCount = 0;
        int aircraftCount = 0;
        int missileCount = 0;
        // Each counter advances even past its slot count, so extra objects of a type are dropped:
        // with four ships, ship1 to ship3 are filled and the fourth is ignored. Army and Turret
        // entries are not placed at all.
        foreach (ReplayManager_3Phase.CombatObjectData combatObject in data.attackerCombatObjects) {
            switch (combatObject.objectType) {
            case ReplayManager_3Phase.CombatObject.Ship:
                if (shipCount < ships.Length) {
                    setTarget(ships[shipCount], combatObject);
                }
                shipCount++;
                break;
            case ReplayManager_3Phase.CombatObject.Aircraft:
                if (aircraftCount < aircrafts.Length) {
                    setTarget(aircrafts[aircraftCount], combatObject);
                }
                aircraftCount++;
                break;
            case ReplayManager_3Phase.CombatObject.Army:
                break;
            case ReplayManager_3Phase.CombatObject.Turret:
                break;
            case ReplayManager_3Phase.CombatObject.Missile:
                if (missileCount < missiles.Length) {
                    setTarget(missiles[missileCount], combatObject);
                }
                missileCount++;
                break;
            }
        }

        if (sceneCam != null) {
            ReplayEnvironmentManager.lensCamera = sceneCam;
            ReplayEnvironmentManager.sceneCamera = sceneCam;
        }

        if (sunPoint != null) {
            ReplayEnvironmentManager.sunPoint = sunPoint;
        }
    }

    private void Start () {
        if (ReplayManager.SceneChangeComplete != null) {
            ReplayManager.SceneChangeComplete();
        }
    }

    public void OnCutSceneEnd () {
        if (ReplayManager.ReadyNextScene != null) {
            ReplayManager.ReadyNextScene();
        }
        // Deactivates this cutscene only after ReadyNextScene has run.
        gameObject.SetActive(false);
    }

    public void CollectObjects () {
        // Each slot is the transform named Object somewhere under the named plate. Transform.Find
        // with a plain name searches only this transform's direct children.
        ship1 = transform.Find("Ship_Plate_01").Do(p => p.FindChildRecursive("Object"));
        ship2 = transform.Find("Ship_Plate_02").Do(p => p.FindChildRecursive("Object"));
        ship3 = transform.Find("Ship_Plate_03").Do(p => p.FindChildRecursive("Object"));
        aircraft1 = transform.Find("AC_Plate_01").Do(p => p.FindChildRecursive("Object"));
        aircraft2 = transform.Find("AC_Plate_02").Do(p => p.FindChildRecursive("Object"));
        missile1 = transform.Find("Missile_Plate_01").Do(p => p.FindChildRecursive("Object"));
        missile2 = transform.Find("Missile_Plate_02").Do(p => p.FindChildRecursive("Object"));
        missile3 = transform.Find("Missile_Plate_03").Do(p => p.FindChildRecursive("Object"));
        carrier1 = transform.Find("ACC_Plate_01").Do(p => p.FindChildRecursive("Object"));
    }
}
