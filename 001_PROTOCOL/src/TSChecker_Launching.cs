/// <summary>
/// Passes while tutorial guide 21 exists and is incomplete; otherwise it needs a launched or
/// launching ship.
/// </summary>
public class TSChecker_Launching : TutorialStepChecker
{
	public override bool Check()
	{
		TutorialGuide guide = NrTSingleton<TutorialManager>.Instance.Get(21);
		if (guide != null && guide.State != TutorialGuide.TutorialState.COMPLETE)
		{
			return true;
		}
		return NrTSingleton<User>.Instance.HaveLaunchingShip() || NrTSingleton<User>.Instance.IsShipLaunching();
	}
}
