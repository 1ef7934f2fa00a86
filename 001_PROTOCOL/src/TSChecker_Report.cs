/// <summary>
/// Passes when the mailbox holds hunting mails, or when it holds none if inverse is set.
/// </summary>
public class TSChecker_Report : TutorialStepChecker
{
	private bool _inverse;

	public TSChecker_Report(bool inv)
	{
		_inverse = inv;
	}

	public override bool Check()
	{
		bool battleReport = NrTSingleton<User>.Instance.mailBox.HasHuntingMails();
		if (_inverse)
		{
			battleReport = !battleReport;
		}
		return battleReport;
	}
}
