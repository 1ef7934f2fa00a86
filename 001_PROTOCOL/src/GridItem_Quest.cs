using UnityEngine;
using ValtaNix;

/// <summary>
/// Row data of the quest lists of QuestsDlg: one quest.
/// </summary>
public class GridItem_QuestInfo : InfinityGridItemInfo
{
	public IQuest Quest;

	public GridItem_QuestInfo(IQuest quest)
	{
		Quest = quest;
	}
}

/// <summary>
/// A quest row: the quest's subject, what it asks and how far it is. A completed quest shows
/// the reward button, which asks for its reward; a quest in progress shows the go button, which
/// starts its guide and closes the quests; a rewarded quest shows the done mark.
/// </summary>
public class GridItem_Quest : InfinityGridItem
{
	public enum Components
	{
		Label_Subject,
		Label_Desc,
		Label_Value,
		Button_Reward,
		Button_Go,
		Sprite_Complete,
	}

	protected GridItem_QuestInfo _info = null;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();
		BindEvent<UIButton>(Components.Button_Reward, OnClick_Reward);
		BindEvent<UIButton>(Components.Button_Go, OnClick_Go);
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as GridItem_QuestInfo;
		if (_info == null || _info.Quest == null)
			return;

		SetQuestText(_info.Quest);

		QuestList.QuestCompleteType state = _info.Quest.CompleteType;
		SetActive(Components.Button_Reward, state == QuestList.QuestCompleteType.COMPLETED);
		SetActive(Components.Button_Go, state == QuestList.QuestCompleteType.PROCESSING);
		SetActive(Components.Sprite_Complete, state == QuestList.QuestCompleteType.REWARDED);
	}

	/// <summary>
	/// Fills the subject, the description and the progress of the quest.
	/// </summary>
	protected virtual void SetQuestText(IQuest quest)
	{
		Quest normal = quest as Quest;
		if (normal == null || normal.Info == null)
			return;

		SetText(Components.Label_Subject, NTextManager.Instance.GetText(normal.Info.Subject));
		SetText(Components.Label_Desc, normal.GetDesc());
		SetText(Components.Label_Value, normal.GetValueText() + normal.GetTargetText());
	}

	private void OnClick_Reward()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		if (_info != null && _info.Quest != null && _info.Quest.CompleteType == QuestList.QuestCompleteType.COMPLETED)
			_info.Quest.ReqRewardGet();
	}

	private void OnClick_Go()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		if (_info == null || _info.Quest == null)
			return;

		// As the epic quest row does: the guide runs once the quests are closed.
		_info.Quest.Help();
		UIFormManager.Instance.FindUIForm<QuestsDlg>("QuestsDlg").Close();
	}
}
