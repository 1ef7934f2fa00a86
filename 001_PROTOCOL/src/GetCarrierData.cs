/*
 * Places a temporary carrier of the static Group under the CarrierPlate mount and hides the user's
 * territory carrier while the cinematic runs. A Group of 0 becomes testGroup or 1. EndAction shows
 * the hidden carrier again.
 */
using UnityEngine;
public class GetCarrierData : ObjectCollector
{
    public static int Group { get; set; }

    public Transform unitObject = null;
    public int testGroup = 0;

    GameObject backupCarrier = null;

    void Awake()
    {
        if (Group == 0)
            Group = testGroup == 0 ? 1 : testGroup;
        // Awake does not call CollectObjects, so unitObject must already be assigned on the
        // prefab.
        GameObject newUnit = ReplayObjectManager.GetTempCarrier(Group);
        newUnit.transform.SetParent(unitObject, false);
        newUnit.SetActive(true);

        backupCarrier = null;
        // When the territory has no carrier of the user's carrier ID, nothing is hidden and
        // EndAction has nothing to restore.
        var tCarrier = TerritoryController.Instance.GetCarrierByKind(NrTSingleton<User>.Instance.CARRIERID);
        if (tCarrier != null)
            backupCarrier = tCarrier.gameObject;

        if (backupCarrier != null)
            backupCarrier.SetActive(false);
    }

    void Start()
    {

    }

    public override void CollectObjects()
    {
        unitObject = transform.Find("CarrierPlate");
    }

    public void EndAction()
    {
        if(backupCarrier != null)
            backupCarrier.SetActive(true);
    }
}
