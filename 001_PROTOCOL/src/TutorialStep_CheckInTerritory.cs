/*
 * Waits frame by frame, with no time limit, until TerritoryStage reports its initialization
 * complete, then reports CHECK_IN_TERRITORY as cleared.
 */
using System.Collections;

public class TutorialStep_CheckInTerritory : TutorialStep
{
    public TutorialStep_CheckInTerritory()
        : base(TutorialStep_Type.CHECK_IN_TERRITORY, false)
    {
    }

    /// <summary>
    /// Does not call base.OnStep, so OnStartFunc is not run and isActiveStep is left unchanged; it
    /// only stops any spot guide before polling.
    /// </summary>
    public override void OnStep()
    {
        TutorialManager.Instance.StopSpotGuide();
        Util.StaticCoroutine.DoCoroutine(this.CoWait());
    }

    public override bool ClearStep(TutorialStep_Type steptype, string value1, string value2)
    {
        if (ValidType(steptype))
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
        this.Clear = true;
    }

    public override void Release()
    {

    }

    IEnumerator CoWait()
    {
        while (false == TerritoryStage._InitComplete)
        {
            yield return null;
        }

        TutorialManager.Instance.OnClear(TutorialStep_Type.CHECK_IN_TERRITORY);
    }
}
