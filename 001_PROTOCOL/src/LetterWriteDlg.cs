/*
 * Shows a mail-writing form with title, receiver, contents and bookmark inputs, and sends the
 * finished letter to the server as a FlatBuffers request. Receivers and bookmarks are not typed in
 * directly: the find buttons open other dialogs, and the results come back through SetReceiver,
 * SetReceiver_Guild and SetBookmarkInfos. Those setters fill two lists that the form keeps. When
 * the user clicks Yes, Click_Yes checks the inputs, Send_Mail reads both lists and the input
 * values into a request, and the form closes.
 */
using UnityEngine;
using System.Collections.Generic;
using PROTOCOL;
using System.Text;
using System;
using FlatBuffers;

public class LetterWriteDlg : UIForm
{
	private UIInput _inputTitle;

	private UIInput _inputReceiver;

	private UIInput _inputContents;

	private UIInput _inputBookmark;

	/// <summary>
	/// Each setter clears this list before adding one entry, so it holds at most one receiver. An
	/// empty list makes IsMailFailed block sending.
	/// </summary>
	private List<LetterReceiverInfo> _listReceiverInfo = new List<LetterReceiverInfo>();
	/// <summary>
	/// Holds raw bookmark IDs only. SetBookmarkInfos looks them up through User to build the
	/// display text, and Send_Mail looks them up again to build the send payload.
	/// </summary>
	private List<short> _listBookmarkInfo = new List<short>();

	public LetterWriteDlg() : base()
	{
	}

	
	public override void BindUIControls()
	{
		base.BindUIControls();
		this.BindControl<LetterWriteDlg.Components>();
		// The setters below null-check these fields and skip the update when a control was not
		// bound.
		this._inputTitle = this.GetControl<UIInput>(LetterWriteDlg.Components.Input_LetterWrite_01);
		this._inputReceiver = this.GetControl<UIInput>(LetterWriteDlg.Components.Input_LetterWrite_02);
		this._inputContents = this.GetControl<UIInput>(LetterWriteDlg.Components.Input_LetterWrite_03);
		this._inputBookmark = this.GetControl<UIInput>(LetterWriteDlg.Components.Input_LetterWrite_04);
		if (null != this._inputTitle)
		{
			this._inputTitle.defaultText = ValtaNix.NTextManager.Instance.GetText("UI_COMMON_MESSAGE_INPUT_TITLE");
		}
		if (null != this._inputReceiver)
		{
			this._inputReceiver.defaultText = ValtaNix.NTextManager.Instance.GetText("UI_COMMON_MESSAGE_INPUT_NAME");
		}
		if (null != this._inputContents)
		{
			this._inputContents.defaultText = ValtaNix.NTextManager.Instance.GetText("UI_COMMON_MESSAGE_INPUT_CONTENTS");
		}
		if (null != this._inputBookmark)
		{
			this._inputBookmark.defaultText = ValtaNix.NTextManager.Instance.GetText("UI_BOOKMARK_ATTACH");
		}
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		// The button and the input box beside each field are bound to the same handler, so
		// clicking either one opens the same search.
		this.BindEvent<UIButton>(LetterWriteDlg.Components.Button_benefit_02, new EventDelegate.Callback(this.Click_FindReceiver));
		this.BindEvent<UIButton>(LetterWriteDlg.Components.Button_InputBox_02, new EventDelegate.Callback(this.Click_FindReceiver));
		this.BindEvent<UIButton>(LetterWriteDlg.Components.Button_benefit_04, new EventDelegate.Callback(this.Click_FindBookmark));
		this.BindEvent<UIButton>(LetterWriteDlg.Components.Button_InputBox_04, new EventDelegate.Callback(this.Click_FindBookmark));
		this.BindEvent<UIButton>(LetterWriteDlg.Components.Button_Return, new EventDelegate.Callback(this.Click_Close));
		this.BindEvent<UIButton>(LetterWriteDlg.Components.Button_No, new EventDelegate.Callback(this.Click_Close));
		this.BindEvent<UIButton>(LetterWriteDlg.Components.Button_Yes, new EventDelegate.Callback(this.Click_Yes));
	}

