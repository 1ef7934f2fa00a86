/*
 * Popup listing the ways to earn daily event points for the point kinds it is given. Callers set
 * the kinds and the title's text key before Open. Open shows the title, rebuilds the grid rows
 * from DailyEventPointInfo and scrolls to the first row, and Close_End empties the grid.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ScrollGrid;
using ValtaNix;

public class DailyEventMethodPopupDlg : UIForm
{
	public enum Components
	{
		Scroll_Position = 0,
		Back_Collider,
		Button_x,
		Label_Title,
		Grid_HellEventMethod,
	}

	private InfinityGrid _grid;
	private List<object> listGridItem = new List<object>();
	private List<int> pointKind = new List<int>();
	private string title = string.Empty;

	public void SetPointKind(List<int> i)
	{
		// Keeps the caller's list object, so later changes to it show on the next AddItem.
		pointKind = i;
	}

	public void SetTitleString(string t)
	{
		title = t;
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();

		_grid = GetControl<InfinityGrid>(Components.Grid_HellEventMethod);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_x, Click_X);
		BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
	}

	public override void Init()
	{
		base.Init();
		InitGrid();
	}

	public override void Open()
	{
		base.Open();

		SetText(Components.Label_Title, NTextManager.Instance.GetText(title));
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

	public override void Refresh()
	{
		// Runs Open again, which rebuilds the rows.
		Open();
	}

	public void UpdateGridItem()
	{
		ClearGridItem();
		AddItem();
	}

	public void ExtendGridItem()
	{

	}

	private void Click_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

	private void InitGrid()
	{
		// The template is renamed, given the row component and deactivated before the grid is
		// built over listGridItem.
		_grid._serializeInfo.item.name = "GridItem_HellEventMethod";
		_grid._serializeInfo.item.AddComponent<GridItem_HellEventMethod>();
		_grid._serializeInfo.item.SetActive(false);

		_grid.Init(listGridItem, _grid._serializeInfo.item);
	}

	private void ClearGridItem()
	{
		_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
	}

	private void AddItem()
	{
		listGridItem.Clear();

		// With no point kinds it returns before the grid's rows are removed or added.
		if (pointKind.Count <= 0)
			return;

		_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);

		for (var i = 0; i < pointKind.Count; i++)
		{
			List<Datas.DailyEventPointListInfo> DailyEventPointListInfoNew = null;
			DailyEventPointListInfoNew = Datas.DailyEventPointInfo.Find(pointKind[i]);

			if (DailyEventPointListInfoNew != null && DailyEventPointListInfoNew.Count > 0)
			{
				for (int j = 0; j < DailyEventPointListInfoNew.Count; j++)
				{
					string method = string.Empty;
					int point = 0;
					int minTier = 0;
					int maxTier = 0;
					int targetValue = 0;

					method = DailyEventPointListInfoNew[j].Desc;
					point = DailyEventPointListInfoNew[j].Point;
					minTier = DailyEventPointListInfoNew[j].MinTier;
					maxTier = DailyEventPointListInfoNew[j].MaxTier;
					targetValue = DailyEventPointListInfoNew[j].TargetValue;

					// A MinTier above 0 passes the tier range. Otherwise a positive TargetValue
					// takes the third slot with 0 after it, so MinTier 0 and TargetValue 30 give
					// (30, 0). With neither, MinTier and 0 are passed.
					if (minTier > 0)
						listGridItem.Add(new GridItem_HellEventMethodInfo(method, point, minTier, maxTier));
					else if (targetValue > 0)
						listGridItem.Add(new GridItem_HellEventMethodInfo(method, point, targetValue, 0));
					else
						listGridItem.Add(new GridItem_HellEventMethodInfo(method, point, minTier, 0));
				}
			}
		}

		// All rows go in at once at position 0, after the grid was emptied above.
		_grid.InsertRange(0, listGridItem);
	}

	private void Click_X()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

	private void OnClick_EmptySpace()
	{
		Close();
	}
}
