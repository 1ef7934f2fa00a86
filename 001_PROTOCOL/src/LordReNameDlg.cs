/*
 * Renames either the lord or a selected ship, paid for with gold or by consuming a rename ticket.
 * NameMode, and _selectedShipID in ship mode, must be set before Open, because Open and both
 * button handlers branch on them. Open fills the labels for the chosen mode and shows only one of
 * the two pay buttons. In ship mode it also subscribes to the user's ship-rename event. Each pay
 * handler trims the input, checks it against the current name, a length range and character
 * filters, then sends a FlatBuffers request paired with its ACK id. Close resets the mode and ship
 * id and unsubscribes, unless the tutorial lock is set.
 */
using UnityEngine;
using DEFINE;
using Datas;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;
using ValtaNix;

public class LordReNameDlg : UIForm 
{
	/// <summary>
	/// Keys passed to BindControl, GetControl, BindEvent and SetText to address the dialog's
	/// widgets.
	/// </summary>
	public enum Components
	{
		Back_Collider,
		Button_x,
		Button_UseGold,
		Button_UseItem,
		Label_Iuput,
		Label_GoldNum,
		Label_Description,
		UIInput,
		Label_NameChange,
	}

	/// <summary>
	/// These three are cached by BindUIControls and stay null until it runs, so Open and both pay
	/// handlers depend on binding having happened first.
	/// </summary>
	UIButton _btnUseGold = null;
	UIButton _btnUseItem = null;
	UIInput _lblInput = null;

	/// <summary>
	/// When non-null, both the exit button and the background collider show a popup message instead
	/// of closing the dialog.
	/// </summary>
	public EventDelegate.Callback _TutorialCallback = null;

	/// <summary>
	/// Set by Open when the current tutorial guide's Kind is 23, which turns Close into a no-op.
	/// The only place that clears it is the lord branch of Click_UseItem, after the name passes
	/// every check.
	/// </summary>
	private bool _lockClose = false;

	//----: ShipName Change :----
	public enum eNameMode
	{
		LORDNAME,
		SHIPNAME,
	}

	/// <summary>
	/// Defaults to LORDNAME, and Close restores that default, so ship mode must be selected again
	/// before each Open.
	/// </summary>
	eNameMode _namemode = eNameMode.LORDNAME;
	public eNameMode NameMode
	{
		get
		{
			return _namemode;
		}
		set
		{
			 _namemode = value;
		}
	}

    /// <summary>
    /// Used in ship mode to look up the ship through GetShipInfoAll. Close resets it to 0.
    /// </summary>
    public long _selectedShipID = 0;


	/// <summary>
	/// Binds the Components keys first, because the GetControl lookups below depend on that
	/// binding.
	/// </summary>
	public override void BindUIControls()
	{
		base.BindUIControls();

		this.BindControl<Components>();

		_btnUseGold = this.GetControl<UIButton>(Components.Button_UseGold);
		_btnUseItem = this.GetControl<UIButton>(Components.Button_UseItem);
		_lblInput = this.GetControl<UIInput>(Components.UIInput);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();

		this.BindEvent<UIButton>(Components.Button_x, Click_Exit);
		this.BindEvent<UIButton>(Components.Button_UseGold, Click_UseGold);
		this.BindEvent<UIButton>(Components.Button_UseItem, Click_UseItem);
		this.BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
	}

