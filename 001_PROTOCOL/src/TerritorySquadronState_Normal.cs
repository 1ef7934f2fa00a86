/*
 * Idle squadron state. OnStart registers a coroutine that yields every frame forever and does no
 * work, so this state stays active until the controller replaces it.
 */
using System.Collections;
using UnityEngine;

public class TerritorySquadronState_Normal : TerritorySquadronState
{
    public TerritorySquadronState_Normal(TerritorySquadronController objectController) : base(objectController)
    {
    }

    public override void OnStart()
    {
        base.SetCoUpdater(this.OnUpdate());
    }

    public override void OnClear()
    {
        base.OnClear();
    }

    public override IEnumerator OnUpdate()
    {
        for (; ; ) {
            yield return null;
        }
    }
}
