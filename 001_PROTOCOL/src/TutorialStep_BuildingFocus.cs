/*
 * Moves the focus to one territory building and clears itself about 0.4 seconds later, with input
 * blocked in between. A kind of 0 picks the building returned by FindUpgradableBuilding instead of
 * one of a specific kind.
 */
using System.Collections;
using UnityEngine;

public class TutorialStep_BuildingFocus : TutorialStep
{
    private int _buildingKind = 0;
    Coroutine _routine = null;

    public TutorialStep_BuildingFocus(int buildingKind)
        : base(TutorialStep_Type.BUILDING_FOCUS, false)
    {
        _buildingKind = buildingKind;
    }

    public override void OnStep()
    {
        base.OnStep();

        _routine = Util.StaticCoroutine.DoCoroutine(this.CoFocus());
    }

    /// <summary>
    /// CoFocus reports its own kind as a string, so the step clears on that report; kind 0 is
    /// reported as "0", which IsSame accepts.
    /// </summary>
    public override bool ClearStep(TutorialStep_Type steptype, string value1, string value2)
    {
        if (ValidType(steptype) && IsSame(value1, _buildingKind))
        {
            this.OnClear();
        }

        return this.Clear;
    }

    public override bool CancelStep(TutorialStep_Type steptype, string value1, string value2)
    {
        return false;
    }

    public override void OnClear()
    {
        this.Release();
        this.Clear = true;
    }

    /// <summary>
    /// Unblocks input so that ending the step while CoFocus is still waiting does not leave input
    /// blocked.
    /// </summary>
    public override void Release()
    {
        PublicUIMethod.BlockInput(false);
        if (null != _routine)
        {
            Util.StaticCoroutine.KillCoroutine(_routine);
        }
    }

    private IEnumerator CoFocus()
    {
        PublicUIMethod.BlockInput(true);
        TerritoryBuildingController controll = null;
        if (_buildingKind == 0)
        {
             controll = TerritoryController.Instance.FindUpgradableBuilding();
        }
        else
        {
            controll = TerritoryController.Instance.GetBuildingController_ByKind(_buildingKind);
        }
        
        if (null != controll)
        {
            controll.Focus(0.3f);
        }

        // The 0.4 s wait outlasts the 0.3 passed to Focus before the clear is reported.
        yield return YieldInstructionCache.WaitForSeconds(0.4f);

        PublicUIMethod.BlockInput(false);
        TutorialManager.Instance.OnClear(TutorialStep_Type.BUILDING_FOCUS, _buildingKind.ToString());
    }
}