	/// <summary>
	/// Lord mode and ship mode fill different labels, and only ship mode subscribes to the rename
	/// event that Close later removes.
	/// </summary>
	public override void Open()
	{
		base.Open();
		switch (NameMode)
		{
		case eNameMode.LORDNAME:
			{
				UILabel label = GetControl<UILabel>(Components.Label_Iuput);
				if (label != null)
				{
					label.text = NTextManager.Instance.GetText("UI_LORD_NAME_INPUT_DESC");
				}
			}
			SetText(Components.Label_Description, NTextManager.Instance.GetText("UI_LORD_NAME_FORMAT_DESC"));

			// A tutorial guide of Kind 23 locks the dialog open until the lord is renamed with a
			// ticket.
			TutorialGuide tuto_guide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
			if (tuto_guide != null && tuto_guide.Kind == 23)
			{
				_lockClose = true;
			}

			// The displayed price falls back to 50 when no item info exists for the lord rename
			// ticket; otherwise it is that item's Value6. Click_UseGold repeats the same fallback,
			// so the shown and charged prices match.
			int gold = 50;
			ItemInfoData ticket = ItemInfo.GetFromItemTicketType(GameDefine.eTICKET_TYPE.LORD_NAME_CHANGE);
			if (ticket != null)
			{
				gold = ticket.Value6;
			}

			SetText(Components.Label_GoldNum, gold.ToString());
			// In lord mode, holding any ticket object shows the item button, whatever its count.
			// Ship mode below also requires num > 0.
			if (NrTSingleton<Inventory>.Instance.GetTicket(GameDefine.eTICKET_TYPE.LORD_NAME_CHANGE) != null)
			{
				_btnUseGold.gameObject.SetActive(false);
				_btnUseItem.gameObject.SetActive(true);
			}
			else
			{
				_btnUseGold.gameObject.SetActive(true);
				_btnUseItem.gameObject.SetActive(false);
			}
			break;
		case eNameMode.SHIPNAME:
			{
				{
					UILabel label = GetControl<UILabel>(Components.Label_NameChange);
					if (label != null)
					{
						label.text = NTextManager.Instance.GetText("UI_SHIP_CHANGE_NAME_POPUP_TITLE");
					}
				}
			}	
			// Each ship-mode Open adds one subscription, and each Close that passes the lock
			// removes one.
			NrTSingleton<User>.Instance.onChangeShipName += OnChangeShipName;

			{
				UILabel label = GetControl<UILabel>(Components.Label_Iuput);
				if (label != null)
				{
					label.text = NTextManager.Instance.GetText("UI_SHIP_CHANGE_NAME_POPUP_NOTICE");
				}
			}
			SetText(Components.Label_Description, NTextManager.Instance.GetText("UI_SHIP_CHANGE_NAME_POPUP_EXPLANATION"));
			SetText(Components.Label_GoldNum, Datas.ConstInfo.ShipCostChangeName, false);

			Item ticket_change_name = NrTSingleton<Inventory>.Instance.GetTicket(GameDefine.eTICKET_TYPE.SHIP_CHANGE_NAME);

			// A ticket with a count of 0 is treated as absent, so the gold button is shown
			// instead.
			if (ticket_change_name != null && ticket_change_name.num > 0)
			{
				_btnUseGold.gameObject.SetActive(false);
				_btnUseItem.gameObject.SetActive(true);
			}
			else
			{
				_btnUseGold.gameObject.SetActive(true);
				_btnUseItem.gameObject.SetActive(false);

			}
			break;
		}

	}

	/// <summary>
	/// While locked, this returns before anything is reset, so the mode, the ship id and the event
	/// subscription all stay as they are.
	/// </summary>
	public override void Close()
	{
		if (_lockClose)
		{
			return;
		}

		base.Close();
		_namemode = eNameMode.LORDNAME;
        _selectedShipID = 0;
		NrTSingleton<User>.Instance.onChangeShipName -= OnChangeShipName;
	}

	/// <summary>
	/// A set tutorial callback blocks closing and shows a popup instead. Otherwise the form is
	/// closed through UIFormManager, which runs the override below.
	/// </summary>
	void Click_Exit()
	{
		if (_TutorialCallback != null)
		{
			PublicUIMethod.AddPopUpAlarmMsg(NTextManager.Instance.GetText("MARYGOLD_QUEST_NAME_CHANGE_POPUP"));
		}
		else
		{
			PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
			UIFormManager.Instance.CloseUIForm<LordReNameDlg>("LordReNameDlg");
		}
	}
	
	/// <summary>
	/// Re-runs Open with whatever NameMode is current, refreshing labels and buttons without
	/// resetting state.
	/// </summary>
	public void Tutorial_Rename()
	{
		Open();
	}
	
