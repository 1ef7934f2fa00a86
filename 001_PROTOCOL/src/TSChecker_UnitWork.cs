/*
 * Uses the type code to pick which territory work counts are tested. Code 0 tests army work, 1
 * tests research work awaiting reward, 2 accepts either, and any other code fails. Reverse negates
 * the result, so an unknown code then passes.
 */
using DEFINE;

public class TSChecker_UnitWork : TutorialStepChecker
{
	private int _type;

	private bool _reverse;

	public TSChecker_UnitWork(int type, bool reverse = false)
	{
		_type = type;
		_reverse = reverse;
	}

	public override bool Check()
	{
		if (_reverse)
		{
			return !InnerCheck();
		}
		return InnerCheck();
	}

	private bool InnerCheck()
	{
		switch (_type)
		{
		case 0:
			return NrTSingleton<Territory>.Instance.GetArmyWorkCount() > 0;
		case 1:
			return NrTSingleton<Territory>.Instance.GetRewardStandbyWorkCount(GameDefine.eCOMMAND_TYPE.RESEARCH) > 0;
		case 2:
			return NrTSingleton<Territory>.Instance.GetArmyWorkCount() > 0 || NrTSingleton<Territory>.Instance.GetRewardStandbyWorkCount(GameDefine.eCOMMAND_TYPE.RESEARCH) > 0;
		default:
			return false;
		}
	}
}
