/*
 * Passes whenever UIFormManager is not in standby; AddException collects dialog names in a list.
 */
using System.Collections.Generic;

public class TSChecker_OpenUI : TutorialStepChecker
{
	private List<string> _exceptionDlg = new List<string>();

	public void AddException(string dlgname)
	{
		_exceptionDlg.Add(dlgname);
	}

	public override bool Check()
	{
		return !UIFormManager.Instance.IsStandBy();
	}
}
