/// <summary>
/// Passes when the treasure inventory holds any treasure, or when it holds none if inverse is set.
/// </summary>
internal class TSChecker_Treasure : TutorialStepChecker
{
	private bool _inverse;

	public TSChecker_Treasure(bool inverse)
	{
		_inverse = inverse;
	}

	public override bool Check()
	{
		bool truth = NrTSingleton<Inventory>.Instance.TreasureInven.HasTreasure();
		if (_inverse)
		{
			truth = !truth;
		}
		return truth;
	}
}
