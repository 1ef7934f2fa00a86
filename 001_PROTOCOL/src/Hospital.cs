using System.Collections.Generic;

/// <summary>
/// The wounded units of a hospital (the territory's or a carrier's), one entry per unit kind, as
/// the server last sent them; a finished cure takes the cured units out.
/// </summary>
public class Hospital
{
	public List<UnitHospital> m_vHospitalUnit = new List<UnitHospital>();

	public void Clear()
	{
		m_vHospitalUnit.Clear();
	}

	/// <summary>
	/// Sets the wounded count and the count in cure of a kind, in place of what it had.
	/// </summary>
	public void SetUnitCure(int unitKind, int unitCount, int cureCount)
	{
		UnitHospital unit = Find(unitKind);
		if (unit == null)
		{
			unit = new UnitHospital();
			m_vHospitalUnit.Add(unit);
		}
		unit.SetUnitHospital(unitKind, unitCount, cureCount);
	}

	/// <summary>
	/// The cured units leave the hospital; a kind with none left is removed.
	/// </summary>
	public void CompleteCure(int unitKind, int curedCount)
	{
		UnitHospital unit = Find(unitKind);
		if (unit == null)
			return;

		int count = unit.GetUnitCount() - curedCount;
		if (count <= 0)
		{
			m_vHospitalUnit.Remove(unit);
			return;
		}
		int cure = unit.GetUnitCureCount() - curedCount;
		unit.SetUnitHospital(unitKind, count, cure < 0 ? 0 : cure);
	}

	public int GetUnitCount(int unitKind)
	{
		UnitHospital unit = Find(unitKind);
		return unit != null ? unit.GetUnitCount() : 0;
	}

	public int GetUnitTotalCount()
	{
		int total = 0;
		for (int i = 0; i < m_vHospitalUnit.Count; i++)
			total += m_vHospitalUnit[i].GetUnitCount();
		return total;
	}

	public bool HasPatient()
	{
		return GetUnitTotalCount() > 0;
	}

	/// <summary>
	/// The running tutorial guide is checked against the hospital's new state and completes if
	/// its checkers now pass.
	/// </summary>
	public void CheckTutorial()
	{
		TutorialManager tutorial = NrTSingleton<TutorialManager>.Instance;
		if (tutorial.IsRunningGuide() && tutorial.CurrentGuide.IsComplete())
			tutorial.CompleteCurrentGuide();
	}

	private UnitHospital Find(int unitKind)
	{
		for (int i = 0; i < m_vHospitalUnit.Count; i++)
		{
			if (m_vHospitalUnit[i] != null && m_vHospitalUnit[i].GetUnitKind() == unitKind)
				return m_vHospitalUnit[i];
		}
		return null;
	}
}
