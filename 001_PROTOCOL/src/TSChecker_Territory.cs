/*
 * Passes when the main stage is TerritoryStage and its init flag is set, so a stage still loading
 * fails; inverse flips this.
 */
using System;

public class TSChecker_Territory : TutorialStepChecker
{
	private bool _inverse;

	public TSChecker_Territory(bool inverse = false)
	{
		_inverse = inverse;
	}

	public override bool Check()
	{
		bool territory = GameMain.Instance.mainStage.Equals(typeof(TerritoryStage).Name) && TerritoryStage._InitComplete;
		if (_inverse)
		{
			territory = !territory;
		}
		return territory;
	}
}
