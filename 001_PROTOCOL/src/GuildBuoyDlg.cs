/*
 * Shows a guild field building at one map cell: a durability bar and texts from the building
 * table, then one of three owner panels chosen by guild type, with a withdraw button for friendly
 * buildings. Set must be called before Open, because Open and Click_Remove read only the stored
 * fields. Refresh simply reruns Open, and Close empties the grid. Removal goes through a
 * confirmation box whose confirm callback sends the build drop request.
 */
using UnityEngine;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using DEFINE;
using System;
using System.Collections.Generic;
using ScrollGrid;
using ValtaNix;
using NDream;
using FlatBuffers;
using PROTOCOL.GAME.ID;

public class GuildBuoyDlg : UIForm
{
	private ScrollGrid.InfinityGrid					_grid;
	private List<object>							listGridItem = new List<object>();
	/// <summary>
	/// Map cell of the building; Click_Remove uses it to find the field object and sends it back in
	/// the drop request.
	/// </summary>
	private short									_cellx;
	private short									_celly;
	private GameDefine.eGUILDTYPE					_ownertype;
	private int										_level;
	private short									_flagindex;
	private short									_flagSymbolIndex;
	private string									_guildname;
	private string									_mastername;
	private long									_battlepower;
	private short									_membercount;
	private short									_langugeid;
	private int										_durability;
	public enum Components
	{
		// [UI]
		Button_x							= 0,
		Label_Title,
		Slider_Endure,
		EmpireGuild,
		Label_EmpireGuildName,
		Label_EmpireGuildMaster,
		Sprite_GuildPowerIcon0,
		Label_Sprite_GuildPowerNum0,
		Sprite_Empire,
		EnemyGuild,
		Label_GuildName,
		Label_GuildMaster,
		Sprite_GuildMemberIcon,
		Sprite_GuildPowerIcon1,
		Sprite_icon_Language,
		Sprite_Enemy_Flag,
		Label_Sprite_GuildMemberNum,
		Label_Sprite_GuildPowerNum,
		Label_Language,
		Sprite_Enemy_Symbol,
		MyGuild,
		Label_Effect,
		Label_Endure,
		Label_Explanation,
		Grid_Fort,
		Button_Remove,
		Label_Remove,
		Back_Collider,
	}
	public GuildBuoyDlg()
	{
	}
	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();

