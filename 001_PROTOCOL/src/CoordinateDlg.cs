/*
 * A coordinate entry dialog where the player types an X and Y map position, then copies it to the
 * clipboard, saves it as a bookmark, shares it to guild chat, or moves the camera there.
 * BindUIControls fetches the two inputs and guide labels, and BindUIEvents connects each
 * Components button to a handler. SetData seeds the inputs and User's bookmark fields. Each of the
 * five action handlers first calls UpdateData to reparse the input text into _iPosX/_iPosY. All of
 * them except OnClickBookmark then check PublicMethod.IsValidCoordPosition and show an error popup
 * on failure. Sharing and bookmark listing are sent to the server as FlatBuffers requests through
 * NFlatBufferBuilder.SendBytes.
 */
using UnityEngine;
using PROTOCOL.GAME.ID;
using PROTOCOL;
using PROTOCOL.GAME;
using System.Text;
using FlatBuffers;

public class CoordinateDlg : UIForm
{
	#region Define
	/// <summary>
	/// Each value is a key passed to GetControl or BindEvent below. The Icon_* entries and
	/// Sprite_Dark are bound as UIButtons, just like the Button_* entries.
	/// </summary>
	public enum Components
	{
		Button_Close,
		Input_X,
		Input_Y,
		Label_X_Iuput_Guide,
		Label_Y_Iuput_Guide,
		Icon_Copy,
		Icon_Add,
		Icon_Sharing,
		Button_Bookmark,
		Button_Move,
		Sprite_Dark,
	}
	#endregion

	#region Internal
	/// <summary>
	/// Set only by SetData and copied to User.BookmarkName there; nothing else in this class reads
	/// it.
	/// </summary>
	private string				_strName = string.Empty;
	private UIInput				_inputX = null;
	private UIInput				_inputY = null;
	private UILabel				_lblXInputGuide = null;
	private UILabel				_lblYInputGuide = null;
	/// <summary>
	/// Hold the last coordinates from SetData or UpdateData. After UpdateData, int.MinValue means
	/// the input text did not parse as an int.
	/// </summary>
	private int					_iPosX = 0;
	private int					_iPosY = 0;
	#endregion

	#region Mono
	public override void BindUIControls()
	{
		base.BindUIControls();

		BindControl<Components>();

		_inputX = GetControl<UIInput>(Components.Input_X);
		_inputY = GetControl<UIInput>(Components.Input_Y);
		_lblXInputGuide = GetControl<UILabel>(Components.Label_X_Iuput_Guide);
		_lblYInputGuide = GetControl<UILabel>(Components.Label_Y_Iuput_Guide);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();

		BindEvent<UIButton>(Components.Button_Close, OnClickClose);
		BindEvent<UIButton>(Components.Icon_Copy, OnClickCopy);
		BindEvent<UIButton>(Components.Icon_Add, OnClickAdd);
		BindEvent<UIButton>(Components.Icon_Sharing, OnClickShare);
		BindEvent<UIButton>(Components.Button_Bookmark, OnClickBookmark);
		BindEvent<UIButton>(Components.Button_Move, OnClickMove);
		BindEvent<UIButton>(Components.Sprite_Dark, OnClickOut);
	}

	public override void Init()
	{
		base.Init();

		if (null != _lblXInputGuide)
		{
			// Both guide labels show the same localized text key.
			_lblXInputGuide.text = ValtaNix.NTextManager.Instance.GetText("UI_BOOKMARK_KEYBOARD_INPUT");
		}

		if (null != _lblYInputGuide)
		{
			_lblYInputGuide.text = ValtaNix.NTextManager.Instance.GetText("UI_BOOKMARK_KEYBOARD_INPUT");
		}
	}

