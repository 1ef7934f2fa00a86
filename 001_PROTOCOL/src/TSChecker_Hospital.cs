/// <summary>
/// Passes once the user's hospital reports that it has no patient.
/// </summary>
public class TSChecker_Hospital : TutorialStepChecker
{
	public override bool Check()
	{
		return !NrTSingleton<User>.Instance._Hospital.HasPatient();
	}
}
