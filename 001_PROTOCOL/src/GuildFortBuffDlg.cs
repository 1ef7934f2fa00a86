/*
 * Lists guild fort buffs in an infinite grid, filtered by the selected tab, and shows the guild's
 * honor points. SetGuildFortLevel stores the fort's level and cell, and each row built afterwards
 * carries that cell. Open forces the common tab, which toggles the tab overlays and clears and
 * rebuilds the rows from the active skill table, the guild's skills and its current buffs. Refresh
 * and UpdateGridItem update rows in place, and Close_End releases item effects and empties the
 * grid.
 */
using System.Collections.Generic;
using UnityEngine;


public class GuildFortBuffDlg : UIForm
{
	/// <summary>
	/// Bound control names. Tab_Button is not bound to an event here. The tab buttons are
	/// Tap_Button01 and Tap_Button02.
	/// </summary>
	public enum Components
	{
		Back_Collider,
		Button_x,						// 종료버튼

		Label_Title,
		Label_Explanation,
		Label_Endure,
		Sprite_Endure,

		Grid_FortBuff,
		GridItem_FortBuff,

		#region ALARM

		Tab_Button,
		Tap_Button01,
		Tap_Button02,
		Sprite_Hide01,
		Sprite_Hide02,
		Label_Total01,
		Label_Total02,

		#endregion
	}

	public enum TAB_CATEGORY
	{
		COMMON = 0,
		SUMMON_EMPIRE,
	}


	public int _level;
	private short _cell_x;
	private short _cell_y;

	private ScrollGrid.InfinityGrid _grid;
	private UISprite _sprEndure;

	/// <summary>
	/// Defaults to COMMON, which is why Open passes the force flag so the first open still builds
	/// rows.
	/// </summary>
	private TAB_CATEGORY _eTabCategory;

	List<object> listGridItem = new List<object>();


	#region Implement abstract functions
	public override void BindUIControls()
	{
		base.BindUIControls();
		this.BindControl<Components>();
		_grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_FortBuff);
		_sprEndure = GetControl<UISprite>(Components.Sprite_Endure);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		this.BindEvent<UIButton>(Components.Button_x, this.Click_x);
		this.BindEvent<UIButton>(Components.Back_Collider, this.OnClick_EmptySpace);

		this.BindEvent<UIButton>(Components.Tap_Button01, this.Click_Tab_Common);

