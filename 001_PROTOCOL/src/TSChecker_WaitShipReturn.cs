/// <summary>
/// Never passes: Check returns false on every call, whatever the game state.
/// </summary>
public class TSChecker_WaitShipReturn : TutorialStepChecker
{
	public override bool Check()
	{
		return false;
	}
}
