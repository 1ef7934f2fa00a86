/// <summary>
/// The acceleration figures of the research and build unit lists: the level they stand at, the
/// time a research is shortened by, the damage rate of a sped-up build, and the gold a decided
/// time costs; Refresh sets them anew.
/// </summary>
public class Res_UnitListTableManager : NrTSingleton<Res_UnitListTableManager>
{
	public int Level { get; private set; }
	public int ReduceTime { get; private set; }
	public int VeloDamage { get; private set; }
	public int NeedGold { get; private set; }

	private Res_UnitListTableManager()
	{
	}

	public void Refresh(int level, int reduceTime, int veloDamage, int needGold)
	{
		Level = level;
		ReduceTime = reduceTime;
		VeloDamage = veloDamage;
		NeedGold = needGold;
	}
}