	/// <summary>
	/// The order is: choose price, length limits and error text by mode, check gold, reject the
	/// current name, validate the format, then send. For example, lord mode with no item info gives
	/// a price of 50 and limits of 3 to 12.
	/// </summary>
	void Click_UseGold( GameObject sender  )
	{
		int _price = 0;
		int _min = 0;
		string _message = string.Empty;
		int _max = 0;
		//----: Tpye
		switch (NameMode)
		{
		case eNameMode.LORDNAME:
			_price = 50;
			ItemInfoData _ticket = ItemInfo.GetFromItemTicketType(GameDefine.eTICKET_TYPE.LORD_NAME_CHANGE);
			if (_ticket != null)
			{
				_price = _ticket.Value6;
			}
			_min = 3;
			_max = 12;
			_message = NTextManager.Instance.GetText("UI_LORD_NAME_FORMAT_DESC");
			break;
		case eNameMode.SHIPNAME:
			_price = Datas.ConstInfo.ShipCostChangeName;
			_min = 2;
			_max = 8;
			_message = NTextManager.Instance.GetText("UI_SHIP_CHANGE_NAME_POPUP_EXPLANATION");
			break;
		}
		//---------
		if (_price > NrTSingleton<User>.Instance.Gold)
		{
			PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
			PublicUIMethod.WarningEnoughGold();
			return;
		}

		// Trim removes only leading and trailing whitespace, so inner spaces survive and are
		// caught by the check further down.
		string name = _lblInput.value.Trim();
		switch (NameMode)
		{
		case eNameMode.LORDNAME:
			if (NrTSingleton<User>.Instance.LORD.GetName() == name)
			{
				PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
				MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
				dlg.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"), NTextManager.Instance.GetText("ERROR_LORD_SAME_PREVIOUS_NAME"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None);
				return;
			}
			break;
		case eNameMode.SHIPNAME:
			{
				Ship _ship = NrTSingleton<User>.Instance.GetShipInfoAll(_selectedShipID);
				// A missing ship also gets the same-name message and aborts, which prevents the
				// null dereference in the send lambda.
				if (_ship == null || _ship.GetShipName() == name)
				{
					PublicSoundMethod.PlayClickCommon( AudioManager.ePlayType.FORCE );
					MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
					dlg.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"), NTextManager.Instance.GetText("UI_SHIP_CHANGE_NAME_POPUP_SAMENAME_CONTENT"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None);
					return;
				}
			}
			break;
		}

		// Removing spaces only changes the string if it has an inner space, which makes any such
		// name fail. For example, "Sea Dog" becomes "SeaDog" and is rejected. In lord mode "ab"
		// fails with a length of 2, which is below the minimum of 3.
		string replace_name = name.Replace(" ", string.Empty);
		if (replace_name != name || name.Length < _min || name.Length > _max
		    || PublicMethod.CheckingEmojiText(name) == true || PublicMethod.CheckingSpecialCharcater(name) == true // Check Invalidate
		    || PublicMethod.CheckingNameExcludeCharcater(name) == true) // Check Invalidate
		{
			PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
			MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
			dlg.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"), _message, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None);
			return;
		}

		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_useItem", AudioManager.ePlayType.FORCE, 0, 0, 1);

		switch (NameMode)
		{
		case eNameMode.LORDNAME:
			
			// The ticket count goes into the request, with 0 sent when no ticket is held. The
			// price is recomputed with the same 50 fallback as above.
			Item lordNameItem = NrTSingleton<Inventory>.Instance.GetTicket(GameDefine.eTICKET_TYPE.LORD_NAME_CHANGE);
			int price = 50;
			ItemInfoData _t = ItemInfo.GetFromItemTicketType(GameDefine.eTICKET_TYPE.LORD_NAME_CHANGE);
			if (_t != null)
			{
				price = _t.Value6;
			}
			
			// The lambda builds the request on the shared builder FBB. In order it passes: the
			// price, three zeros, the name bytes, current gold and the ticket count.
			FlatBuffers.NFlatBufferBuilder.SendBytes<GS_LORD_BASE_SET_REQ>(ePACKET_ID.GS_LORD_BASE_SET_REQ, ePACKET_ID.GS_LORD_BASE_SET_ACK,
			                                                               () => {
				return GS_LORD_BASE_SET_REQ.CreateGS_LORD_BASE_SET_REQ(FlatBuffers.NFlatBufferBuilder.FBB,
				                                                       price, 0, 0, 0,
				                                                       GS_LORD_BASE_SET_REQ.CreateNameVector(FlatBuffers.NFlatBufferBuilder.FBB, TKString.StringBytes(name)),
				                                                       NrTSingleton<User>.Instance.Gold,
				                                                       lordNameItem == null ? 0 : lordNameItem.num
				                                                       );
			});

			break;
		case eNameMode.SHIPNAME:
			Ship ship = NrTSingleton<User>.Instance.GetShipInfoAll(_selectedShipID);
			// The ship is fetched again here. It was already checked for null above in this call.
			// The request's last argument is 0 here and 1 in Click_UseItem.
			FlatBuffers.NFlatBufferBuilder.SendBytes<GS_SHIP_NAME_CHANGE_REQ>(ePACKET_ID.GS_SHIP_NAME_CHANGE_REQ, ePACKET_ID.GS_SHIP_NAME_CHANGE_ACK,
			                                                                  () => {
				return GS_SHIP_NAME_CHANGE_REQ.CreateGS_SHIP_NAME_CHANGE_REQ(FlatBuffers.NFlatBufferBuilder.FBB,
				                                                             ship.ShipUID,
				                                                             GS_SHIP_NAME_CHANGE_REQ.CreateShipNameVector(FlatBuffers.NFlatBufferBuilder.FBB, TKString.StringBytes(name)),
				                                                             0);
			});
			break;
		}
	}

