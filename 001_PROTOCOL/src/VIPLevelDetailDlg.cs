/*
 * Shows a read-only list of every VIP tier with the points that tier requires. Init prepares the
 * grid template once, and Open and Refresh rebuild the rows from the VIP table. The close button
 * plays a click sound and closes the dialog; the background collider closes it silently.
 */
using ValtaNix;
using ScrollGrid;
using System;
using System.Collections.Generic;
using UnityEngine;

public class VIPLevelDetailDlg : UIForm
{
	public enum Components
	{
		Label_Title,
		Button_X,
		Label_DetailInfo,
		Grid_Info,
		Back_Collider,
	};

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
		GridItem_InfoList = this.GetControl<InfinityGrid>(Components.Grid_Info);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_X, new EventDelegate.Callback(OnClick_Button_Return));
		BindEvent<UIButton>(Components.Back_Collider, new EventDelegate.Callback(OnClick_EmptySpace));
	}

	public override void Init()
	{
		base.Init();
		InitGrid();
	}

	public override void Open()
	{
		base.Open();
		UpdateUI();
		UpdateGrid();
	}

	void UpdateUI()
	{
		SetText(Components.Label_Title, NTextManager.Instance.GetText("UI_VIP_LEVEL_INFO"));
		SetText(Components.Label_DetailInfo, NTextManager.Instance.GetText("UI_VIP_LEVEL_INFO_DETAIL"));
	}

	/// <summary>
	/// Hides the template item so only its clones show. The grid starts with no data.
	/// </summary>
	void InitGrid()
	{
		GridItem_InfoList._serializeInfo.item.name = "GridItem_InfoList";
		GridItem_InfoList._serializeInfo.item.AddComponent<GridItem_VipDetailnfoList>();
		GridItem_InfoList._serializeInfo.item.SetActive(false);
		List<System.Object> MyData = new List<System.Object>();
		GridItem_InfoList.Init(MyData, GridItem_InfoList._serializeInfo.item);
	}

	void ClearGrid()
	{
		if (null == GridItem_InfoList)
			return;
		GridItem_InfoList.RemoveRange(0, GridItem_InfoList._dataManager._TotalDataCount);
	}

	/// <summary>
	/// Tiers are looked up as 1..Length. If any tier is absent, the method returns before
	/// InsertRange, so after ClearGrid the grid is left empty rather than partly filled.
	/// </summary>
	void UpdateGrid()
	{
		if (null == GridItem_InfoList)
			return;
		ClearGrid();

		List<System.Object> CurItemList = new List<System.Object>();

		for (int i = 0; i < Datas.VipInfo.Length; i++)
		{
			var levelData = Datas.VipInfo.Find(i + 1);

			if (levelData == null)
				return;

			CurItemList.Add(item: new VipDetailInfoListGridItemInfo(
				  0
				, levelData.Level
				, levelData.RequirePoint
				, false
				, 1)
				);
		}

		GridItem_InfoList.InsertRange(0, CurItemList);
	}

	void OnClick_Button_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

	void OnClick_EmptySpace()
	{
		Close();
	}

	public override void Refresh()
	{
		base.Refresh();
		UpdateGrid();
	}

	private ScrollGrid.InfinityGrid GridItem_InfoList;
	public int BuffUID;
}
