/// <summary>
/// Passes when the territory reports that it already has its maximum number of ships.
/// </summary>
public class TSChecker_ShipMax : TutorialStepChecker
{
	public override bool Check()
	{
		return NrTSingleton<Territory>.Instance.DoesHaveShipMax();
	}
}
