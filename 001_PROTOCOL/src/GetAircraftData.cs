/*
 * Fills a cinematic prefab with temporary aircraft of the kind in the static Kind. Awake collects
 * the mount points when the first one is unassigned, replaces a Kind of 0 with testKind or, when
 * testKind is also 0, with 1, and adds one aircraft under each mount found. Because Kind is
 * static, the value chosen here remains for later instances.
 */
using UnityEngine;

public class GetAircraftData : ObjectCollector
{
    public static int Kind { get; set; }

    public Transform unitObject = null;
    public Transform unitObject2 = null;
    public Transform unitObject3 = null;
    public Transform unitObject4 = null;
    public int testKind = 0;

    void Awake()
    {
        // Only the first mount is checked, so collection is skipped whenever it is already
        // assigned, even if the others are not.
        if (unitObject == null)
            CollectObjects();

        if (Kind == 0)
            Kind = testKind == 0 ? 1 : testKind;

        AddAircraft(unitObject);
        AddAircraft(unitObject2);
        AddAircraft(unitObject3);
        AddAircraft(unitObject4);
    }

    /// <summary>
    /// One temporary aircraft is added per mount point. A null parent adds none.
    /// </summary>
    void AddAircraft(Transform parent)
    {
        if (parent == null)
            return;
        UnityEngine.GameObject newUnit = ReplayObjectManager.GetTempAircraft(Kind);
        newUnit.transform.SetParent(parent, false);
        newUnit.SetActive(true);
    }

    void Start()
    {

    }

    public override void CollectObjects()
    {
        unitObject = null;
        unitObject2 = null;
        unitObject3 = null;
        unitObject4 = null;
        // The first mount is the Body child found under AircraftPlate; the other three are direct
        // children found by name and stay null when absent.
        Util.Do(transform.Find("AircraftPlate"), p => unitObject = p.FindChildRecursive("Body"));
        unitObject2 = transform.Find("Air02");
        unitObject3 = transform.Find("Air03");
        unitObject4 = transform.Find("Air04");
    }
}
