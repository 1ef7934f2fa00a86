/// <summary>
/// Base for tutorial conditions; each subclass answers Check with true when its condition holds.
/// </summary>
public abstract class TutorialStepChecker
{
	public abstract bool Check();
}