		_grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Fort);
	}
	public override void BindUIEvents()
	{
		base.BindUIEvents();

		BindEvent<UIButton>(Components.Button_x, Click_x);
		BindEvent<UIButton>(Components.Button_Remove, Click_Remove);
		BindEvent<UIButton>(Components.Back_Collider, Click_Back);
	}
	public override void Init()
	{
		base.Init();
		InitGrid();
	}

	public override void Open()
	{
		base.Open();
		
		// All three owner panels start hidden so that only the one for the current owner type
		// shows.
		SetActive(Components.MyGuild,false);
		SetActive(Components.EnemyGuild,false);
		SetActive(Components.EmpireGuild,false);

		// Reset on each open because the instance is reused and an earlier open may have greyed
		// or hidden it.
		GetControl<UISprite>(Components.Button_Remove).gray = false;
		SetActive(Components.Button_Remove, true);

		// The row lookup uses the building id and the level from Set; if no row is found, the
		// title, the bar and the labels keep their previous values.
		Datas.GuildBuildingInfoData infoData = Datas.GuildBuildingInfo.Find(1431,_level);
		if (null != infoData)
		{
			SetText(Components.Label_Title, string.Format("{0}", NTextManager.Instance.GetText(infoData.Name)));
			// Full and zero durability are set exactly; otherwise the ratio is used, so 500 of
			// 2000 gives 0.25.
			if(_durability == infoData.Durability)
			{
				GetControl<UISlider>(Components.Slider_Endure).value = 1.0f;
			}
			else if(0 == _durability)
			{
				GetControl<UISlider>(Components.Slider_Endure).value = 0.0f;
			}
			else
			{
				GetControl<UISlider>(Components.Slider_Endure).value = _durability / (float)infoData.Durability;
			}

			SetText(Components.Label_Endure,string.Format(NTextManager.Instance.GetText("UI_GUILD_FORT_ENDURANCE_FORMAT"), PublicUIMethod.GetUnitizedString(_durability), PublicUIMethod.GetUnitizedString(infoData.Durability)));
			SetText(Components.Label_Effect,string.Format(NTextManager.Instance.GetText("UI_GUILD_FORT_EFFECT_LIST")));

			SetText(Components.Label_Explanation, string.Format(NTextManager.Instance.GetText("UI_GUILD_FORT_DESC")));
			SetText(Components.Label_Remove,string.Format(NTextManager.Instance.GetText("UI_GUILD_FIELD_WITHDRAW")));
		}

		// 아군
		if (_ownertype == GameDefine.eGUILDTYPE.Friendly)
		{
			SetActive(Components.MyGuild, true);
			// Only friendly buildings fill the grid; AddItem clears listGridItem and reloads the
			// grid from it.
			AddItem();
		}
		else if (_ownertype == GameDefine.eGUILDTYPE.Hostile)	// 적
		{
			SetActive(Components.EnemyGuild, true);
			// Enemy buildings grey out and hide the withdraw button; the flag and symbol sprites
			// change only when their table rows exist.
			GetControl<UISprite>(Components.Button_Remove).gray = true;
			SetActive(Components.Button_Remove, false);
			Datas.GuildFlagData data = Datas.GuildFlag.Find(_flagindex);
			if( null != data )
			{
					SetSprite(Components.Sprite_Enemy_Flag, data.SprName);
			}
			Datas.GuildFlagSymbolData symbolData = Datas.GuildFlagSymbol.Find(_flagSymbolIndex);		
			if( null != symbolData )
			{
					SetSprite(Components.Sprite_Enemy_Symbol, symbolData.SprName);
			}

			SetText(Components.Label_GuildName,_guildname);
			SetText(Components.Label_GuildMaster,_mastername);

			// 길드 전투력
			SetText(Components.Label_Sprite_GuildPowerNum, string.Format("{0}", PublicUIMethod.ThousandSeparateString(_battlepower)));

			// 길드 멤버 수
			SetText(Components.Label_Sprite_GuildMemberNum, string.Format("{0}", _membercount));

			// 언어
			DEFINE.GameDefine.eLanguage_TYPE type = (DEFINE.GameDefine.eLanguage_TYPE)_langugeid;
			// The stored language id is cast to the language enum to get its display name.
			SetText(Components.Label_Language, type.GetName());
		}
		else if(_ownertype == GameDefine.eGUILDTYPE.Empire)		// 타세력
		{
			SetActive(Components.EmpireGuild, true);
			// Buildings of another faction grey out the withdraw button but leave it active;
			// Click_Remove still does nothing for them because only Friendly passes its check.
			GetControl<UISprite>(Components.Button_Remove).gray = true;
			Datas.GuildFlagData data = Datas.GuildFlag.Find(_flagindex);
			if( null != data )
				SetSprite(Components.Sprite_Empire,data.SprName);

			SetText(Components.Label_EmpireGuildName, _guildname);
			SetText(Components.Label_EmpireGuildMaster, _mastername);

			// 길드 전투력
			SetText(Components.Label_Sprite_GuildPowerNum0, string.Format("{0}", PublicUIMethod.ThousandSeparateString(_battlepower)));
		}
	}
	public override void Close()
	{
		base.Close();
		ClearGridItem();
	}
	public override void Refresh()
	{
		// Redraws everything from the fields stored by Set.
		Open();
	}

	/// <summary>
	/// Stores the display state only; nothing is drawn until Open runs.
	/// </summary>
	public void Set(short cellx,short celly, GameDefine.eGUILDTYPE ownertype,int level, short flagindex,string guildname,string mastername,long battlepower, int durability, short membercount,  short langugeid, short flagsymbolindex) 
	{
		_cellx = cellx;
		_celly = celly;
		_ownertype = ownertype;
		_level = level;
		_flagindex = flagindex;
		_guildname = guildname;
		_mastername = mastername;
		_battlepower = battlepower;
		_membercount = membercount;
		_langugeid = langugeid;
		_durability = durability;
		_flagSymbolIndex = flagsymbolindex;
	}

	public void UpdateGridItem()
	{
		ClearGridItem();
		AddItem();
	}

	public void ExtendGridItem()
	{
	}

	void Click_Back()
	{
		Close();
	}
	void Click_x()
	{
		PublicSoundMethod.PlayClickCommon();
		Close();
	}

	void Click_Remove()
	{
		// Only friendly buildings may be withdrawn, whatever the button's state.
		if (_ownertype != GameDefine.eGUILDTYPE.Friendly)
			return;

		// The building's field object id comes from the guild manager's cell lookup; a missing
		// entry is logged and nothing is sent.
		PROTOCOL.COMMON.FIELD_GUILD_INFO fieldGuild = NrTSingleton<GuildManager>.Instance.GetLocationBuildInfoFromCell(_cellx, _celly);
		if (fieldGuild == null)
		{			
			WDebug.FLogError("Buoy Click_Remove null == guildbuild");
			return;
		}
			
		// The confirmation box opens and this dialog then closes without waiting for an answer;
		// the confirm callback keeps fieldGuild and the cell it needs.
		MessageBoxDlg pUIDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>(ENUM_UI_FORM.MessageBoxDlg.ToString());
		pUIDlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("UI_GUILD_BUILDING_CONFIRM_DELETE_MESSAGE"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), () =>
		{
			Func<object> func = delegate()
			{
				// Runs only after the player confirms, sending a drop update for this building id
				// and cell.
				return GS_GUILD_BUILD_UPDATE_REQ.CreateGS_GUILD_BUILD_UPDATE_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.GUILDID, fieldGuild.FieldObjectID, 1431, _cellx, _celly, 0, 0, (sbyte)DEFINE.eGUILD_BUILD_UPDATE.BUILD_DROP, 0, 0, 0, 0, 0);
			};

			NFlatBufferBuilder.SendBytes<GS_GUILD_BUILD_UPDATE_REQ>(ePACKET_ID.GS_GUILD_BUILD_UPDATE_REQ, ePACKET_ID.GS_GUILD_BUILD_UPDATE_ACK, func, false);
		}, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), () =>
		{
			// 삭제 취소
		});

		// 철거 종료
		Close();
	}

	void InitGrid()
	{
		// Prepares the template row by renaming it, adding GridItem_FortBuff and deactivating it,
		// then binds the grid to listGridItem; Init runs this before any Open.
		_grid._serializeInfo.item.name = "GridItem_Fort";
		_grid._serializeInfo.item.AddComponent<GridItem_FortBuff>();
		_grid._serializeInfo.item.SetActive(false);
		_grid.Init(listGridItem, _grid._serializeInfo.item);
	}

	void ClearGridItem()
	{
		_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
	}

	void AddItem()
	{
		// Both the list and the grid rows are cleared before the insert, so rows never pile up
		// across opens.
		listGridItem.Clear();

		_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
		_grid.InsertRange(0, listGridItem);
	}
}
