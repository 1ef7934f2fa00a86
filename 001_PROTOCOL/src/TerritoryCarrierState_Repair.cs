using System.Collections;

/// <summary>
/// Carrier repair of its army (command 47): a repair countdown; at the end the carrier goes back
/// to normal.
/// </summary>
public class TerritoryCarrierState_Repair : TerritoryCarrierState
{
    public TerritoryCarrierState_Repair(TerritoryCarrierController carrierController, PROTOCOL.COMMON.WORK_INFO workInfo) : base(carrierController)
    {
        base.SetWorkInfo(workInfo);
    }

    public override void OnStart()
    {
        base.SetCoUpdater(this.OnUpdate());
        base.Create3DUI(ValtaNix.NTextManager.Instance.GetText("UI_CARRIER_UNIT_REPAIR"), base.Process_Complete);
    }

    public override IEnumerator OnUpdate()
    {
        for (; ; )
        {
            yield return null;
        }
    }
}
