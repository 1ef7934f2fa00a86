/*
 * Shows a VIP buff's icon, name and a per-level table of its values. BuffUID must be set through
 * SetBuffInfo or the field before Open, because both UpdateUI and UpdateGrid read it there.
 * Refresh rebuilds only the grid. Init prepares the grid's row template, and UpdateGrid clears the
 * grid and refills it on each call.
 */
using UnityEngine;
using System.Collections.Generic;
using ValtaNix;
using System;
using DEFINE;

public class VIPBuffDetailDlg : UIForm
{
	public enum Components
	{
		Label_Title,
		Button_X,

		Sprite_SkillIcon,
		Label_Name,
		Label_MidTitle,
		Grid_Info,
	}

	ScrollGrid.InfinityGrid GridItem_InfoList;

    /// <summary>
    /// Key for both the VipUiInfo and BuffInfo lookups.
    /// </summary>
    public int BuffUID = 0;

	public VIPBuffDetailDlg()
	{
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		
		this.BindControl<Components>();

		GridItem_InfoList = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Info);
	}
	
	public override void BindUIEvents()
	{
		base.BindUIEvents();
		
		this.BindEvent<UIButton>(Components.Button_X, OnClick_Button_Return);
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
		// The title is written first so it appears even when the UI entry is missing; a found
		// entry replaces it with the detail-info text.
		SetText(Components.Label_Title, NTextManager.Instance.GetText("UI_VIP_TITLE"));

		Datas.VipUiInfoData vipUIInfoData = Datas.VipUiInfo.Find(BuffUID);
        if (vipUIInfoData == null)
        {
            return;
        }

		SetSprite(Components.Sprite_SkillIcon, vipUIInfoData.Icon);
		SetText(Components.Label_Name, NTextManager.Instance.GetText(vipUIInfoData.Instruction));
		SetText(Components.Label_Title, NTextManager.Instance.GetText("UI_FIELD_COMMON_DETAIL_INFO"));
	}

	void InitGrid()
	{
		GridItem_InfoList._serializeInfo.item.name = "GridItem_InfoList";
		GridItem_InfoList._serializeInfo.item.AddComponent<GridItem_VipDetailnfoList>();
		GridItem_InfoList._serializeInfo.item.SetActive(false);
		
		List<object> infoRows = new List<object>();
		
		GridItem_InfoList.Init(infoRows, GridItem_InfoList._serializeInfo.item, new System.Type[0]{});
	}

	void ClearGrid()
	{
		if (GridItem_InfoList == null)
			return;

		GridItem_InfoList.RemoveRange(0, GridItem_InfoList._dataManager._TotalDataCount);
	}

	void UpdateGrid()
	{
		if (GridItem_InfoList == null)
			return;	
    
		// Clearing comes first, so any early return below leaves the grid empty.
		ClearGrid();
		
		List<object> gridData = new List<object>();
		
		// The player's current VIP level must have a table entry, or no rows are added.
		int PlayerVipLevel = User.Instance.vipInfo.Level;

		Datas.VipInfoData vipInfoData = Datas.VipInfo.Find(PlayerVipLevel);
		if (vipInfoData == null)
		{
			return;
		}

		Datas.BuffInfoData buffInfoData = Datas.BuffInfo.Find(BuffUID);
		if (buffInfoData == null)
        {
			return;
        }

        // The stat of index 0 alone supplies DeclineType for every row.
        Datas.StatDefineData statData = Datas.StatDefine.Find(buffInfoData.GetStatKind(0));
        if (statData == null)
        {
            return;
        }

        // Level numbers are 1-based and missing levels are skipped. For example, LevelLength 3
        // with only levels 1 and 3 present gives two rows, labelled 1 and 3.
        for ( int i = 0; i < buffInfoData.LevelLength; i++)
        {
			int nLevelNum = i + 1;
			if (buffInfoData.IsExistLevel(nLevelNum))
			{
				Datas.BuffInfo.LVDATA levelData = buffInfoData.GetLevelData(nLevelNum);
				gridData.Add(new VipDetailInfoListGridItemInfo(BuffUID, i + 1, levelData.quantity, buffInfoData.IsPercentage(), statData.DeclineType));
			}
        }

		GridItem_InfoList.InsertRange(0, gridData);
	}

	void OnClick_Button_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		// Closes by form name rather than through Close().
		UIFormManager.Instance.CloseUIForm<VIPBuffDetailDlg>("VIPBuffDetailDlg");
	}

	public override void Refresh()
	{
		base.Refresh();
	    
		UpdateGrid();
	}

	public void SetBuffInfo(int buffUID)
	{
		BuffUID = buffUID;
	}
}
