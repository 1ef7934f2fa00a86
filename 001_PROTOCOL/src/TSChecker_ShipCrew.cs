/// <summary>
/// Passes when the territory controller finds a manageable ship, or when none is found if inverse
/// is set.
/// </summary>
public class TSChecker_ShipCrew : TutorialStepChecker
{
	private bool _inverse;

	public TSChecker_ShipCrew(bool inverse = false)
	{
		_inverse = inverse;
	}

	public override bool Check()
	{
		bool combatship = TerritoryController.Instance.FindManagableShip() != null;
		if (_inverse)
		{
			combatship = !combatship;
		}
		return combatship;
	}
}
