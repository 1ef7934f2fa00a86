/// <summary>
/// Plain data holder with no behaviour: icon names and upgrade kinds for red, blue and center, plus
/// red, blue and current gauges and point counts.
/// </summary>
public class ShipPassiveSkillInfo
{
	public string redIconName = string.Empty;

	public string blueIconName = string.Empty;

	public string centerIconName = string.Empty;

	public float redGauge;

	public float blueGauge;

	public float currentGauge;

	public int needRedPoint;

	public int needBluePoint;

	public int redPoint;

	public int bluePoint;

	public int currentPoint;

	public int redUpgradeKind;

	public int blueUpgradeKind;

	public int centerUpgradeKind;
}
