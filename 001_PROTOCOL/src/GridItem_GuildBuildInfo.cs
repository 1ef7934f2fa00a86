/*
 * Drives one row of a guild-building list in an infinite-scroll grid. GridItem_GuildBuildInfo
 * carries the row's data, and GridItem_GuildBuildList binds it to widgets and manages an
 * expandable extension window under the row. The expand flag lives on the data objects rather than
 * on the row, since SetGridData rebinds rows to whichever entry they display. A click on the arrow
 * flips that flag, clears it on other entries in the parent grid's data manager, swaps the arrow
 * sprites and opens or closes the extension window, whose items come from the first MaxBuildCount
 * building entries.
 */
using System;
using System.Collections.Generic;
using PROTOCOL;
using PROTOCOL.GAME;
using UnityEngine;


public class GridItem_GuildBuildInfo : InfinityGridItemInfo
{
	public int _index;
	public string _buildname;
	public int _kind;
	public bool _is_arrowon;
	/// <summary>
	/// Fixed at 100 slots and filled by the constructor; UpdateExtWindowItem reads only the first
	/// MaxBuildCount of them.
	/// </summary>
	public PROTOCOL.COMMON.GUILD_BUILD_INFO[] _buildinfo = new  PROTOCOL.COMMON.GUILD_BUILD_INFO[100];

	public GridItem_GuildBuildInfo(int index, string buildname, int kind, PROTOCOL.COMMON.GUILD_BUILD_INFO[] build_info, int extWndIndex = 0)
	{
		this._index = index;
		this._buildname = buildname;
		this._kind = kind;
		// build_info must hold at least 100 elements, or indexing throws IndexOutOfRangeException;
		// any elements past 100 are ignored.
		for(int i = 0; i < 100; i++)
			this._buildinfo[i] = build_info[i];

		this.ExtWndIndex = extWndIndex;
		
		this._is_arrowon = false;
	}
};


public class GridItem_GuildBuildList : InfinityGridItem
{
	public enum Components
	{
		  Exclamation_mark_02		// 느낌표 스프라이트 02
		, Sprite_Grade				// 등급 스프라이트 01
		, Label_BuildingName		// 건물 이름 라벨
		, Button_Arrow				// 닫기/열기버튼
		, Button_Benefit			// 길드 효과 확인 버튼

		, Sprite_ArrowOn
		, Sprite_ArrowOff

		, Label_Mark_02			// 느낌표 라벨 02
		, Label_Mark_03			// 느낌표 라벨 03
		,
	}
	public GridItem_GuildBuildInfo _buildinfo = null;
#region System Methods

	public GridItem_GuildBuildList()
	{
	}

	public override void BindControls ()
	{
		base.BindControls ();
		BindControl<Components>();
	}
	
	protected override void BindEvents()
	{
		base.BindEvents();
		
		BindEvent<UIButton>(Components.Button_Arrow, Click_Arrow);
		BindEvent<UIButton>(Components.Button_Benefit, Click_Benefit);

		CallBack_CloseExtensionWindow = CloseExtension;
	}

	private void CloseExtension(params object[] pParams)
	{
		GetControl<UISprite>(Components.Sprite_ArrowOn).gameObject.SetActive(false);
		GetControl<UISprite>(Components.Sprite_ArrowOff).gameObject.SetActive(true);
	}
#endregion




	public void UpdateArrowSprite(bool is_Arrowon)
	{
		if(null == _buildinfo)
			return;

		if(null == _parentGrid || null == _parentGrid._dataManager)
			return;

		// Clears the flag on every data entry whose _index differs from this row's, so after a
		// click only entries sharing this index can still be marked expanded.
		for(int i = 0; i < _parentGrid._dataManager._TotalDataCount; i++)
		{
			GridItem_GuildBuildInfo data = _parentGrid._dataManager._TotalDataList[i] as GridItem_GuildBuildInfo;
			if(data == null)
				continue;

			if(_buildinfo._index != data._index)
				data._is_arrowon = false;
		}

		if(_buildinfo._is_arrowon == true)
		{
			GetControl<UISprite>(Components.Sprite_ArrowOn).gameObject.SetActive(true);
			GetControl<UISprite>(Components.Sprite_ArrowOff).gameObject.SetActive(false);
			SetExtensionWindow(true, _buildinfo.ExtWndIndex);
		}
		else
		{
			GetControl<UISprite>(Components.Sprite_ArrowOn).gameObject.SetActive(false);
			GetControl<UISprite>(Components.Sprite_ArrowOff).gameObject.SetActive(true);
			SetExtensionWindow(false, _buildinfo.ExtWndIndex);
		}
	}

