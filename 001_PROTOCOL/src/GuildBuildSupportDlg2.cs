/*
 * Shows the construction support dialog for one guild field object, lists four support entries in
 * an infinity grid, and lets high-ranked members post a support request that then has a cooldown.
 * SetParam supplies the object kind, level and id before Open, which fills the grid and, for rank
 * 4 or higher, asks the server for the current request cooldown. SetSupportRequestTime stores a
 * cooldown end time for the matching object. UIUpdate redraws that countdown and the member's own
 * build cooldown every frame while the dialog is visible, and Close empties the grid rows.
 */
using UnityEngine;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using DEFINE;
using System;
using System.Text;
using System.Collections.Generic;
using ScrollGrid;
using ValtaNix;
using PROTOCOL.GAME.ID;
using FlatBuffers;
using RSG;

public class GuildBuildSupportDlg2 : UIForm
{
	private ScrollGrid.InfinityGrid _grid;
	private List<object> listGridItem = new List<object>();
	private int _supportobj_kind;
	private int _supportobj_level;
	private long _fieldobjectid;

	/// <summary>
	/// End of the request cooldown on the same clock as PublicMethod.GetUTCDueDay(0); 0 means none
	/// is known, and UIUpdate then skips the countdown.
	/// </summary>
	private long _supportRequestTime;

	public enum Components
	{
		// [UI]
		Label_Title = 0,
		Back_Collider,
		Button_x,
		Sprite_Timebox,
		Label_Time,
		Label_WaitTime,
		Grid_Support,
		GridItem_Support,
		Button_Request,
		Label_Request,
		Label_RequestTime,
	}

	public GuildBuildSupportDlg2()
	{
	}

	public override void Init()
	{
		base.Init();
		InitGrid();
	}

	public void SetParam(int support_obj_kind, int support_obj_level, long fieldobjectid, EventDelegate.Callback pCallback = null)
	{
		_supportobj_kind = support_obj_kind;
		_supportobj_level = support_obj_level;
		_fieldobjectid = fieldobjectid;

		SetCallBack(pCallback);
	}

	public void SetSupportRequestTime(long requestTime, long fieldobjectid)
	{
		// A time for any other field object id is dropped, so only the object set by SetParam
		// drives the countdown.
		if (_fieldobjectid == fieldobjectid)
		{
			_supportRequestTime = requestTime;
			UpdateSupportRequestTime();
		}
	}