	public override void Open()
	{
		base.Open();
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Close_End()
	{
		base.Close_End();
	}
	#endregion
	/// <summary>
	/// Tapping the dark backdrop closes the dialog without the click sound that OnClickClose plays.
	/// </summary>
	private void OnClickOut()
	{
		Close();
	}

	#region Event
	private void OnClickClose()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

	/// <summary>
	/// On valid input, shows the formatted coordinates in a popup and puts "X:Y" on the clipboard,
	/// e.g. 120 and 45 become "120:45". This handler plays no click sound.
	/// </summary>
	private void OnClickCopy()
	{
		UpdateData();

		if (!PublicMethod.IsValidCoordPosition(_iPosX, _iPosY))
		{
			PopUpAlarmDlg popup = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popup.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_COORDINATE_NONVALID"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
		}
		else 
		{
			PopUpAlarmDlg popup = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);

			if (null != popup)
			{
				popup.Set(string.Format(ValtaNix.NTextManager.Instance.GetText("UI_BOOKMARK_COPY_MESSAGE"), _iPosX, _iPosY), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			}

			GWPlugin.CopyStringToClipboard(string.Format("{0}:{1}", _iPosX, _iPosY));
		}
	}

	/// <summary>
	/// On valid input, opens BookmarkEditDlg seeded with the coordinates and closes this dialog. On
	/// invalid input, this dialog stays open behind the error popup.
	/// </summary>
	private void OnClickAdd()
	{
		UpdateData();

		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		if (!PublicMethod.IsValidCoordPosition(_iPosX, _iPosY))
		{
			PopUpAlarmDlg popup = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popup.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_COORDINATE_NONVALID"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
		}
		else 
		{
			BookmarkEditDlg bookmarkEditDlg = UIFormManager.Instance.OpenUIForm<BookmarkEditDlg>("BookmarkEditDlg", "UI Root", true);

			if (null != bookmarkEditDlg)
			{
				bookmarkEditDlg.SetCoord(_iPosX, _iPosY);
			}

			this.Close();
		}
	}

	private void OnClickShare()
	{
		UpdateData();

		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		if (!PublicMethod.IsValidCoordPosition(_iPosX, _iPosY))
		{
			PopUpAlarmDlg popup = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popup.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_COORDINATE_NONVALID"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
		}
		else if (NrTSingleton<User>.Instance.HasGuild()) 
		{
			// The confirm button runs SendChat_ShareCoord, which reads _iPosX/_iPosY when it runs
			// rather than at click time.
			PublicUIMethod.SetMessageBox(
				ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
				ValtaNix.NTextManager.Instance.GetText("UI_BOOKMARK_SHARE_CONFIRM_MESSAGE"),
				ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
				SendChat_ShareCoord,
				ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"),
				null, 
				MessageBoxDlg.DlgTypeFlag.TwoButton
				);
		}
		else 
		{
			// Without a guild, Yes opens the guild list via PublicMethod.Find_GuildList and closes
			// this dialog.
			PublicUIMethod.SetMessageBox(
				ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
				ValtaNix.NTextManager.Instance.GetText("UI_BOOKMARK_SHARE_FAIL_NOT_JOIN_GUILD"),
				ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"), 
				delegate()
				{
					PublicMethod.Find_GuildList();
					this.Close();
				}, 
				ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO"), 
				null, 
				MessageBoxDlg.DlgTypeFlag.TwoButton
				);
		}
	}
	
	/// <summary>
	/// No coordinate validation happens here; whatever UpdateData produced is passed to
	/// BookmarkDlg.
	/// </summary>
	private void OnClickBookmark()
	{
		UpdateData();

		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		// If the bookmark list has not been fetched yet, the existing BookmarkDlg is fetched with
		// GetUIForm, not opened, receives the coordinates, and a list request is sent while this
		// dialog stays open. Otherwise BookmarkDlg is opened, refreshed and this dialog closes.
		if (!NrTSingleton<User>.Instance.IsGetBookmarkInfos)
		{
			BookmarkDlg bookmarkDlg = UIFormManager.Instance.GetUIForm<BookmarkDlg>("BookmarkDlg", "UI Root");

			if (null != bookmarkDlg)
			{
				bookmarkDlg.SetCoord(_iPosX, _iPosY);
			}

			// The request carries no fields, so the builder delegate only starts and ends an empty
			// table.
			System.Func<object> fn = delegate()
			{
				FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;
				PROTOCOL.FLATBUFFERS.GS_BOOKMARK_LIST_GET_REQ.StartGS_BOOKMARK_LIST_GET_REQ(fbb);
				return PROTOCOL.FLATBUFFERS.GS_BOOKMARK_LIST_GET_REQ.EndGS_BOOKMARK_LIST_GET_REQ(FlatBuffers.NFlatBufferBuilder.FBB);
			};

			NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_BOOKMARK_LIST_GET_REQ>(
				PROTOCOL.GAME.ID.ePACKET_ID.GS_BOOKMARK_LIST_GET_REQ, ePACKET_ID.GS_BOOKMARK_LIST_GET_REQ, fn);
		}
		else 
		{
			BookmarkDlg bookmarkDlg = UIFormManager.Instance.OpenUIForm<BookmarkDlg>("BookmarkDlg", "UI Root", true);

			if (null != bookmarkDlg)
			{
				bookmarkDlg.SetCoord(_iPosX, _iPosY);
				bookmarkDlg.RefreshBookmarks();
			}

			this.Close();
		}
	}

	private void OnClickMove()
	{
		UpdateData();

		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		if (!PublicMethod.IsValidCoordPosition(_iPosX, _iPosY))
		{
			PopUpAlarmDlg popup = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popup.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_COORDINATE_NONVALID"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
		}
		else 
		{
			// Dlg overlap 금지
			UIFormManager.Instance.Pop_UI_All();

			// The success popup is opened after Pop_UI_All so it is not cleared along with the
			// other forms.
			PopUpAlarmDlg popup = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);

			if (null != popup)
			{
				popup.Set(string.Format(ValtaNix.NTextManager.Instance.GetText("UI_BOOKMARK_MOVE_SUCCESS_MESSAGE"), _iPosX, _iPosY), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			}

			// 이경우에만 필드타겟을 위한 필드 명령 지움
			GameCameraController.Instance.ClearTargeting();
			GameCameraController.Instance.SetFieldFleetCommand(null);

			// Map X and Y become world X and Z at height 0, e.g. (120, 45) becomes Vector3(120, 0,
			// 45).
			GameCameraController.Instance.SetPosition(new Vector3(_iPosX, 0, _iPosY), false);
		}
	}
	#endregion

	#region Public
	/// <summary>
	/// Stores the coordinates and name, mirrors all three into User's bookmark fields, and writes
	/// the coordinates into the inputs. _inputX/_inputY are dereferenced without a null check, so
	/// BindUIControls must have run first.
	/// </summary>
	public void SetData(int iPosX, int iPosY, string strName)
	{
		_iPosX = iPosX;
		_iPosY = iPosY;
		_strName = strName;

		if (null != NrTSingleton<User>.Instance)
		{
			NrTSingleton<User>.Instance.BookmarkCoordX = _iPosX;
			NrTSingleton<User>.Instance.BookmarkCoordY = _iPosY;
			NrTSingleton<User>.Instance.BookmarkName = _strName;
		}

		_inputX.value = iPosX.ToString();
		_inputY.value = iPosY.ToString();
	}

	/// <summary>
	/// An empty field reads as 0. Any other text goes through int.TryParse, and non-numeric
	/// text or values outside the int range read as int.MinValue. The result is mirrored into User's
	/// bookmark coordinates.
	/// </summary>
	private void UpdateData()
	{
		if (_inputX.value.CompareTo(string.Empty) == 0 || _inputX.value.CompareTo(string.Empty) == 0)
		{
			_iPosX = 0;
		}
		else 
		{
			// int.TryParse leaves 0 in _iPosX on failure, so int.MinValue is assigned afterwards
			// to tell bad text apart from a typed 0. Surrounding whitespace and a sign are
			// accepted, e.g. " -7 " parses to -7.
			if (!int.TryParse(_inputX.value, out _iPosX))
			{
				_iPosX = int.MinValue;
			}
		}

		if (_inputY.value.CompareTo(string.Empty) == 0 || _inputY.value.CompareTo(string.Empty) == 0)
		{
			_iPosY = 0;
		}
		else 
		{
			if (!int.TryParse(_inputY.value, out _iPosY))
			{
				_iPosY = int.MinValue;
			}
		}

		// Only the coordinates are mirrored; User.BookmarkName keeps whatever SetData last stored.
		if (null != NrTSingleton<User>.Instance)
		{
			NrTSingleton<User>.Instance.BookmarkCoordX = _iPosX;
			NrTSingleton<User>.Instance.BookmarkCoordY = _iPosY;
		}
	}
	#endregion

	#region Send Packet
	/// <summary>
	/// Sends a guild chat of type COORD_SHARE with an empty message and the parameter "X&amp;Y",
	/// e.g. "120&amp;45". The shared builder is read once before the delegate captures it.
	/// </summary>
	private void SendChat_ShareCoord()
	{
		FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;
		StringBuilder shareCoordBuilder = new StringBuilder();

		shareCoordBuilder.AppendFormat("{0}&{1}", _iPosX, _iPosY);

		System.Func<object> fn = delegate()
		{
			// FlatBuffers requires child vectors to be created before the table that refers to
			// them, so both vectors are built ahead of CreateGS_CHAT_GUILD_SEND_REQ.
			VectorOffset messageoffset = PROTOCOL.FLATBUFFERS.GS_CHAT_GUILD_SEND_REQ.CreateMessageVector(fbb, TKString.StringBytes(string.Empty));
			VectorOffset paramoffset = PROTOCOL.FLATBUFFERS.GS_CHAT_GUILD_SEND_REQ.CreateParamVector(fbb, TKString.StringBytes(shareCoordBuilder.ToString()));

			return PROTOCOL.FLATBUFFERS.GS_CHAT_GUILD_SEND_REQ.CreateGS_CHAT_GUILD_SEND_REQ(
				  fbb
				, (byte)DEFINE.GameDefine.eCHAT_TYPE.COORD_SHARE
				, messageoffset
				, paramoffset
			);
		};

		NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_CHAT_GUILD_SEND_REQ>(
			  PROTOCOL.GAME.ID.ePACKET_ID.GS_CHAT_GUILD_SEND_REQ
			, ePACKET_ID.GS_CHAT_GUILD_SEND_REQ
			, fn
		);
	}
	#endregion
}
