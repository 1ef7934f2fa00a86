/*
 * Sets up a phase-1 intro with up to four aircraft anchors. With a ReplayManager running, Awake
 * parents managed objects 1 to 4 under the matching anchors and records this GameObject as the
 * phase-1 manager's Intro. Without one, it instantiates test aircraft chosen by the test kind
 * fields and starts replay BGM. Awake then hands all four anchors to the plate effect controller.
 * Start raises SceneChangeComplete and registers the camera and sun point, and OnCutSceneEnd
 * raises ReadyNextScene.
 */
using System;
using UnityEngine;

public class ReplayIntroPhase1Data : MonoBehaviour {
    public Transform player1;
    public Transform player2;
    public Transform player3;
    public Transform player4;
    public bool isIntro;
    public Transform sunPoint;
    public Camera sceneCam;

    public int testPlayer1Kind = 1;
    public int testPlayer2Kind = 1;
    public int testPlayer3Kind = 1;
    public int testPlayer4Kind = 1;
    [Range(0f, 1f)]
    public float testBGMVolume = 0.5f;

    private void Awake () {
        if (ReplayManager.Instance != null) {
            if (player1 != null) {
                // Intro slots use the fixed object ids 1 to 4 rather than a turn offset. If a
                // lookup returns null, that anchor stays empty.
                GameObject player1Object = ReplayManager.Instance.objectManager.GetObject(1);
                if (player1Object != null) {
                    player1Object
                    .Do(p => p.transform.SetParent(player1, false))
                    .Do(p => p.SetActive(true));
                }
            }
            if (player2 != null) {
                GameObject player2Object = ReplayManager.Instance.objectManager.GetObject(2);
                if (player2Object != null) {
                    player2Object
                    .Do(p => p.transform.SetParent(player2, false))
                    .Do(p => p.SetActive(true));
                }
            }
            if (player3 != null) {
                GameObject player3Object = ReplayManager.Instance.objectManager.GetObject(3);
                if (player3Object != null) {
                    player3Object
                    .Do(p => p.transform.SetParent(player3, false))
                    .Do(p => p.SetActive(true));
                }
            }
            if (player4 != null) {
                GameObject player4Object = ReplayManager.Instance.objectManager.GetObject(4);
                if (player4Object != null) {
                    player4Object
                    .Do(p => p.transform.SetParent(player4, false))
                    .Do(p => p.SetActive(true));
                }
            }

            // Stores this GameObject as the phase-1 manager's Intro; this happens only in managed
            // mode.
            ReplayManager.Instance.replayManager_1Phase.Intro = gameObject;
        } else {
            int aircraftPathCount = ReplayObjectManager.aircraftPaths.Count;

            if (player1 != null) {
                // Uses the same 1-based wrap as the other test kinds: kind 1 maps to index 0.
                int index = (testPlayer1Kind - 1) % aircraftPathCount;
                Instantiate(Assets.Bundles.Load<GameObject>(ReplayObjectManager.aircraftPaths[index]))
                .Do(p => p.transform.SetParent(player1.transform, false))
                .Do(p => p.SetActive(true));
            }

            if (player2 != null) {
                int index = (testPlayer2Kind - 1) % aircraftPathCount;
                Instantiate(Assets.Bundles.Load<GameObject>(ReplayObjectManager.aircraftPaths[index]))
                .Do(p => p.transform.SetParent(player2.transform, false))
                .Do(p => p.SetActive(true));
            }

            if (player3 != null) {
                int index = (testPlayer3Kind - 1) % aircraftPathCount;
                Instantiate(Assets.Bundles.Load<GameObject>(ReplayObjectManager.aircraftPaths[index]))
                .Do(p => p.transform.SetParent(player3.transform, false))
                .Do(p => p.SetActive(true));
            }

            if (player4 != null) {
                int index = (testPlayer4Kind - 1) % aircraftPathCount;
                Instantiate(Assets.Bundles.Load<GameObject>(ReplayObjectManager.aircraftPaths[index]))
                .Do(p => p.transform.SetParent(player4.transform, false))
                .Do(p => p.SetActive(true));
            }

            AudioManager audioManager = AudioManager.Instance;
            if (!audioManager.IsPlayingBGM()) {
                audioManager.PlayBGM("bgm_replay", testBGMVolume);
            }
        }

        // Requires all four anchors to be assigned whenever a Plate_Effect_AnimController is
        // present, because each anchor's gameObject is read without a null check.
        Plate_Effect_AnimController plateEffect = GetComponent<Plate_Effect_AnimController>();
        if (plateEffect != null) {
            plateEffect.P1 = player1.gameObject;
            plateEffect.P2 = player2.gameObject;
            plateEffect.P3 = player3.gameObject;
            plateEffect.P4 = player4.gameObject;
        }
    }

    private void Start () {
        // SceneChangeComplete is raised before the camera and sun point below are registered, so
        // its handlers still see the previous values. Only lensCamera is set here; sceneCamera is
        // left unchanged.
        if (ReplayManager.SceneChangeComplete != null) {
            ReplayManager.SceneChangeComplete();
        }

        if (sceneCam != null) {
            ReplayEnvironmentManager.lensCamera = sceneCam;
        }

        if (sunPoint != null) {
            ReplayEnvironmentManager.sunPoint = sunPoint;
        }
    }

    public void OnCutSceneEnd () {
        if (ReplayManager.ReadyNextScene != null) {
            ReplayManager.ReadyNextScene();
        }
    }
}
