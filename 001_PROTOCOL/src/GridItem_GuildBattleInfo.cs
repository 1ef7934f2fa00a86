// 길드전 정보
public class GridItem_GuildBattleInfo : InfinityGridItemInfo
{
	public GuildBattleReport BattleReport;
	public UIForm BaseForm;
	/// <summary>
	/// Stores both arguments as passed; null is accepted, since neither is checked here.
	/// </summary>
	public GridItem_GuildBattleInfo(GuildBattleReport battleReport, UIForm baseForm)
	{
		BattleReport = battleReport;
		BaseForm = baseForm;
	}

}