	public override void Open()
	{
		base.Open();
		this.SetText(LetterWriteDlg.Components.Label_Title, ValtaNix.NTextManager.Instance.GetText("UI_MAIL_SEND_FORM_TITLE"));
		this.SetText(LetterWriteDlg.Components.Label_WorkStatusSubTitle_01, ValtaNix.NTextManager.Instance.GetText("UI_MAIL_SEND_FORM_MAIL_TITLE"));
		this.SetText(LetterWriteDlg.Components.Label_WorkStatusSubTitle_02, ValtaNix.NTextManager.Instance.GetText("UI_MAIL_SEND_FORM_MAIL_DEAR"));
		this.SetText(LetterWriteDlg.Components.Label_WorkStatusSubTitle_03, ValtaNix.NTextManager.Instance.GetText("UI_MAIL_SEND_FORM_MAIL_CONTENTS"));
		this.SetText(LetterWriteDlg.Components.Label_Yes, ValtaNix.NTextManager.Instance.GetText("UI_MAIL_SEND_FORM_MAIL_SEND_BUTTON"));
		this.SetText(LetterWriteDlg.Components.Label_No, ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"));
	}

	public void SetTitle(string title)
	{
		if (null == this._inputTitle)
		{
			return;
		}
		this._inputTitle.value = title;
	}

	public void SetContents(string contents)
	{
		if (null == this._inputContents)
		{
			return;
		}
		this._inputContents.value = contents;
	}

	/// <summary>
	/// Addresses the letter to the user's whole guild. Without a guild, it shows an alarm popup and
	/// leaves the current receiver unchanged.
	/// </summary>
	public void SetReceiver_Guild()
	{
		if (!NrTSingleton<User>.Instance.HasGuild())
		{
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			if (popUpAlarmDlg)
			{
				popUpAlarmDlg.Set(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_CHAT_NO_GUILD"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			}
			return;
		}
		// For example, nickname "AB" and guild name "Knights" give "[AB]Knights".
		string guildDisplayName = string.Format("[{0}]{1}", NrTSingleton<GuildManager>.Instance.GetGuildNickName(), NrTSingleton<GuildManager>.Instance.GetGuildName());
		this._listReceiverInfo.Clear();
		// The guild entry uses UID 0 with the guild flag set, and Send_Mail reads that flag to set
		// toguildmember.
		this._listReceiverInfo.Add(new LetterReceiverInfo(0L, guildDisplayName, true));
		// The receiver list has already been replaced at this point, even when the input control
		// is missing.
		if (null == this._inputReceiver)
		{
			return;
		}
		this._inputReceiver.value = guildDisplayName;
	}

	public void SetReceiver(LetterReceiverInfo info)
	{
		if (null == this._inputReceiver)
		{
			return;
		}
		// Picking the user's own UID is ignored, so the previous receiver stays.
		if (info._receiverUID == NrTSingleton<User>.Instance.UID)
		{
			return;
		}
		this._listReceiverInfo.Clear();
		this._listReceiverInfo.Add(info);
		this._inputReceiver.value = info._receiverName;
	}

	public void SetBookmarkInfos(List<short> listBookmarkIds)
	{
		this._listBookmarkInfo.Clear();
		// The IDs are copied into this form's own list, so later changes to the caller's list do
		// not change what gets sent.
		this._listBookmarkInfo.InsertRange(0, listBookmarkIds);
		StringBuilder stringBuilder = new StringBuilder();
		// Found names are wrapped in brackets and joined with ", ". For example, bookmarks A and B
		// show as "[A], [B]".
		for (int i = 0; i < this._listBookmarkInfo.Count; i++)
		{
			if (i != 0)
			{
				stringBuilder.Append(", ");
			}
			BookmarkInfo bookmarkInfo = NrTSingleton<User>.Instance.GetBookmarkInfo(this._listBookmarkInfo[i]);
			if (bookmarkInfo == null)
			{
				continue;
			}
			stringBuilder.AppendFormat("[{0}]", bookmarkInfo._Name);
		}
		if (null != this._inputBookmark)
		{
			this._inputBookmark.value = stringBuilder.ToString();
		}
	}

	/// <summary>
	/// Missing input controls give an empty title or contents. Reading the receivers and bookmarks,
	/// and all FlatBuffers building, happens inside fnOffset on the shared NFlatBufferBuilder.FBB.
	/// </summary>
	private void Send_Mail()
	{
		bool bToGuildMember = false;
		string title = string.Empty;
		string contents = string.Empty;
		if (null != this._inputTitle)
		{
			title = this._inputTitle.value;
		}
		if (null != this._inputContents)
		{
			contents = this._inputContents.value;
		}
		FlatBufferBuilder fBB = NFlatBufferBuilder.FBB;
		// fnOffset writes bToGuildMember from inside the closure, and the same closure reads it
		// again below when it sets toguildmember.
		Func<object> fnOffset = delegate
		{
			List<long> receiverUIDs = new List<long>();
			string receiverName = string.Empty;
			// An entry with the guild flag stops the loop, so only receivers before it are added.
			// In the guild case from SetReceiver_Guild, the UID list and receiverName both stay
			// empty and only the flag is sent.
			for (int i = 0; i < this._listReceiverInfo.Count; i++)
			{
				if (this._listReceiverInfo[i] != null)
				{
					if (this._listReceiverInfo[i]._toGuildMember)
					{
						bToGuildMember = true;
						break;
					}
					if (string.IsNullOrEmpty(receiverName))
					{
						receiverName = this._listReceiverInfo[i]._receiverName;
					}
					receiverUIDs.Add(this._listReceiverInfo[i]._receiverUID);
				}
			}
			StringBuilder stringBuilder = new StringBuilder();
			for (int j = 0; j < this._listBookmarkInfo.Count; j++)
			{
				BookmarkInfo bookmarkInfo = NrTSingleton<User>.Instance.GetBookmarkInfo(this._listBookmarkInfo[j]);
				if (bookmarkInfo == null)
				{
					continue;
				}
				stringBuilder.AppendFormat("{0}\u000b{1}\u000b{2}\u000b{3}\n", new object[]
				{
					bookmarkInfo._Name, 
					bookmarkInfo._iPosX, 
					bookmarkInfo._iPosY, 
					(int)bookmarkInfo._eBookmarkType
				});
			}
			// FlatBuffers needs every vector finished before the table that points to it, so all
			// five vectors are built first. The first one holds the receiver UIDs.
			VectorOffset newTitleVector = PROTOCOL.FLATBUFFERS.GS_MAIL_PERSONAL_SEND_REQ.CreateReceiverUIDVector(fBB, receiverUIDs.ToArray());
			VectorOffset titleVector = PROTOCOL.FLATBUFFERS.GS_MAIL_PERSONAL_SEND_REQ.CreateTitleVector(fBB, TKString.StringBytes(title));
			VectorOffset contentsVector = PROTOCOL.FLATBUFFERS.GS_MAIL_PERSONAL_SEND_REQ.CreateContentsVector(fBB, TKString.StringBytes(contents));
			VectorOffset receiverNameVector = PROTOCOL.FLATBUFFERS.GS_MAIL_PERSONAL_SEND_REQ.CreateReceiverNameVector(fBB, TKString.StringBytes(receiverName));
			VectorOffset bookmarkparamsVector = PROTOCOL.FLATBUFFERS.GS_MAIL_PERSONAL_SEND_REQ.CreateBookmarkparamsVector(fBB, TKString.StringBytes(stringBuilder.ToString()));
			sbyte toguildmember = (!bToGuildMember) ? (sbyte)0 : (sbyte)1;
			return PROTOCOL.FLATBUFFERS.GS_MAIL_PERSONAL_SEND_REQ.CreateGS_MAIL_PERSONAL_SEND_REQ(fBB, newTitleVector, titleVector, contentsVector, receiverNameVector, toguildmember, bookmarkparamsVector);
		};
		NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_MAIL_PERSONAL_SEND_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_MAIL_PERSONAL_SEND_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_MAIL_PERSONAL_SEND_ACK, fnOffset, false);
	}


	/// <summary>
	/// Returns true, meaning "do not send", when the title is empty, the contents are empty, or no
	/// receiver has been set.
	/// </summary>
	private bool IsMailFailed()
	{
		return string.IsNullOrEmpty(this._inputTitle.value) || string.IsNullOrEmpty(this._inputContents.value) || this._listReceiverInfo.Count <= 0;
	}

	private void Click_FindBookmark()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		LetterBookmarkDlg bookmarkDlg = UIFormManager.Instance.GetUIForm<LetterBookmarkDlg>("LetterBookmarkDlg", "UI Root");
		// Until the bookmark list has been fetched, this only sends the list request and does not
		// open the dialog. Once it has been fetched, it opens the existing LetterBookmarkDlg if
		// there is one.
		if (!NrTSingleton<User>.Instance.IsGetBookmarkInfos)
		{
			Func<object> fnOffset = delegate
			{
				PROTOCOL.FLATBUFFERS.GS_BOOKMARK_LIST_GET_REQ.StartGS_BOOKMARK_LIST_GET_REQ(NFlatBufferBuilder.FBB);
				Offset<PROTOCOL.FLATBUFFERS.GS_BOOKMARK_LIST_GET_REQ> offset = PROTOCOL.FLATBUFFERS.GS_BOOKMARK_LIST_GET_REQ.EndGS_BOOKMARK_LIST_GET_REQ(NFlatBufferBuilder.FBB);
				return offset;
			};
			NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_BOOKMARK_LIST_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_BOOKMARK_LIST_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_BOOKMARK_LIST_GET_ACK, fnOffset, false);
		}
		else if (null != bookmarkDlg)
		{
			bookmarkDlg.Open();
		}
	}

