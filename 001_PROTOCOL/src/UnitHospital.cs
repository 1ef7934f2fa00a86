/// <summary>
/// One kind of wounded unit in a hospital: how many lie there and how many of them are being
/// (or can be) cured.
/// </summary>
public class UnitHospital
{
	private int unitKind;
	private int unitCount;
	private int unitCureCount;

	public void SetUnitHospital(int kind, int count, int cureCount)
	{
		unitKind = kind;
		unitCount = count;
		unitCureCount = cureCount;
	}

	public int GetUnitKind() { return unitKind; }

	public int GetUnitCount() { return unitCount; }

	public int GetUnitCureCount() { return unitCureCount; }
}