	void UpdateSupportRequestTime()
	{
		// Remaining time is end minus now: an end of 1000 and a now of 940 give 60 seconds, shown
		// as text; at 0 or below the label is blanked.
		long remain_time = _supportRequestTime - PublicMethod.GetUTCDueDay(0);
		if (remain_time > 0)
		{
			string TimeStr = PublicMethod.TimeToString(remain_time);
			SetText(Components.Label_RequestTime, TimeStr);
		}
		else
			SetText(Components.Label_RequestTime, string.Empty);
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();

		_grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Support);
	}
	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_x, Click_X);
		BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
		BindEvent<UIButton>(Components.Button_Request, OnClick_Request);
	}

	public override void Open()
	{
		base.Open();
		SetText(Components.Label_Title, string.Format("{0}", NTextManager.Instance.GetText("UI_GUILD_BUILD_SUPPORT")));
		// AddItem builds rows from the fields set by SetParam, so SetParam must come first; the
		// grid then jumps to its first row.
		AddItem();
		_grid.JumpOnTarget(0, false, true);

		// Cleared on every open, so until SetSupportRequestTime supplies a new end time,
		// OnClick_Request sees no cooldown.
		_supportRequestTime = 0;

		// The button is hidden first so that members below rank 4 never see it.
		SetActive(Components.Button_Request, false);

		if (4 <= NrTSingleton<User>.Instance.GuildMemberRank)
		{
			SetText(Components.Label_Request, string.Format("{0}", NTextManager.Instance.GetText("UI_GUILD_BUTTON_SUPPORT_REQUEST")));
			SetText(Components.Label_RequestTime, string.Empty);
			SetActive(Components.Button_Request, true);

			Func<object> func = delegate()
			{
				object obj = GS_GUILD_SUPPORT_REQUEST_TIME_REQ.CreateGS_GUILD_SUPPORT_REQUEST_TIME_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.GUILDID, 0, _supportobj_kind, _fieldobjectid);
				return obj;
			};

			NFlatBufferBuilder.SendBytes<GS_GUILD_SUPPORT_REQUEST_TIME_REQ>(ePACKET_ID.GS_GUILD_SUPPORT_REQUEST_TIME_REQ, ePACKET_ID.GS_GUILD_SUPPORT_REQUEST_TIME_ACK, func, false);
		}
	}

	public override void Close()
	{
		base.Close();
		ClearGridItem();
	}

	public override void Refresh()
	{
		// 업데이트만
		base.Refresh();

		// Walks the grid's live row objects rather than the data list and updates each row's info
		// in place; empty slots and rows without a GridItem_Support or info are skipped.
		for (int i = 0; i < this._grid._rollingObjManager.RollingObjList.Count; ++i)
		{
			if (this._grid._rollingObjManager.RollingObjList[i] == null)
				continue;

			GridItem_Support gridItemSupport = this._grid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_Support>();
			if (gridItemSupport == null)
				continue;

			if (gridItemSupport.Info == null)
				continue;

			gridItemSupport.Info.Update();
		}
	}

	public void ExtendGridItem()
	{
	}

	public void Set()
	{
	}

	public override void UIUpdate()
	{
		base.UIUpdate();

		if (false == Visible)
			return;

		// 지원 요청 버튼 쿨타임
		if (0 < _supportRequestTime)
		{
			UpdateSupportRequestTime();
		}

		// 건교 재충전 시간
		GuildMember GM = NrTSingleton<GuildManager>.Instance.GetGuild().GetMemberInfoFromPersonID(NrTSingleton<User>.Instance.UID);

		// Without this member's entry, the wait label keeps its last text.
		if (null == GM)
			return;

		long total_remain_sec = GM.GetBuildCoolTime_RemainSec();	// 시간
		string TimeStr = PublicMethod.TimeToString(total_remain_sec);

		// 최대 충전 시간을 넘으면 붉게 표시
		if (Datas.ConstInfo.GuildMemberDonationHourMax < total_remain_sec)
		{
			// 붉은색으로 변경
			TimeStr = string.Format("[F0022AFF]{0}[-]", TimeStr);
		}

		SetText(Components.Label_WaitTime, TimeStr);
	}

	void Click_X()
	{
		PublicSoundMethod.PlayClickCommon();
		Close();
	}

	void OnClick_EmptySpace()
	{
		Close();
	}

	void OnClick_Request()
	{
		// A request made while the cooldown runs only shows an alarm popup and sends nothing.
		long remain_time = _supportRequestTime - PublicMethod.GetUTCDueDay(0);
		if (remain_time > 0)
		{
			PopUpAlarmDlg pUIDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(ENUM_UI_FORM.PopUpAlarmDlg.ToString());
			pUIDlg.Set(NTextManager.Instance.GetText("UI_ERROR_GUILD_RESEARCH_REQUEST_COOLDOWN"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");

			return;
		}
		
		// The new cooldown starts locally before anything is sent, so repeated taps are refused at
		// once.
		_supportRequestTime = PublicMethod.GetUTCDueDay(0) + Datas.ConstInfo.GuildSupportRequestButtonCooldown;

		StringBuilder builder = new StringBuilder();
		// The chat line packs a text key, the lord's name, the object kind, the level and the
		// field object id, separated by '&'.
		builder.AppendFormat("{0}&{1}&{2}&{3}&{4}", "UI_GUILD_AUTOCHAT_CONSTRUCTION_REQUEST", NrTSingleton<User>.Instance.LORD.GetName(), _supportobj_kind, _supportobj_level, _fieldobjectid);
		NrTSingleton<CHAT.ChatManager>.Instance.SendChatToGuild("", builder.ToString(), 29);

		Func<object> func1 = delegate()
		{
			object obj = GS_GUILD_SUPPORT_REQUEST_REQ.CreateGS_GUILD_SUPPORT_REQUEST_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.GUILDID, 0, _supportobj_kind, _fieldobjectid);
			return obj;
		};

		NFlatBufferBuilder.SendBytes<GS_GUILD_SUPPORT_REQUEST_REQ>(ePACKET_ID.GS_GUILD_SUPPORT_REQUEST_REQ, ePACKET_ID.GS_GUILD_SUPPORT_REQUEST_ACK, func1, false);
	}

	void InitGrid()
	{
		// Prepares the template row by renaming it, adding a GridItem_Support component and
		// deactivating it before the grid binds to listGridItem; Init runs this, so it comes
		// before AddItem in Open.
		_grid._serializeInfo.item.name = "GridItem_Support";
		_grid._serializeInfo.item.AddComponent<GridItem_Support>();
		_grid._serializeInfo.item.SetActive(false);
		_grid.Init(listGridItem, _grid._serializeInfo.item);
	}

	void ClearGridItem()
	{
		_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
	}

	void AddItem()
	{
		// Removes all current rows, then makes four entries numbered 1 to 4 for the same object
		// and inserts them at index 0.
		listGridItem.Clear();

		{
			_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
		}

		GridItem_SupportInfo _single = null;

		for (int i = 0 ; i < 4 ; ++i)
		{
			_single = new GridItem_SupportInfo(1, i + 1, _supportobj_kind, _supportobj_level, _fieldobjectid);
			listGridItem.Add(_single);
		}

		_grid.InsertRange(0, listGridItem);
	}

	public long GetFieldObjectID()
	{
		return _fieldobjectid;
	}
}
