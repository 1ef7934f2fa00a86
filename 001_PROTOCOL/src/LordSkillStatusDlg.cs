/*
 * Lists lord buff groups in a scrolling infinite grid. Init prepares a hidden template row and
 * binds listGridItem to the grid. Open rebuilds one GridItem_LordSkillStatusInfo per LordBuffGroup
 * value, then jumps to the first row. Close_End empties the grid, and UpdateGridItem rebuilds it
 * on demand.
 */
using UnityEngine;
using System.Collections.Generic;
using ValtaNix;
using GameLogic.BuffEx;
using Datas;

public class LordSkillStatusDlg : UIForm
{
	public enum Components { Button_Return, Grid_LordSkillStatusList, GridItem_LordSkillStatusList}

	ScrollGrid.InfinityGrid					_grid;
	List<object> listGridItem =new List<object>();

	public LordSkillStatusDlg() : base() { }
	
	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();

		_grid	= GetControl<ScrollGrid.InfinityGrid>(Components.Grid_LordSkillStatusList);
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

		AddItem();
		_grid.JumpOnTarget(0, false, true);
	}	

	public override void Close()
	{
        base.Close();
	}
	
	public override void Close_End()
	{
        base.Close_End();
		 ClearGridItem();
	}
	
	void InitGrid()
	{
		_grid._serializeInfo.item.name = "GridItem_LordSkillStatusList";
		// The template carries the row component and stays inactive; the grid builds its rows from
		// it.
		_grid._serializeInfo.item.AddComponent< GridItem_LordSkillStatusList >();
		_grid._serializeInfo.item.SetActive(false);
		_grid.Init(listGridItem, _grid._serializeInfo.item);
	}
	
	void ClearGridItem()
	{
		// Removes every row the grid currently holds, using its own total count.
		_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
	}

	public void UpdateGridItem()
	{
		ClearGridItem();
		AddItem();
	}
	
	public void ExtendGridItem()
	{

	}	

	void Click_Return()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}
	
	void AddItem()
	{
		listGridItem.Clear();
		_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);

		GridItem_LordSkillStatusInfo gridItem = null;
		// Covers every group after POINTING and before MAX, with both ends excluded.
		for(Datas.LordBuffGroup eGroup = Datas.LordBuffGroup.POINTING +1; eGroup<Datas.LordBuffGroup.MAX; eGroup++) 
		{
			gridItem = new GridItem_LordSkillStatusInfo(eGroup);
        	listGridItem.Add(gridItem);
		} 
	
		// Rows go in at index 0 in enum order, after the clear above.
		_grid.InsertRange(0, listGridItem);
	}
	
}
