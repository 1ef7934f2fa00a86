/*
 * Lists challenge quests in a scrolling InfinityGrid. Init turns the grid's serialized template
 * into a hidden GridItem_ChallengeQuest row and starts the grid with no data. Each Open rebuilds
 * the rows from QuestManager, and Close removes them all, so reopening never stacks duplicate
 * rows.
 */
using UnityEngine;
using System.Collections.Generic;

using ValtaNix;



using ScrollGrid;
using Datas;
public class ChallengeQueste : UIForm
{
	/// <summary>
	/// The members are the keys that BindControl, GetControl and BindEvent use to find the child
	/// controls.
	/// </summary>
	public enum Components
	{
		Button_Return,
		Grid_Challengelist
	}

	private InfinityGrid _grid;


	public ChallengeQueste()
	{

	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		this.BindControl<Components>();
		_grid = GetControl<InfinityGrid>(Components.Grid_Challengelist);
		if(_grid == null)
			NDream.WDebug.FLogError(string.Format("Error! Infinity Grid is missing! : {0}", this.name));
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents ();
		this.BindEvent<UIButton> (Components.Button_Return, Click_Return);
	}

	public override void Init ()
	{
        base.Init();   
        this.InitGrid();
	}

	public override void Open ()
	{
		base.Open ();
		this.SetQuest();
	}

	public override void Close()
	{
        this.ClearGrid();
		base.Close();
	}

    private void Click_Return ()
    {
        Close();
    }

	private void InitGrid()
	{
		// The template stays inactive so it is not displayed itself. The grid is handed the
		// template together with an empty data list.
		_grid._serializeInfo.item.name = "GridItem_ChallengeQuest";
		_grid._serializeInfo.item.AddComponent<GridItem_ChallengeQuest>();
		_grid._serializeInfo.item.SetActive(false);
		_grid.Init(new List<object>(), _grid._serializeInfo.item);
	}

	private void SetQuest()
	{
		// Rows are ordered with claimable quests first, then those in progress, then fully
		// rewarded ones.
		var challengeEnum = NrTSingleton<QuestManager>.Instance.GetChallengeQuestEnum(QuestList.QuestCompleteType.COMPLETED);
		List<object> items = new List<object>();
		while(challengeEnum.MoveNext())
		{
			items.Add(new GridItem_ChallengeQuestInfo(challengeEnum.Current));
		}
		challengeEnum = NrTSingleton<QuestManager>.Instance.GetChallengeQuestEnum(QuestList.QuestCompleteType.PROCESSING);
		while(challengeEnum.MoveNext())
		{
			items.Add(new GridItem_ChallengeQuestInfo(challengeEnum.Current));
		}
		challengeEnum = NrTSingleton<QuestManager>.Instance.GetChallengeQuestEnum(QuestList.QuestCompleteType.REWARDED);
		while(challengeEnum.MoveNext())
		{
			items.Add(new GridItem_ChallengeQuestInfo(challengeEnum.Current));
		}

		_grid.InsertRange(0, items);
	}

    private void ClearGrid()
    {
		// Uses the grid's own data count, so every row is removed before the next Open fills it
		// again.
		_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
    }

}