	/// <summary>
	/// Needs the ticket first, then applies the same current-name and format checks as the gold
	/// path, with fixed limits. The lord rename allows 3 to 12 characters and the ship rename 2 to
	/// 8.
	/// </summary>
	void Click_UseItem( GameObject sender  )
	{
		switch (NameMode)
		{
		case eNameMode.LORDNAME:
			Item lordNameItem = NrTSingleton<Inventory>.Instance.GetTicket(GameDefine.eTICKET_TYPE.LORD_NAME_CHANGE);
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0, 0, 1);
			// GetTicket returning null means no ticket is held, so the request is never sent.
			if (lordNameItem == null)
			{
				PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
				MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
				dlg.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"), NTextManager.Instance.GetText("ERROR_LORD_NEED_NAMECHANGING_ITEM"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None);
				return;
			}

			string name = _lblInput.value.Trim();
			if (NrTSingleton<User>.Instance.LORD.GetName() == name)
			{
				PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
				MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
				dlg.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"), NTextManager.Instance.GetText("ERROR_LORD_SAME_PREVIOUS_NAME"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None);
				return;
			}

			string replace_name = name.Replace(" ", string.Empty);
			if (replace_name != name || name.Length < 3 || name.Length > 12
				|| PublicMethod.CheckingEmojiText(name) == true || PublicMethod.CheckingSpecialCharcater(name) == true
				|| PublicMethod.CheckingNameExcludeCharcater(name) == true)
			{
				PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
				MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
				dlg.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"), NTextManager.Instance.GetText("UI_LORD_NAME_FORMAT_DESC"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None);
				return;
			}

			// The tutorial step is reported cleared and the close lock released only after
			// validation, so a bad name keeps the tutorial dialog open.
			NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, base.gameObject.name, sender.name);
			_lockClose = false;

			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_useItem", AudioManager.ePlayType.FORCE, 0, 0, 1);

