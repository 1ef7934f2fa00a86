/*
 * Places up to three attacker combat objects from the cutscene data onto the vehicle slots. It
 * adds a ReplayScenePhase3Army component to each one and keeps it in a list. Inside a replay, the
 * scene registers itself with the phase-3 manager and uses that manager's current cutscene data
 * and shared object manager. With no ReplayManager, it builds its own object manager from the
 * serialized data, loads resources and starts the replay BGM. The public event methods then send
 * run and shot cues either to one army, picked by a 1-based index, or to all of them.
 */
using System.Collections.Generic;
using UnityEngine;

public class ReplayOutroPhase3Data : ObjectCollector
{
    /// <summary>
    /// Used only on the standalone path, and only when no BGM is already playing.
    /// </summary>
    [Range(0f, 1f)]
    public float testBGMVolume = 0.5f;
    public Transform vehicle1;
    public Transform vehicle2;
    public Transform vehicle3;
    public ReplayManager_3Phase.CutsceneData data;
    private ReplayObjectManager objectManager;

    /// <summary>
    /// Entries are added in slot order, but skipped slots add nothing. If vehicle1 is unassigned,
    /// vehicle2's army sits at list index 0, so OnStartRun(1) drives vehicle2.
    /// </summary>
    private List<ReplayScenePhase3Army> army = new List<ReplayScenePhase3Army>();
    private void Awake()
    {
        if (ReplayManager.Instance != null)
        {
            ReplayManager.Instance.replayManager_3Phase.EnqueueSceneObject(gameObject);
        }
    }

    /// <summary>
    /// OnEnable runs before Start, so the armies exist before SceneChangeComplete is raised.
    /// </summary>
    private void OnEnable()
    {
        if (ReplayManager.Instance != null)
        {
            data = ReplayManager.Instance.replayManager_3Phase.CurrentCutsceneData;
            objectManager = ReplayManager.Instance.objectManager;
        }
        else
        {
            // Without a ReplayManager, the data set in the inspector is the only source, and a
            // private object manager is filled from it.
            objectManager = new ReplayObjectManager();
            foreach (var item in data.attackerCombatObjects)
            {
                ReplayManager_3Phase.AddObjectManagerData(objectManager, item);
            }
            objectManager.LoadResources();

            AudioManager am = AudioManager.Instance;
            if (am.IsPlayingBGM() == false)
            {
                am.PlayBGM("bgm_replay", testBGMVolume);
            }
        }

        if (vehicle1 != null)
        {
            // Slot N reads attackerCombatObjects[N-1], so the list needs at least as many entries
            // as the highest slot that is assigned.
            var fleet1 = objectManager.GetObject(data.attackerCombatObjects[0].index);
            if (fleet1 != null)
            {
                fleet1.transform.SetParent(vehicle1, false);
                // The army component is added at run time. Its OnStartRun, OnRunning, OnStopRun
                // and OnShot are what the cue methods below call.
                army.Add(fleet1.AddComponent<ReplayScenePhase3Army>());
                fleet1.SetActive(true);
            }
        }

        if (vehicle2 != null)
        {
            var fleet2 = objectManager.GetObject(data.attackerCombatObjects[1].index);
            if (fleet2 != null)
            {
                fleet2.transform.SetParent(vehicle2, false);
                army.Add(fleet2.AddComponent<ReplayScenePhase3Army>());
                fleet2.SetActive(true);
            }
        }

        if (vehicle3 != null)
        {
            var fleet3 = objectManager.GetObject(data.attackerCombatObjects[2].index);
            if (fleet3 != null)
            {
                fleet3.transform.SetParent(vehicle3, false);
                army.Add(fleet3.AddComponent<ReplayScenePhase3Army>());
                fleet3.SetActive(true);
            }
        }
    }

    private void Start()
    {
        if (ReplayManager.SceneChangeComplete != null)
        {
            ReplayManager.SceneChangeComplete();
        }
    }

    public void OnCutSceneEnd()
    {
        if (ReplayManager.ReadyNextScene != null)
        {
            ReplayManager.ReadyNextScene();
        }
    }

    public void OnStartRun(int index)
    {
        // Turns the 1-based cue index into a list index: OnStartRun(3) drives army[2]. A cue of 0
        // or past the list end is ignored.
        index --;
        if (index >= 0 && index < army.Count && army[index] != null)
        {
            army[index].OnStartRun();
        }
    }

    public void OnRunning(int index)
    {
        index--;
        if (index >= 0 && index < army.Count && army[index] != null)
        {
            army[index].OnRunning();
        }
    }

    public void OnStopRun(int index)
    {
        index--;
        if (index >= 0 && index < army.Count && army[index] != null)
        {
            army[index].OnStopRun();
        }
    }

    public void OnShot(int index)
    {
        index--;
        if (index >= 0 && index < army.Count && army[index] != null)
        {
            army[index].OnShot();
        }
    }

    public void OnStartRunAll()
    {
        // The "All" variants loop over every list entry and do not check for null.
        army.ForEach(p => p.OnStartRun());
    }

    public void OnRunningAll()
    {
        army.ForEach(p => p.OnRunning());
    }

    public void OnStopRunAll()
    {
        army.ForEach(p => p.OnStopRun());
    }

    public void OnShotAll()
    {
        army.ForEach(p => p.OnShot());
    }

    public override void CollectObjects()
    {
        base.CollectObjects();
        // Each vehicle slot is the child named "Object" found recursively under the named plate
        // child.
        vehicle1 = transform.Find("Vehicle_Plate_01").Do(p => p.FindChildRecursive("Object"));
        vehicle2 = transform.Find("Vehicle_Plate_02").Do(p => p.FindChildRecursive("Object"));
        vehicle3 = transform.Find("Vehicle_Plate_03").Do(p => p.FindChildRecursive("Object"));
    }
}
