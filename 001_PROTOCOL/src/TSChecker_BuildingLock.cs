/// <summary>
/// Passes while the territory's castle level is still below 6.
/// </summary>
public class TSChecker_BuildingLock : TutorialStepChecker
{
	public override bool Check()
	{
		return NrTSingleton<Territory>.Instance.GetCastleLevel() < 6;
	}
}
