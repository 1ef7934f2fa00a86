/*
 * Shows the player's challenge quests in a scrolling grid and hides the lord info dialog while it
 * is open. BindUIControls fetches the grid, and Init gives it its row template with no data. Open
 * hides LordInfoDlg and fills the grid. Close shows LordInfoDlg again and empties the grid.
 * AckRewarded empties and refills the grid without closing.
 */
using UnityEngine;
using System.Collections.Generic;
using ScrollGrid;
using NDream;

public class ChallengeQuestDlg : UIForm 
{
	public enum Components
	{
		Button_Return,
		Grid_Challengelist
	}

	private InfinityGrid _grid;

	public ChallengeQuestDlg()
	{
	}


	public override void BindUIControls()
	{
		base.BindUIControls();

		BindControl<Components>();
		_grid = GetControl<InfinityGrid>(Components.Grid_Challengelist);
		if(_grid == null)
			WDebug.FLogError(string.Format("Error! Infinity Grid is missing! : {0}", this.name));
	}


	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_Return, Click_Return);
	}


	public override void Init()
	{
		base.Init();
		InitGrid();
	}


	public override void Open()
	{
		base.Open();
		// Open and Close fetch LordInfoDlg the same way and toggle it in opposite directions, so
		// it is hidden while this dialog is open and shown again on Close.
		UIFormManager.Instance.GetUIForm<LordInfoDlg>("LordInfoDlg", "UI Root").Close();
		SetQuest();
	}

	public override void Close()
	{
		UIFormManager.Instance.GetUIForm<LordInfoDlg>("LordInfoDlg", "UI Root").Open();
		ClearGrid();
		base.Close();
	}

	//-------------------------------------------------------------------------------------------------------------------
	// 이벤트

	public void AckRewarded()
	{
		// Clearing first matters because SetQuest inserts at index 0 and would otherwise stack a
		// second copy of the list on the old rows.
		ClearGrid();
		SetQuest();
	}

	void Click_Return()
	{
		Close();
	}

	//-------------------------------------------------------------------------------------------------------------------


	void InitGrid() 
	{
		// The template gets a GridItem_ChallengeQuest component and is deactivated. It is then
		// passed to _grid.Init with an empty list, and rows arrive later through SetQuest.
		_grid._serializeInfo.item.name = "GridItem_ChallengeQuest";
		_grid._serializeInfo.item.AddComponent<GridItem_ChallengeQuest>() ;
		_grid._serializeInfo.item.SetActive(false);
		
		List<System.Object> initDatas = new List<System.Object>();
		_grid.Init(initDatas, _grid._serializeInfo.item);
	}

	void SetQuest()
	{
		// Rows are grouped as completed, then in progress, then rewarded. Each group keeps the
		// order the quest manager's enumerator yields.
		System.Collections.Generic.IEnumerator<IQuest> iter = NrTSingleton<QuestManager>.Instance.GetChallengeQuestEnum(QuestList.QuestCompleteType.COMPLETED);
		List<System.Object> initDatas = new List<System.Object>();
		while(iter.MoveNext())
		{
			initDatas.Add(new GridItem_ChallengeQuestInfo(iter.Current));
		}

		iter = NrTSingleton<QuestManager>.Instance.GetChallengeQuestEnum(QuestList.QuestCompleteType.PROCESSING);
		while (iter.MoveNext())
		{
			initDatas.Add(new GridItem_ChallengeQuestInfo(iter.Current));
		}

		iter = NrTSingleton<QuestManager>.Instance.GetChallengeQuestEnum(QuestList.QuestCompleteType.REWARDED);
		while(iter.MoveNext())
		{
			initDatas.Add(new GridItem_ChallengeQuestInfo(iter.Current));
		}

		_grid.InsertRange(0, initDatas);
		_grid.JumpOnTarget(0, true);
	}

	void ClearGrid()
	{
		// Removes every row using the grid's current data count. On an empty grid this is a
		// zero-length range.
		_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
	}
}
