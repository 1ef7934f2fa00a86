/*
 * Scene component that places the temporary replay ship for the first-ship cinema under its Body
 * transform. It also attaches the first-get effect at the ship's effect point when the ship has
 * one.
 */
using UnityEngine;

public class GetShipData : ObjectCollector
{
    public Transform unitObject;

    public int testKind = 0;

    public static int Kind { get; set; }

    void Awake()
    {        
        // The static Kind is set by GetUnitDirection.FirstShip. When it is 0, the inspector value
        // testKind is used, or kind 1 if that is also 0. The fallback is written back to the
        // static, so it persists for later uses.
        if (Kind == 0)
        {
            Kind = testKind == 0 ? 1 : testKind;
        }

        GameObject shipObject = ReplayObjectManager.GetTempShip(Kind);

        // Passing false keeps the ship's local position, rotation and scale relative to unitObject
        // instead of its world pose.
        shipObject.transform.SetParent(unitObject, false);
        shipObject.SetActive(true);

        var cinemaShip = shipObject.GetComponent<ReplayScenePhase2Ship>();

        if (cinemaShip != null && cinemaShip.m_getUnitFxPoint != null)
        {
            var fx = GameObject.Instantiate<GameObject>(Assets.Bundles.Load<GameObject>("Assets/Bundles/Effects/Prefabs/Replay/FX_Replay_FirstGet_Ship.prefab"));
            if (fx != null)
            {
                fx.transform.SetParent(cinemaShip.m_getUnitFxPoint, false);
            }
        }
    }

    void Start()
    {

    }

    public override void CollectObjects()
    {
        // Cleared first so the field holds only what this lookup assigns.
        unitObject = null;

        transform.Find("ShiptPlate").Do(p => unitObject = p.FindChildRecursive("Body"));
    }
}
