/*
 * Scene component for the first-army cinema. On Awake it fetches the temporary army for the static
 * Tier, adds a ReplayScenePhase3Army driver that follows shotObject, and parents the army there.
 * The public On* methods forward to that driver, so Awake must have run before they are called.
 */
using Datas;
using UnityEngine;

public class GetVehicleData : ObjectCollector
{
    ReplayScenePhase3Army army;

    public Transform shotObject;
    public Transform missileObject;
    
    public int testTier = 0;

    public static int Tier { get; set; }

    void Awake()
    {        
        // Tier comes from GetUnitDirection.FirstArmy. A value of 0 falls back to testTier, then to
        // 1, and the result stays in the static.
        if (Tier == 0)
        {
            Tier = testTier == 0 ? 1 : testTier;            
        }

        GameObject armyObject = ReplayObjectManager.GetTempArmy(Tier);

        army = armyObject.AddComponent<ReplayScenePhase3Army>();
        army.SetFollowParent(shotObject);

        armyObject.transform.SetParent(shotObject, false);
        armyObject.SetActive(true);
    }

    void Start()
    {
    }

    /// <summary>
    /// Deactivates the whole cinema object, including the army parented beneath it.
    /// </summary>
    public void OnCutSceneEnd()
    {
        gameObject.SetActive(false);
    }

    public void OnStartRun()
    {
        army.OnStartRun();
    }

    public void OnRunning()
    {
        army.OnRunning();
    }

    public void OnStopRun()
    {
        army.OnStopRun();
    }

    public void OnShot()
    {
        army.OnShot();
    }

    public void OnUIAction()
    {
    }

    public override void CollectObjects()
    {
        shotObject = null;
        missileObject = null;

        transform.Find("Vehicle_Plate_01").Do(p => shotObject = p.FindChildRecursive("Object"));
        transform.Find("Missile_Plate_01").Do(p => missileObject = p.FindChildRecursive("Object"));
    }
}
