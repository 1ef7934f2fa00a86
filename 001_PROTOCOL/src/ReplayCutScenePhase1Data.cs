/*
 * Sets up a phase-1 replay cutscene. In Awake, aircraft models are parented under the player and
 * enemy anchors. With a ReplayManager running they come from its object manager by turn; without
 * one they are instantiated from the aircraft path list using the test kinds, and replay BGM is
 * started. Awake then hands both anchors to the plate effect controller and registers the camera
 * and sun point in ReplayEnvironmentManager's static fields. Start, OnCutSceneEnd and
 * OnEffectAction raise ReplayManager's static callbacks when they are set, and OnEffectAction also
 * shows a damage readout chosen by the current scene kind.
 */
using System;
using UnityEngine;

public class ReplayCutScenePhase1Data : MonoBehaviour {
    public Transform sunPoint;
    public Camera sceneCam;
    public GameObject enemy;
    public GameObject player;
    public ParticleData particleData;

    public enum Target {
        Enemy,
        Player
    }

    /// <summary>
    /// Pairs a particle launcher with the side, enemy or player, that it is meant for.
    /// </summary>
    [Serializable]
    public class ParticleData {
        public GW_ParticleLauncher particleLauncher;
        public Target target;
    }

    /// <summary>
    /// Test kinds are 1-based and are read only when no ReplayManager instance exists; each picks
    /// an entry from ReplayObjectManager.aircraftPaths.
    /// </summary>
    public int testPlayerKind = 1;
    public int testEnemyKind = 1;
    [Range(0f, 1f)]
    public float testBGMVolume = 0.5f;

	private void OnEnable () {
    }

    private void Awake () {
        if (ReplayManager.Instance != null) {
            // Models are fetched by turn: the player at Turn + 1 and the enemy at Turn + 5, so
            // Turn 0 gives ids 1 and 5 and Turn 2 gives ids 3 and 7. SetParent with false keeps
            // each model's local pose under its anchor.
            int kind = ReplayManager.Instance.replayManager_1Phase.Turn;

            if (player != null) {
                ReplayManager.Instance.objectManager.GetObject(kind + 1)
                .Do(p => p.transform.SetParent(player.transform, false))
                .Do(p => p.SetActive(true));
            }

            if (enemy != null) {
                ReplayManager.Instance.objectManager.GetObject(kind + 5)
                .Do(p => p.transform.SetParent(enemy.transform, false))
                .Do(p => p.SetActive(true));
            }
        } else {
            int aircraftPathCount = ReplayObjectManager.aircraftPaths.Count;

            if (player != null) {
                // Kind 1 maps to index 0, and larger kinds wrap around the list, so with four
                // paths kind 6 gives (6 - 1) % 4 = 1.
                int index = (testPlayerKind - 1) % aircraftPathCount;
                Instantiate(Assets.Bundles.Load<GameObject>(ReplayObjectManager.aircraftPaths[index]))
                .Do(p => p.transform.SetParent(player.transform, false))
                .Do(p => p.SetActive(true));
            }

            if (enemy != null) {
                int index = (testEnemyKind - 1) % aircraftPathCount;
                Instantiate(Assets.Bundles.Load<GameObject>(ReplayObjectManager.aircraftPaths[index]))
                .Do(p => p.transform.SetParent(enemy.transform, false))
                .Do(p => p.SetActive(true));
            }

            AudioManager audioManager = AudioManager.Instance;
            // Replay BGM starts only when nothing is playing, so a track that is already running
            // is left alone.
            if (!audioManager.IsPlayingBGM()) {
                audioManager.PlayBGM("bgm_replay", testBGMVolume);
            }
        }

        Plate_Effect_AnimController plateEffect = GetComponent<Plate_Effect_AnimController>();
        if (plateEffect != null) {
            plateEffect.P1 = player;
            plateEffect.P2 = enemy;
        }

        if (sceneCam != null) {
            // The same camera is registered as both the lens camera and the scene camera.
            ReplayEnvironmentManager.lensCamera = sceneCam;
            ReplayEnvironmentManager.sceneCamera = sceneCam;
            Debug.Log("렌즈더트 카메라 등록!!");
        }

        if (sunPoint != null) {
            ReplayEnvironmentManager.sunPoint = sunPoint;
            Debug.Log("렌즈더트 SunPoint 등록!!");
        }
    }

    private void Start () {
        // Start runs after every Awake in the loaded scene, so listeners find the models and
        // environment fields already set.
        if (ReplayManager.SceneChangeComplete != null) {
            ReplayManager.SceneChangeComplete();
        }
    }

    public void OnCutSceneEnd () {
        if (ReplayManager.ReadyNextScene != null) {
            ReplayManager.ReadyNextScene();
        }
    }

    public void OnEffectAction () {
        if (ReplayManager.EffectAction != null) {
            ReplayManager.EffectAction();
        }

        if (ReplayManager.Instance != null && ReplayManager.Instance.replayManager_1Phase != null) {
            ReplayManager_1Phase.CutsceneData currentScene = ReplayManager.Instance.replayManager_1Phase.currentScene;
            if (currentScene != null) {
                // Avoid shows no number. Baste shows the damage in white over the enemy, and
                // Crushed shows it in red over the player.
                switch (currentScene.sceneKind) {
                case ReplayManager_1Phase.SceneKind.Avoid:
                    break;
                case ReplayManager_1Phase.SceneKind.Baste:
                    ShowDamage(enemy, currentScene.damage, new Color32(255, 255, 255, 255));
                    break;
                case ReplayManager_1Phase.SceneKind.Crushed:
                    ShowDamage(player, currentScene.damage, new Color32(200, 50, 50, 255));
                    break;
                }
            }
        }
    }

    private void ShowDamage (GameObject target, int damage, Color32 color) {
        // The readout is attached two levels above the anchor, so the anchor needs both a parent
        // and a grandparent; otherwise nothing is shown.
        if (target == null || target.transform.parent == null || target.transform.parent.parent == null) {
            return;
        }

        Transform targetRoot = target.transform.parent.parent;
        Camera camera = Camera.main;
        N3DFReplayShipDamageDlg damageDialog = UIFormManager.Instance.InstantiateUIForm3D<N3DFReplayShipDamageDlg>(
            "N3DFReplayShipDamageDlg01", targetRoot.gameObject, camera, string.Empty, "UI Root", true);

        if (damageDialog != null) {
            damageDialog.gameObject.SetActive(true);
            damageDialog.SetCamera(camera);
            damageDialog.setDamage(true, 0f, damage);
            // 0.1 / 0.5 gives a uniform scale of 0.2.
            float scale = 0.1f / 0.5f;
            damageDialog.transform.localScale = Vector3.one * scale;
            damageDialog.SetColor(color);
        }
    }

    public void DeleteAllClones () {

    }
}
