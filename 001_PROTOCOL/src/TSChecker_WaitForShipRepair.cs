/// <summary>
/// Passes while the user reports that a ship needs repair.
/// </summary>
public class TSChecker_WaitForShipRepair : TutorialStepChecker
{
	public override bool Check()
	{
		return NrTSingleton<User>.Instance.IsNeedShipRepair();
	}
}