	private void Click_FindReceiver()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		ChatUserSearchDlg chatUserSearchDlg = UIFormManager.Instance.OpenUIForm<ChatUserSearchDlg>("ChatUserSearchDlg", "UI Root", true);
		if (null != chatUserSearchDlg)
		{
			chatUserSearchDlg.SetVisible_Guild();
		}
	}

	private void Click_Yes()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		// Checks run in a fixed order: required fields first, then the title filter, then the
		// contents filter. The first check that fails shows its message and returns, so nothing is
		// sent.
		if (this.IsMailFailed())
		{
			PublicUIMethod.SetPopUpAlarmMsg(ValtaNix.NTextManager.Instance.GetText("ERROR_MAIL_SEND_FAIL"));
			return;
		}
		string format = string.Empty;
		if (!PublicMethod.CheckNickNameFilteringText(this._inputTitle.value, out format))
		{
			PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
			MessageBoxDlg titleBlockedBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
			titleBlockedBox.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_WARNING"), ValtaNix.NTextManager.Instance.GetText("ERROR_ENTER_BLACKLIST"), ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
			return;
		}
		if (!PublicMethod.CheckNickNameFilteringText(this._inputContents.value, out format))
		{
			PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
			MessageBoxDlg contentsBlockedBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
			contentsBlockedBox.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_WARNING"), ValtaNix.NTextManager.Instance.GetText("ERROR_ENTER_BLACKLIST"), ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
			return;
		}
		// The request is queued before the form closes, so the input values are read while the
		// form is still open.
		this.Send_Mail();
		this.Close();
	}

	private void Click_Close()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		base.Close();
	}

	public enum Components
	{
		Button_Return,
		Button_No,
		Button_Yes,
		Input_LetterWrite_01,
		Input_LetterWrite_02,
		Button_benefit_02,
		Button_InputBox_02,
		Input_LetterWrite_03,
		Input_LetterWrite_04,
		Button_benefit_04,
		Button_InputBox_04,
		Label_Title,
		Label_No,
		Label_Yes,
		Label_WorkStatusSubTitle_01,
		Label_WorkStatusSubTitle_02,
		Label_WorkStatusSubTitle_03,
		Tittle_04
	}
}
