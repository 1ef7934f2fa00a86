/*
 * Checks that the territory has ships and shows an alarm popup when the check fails. A broken ship
 * counts as failure only if durability was requested. The result is true only when no failure code
 * is set, and inverse flips it.
 */
using ValtaNix;

public class TSChecker_Ship : TutorialStepChecker
{
	private bool _inverse;

	private bool _unit;

	private bool _durability;

	public TSChecker_Ship(bool inverse, bool unit = false, bool durability = false)
	{
		_inverse = inverse;
		_unit = unit;
		_durability = durability;
	}

	public override bool Check()
	{
		int type = 0;
		if (_durability && NrTSingleton<User>.Instance.HasBrokenShipInTerritory())
		{
			type = 2;
		}
		// Runs after the broken-ship test, so a territory with no ship replaces code 2 with 3 and
		// its message.
		if (!NrTSingleton<User>.Instance.HasShipInTerritory())
		{
			type = 3;
		}
		switch (type)
		{
		case 2:
			PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_ORGANIZATION_NO_FLEET"));
			break;
		case 3:
			PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_CITY_NO_HAVE_FLEET"));
			break;
		}
		bool combatship = type == 0;
		if (_inverse)
		{
			combatship = !combatship;
		}
		return combatship;
	}
}