	public void Click_Arrow()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

		if(_buildinfo == null)
		return;

		// Toggle first, then refresh, so UpdateArrowSprite and the scroll below see the new state.
		if(_buildinfo._is_arrowon == false)
			_buildinfo._is_arrowon = true;
		else
			_buildinfo._is_arrowon = false;

		UpdateArrowSprite(_buildinfo._is_arrowon);

		// Expanding scrolls the grid to this row's index; collapsing scrolls back to 0.
		if(_buildinfo._is_arrowon == true)
			_parentGrid.SpringTarget(_buildinfo._index);
		else
			_parentGrid.SpringTarget(0);
	}
	
	public void Click_Benefit()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);
		
		GuildFortEffectDlg dlg = UIFormManager.Instance.OpenUIForm<GuildFortEffectDlg>("GuildFortEffectDlg", "UI Root" , true);
	}

	public override void SetGridData (object[] obj)
	{
		base.SetGridData (obj);

		// obj[1] must be a GridItem_GuildBuildInfo, because _buildinfo is dereferenced just below
		// without a null check.
		_buildinfo = obj[1] as GridItem_GuildBuildInfo;

		GetControl<UISprite>(Components.Sprite_ArrowOn).gameObject.SetActive(false);
		GetControl<UISprite>(Components.Sprite_ArrowOff).gameObject.SetActive(true);

		SetExtensionWindow(false, _buildinfo.ExtWndIndex);

		GetControl<UILabel>(Components.Label_BuildingName).text = string.Format("{0}", _buildinfo._buildname);

		
		// With no building data for this kind at key 1, the method stops here, and the grade icon,
		// exclamation mark and "!" labels keep whatever the row showed before.
		Datas.GuildBuildingInfoData grade_data = Datas.GuildBuildingInfo.Find(_buildinfo._kind, 1);

		if(grade_data == null)
			return;

		Guild pkGuild = NrTSingleton<GuildManager>.Instance.GetGuild();
		if(pkGuild != null)
		{
			PROTOCOL.COMMON.FIELD_GUILD_INFO pkBuildInfo = pkGuild.GetBuildInfoFromIndex(_buildinfo._kind, 0);		// 건물 정보
			// The mark shows only when the guild has an info record for this kind at slot 0 whose
			// Status is 0; with no guild it is hidden.
			SetActive(Components.Exclamation_mark_02, (pkBuildInfo != null && pkBuildInfo.Status == 0));
		}
		else
			SetActive(Components.Exclamation_mark_02, false);

		SetSprite(Components.Sprite_Grade, grade_data.Icon, false);

		SetExtensionWindow(false, _buildinfo.ExtWndIndex);

		SetText(Components.Label_Mark_02, "!");
		SetText(Components.Label_Mark_03, "!");
	}

#region Extension Window Set
	protected override void UpdateExtWindowItem()
	{
		base.UpdateExtWindowItem();

		List<object> listData = new List<object>();

		ExtWindowItem_GuildBuildInfo buildInfo = null;
		for(int i = 0 ; i < MaxBuildCount ; ++i)
		{
			buildInfo = new ExtWindowItem_GuildBuildInfo(_buildinfo._buildinfo[i], (byte)i, _buildinfo._buildinfo[i].Cell_X , _buildinfo._buildinfo[i].Cell_Y);
			buildInfo.GuildBuildInfo = _buildinfo._buildinfo[i];
			listData.Add(buildInfo);
		}
		
		InitExtensionWindow<ExtWindowItem_GuildBuild>(listData.Count);
		SetExtesionWindowItemInfo(listData);
	}
#endregion
/// <summary>
/// Building slots shown for this row's kind: 2, 7, 5, 2, 2 or 1 for the listed kinds and 1 for any
/// other. For example, kind 1431 gives 7, so slots 0 to 6 of _buildinfo become extension items.
/// </summary>
private int MaxBuildCount
{
	get
	{
		int max = 1;
		switch(_buildinfo._kind)
		{
			case 1421:
			{
				max = 2;
			}break;

			case 1431:
			{
				max = 7;
			}break;

			case 1411:
			{
				max = 5;
			}break;

			case 1701:
			{
				max = 2;
			}break;

			case 1601:
			{
				max = 2;
			}break;

			case 1441:
			{
				max = 1;
			}break;
		}
		return max;
	}
}

}
