/*
 * Passes only for the MAKE_SHIP command type, and then only while HaveLaunchingShip reports true;
 * every other command type fails.
 */
using DEFINE;

public class TSChecker_WorkComplete : TutorialStepChecker
{
	private GameDefine.eCOMMAND_TYPE _commandtype;

	public TSChecker_WorkComplete(GameDefine.eCOMMAND_TYPE commandtype)
	{
		_commandtype = commandtype;
	}

	public override bool Check()
	{
		switch (_commandtype)
		{
		case GameDefine.eCOMMAND_TYPE.MAKE_SHIP:
			return CheckReadyShip();
		}
		return false;
	}

	private bool CheckReadyShip()
	{
		return NrTSingleton<User>.Instance.HaveLaunchingShip();
	}
}