		this.BindEvent<UIButton>(Components.Tap_Button02, this.Click_Tab_SummonEmpire);
	}

	public override void Init()
	{
		base.Init();

		InitGrid();
	}

	public override void Open()
	{
		base.Open();
		ChangeTab(TAB_CATEGORY.COMMON, true);
		this.SetText(Components.Label_Title, string.Format(ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_GUILD_BUFF")));
		this.SetText(Components.Label_Total01, ValtaNix.NTextManager.Instance.GetText("UI_GUILD_BUFF_GENERAL"));
		this.SetText(Components.Label_Total02, ValtaNix.NTextManager.Instance.GetText("UI_GUILD_BUFF_EMPIRE_SUMMONS"));

		Update_HonorPoint();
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

	public void SetGuildFortLevel(int level, short cell_x, short cell_y)
	{
		_level = level;
		_cell_x = cell_x;
		_cell_y = cell_y;
	}

	/// <summary>
	/// Updates in place only the rows whose info is bound to a live grid item with grid info. Rows
	/// scrolled out of view are skipped.
	/// </summary>
	public override void Refresh()
	{
		this.SetText(Components.Label_Title, string.Format(ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_GUILD_BUFF")));

		Update_HonorPoint();

		// refresh
		// 아이템의 갱신을 처리한다.
		for (int i = 0; i < _grid._dataManager._TotalDataList.Count; ++i)
		{
			if (_grid._dataManager._TotalDataList[i] == null)
				continue;

			GridItem_FortBuffInfo FortBuffInfo = _grid._dataManager._TotalDataList[i] as GridItem_FortBuffInfo;

			if (FortBuffInfo == null || null == FortBuffInfo.gridItem || FortBuffInfo.gridItem.GetInfinityGridItemInfo() == null)
				continue;

			FortBuffInfo.Update();
		}
	}

	/// <summary>
	/// Copies the current start, expiry and cool times into each row of the given buff kind and
	/// redraws it. When the guild has no such buff, the row keeps its old times.
	/// </summary>
	public void UpdateGridItem(int buffKind)
	{
		Update_HonorPoint();

		// refresh
		// 아이템의 갱신을 처리한다.
		for (int i = 0; i < _grid._dataManager._TotalDataCount; ++i)
		{
			if (_grid._dataManager._TotalDataList[i] == null)
				continue;

			GridItem_FortBuffInfo FortBuffInfo = _grid._dataManager._TotalDataList[i] as GridItem_FortBuffInfo;

			if (FortBuffInfo == null)
				continue;

			if (buffKind == FortBuffInfo._buffkind)
			{
				// buff
				Buff buff = NrTSingleton<GuildManager>.Instance.GetGuild().GetBuff(buffKind);
				if (buff != null)
				{
					FortBuffInfo._starttime = buff.m_lStartTime;
					FortBuffInfo._expiretime = buff.m_lCompleteTime;
					FortBuffInfo._cooltime = buff.m_lCoolTime;

					FortBuffInfo.Update();
				}
			}
		}
	}

	#region TAB_CHANGE
	private void Click_Tab_Common()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		ChangeTab(TAB_CATEGORY.COMMON);
	}

	private void Click_Tab_SummonEmpire()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		ChangeTab(TAB_CATEGORY.SUMMON_EMPIRE);
	}
	#endregion

	private void Click_x()
	{
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		Close();
	}

	private void OnClick_EmptySpace()
	{
		Close();
	}
	
	/// <summary>
	/// Prepares the hidden template with its GridItem_FortBuff component before the grid is tied to
	/// listGridItem.
	/// </summary>
	private void InitGrid()
	{
		_grid._serializeInfo.item.name = "GridItem_FortBuff";
		_grid._serializeInfo.item.AddComponent<GridItem_FortBuff>();
		_grid._serializeInfo.item.SetActive(false);

		_grid.Init(listGridItem, _grid._serializeInfo.item);
	}

	/// <summary>
	/// Releases effects on live items before removing all data rows, so pooled items do not keep
	/// effects from the rows they showed.
	/// </summary>
	private void ClearGridItem()
	{
		for (int i = 0; i < _grid._rollingObjManager.RollingObjList.Count; ++i)
		{
			if (_grid._rollingObjManager.RollingObjList[i] == null)
				continue;

			GridItem_FortBuff gridItem = _grid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_FortBuff>();
			
			if(null != gridItem)
				gridItem.ReleaseEffect();
		}

		_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
	}

	/// <summary>
	/// Maps the tab to the category value that each skill's _category must equal. Only table rows
	/// of Type 1 that the guild holds as skills are kept, and rows without a current buff get zero
	/// times.
	/// </summary>
	private void AddItem()
	{
		int category = 0;
		if (_eTabCategory == TAB_CATEGORY.COMMON)
		{
			category = 500;
		}
		else if (_eTabCategory == TAB_CATEGORY.SUMMON_EMPIRE)
		{
			category = 600;
		}

		List<System.Object> buffRows = new List<System.Object>();

		// 길드 정보를 한번에 가져온다
		if (null != NrTSingleton<GuildManager>.Instance.GetGuild() )
		{
			for (int i = 0; i < Datas.GuildActiveskillInfo.Length; ++i)
			{
				Datas.GuildActiveskillInfoData guildActiveskillInfoData = Datas.GuildActiveskillInfo.Get(i);

				if (guildActiveskillInfoData.Type != 1)
					continue;

				long starttime = 0;
				long expiretime = 0;
				long cooltime = 0;

				GUILD_SKILL_INFO guild_skill_info = NrTSingleton<GuildManager>.Instance.GetGuild().GetSkill(guildActiveskillInfoData.Kind);

				if (null == guild_skill_info)
					continue;

				if (category != guild_skill_info._category)
					continue;
			
				// buff
				Buff buff = NrTSingleton<GuildManager>.Instance.GetGuild().GetBuff(guildActiveskillInfoData.Kind);
				if (buff != null)
				{
					starttime = buff.m_lStartTime;
					expiretime = buff.m_lCompleteTime;
					cooltime = buff.m_lCoolTime;
				}

				GridItem_FortBuffInfo FortBuffInfo = new GridItem_FortBuffInfo(guildActiveskillInfoData.Kind, _cell_x, _cell_y, starttime, expiretime, guildActiveskillInfoData.Order, guild_skill_info._info.SkillLevel, cooltime);

				buffRows.Add(FortBuffInfo);
			}
		}

		// 랭크, 순서 정렬
		buffRows.Sort((left, right) =>
		{
			GridItem_FortBuffInfo l = left as GridItem_FortBuffInfo;
			GridItem_FortBuffInfo r = right as GridItem_FortBuffInfo;

			if (l == null || r == null)
				return 0;

			bool lIsOpen = (0 < l._level);
			bool rIsOpen = (0 < r._level);

			if (lIsOpen != rIsOpen)
				return -lIsOpen.CompareTo(rIsOpen);

			return l._order.CompareTo(r._order);
		});

		// Clears whatever the grid still holds before inserting, so the rows are replaced rather
		// than added to.
		_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
		_grid.InsertRange(0, buffRows);
	}

	/// <summary>
	/// Skips reselecting the current tab unless forced.
	/// </summary>
	private void ChangeTab(TAB_CATEGORY eCategory, bool UpdateUI_Forced = false)
	{
		if (_eTabCategory == eCategory && !UpdateUI_Forced)
			return;

		_eTabCategory = eCategory;

		this.Update_UI();
		this.Update_GridItems();
	}

	private void Update_UI()
	{
		if (_eTabCategory == TAB_CATEGORY.COMMON)
		{
			SetActive(Components.Sprite_Hide01, false);
			SetActive(Components.Sprite_Hide02, true);
		}
		else if( _eTabCategory == TAB_CATEGORY.SUMMON_EMPIRE)
		{
			SetActive(Components.Sprite_Hide01, true);
			SetActive(Components.Sprite_Hide02, false);
		}
	}

	private void Update_GridItems()
	{
		ClearGridItem();
		AddItem();
	}

	/// <summary>
	/// Re-anchors the endure sprite after the label text changes, so its layout follows the new
	/// text.
	/// </summary>
	private void Update_HonorPoint()
	{
		this.SetText(Components.Label_Endure, string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_FORT_BUFF_CURRENT_POINT_FORMAT"), PublicUIMethod.GetUnitizedString(NrTSingleton<GuildManager>.Instance.GetGuildHonorPoint())));
		if (null != _sprEndure)
			_sprEndure.UpdateAnchors();
	}
	#endregion
}
