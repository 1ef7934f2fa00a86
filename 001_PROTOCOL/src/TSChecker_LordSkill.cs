/// <summary>
/// Passes once the lord's remaining skill points are zero or less.
/// </summary>
public class TSChecker_LordSkill : TutorialStepChecker
{
	public override bool Check()
	{
		return NrTSingleton<User>.Instance.LORD.RemainSkillPoint() <= 0;
	}
}
