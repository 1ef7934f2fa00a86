using ValtaNix;

/// <summary>
/// A daily quest row of QuestsDlg: shown and tapped as a quest row, with the daily quest's
/// description and its progress towards the target of its current level.
/// </summary>
public class GridItem_DailyQuest : GridItem_Quest
{
	protected override void SetQuestText(IQuest quest)
	{
		DailyQuest daily = quest as DailyQuest;
		if (daily == null || daily.Info == null)
			return;

		SetText(Components.Label_Subject, NTextManager.Instance.GetText(daily.Info.Contents));
		SetText(Components.Label_Desc, NTextManager.Instance.GetText(daily.Info.Desc));
		SetText(Components.Label_Value, string.Format("{0}/{1}", daily.CurrentValue, daily.CurrentTargetValue()));
	}
}
