/*
 * Lists up to ten lords linked to the current user with their payback points, and lets the user
 * claim the points gathered from lords on other servers. Entries arrive through ClearCashPointList
 * and AddCashPoint. RefreshCashPoint then shows them: it puts the user's own entry first, fills
 * ten slots and computes the claimable sum kept in _availablePaybackPoint. Clicking a slot records
 * it as selected through SetActiveLine and requests that lord's point list, and GetUserInfo hands
 * back the selected entry. Claiming first shows a confirmation listing the other-server lords, and
 * the reward request is sent only after the user confirms.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;
using FlatBuffers;
using ValtaNix;
using PROTOCOL.FLATBUFFERS;

/// <summary>
/// Plain copy of one CASH_POINT_USER_INFO record, with the name already converted from bytes to a
/// string.
/// </summary>
public class CashPointUserInfo
{
	public long 	UserID = 0;
	public int 		ServerID = 0;
	public long 	Point = 0;
	public short 	ImageID = 0;
	public string	LordName = string.Empty;
	
	public CashPointUserInfo(long userid, int serverid, long point, short imageid, string lordname)
	{
		UserID = userid;
		ServerID = serverid;
		Point = point;
		ImageID = imageid;
		LordName = lordname;
	}
}

public class TransferSupportPointDlg : UIForm
{
	/// <summary>
	/// Number of slots. Each slot-indexed group in Components has exactly this many members,
	/// ordered 01 to 10.
	/// </summary>
	public static readonly int	MAX_LORD_CNT = 10;

	private List<CashPointUserInfo> _listCashPointInfos = new List<CashPointUserInfo>();
	/// <summary>
	/// Name color read from a nickname label at bind time. SetActiveLine restores unselected names
	/// to it.
	/// </summary>
	private UnityEngine.Color		_originNameColor = UnityEngine.Color.white;

	/// <summary>
	/// Slot index set by SetActiveLine. It indexes _listCashPointInfos directly, so it matches the
	/// slot on screen only after RefreshCashPoint has laid the list out in slot order.
	/// </summary>
	private int  _iSelectIdx = 0;
	/// <summary>
	/// Claimable total computed by RefreshCashPoint. It stays 0 until that runs, and
	/// OnClick_PointUse stops with a notice while it is 0 or less.
	/// </summary>
	private long _availablePaybackPoint;

	/// <summary>
	/// Slot members are addressed as the group's first member plus the index; for slot 3,
	/// Label_Lord01NickName + 3 is Label_Lord04NickName. Each group must therefore stay contiguous
	/// and in order.
	/// </summary>
	public enum Components
	{
		Button_Return,
		Button_Question,
		Label_Title,
		Label_Point,
		Label_Summary,
		Label_PointUse,
		Button_PointUse,

		Sprite_Notice_NumBack01,
		Sprite_Notice_NumBack02,
		Sprite_Notice_NumBack03,
		Sprite_Notice_NumBack04,
		Sprite_Notice_NumBack05,
		Sprite_Notice_NumBack06,
		Sprite_Notice_NumBack07,
		Sprite_Notice_NumBack08,
		Sprite_Notice_NumBack09,
		Sprite_Notice_NumBack10,

		Label_Notice_Num01,
		Label_Notice_Num02,
		Label_Notice_Num03,
		Label_Notice_Num04,
		Label_Notice_Num05,
		Label_Notice_Num06,
		Label_Notice_Num07,
		Label_Notice_Num08,
		Label_Notice_Num09,
		Label_Notice_Num10,

		Label_Lord01NickName,
		Label_Lord02NickName,
		Label_Lord03NickName,
		Label_Lord04NickName,
		Label_Lord05NickName,
		Label_Lord06NickName,
		Label_Lord07NickName,
		Label_Lord08NickName,
		Label_Lord09NickName,
		Label_Lord10NickName,

		Label_Lord01Point,
		Label_Lord02Point,
		Label_Lord03Point,
		Label_Lord04Point,
		Label_Lord05Point,
		Label_Lord06Point,
		Label_Lord07Point,
		Label_Lord08Point,
		Label_Lord09Point,
		Label_Lord10Point,

		Sprite_lord01,
		Sprite_lord02,
		Sprite_lord03,
		Sprite_lord04,
		Sprite_lord05,
		Sprite_lord06,
		Sprite_lord07,
		Sprite_lord08,
		Sprite_lord09,
		Sprite_lord10,

		Sprite_SelectBoxGlow01,
		Sprite_SelectBoxGlow02,
		Sprite_SelectBoxGlow03,
		Sprite_SelectBoxGlow04,
		Sprite_SelectBoxGlow05,
		Sprite_SelectBoxGlow06,
		Sprite_SelectBoxGlow07,
		Sprite_SelectBoxGlow08,
		Sprite_SelectBoxGlow09,
		Sprite_SelectBoxGlow10,

		Sprite_Selected01,
		Sprite_Selected02,
		Sprite_Selected03,
		Sprite_Selected04,
		Sprite_Selected05,
		Sprite_Selected06,
		Sprite_Selected07,
		Sprite_Selected08,
		Sprite_Selected09,
		Sprite_Selected10,

		Button_BaseWindow01,
		Button_BaseWindow02,
		Button_BaseWindow03,
		Button_BaseWindow04,
		Button_BaseWindow05,
		Button_BaseWindow06,
		Button_BaseWindow07,
		Button_BaseWindow08,
		Button_BaseWindow09,
		Button_BaseWindow10,
	}

	#region OnCreate Bind
	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
		// The fifth nickname label supplies the unselected name color. If it is not bound, the
		// default white stays.
		UILabel labelTemp = GetControl<UILabel>(Components.Label_Lord05NickName);
		if (null != labelTemp)
		{
			_originNameColor = labelTemp.color;
		}
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();

		BindEvent<UIButton>(Components.Button_PointUse, OnClick_PointUse);
		BindEvent<UIButton>(Components.Button_Question, OnClick_Question);
		BindEvent<UIButton>(Components.Button_Return, OnClick_Close);
		BindEvent<UIButton>(Components.Button_BaseWindow01, OnClick_User1);
		BindEvent<UIButton>(Components.Button_BaseWindow02, OnClick_User2);
		BindEvent<UIButton>(Components.Button_BaseWindow03, OnClick_User3);
		BindEvent<UIButton>(Components.Button_BaseWindow04, OnClick_User4);
		BindEvent<UIButton>(Components.Button_BaseWindow05, OnClick_User5);
		BindEvent<UIButton>(Components.Button_BaseWindow06, OnClick_User6);
		BindEvent<UIButton>(Components.Button_BaseWindow07, OnClick_User7);
		BindEvent<UIButton>(Components.Button_BaseWindow08, OnClick_User8);
		BindEvent<UIButton>(Components.Button_BaseWindow09, OnClick_User9);
		BindEvent<UIButton>(Components.Button_BaseWindow10, OnClick_User10);
	}
	#endregion

	public override void Init()
	{
		base.Init();
	}

	public override void Open()
	{
		base.Open();

		// Every open selects slot 0 and shows its glow. RefreshCashPoint places the user's own
		// entry in slot 0 when the list contains it.
		SetActiveLine(0, true);

		SetText (Components.Label_Title, NTextManager.Instance.GetText("UI_OPTION_PAYBACKPOINT"));
		SetText (Components.Label_Summary, NTextManager.Instance.GetText("UI_OPTION_PAYBACKPOINT_DESC"));
		SetText (Components.Label_PointUse, NTextManager.Instance.GetText("UI_OPTION_PAYBACKPOINT_GET"));
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Close_End()
	{
		base.Close_End();
	}

	#region OnClick
	/// <summary>
	/// Each slot handler selects its zero-based slot without moving the glow, then requests that
	/// slot's lord details. The request is skipped when the slot has no entry.
	/// </summary>
	private void OnClick_User5()
	{
		SetActiveLine(4);

		Send_GS_CASH_POINT_LIST_GET_REQ(4);
	}

	private void OnClick_User4()
	{
		SetActiveLine(3);

		Send_GS_CASH_POINT_LIST_GET_REQ(3);
	}

	private void OnClick_User3()
	{
		SetActiveLine(2);

		Send_GS_CASH_POINT_LIST_GET_REQ(2);
	}

	private void OnClick_User2()
	{
		SetActiveLine(1);

		Send_GS_CASH_POINT_LIST_GET_REQ(1);
	}

	private void OnClick_User1()
	{
		SetActiveLine(0);

		Send_GS_CASH_POINT_LIST_GET_REQ(0);
	}

	private void OnClick_User6()
	{
		SetActiveLine(5);

		Send_GS_CASH_POINT_LIST_GET_REQ(5);
	}

	private void OnClick_User7()
	{
		SetActiveLine(6);

		Send_GS_CASH_POINT_LIST_GET_REQ(6);
	}

	private void OnClick_User8()
	{
		SetActiveLine(7);

		Send_GS_CASH_POINT_LIST_GET_REQ(7);
	}

	private void OnClick_User9()
	{
		SetActiveLine(8);

		Send_GS_CASH_POINT_LIST_GET_REQ(8);
	}

	private void OnClick_User10()
	{
		SetActiveLine(9);

		Send_GS_CASH_POINT_LIST_GET_REQ(9);
	}


	private void OnClick_Close()
	{
		PublicSoundMethod.PlayClickCommon();
		Close();
	}

	private void OnClick_Question()
	{
		LordInfoQuestionDlg dlg = UIFormManager.Instance.OpenUIForm<LordInfoQuestionDlg>("LordInfoQuestionDlg", "UI Root", true);
		if (null != dlg)
		{
			dlg.ShowPaybackHelpDesc (true);
		}
	}

	private void OnClick_PointUse()
	{
		PublicSoundMethod.PlayClickCommon();

		// Nothing to claim: a one-button notice is shown and no request is sent.
		if (_availablePaybackPoint <= 0L) {
			PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_COMMON_NOTICE"),
				NTextManager.Instance.GetText("ERROR_PAYBACKPOINT_NO_GET"),
				NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
				null,
				null,
				null,
				MessageBoxDlg.DlgTypeFlag.OneButton);

			return;
		}
		
		System.Text.StringBuilder loardnameBuilder = new System.Text.StringBuilder();
		int selectserveridx = 0;
		bool bmyserverfind = false;
		// Finds the user's own server from the entry whose UserID matches the logged-in UID.
		// Without such an entry the click does nothing further.
		for (int i = 0; i < _listCashPointInfos.Count; ++i) {
			if (null == _listCashPointInfos[i])
				continue;
			if (_listCashPointInfos[i].UserID == NrTSingleton<User>.Instance.UID) {
				bmyserverfind = true;
				selectserveridx = _listCashPointInfos[i].ServerID;
				break;
			}
		}
		if (bmyserverfind == false)
			return;
		
		bool bFirst = true;
		// Joins the names of lords on servers other than the user's with ", ", the same server
		// rule RefreshCashPoint uses for the sum. For other-server lords A and B the text is "A,
		// B".
		for (int i = 0; i < _listCashPointInfos.Count; ++i) {
			if (null == _listCashPointInfos[i])
				continue;

			if (_listCashPointInfos[i].ServerID == selectserveridx)
				continue;

			if (bFirst)
				bFirst = false;
			else
				loardnameBuilder.Append(", ");

			loardnameBuilder.Append(_listCashPointInfos[i].LordName);
		}

		// The confirm button's callback is Send_GS_USER_PAYBACKPOINT_REWARD_GET_REQ, so the reward
		// request goes out only on confirm; cancel has no callback.
		PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_COMMON_NOTICE"),
			string.Format(NTextManager.Instance.GetText("UI_OPTION_PAYBACKPOINT_CONFIRM_MESSAGE"), loardnameBuilder.ToString(),
				PublicUIMethod.ThousandSeparateString(_availablePaybackPoint)),
	        NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
	        Send_GS_USER_PAYBACKPOINT_REWARD_GET_REQ,
	        NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"),
	        null,
	        MessageBoxDlg.DlgTypeFlag.TwoButton);
	}
	#endregion // OnClick
	
	public void ClearCashPointList()
	{
		_listCashPointInfos.Clear();
	}
	
	public void AddCashPoint(CASH_POINT_USER_INFO cashPointInfo)
	{
		// A null record is ignored, so the list can hold fewer entries than records received.
		if (null == cashPointInfo)
			return;
		
		// The name arrives as bytes and is converted once here, so later code works only with
		// strings.
		string loadname = TKString.BytesString(cashPointInfo.GetLoadNameBytes());
		
		_listCashPointInfos.Add(new CashPointUserInfo(cashPointInfo.UserID, cashPointInfo.ServerID, cashPointInfo.Point,
		                                              cashPointInfo.ImageID, loadname));
	}
	
	// 자기서버 제일 위로 Sort
	
	public void RefreshCashPoint()
	{
		int selectserveridx = 0;
		// head sort
		_listCashPointInfos.Sort((left, right) =>
       {
			if (left.UserID == right.UserID)
				return 0;
			
			if (left.UserID == NrTSingleton<User>.Instance.UID)
				return -1;
			
			if (right.UserID == NrTSingleton<User>.Instance.UID)
				return 1;
			
			return 0;
		});
		
		// Always fills all ten slots. Slots past the end of the list get null and are drawn as
		// empty.
		for (int i = 0; i < MAX_LORD_CNT; ++i)
		{
			CashPointUserInfo cpinfo = null;
			if (i < _listCashPointInfos.Count)
				cpinfo = _listCashPointInfos[i];

			SetCashUserInfo(i, cpinfo);

			// Remembers the user's own server. If the user's entry is not among the first ten, it
			// stays 0.
			if (cpinfo != null && cpinfo.UserID == NrTSingleton<User>.Instance.UID)
				selectserveridx = cpinfo.ServerID;
		}

		long point = 0;
		// Sums the points of displayed entries on servers other than the user's own. Example: own
		// server 3 with entries (server 3, 100), (server 5, 200) and (server 7, 50) gives 250.
		for (int i = 0; i < MAX_LORD_CNT && i < _listCashPointInfos.Count; ++i)
		{
			CashPointUserInfo cpinfo = _listCashPointInfos[i];
			if (cpinfo == null)
				continue;

			if (cpinfo.ServerID == selectserveridx)
				continue;

			point += cpinfo.Point;
		}
		
		// A negative total is stored and shown as 0.
		if (point < 0)
			point = 0;

		_availablePaybackPoint = point;
		string myPointStr = string.Format(NTextManager.Instance.GetText("UI_OPTION_PAYBACKPOINT_MYPOINT"), PublicUIMethod.ThousandSeparateString(point));
		SetText(Components.Label_Point, myPointStr);
	}
	
	public void GetUserInfo(out string name, out int serverid, out long point, out short imageid)
	{
		// An out-of-range selection yields an empty name and zeros instead of throwing.
		if (_iSelectIdx < 0 || _listCashPointInfos.Count <= _iSelectIdx)
		{
			name = string.Empty;
			serverid = 0;
			point = 0;
			imageid = 0;
			return;
		}
		
		name = _listCashPointInfos[_iSelectIdx].LordName;
		serverid = _listCashPointInfos[_iSelectIdx].ServerID;
		imageid = _listCashPointInfos[_iSelectIdx].ImageID;
		point = _listCashPointInfos[_iSelectIdx].Point;
	}
	
	public void ReloadCashPointUserList()
	{
		Send_GS_CASH_POINT_USER_LIST_GET_REQ();
	}
	
	#region Private Func...
	
	private void SetCashUserInfo(int idx, CashPointUserInfo cashPointInfo)
	{
		// Draws one slot from an entry, or as an empty slot when given null. Indices outside 0 to
		// 9 are ignored.
		if (idx < 0 || MAX_LORD_CNT <= idx)
		{
			return;
		}
		
		UILabel labelLordNickName = GetControl<UILabel>(Components.Label_Lord01NickName + idx);
		UISprite spriteLoardImage = GetControl<UISprite>(Components.Sprite_lord01 + idx);
		UILabel labelPoint = GetControl<UILabel>(Components.Label_Lord01Point + idx);
		
		SetActive(Components.Label_Lord01Point + idx, true);
		
		// An empty slot shows the Plus_pic image and blank texts, with all three marker sprites
		// hidden.
		if (cashPointInfo == null)
		{
			labelLordNickName.text = string.Empty;
			
			spriteLoardImage.spriteName = "Plus_pic";
			
			labelPoint.text = string.Empty;
			
			SetActive(Components.Sprite_Notice_NumBack01 + idx, false);
			SetActive(Components.Sprite_SelectBoxGlow01 + idx, false);
			SetActive(Components.Sprite_Selected01 + idx, false);
		}
		else
		{
			if (null != labelLordNickName)
			{
				string servername = string.Format(NTextManager.Instance.GetText("UI_WORLDMAP_EMPIRE"), cashPointInfo.ServerID );
				// Name and server text are wrapped in [b]...[/b] so the label renders them in
				// bold.
				labelLordNickName.text = string.Format("[b]{0} ({1}[/b])", cashPointInfo.LordName, servername);
			}

			if (null != spriteLoardImage)
			{	
				spriteLoardImage.spriteName = UserProfile.Common.GetSmallImageName2(cashPointInfo.ImageID);
			}

			if (null != labelPoint)
			{
				labelPoint.text = string.Format(NTextManager.Instance.GetText("UI_OPTION_PAYBACKPOINT_ACCUMULATE"), PublicUIMethod.ThousandSeparateString(cashPointInfo.Point));
			}

			// A filled slot shows its Selected sprite and hides the glow. Because every slot hides
			// its glow here, a refresh also clears the glow that Open set.
			SetActive(Components.Sprite_Notice_NumBack01 + idx, false);
			SetActive(Components.Sprite_SelectBoxGlow01 + idx, false);
			SetActive(Components.Sprite_Selected01 + idx, true);
		}
	}
	
	/// <summary>
	/// Selects a slot and stores it in _iSelectIdx. When bLine is true it also moves the glow to
	/// that slot alone. The slot's name is then colored white and all other names are reset to
	/// _originNameColor.
	/// </summary>
	private void SetActiveLine(int idx, bool bLine = false)
	{
		if (idx < 0 || MAX_LORD_CNT <= idx)
		{
			return;
		}

		_iSelectIdx = idx;

		if (bLine)
		{
			for (int i = 0; i < MAX_LORD_CNT; ++i)
				SetActive(Components.Sprite_SelectBoxGlow01 + i, false);

			SetActive(Components.Sprite_SelectBoxGlow01 + idx, true);
		}

		for (int i = 0; i < MAX_LORD_CNT; ++i)
		{
			UILabel labelTemp = GetControl<UILabel>(Components.Label_Lord01NickName + i);
			if (null != labelTemp)
			{
				labelTemp.color = _originNameColor;
			}
		}

		UILabel label = GetControl<UILabel>(Components.Label_Lord01NickName + idx);
		if (null != label)
		{
			label.color = UnityEngine.Color.white;
		}
	}
	
	#region Send
	
	private void Send_GS_CASH_POINT_LIST_GET_REQ(int iselectIdx)
	{
		// Skips the request for a slot with no entry, or for an entry whose server id or user id
		// is 0.
		if (iselectIdx < 0 || _listCashPointInfos.Count <= iselectIdx)
			return;
		
		CashPointUserInfo info = _listCashPointInfos[iselectIdx];
		if (info == null)
			return;
		
		int serverid = info.ServerID;
		long userid = info.UserID;
		
		if (serverid == 0 || userid == 0)
			return;
		
		// 패킷 생성 및 전송 콜백
		System.Func<object> build_func = delegate
		{
			var protocol = GS_CASH_POINT_LIST_GET_REQ.CreateGS_CASH_POINT_LIST_GET_REQ(FlatBuffers.NFlatBufferBuilder.FBB, serverid, userid);
			
			return protocol;
		};
		
		// 전송 && 패킷 생성 및 전송
		FlatBuffers.NFlatBufferBuilder.SendBytes<GS_CASH_POINT_LIST_GET_REQ>(
			ePACKET_ID.GS_CASH_POINT_LIST_GET_REQ, ePACKET_ID.GS_CASH_POINT_LIST_GET_REQ, 
			build_func);
	}
	
	private void Send_GS_USER_PAYBACKPOINT_REWARD_GET_REQ()
	{
		// 패킷 생성 및 전송 콜백
		System.Func<object> build_func = delegate
		{
			// The reward request carries only the logged-in user's UID.
			var protocol = GS_USER_PAYBACKPOINT_REWARD_GET_REQ.CreateGS_USER_PAYBACKPOINT_REWARD_GET_REQ(FlatBuffers.NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.UID);

			return protocol;
		};
		
		// 전송 && 패킷 생성 및 전송
		FlatBuffers.NFlatBufferBuilder.SendBytes<GS_USER_PAYBACKPOINT_REWARD_GET_REQ>(
			ePACKET_ID.GS_USER_PAYBACKPOINT_REWARD_GET_REQ, ePACKET_ID.GS_USER_PAYBACKPOINT_REWARD_GET_REQ, 
			build_func);
	}
	
	private void Send_GS_CASH_POINT_USER_LIST_GET_REQ()
	{
		// 패킷 생성 및 전송 콜백
		System.Func<object> build_func = delegate
		{
			// The user list request likewise carries only the logged-in user's UID.
			var protocol = GS_CASH_POINT_USER_LIST_GET_REQ.CreateGS_CASH_POINT_USER_LIST_GET_REQ(FlatBuffers.NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.UID);
			
			return protocol;
		};
		
		// 전송 && 패킷 생성 및 전송
		FlatBuffers.NFlatBufferBuilder.SendBytes<GS_CASH_POINT_USER_LIST_GET_REQ>(
			ePACKET_ID.GS_CASH_POINT_USER_LIST_GET_REQ, ePACKET_ID.GS_CASH_POINT_USER_LIST_GET_REQ, 
			build_func);
	}
	
	#endregion // Send
	#endregion // Private Func...

}
