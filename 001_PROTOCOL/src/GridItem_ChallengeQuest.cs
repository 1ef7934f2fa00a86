using ValtaNix;

/// <summary>
/// Row data of the challenge quest lists (QuestsDlg, ChallengeQuestDlg, ChallengeQueste): one
/// challenge quest.
/// </summary>
public class GridItem_ChallengeQuestInfo : GridItem_QuestInfo
{
	public GridItem_ChallengeQuestInfo(IQuest quest) : base(quest)
	{
	}
}

/// <summary>
/// A challenge quest row: shown and tapped as a quest row, with the challenge's title, contents
/// and its progress towards the target of its current level.
/// </summary>
public class GridItem_ChallengeQuest : GridItem_Quest
{
	protected override void SetQuestText(IQuest quest)
	{
		ChallengeQuest challenge = quest as ChallengeQuest;
		if (challenge == null || challenge.Info == null)
			return;

		SetText(Components.Label_Subject, NTextManager.Instance.GetText(challenge.Info.Title));
		SetText(Components.Label_Desc, NTextManager.Instance.GetText(challenge.Info.Contents));
		SetText(Components.Label_Value, string.Format("{0}/{1}", challenge.CurrentTotalValue(), challenge.CurrentTargetValue()));
	}
}
