/*
 * Shows a guild storage building's fill level and the current user's depot resources, and lets the
 * user demolish it. SetInfo stores the owner type, amounts, depot level and map cell in fields,
 * then fills the labels and slider and enables or disables the remove button. Click_Remove later
 * reads the stored cell to find the building and, once the user confirms in a message box, sends a
 * build-update request with the drop action. The close button and the background collider both
 * close the form.
 */
using System;
using UnityEngine;

public class GuildStorageDetailDlg : UIForm
{
	/// <summary>
	/// Each member is the key passed to BindControl, BindEvent, GetControl, SetText and SetActive
	/// for one control.
	/// </summary>
	public enum Components : int
	{
		Back_Collider,
		Label_Title,
		Button_x,
		Label_Explanation,
		Label_Oneday,
		Slider_Capacity,
		Label_Capacity,
		Button_Remove,
		Label_Remove,
		Label_Food,
		Label_Iron,
		Label_Oil,
		Label_Silver,
	}
	/// <summary>
	/// Set by SetInfo; the cell coordinates are read again by Click_Remove and by its confirm
	/// callback.
	/// </summary>
	long									_curamount;
	long									_maxamount;
	short									_cell_x, _cell_y;
	int										_depot_level;

	DEFINE.GameDefine.eGUILDTYPE			_ownertype;
	static MessageBoxDlg.VoidDelegate       cco;


	public GuildStorageDetailDlg()
	{
	}

	#region MonoBehaviour Functions
	// Use this for initialization
	public override void Init()
	{
		base.Init();
	}

	// Bind Control to variable
	public override void BindUIControls()
	{
		base.BindUIControls();

		BindControl<Components>();
	}

	// Bind Event to Control
	public override void BindUIEvents()
	{
		base.BindUIEvents();

		// close form
		BindEvent<UIButton>(Components.Button_x, Click_X);

		BindEvent<UIButton>(Components.Button_Remove, Click_Remove);

		// close form when click black space
		BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
	}

	// before open form, do something
	public override void Open()
	{
		base.Open();
	}

	// before close form, do something
	public override void Close()
	{
		base.Close();
	}

	// after close form, do something
	public override void CloseProcess()
	{
		base.CloseProcess();
	}
	#endregion

	#region Update Functions
	// called by timer, force update for some special reason
	public override void UIUpdate()
	{
		base.UIUpdate();
	}

