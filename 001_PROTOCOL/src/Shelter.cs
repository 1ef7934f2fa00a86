using System.Collections.Generic;

/// <summary>
/// The units kept in the cave (the shelter under the bunker), a count per unit kind, as the
/// server sent them; units taken out lower their kind's count.
/// </summary>
public class Shelter
{
	private readonly Dictionary<int, int> caveUnits = new Dictionary<int, int>();

	public void Clear()
	{
		caveUnits.Clear();
	}

	public void SetCaveUnit(int unitKind, int unitCount)
	{
		if (unitCount > 0)
			caveUnits[unitKind] = unitCount;
		else
			caveUnits.Remove(unitKind);
	}

	/// <summary>
	/// Adds count (negative to take out) to the kind; a kind with none left is removed.
	/// </summary>
	public void AddCaveUnit(int unitKind, int count)
	{
		int current;
		caveUnits.TryGetValue(unitKind, out current);
		SetCaveUnit(unitKind, current + count);
	}

	public bool HasCave()
	{
		return caveUnits.Count > 0;
	}
}
