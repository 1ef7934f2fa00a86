/*
 * Passes when a building of the configured kind exists and its build index has a work count above
 * zero; a missing building fails.
 */
using PROTOCOL;

public class TSChecker_Work : TutorialStepChecker
{
	private int _buildingKind;

	public TSChecker_Work(int buildingKind)
	{
		_buildingKind = buildingKind;
	}

	public override bool Check()
	{
		return HasWorkOnBuilding(_buildingKind);
	}

	private bool HasWorkOnBuilding(int buildingkind)
	{
		PROTOCOL.COMMON.BUILD_INFO buildinginfo = NrTSingleton<Territory>.Instance.GetBuildInfo(buildingkind);
		if (buildinginfo == null)
		{
			return false;
		}
		return NrTSingleton<Territory>.Instance.GetWorkCountByBuildIdx(buildinginfo.i64IDX) > 0;
	}
}
