using System.Collections;

/// <summary>
/// Carrier upgrade (command 46): the upgrade icon and a countdown titled with the carrier's name;
/// at the end the carrier goes back to normal.
/// </summary>
public class TerritoryCarrierState_Upgrade : TerritoryCarrierState
{
    public TerritoryCarrierState_Upgrade(TerritoryCarrierController carrierController, PROTOCOL.COMMON.WORK_INFO workInfo) : base(carrierController)
    {
        base.SetWorkInfo(workInfo);
    }

    public override void OnStart()
    {
        base.SetCoUpdater(this.OnUpdate());
        this._carrierController.ActiveUpdradeIcon(true);

        string title = string.Empty;
        if (this._carrierController.ObjectData != null)
        {
            Datas.CarrierInfoData data = Datas.CarrierInfo.Find(this._carrierController.ObjectData.carrierKind);
            if (data != null)
                title = ValtaNix.NTextManager.Instance.GetText(data.Name);
        }
        base.Create3DUI(title, base.Process_Complete);
    }

    public override void OnClear()
    {
        this._carrierController.ActiveUpdradeIcon(false);
        base.OnClear();
    }

    public override IEnumerator OnUpdate()
    {
        for (; ; )
        {
            yield return null;
        }
    }
}