			FlatBuffers.NFlatBufferBuilder.SendBytes<GS_LORD_BASE_SET_REQ>(ePACKET_ID.GS_LORD_BASE_SET_REQ, ePACKET_ID.GS_LORD_BASE_SET_ACK,
			                                                               () => {
				// The item info is fetched inside the lambda, so it is read when the request is
				// built. The request passes 0 for the price, the ticket's Kind, 1, 0, then the
				// name, gold and ticket count.
				ItemInfoData fub = ItemInfo.GetFromItemTicketType(GameDefine.eTICKET_TYPE.LORD_NAME_CHANGE);
				
				return GS_LORD_BASE_SET_REQ.CreateGS_LORD_BASE_SET_REQ(FlatBuffers.NFlatBufferBuilder.FBB,
				                                                       0,
				                                                       fub.Kind,
				                                                       1,
				                                                       0,
				                                                       GS_LORD_BASE_SET_REQ.CreateNameVector(FlatBuffers.NFlatBufferBuilder.FBB, TKString.StringBytes(name)),
				                                                       NrTSingleton<User>.Instance.Gold,
				                                                       lordNameItem.num
				                                                       );
			});

			break;
		case eNameMode.SHIPNAME:
			// For ships, any ticket object passes this check. Unlike Open, a count of 0 is not
			// rejected here.
			Item lordShipItem = NrTSingleton<Inventory>.Instance.GetTicket(GameDefine.eTICKET_TYPE.SHIP_CHANGE_NAME);
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0, 0, 1);
			if (lordShipItem == null)
			{
				PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
				MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
				dlg.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"), NTextManager.Instance.GetText("ERROR_LORD_NEED_NAMECHANGING_ITEM"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None);
				return;
			}

			string shipName = _lblInput.value.Trim();

			Ship ship = NrTSingleton<User>.Instance.GetShipInfoAll(_selectedShipID);
			// As in the gold path, a missing ship or an unchanged name stops the request before it
			// is sent.
			if (ship == null || ship.GetShipName() == shipName)
			{
				PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
				MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
				dlg.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"), NTextManager.Instance.GetText("UI_SHIP_CHANGE_NAME_POPUP_SAMENAME_CONTENT"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None);
				return;
			}
			string replace_ship_name = shipName.Replace(" ", string.Empty);
			// This ship check does not call CheckingNameExcludeCharcater, whereas the gold path
			// runs it for both modes.
			if (replace_ship_name != shipName || shipName.Length < 2 || shipName.Length > 8
				|| PublicMethod.CheckingEmojiText(shipName) == true || PublicMethod.CheckingSpecialCharcater(shipName) == true)
			{
				PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
				MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
				dlg.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"), NTextManager.Instance.GetText("UI_SHIP_CHANGE_NAME_POPUP_EXPLANATION")
					, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None);
				return;
			}
			
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_useItem", AudioManager.ePlayType.FORCE, 0, 0, 1);

			FlatBuffers.NFlatBufferBuilder.SendBytes<GS_SHIP_NAME_CHANGE_REQ>(ePACKET_ID.GS_SHIP_NAME_CHANGE_REQ, ePACKET_ID.GS_SHIP_NAME_CHANGE_ACK,
			                                                                  () => {
				return GS_SHIP_NAME_CHANGE_REQ.CreateGS_SHIP_NAME_CHANGE_REQ(FlatBuffers.NFlatBufferBuilder.FBB,
				                                                             ship.ShipUID,
				                                                             GS_SHIP_NAME_CHANGE_REQ.CreateShipNameVector(FlatBuffers.NFlatBufferBuilder.FBB, TKString.StringBytes(shipName)),
				                                                             1);
			});
			break;
		}
	}

	/// <summary>
	/// Mirrors Click_Exit but plays no click sound before closing.
	/// </summary>
	void OnClick_EmptySpace()
	{
		if (_TutorialCallback != null)
		{
			PublicUIMethod.AddPopUpAlarmMsg(NTextManager.Instance.GetText("MARYGOLD_QUEST_NAME_CHANGE_POPUP"));
		}
		else
		{
			UIFormManager.Instance.CloseUIForm<LordReNameDlg>("LordReNameDlg");
		}
	}

	/// <summary>
	/// The ship id and name are ignored, so any ship rename event closes the dialog. That close is
	/// still skipped while the tutorial lock is set.
	/// </summary>
	void OnChangeShipName(long shipid, string shipname)
	{
		Close();
	}


}
