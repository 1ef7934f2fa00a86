using System.Collections;

/// <summary>
/// Idle carrier state: after creation, after finished work and before pooling.
/// </summary>
public class TerritoryCarrierState_Normal : TerritoryCarrierState
{
    public TerritoryCarrierState_Normal(TerritoryCarrierController carrierController) : base(carrierController)
    {
    }

    public override void OnStart()
    {
        // The endless loop keeps this state current until it is replaced.
        base.SetCoUpdater(this.OnUpdate());
    }

    public override IEnumerator OnUpdate()
    {
        for (; ; )
        {
            yield return null;
        }
    }
}
