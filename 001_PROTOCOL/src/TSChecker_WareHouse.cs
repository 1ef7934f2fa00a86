/// <summary>
/// Fails outright when GetBuildInfo(13) is null, even with inverse set. Otherwise it passes when
/// the warehouse trade item list is empty or building kind 1 is below level 6, and inverse flips
/// this.
/// </summary>
public class TSChecker_WareHouse : TutorialStepChecker
{
	private bool _inverse;

	public TSChecker_WareHouse(bool inverse = false)
	{
		_inverse = inverse;
	}

	public override bool Check()
	{
		PROTOCOL.COMMON.BUILD_INFO target = NrTSingleton<Territory>.Instance.GetBuildInfo(13);
		if (target == null)
		{
			return false;
		}
		bool isCondition = NrTSingleton<User>.Instance.ListWareHouseTradeItem.Count == 0 || NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(1) < 6;
		if (_inverse)
		{
			isCondition = !isCondition;
		}
		return isCondition;
	}
}