	void Click_X()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		Close();
	}

	void OnClick_EmptySpace()
	{
		Close();
	}

	void Click_Remove()
	{
		// The gray flag doubles as the disabled state: SetInfo grays the button whenever the owner
		// type is not NONE.
		if (GetControl<UISprite>(Components.Button_Remove).gray)
		{
			return;
		}

		PROTOCOL.COMMON.FIELD_GUILD_INFO guildbuild = NrTSingleton<GuildManager>.Instance.GetLocationBuildInfoFromCell(_cell_x, _cell_y);
		// With no building at the stored cell, an error is logged and no confirmation box opens.
		if (null == guildbuild)
		{
			NDream.WDebug.FLogError("Storage Click_Remove null == guildbuild");
			return;
		}

		MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
		dlg.Set(	ValtaNix.NTextManager.Instance.GetText("UI_COMMON_NOTICE"), // 알림
					ValtaNix.NTextManager.Instance.GetText("UI_GUILD_BUILDING_CONFIRM_DELETE_MESSAGE"), // 건설물 철거 메시지
					ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), // 확인
					() =>
						{
							// The request is handed to SendBytes as a function, so building the
							// buffer is left to SendBytes.
							System.Func<object> fbb_returner =	() => {
																	var task = PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_UPDATE_REQ.CreateGS_GUILD_BUILD_UPDATE_REQ(	FlatBuffers.NFlatBufferBuilder.FBB,
																																NrTSingleton<User>.Instance.GUILDID,
																																guildbuild.FieldObjectID,
																																(UInt16)1411,
																																_cell_x, _cell_y,
																																0,
																																0,
																																(sbyte)DEFINE.eGUILD_BUILD_UPDATE.BUILD_DROP,
																																(Int16)0,
																																(Int64)0,
																																(Int64)0,
																																(Int64)0,
																																(Int64)0
																															);
																	return task;
																};
							FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_UPDATE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_BUILD_UPDATE_REQ, (PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_BUILD_UPDATE_REQ), fbb_returner);
						}, // 확인
					ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), // 취소
					() => {return;}, // 취소 델리게이트
					MessageBoxDlg.DlgTypeFlag.None);

		// The form closes right after the box opens, so the confirm callback runs after this
		// dialog has closed; it still reads this instance's cell fields at that moment.
		Close();
	}

	/// <summary>
	/// ui 정보 설정
	/// </summary>
	/// <param name="curamount"></param>
	/// <param name="maxamount"></param>
	public void	SetInfo(DEFINE.GameDefine.eGUILDTYPE ownertype, long curamount, long maxamount, int depotlevel, short cell_x, short cell_y)
	{
		_curamount = curamount;
		_maxamount = maxamount;
		_ownertype = ownertype;
		_cell_x = cell_x;
		_cell_y = cell_y;
		_depot_level = depotlevel;

		// Level data for building type 1411 is looked up by depot level; if none is found the
		// fields are still stored but no control is updated.
		Datas.GuildBuildingInfoData depotInfo = Datas.GuildBuildingInfo.Find(1411, _depot_level);
		if (null != depotInfo)
		{
			GetControl<UILabel>(Components.Label_Title).text = string.Format("{0}", ValtaNix.NTextManager.Instance.GetText(depotInfo.Name));
			SetText(Components.Label_Explanation,			ValtaNix.NTextManager.Instance.GetText("UI_GUILD_CANNON_TOWER_DESC"));
			if (_ownertype == DEFINE.GameDefine.eGUILDTYPE.NONE)
			{
				SetText(Components.Label_Oneday,			ValtaNix.NTextManager.Instance.GetText("UI_EMBASSY_GUILD_SUPPORT_TITLE"));
				// For NONE the passed maximum is replaced by the guild's max depot asset, and that
				// value also drives the slider below.
				_maxamount = NrTSingleton<GuildManager>.Instance.GetGuild().GetMaxDepotAsset();
				SetText(Components.Label_Capacity,			string.Format(ValtaNix.NTextManager.Instance.GetText("UI_SHOP_USE_RESOURCE_FORMAT"), PublicUIMethod.GetUnitizedString(_curamount), PublicUIMethod.GetUnitizedString(_maxamount)));
			}
			else
			{
				SetText(Components.Label_Oneday,			ValtaNix.NTextManager.Instance.GetText("UI_GUILD_FIELD_STOCK"));
				// The percentage is truncated, not rounded: 250 of 1000 shows "25%", 999 of 1000
				// shows "99%".
				SetText(Components.Label_Capacity,			string.Format("{0}%", ((int)(((_curamount / (float)_maxamount)) * 100f))));	
			}

			// Example: 333 of 1000 gives 33.3, truncated to 33, and the slider gets 0.33 unless
			// one of the exact cases below applies.
			int						val = (int)((_curamount / (float)_maxamount) * 100f);

			// Full and empty are set exactly, so the truncated percentage never decides these two
			// ends.
			if (_curamount == _maxamount)
			{
				GetControl<UISlider>(Components.Slider_Capacity).value = 1.0f;
			}
			else
			{
				if (_curamount == 0)
				{
					GetControl<UISlider>(Components.Slider_Capacity).value = 0;
				}
				else
				{
					GetControl<UISlider>(Components.Slider_Capacity).value = val / 100f;
				}
                    
			}

			SetText(Components.Label_Remove,				string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_FIELD_WITHDRAW")));
	
			// Only a NONE owner can see and use the remove button.
			if (_ownertype != DEFINE.GameDefine.eGUILDTYPE.NONE)
			{
				GetControl<UISprite>(Components.Button_Remove).gray = true;
				SetActive(Components.Button_Remove, false);
			}
			else
			{
				GetControl<UISprite>(Components.Button_Remove).gray = false;
				SetActive(Components.Button_Remove, true);
			}

			// The resource labels show the depot asset for the current user's UID, each formatted
			// by GetUnitizedString.
			PROTOCOL.COMMON.ASSET	depotAsset = NrTSingleton<GuildManager>.Instance.GetDepotAsset(NrTSingleton<User>.Instance.UID);
			GetControl<UILabel>(Components.Label_Food).text		= PublicUIMethod.GetUnitizedString((long)(int)depotAsset.i64Food);
			GetControl<UILabel>(Components.Label_Iron).text		= PublicUIMethod.GetUnitizedString((long)(int)depotAsset.i64Iron);
			GetControl<UILabel>(Components.Label_Oil).text		= PublicUIMethod.GetUnitizedString((long)(int)depotAsset.i64Oil);
			GetControl<UILabel>(Components.Label_Silver).text	= PublicUIMethod.GetUnitizedString((long)(int)depotAsset.i64Silver);
		}
	}
	#endregion
}
