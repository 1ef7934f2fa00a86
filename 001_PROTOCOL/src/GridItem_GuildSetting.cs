/*
 * Drives one expandable row of a guild settings list, whose kind (name and nickname, declaration
 * message, recruit conditions, language or national flag) comes from the GridItem_GuildSettingInfo
 * passed to SetGridData. BindControls must run first: it reads the guild's immediate-join flag and
 * builds the language and flag rows once, as clones of template children. The input handlers copy
 * typed text or clamped numbers into labels, and the buttons read those labels back. The buttons
 * then send GS_GUILD_UPDATE_REQ or GS_GUILD_IMMEDIATEJOIN_SET_REQ. Each update request is rebuilt
 * from GuildManager's current values, with only the edited field replaced. The arrow button opens
 * or closes the row's extension window and fills or clears the language and flag grids to match.
 */
using UnityEngine;
using FlatBuffers;
using ValtaNix;
using PROTOCOL;
using UnityEngine.UI;
using PROTOCOL.FLATBUFFERS;
using System.Collections;
using PROTOCOL.GAME.ID;
using System.Collections.Generic;

/// <summary>
/// A single row of the parent infinity grid, whose sections are shown or used according to
/// _info.ItemType.
/// </summary>
public class GridItem_GuildSetting : InfinityGridItem
{
	/// <summary>
	/// Keys passed to BindControl, GetControl, SetText and SetActive to reach this row's widgets.
	/// </summary>
	public enum Components
	{
		Button_Arrow_GuildMenu,
		Sprite_Arrow_GuildSetting_On,
		Sprite_Arrow_GuildSetting_Off,

		Label_GuildSetting,
		Label_NameEdit,
		Label_AbbreviationEdit,
		Label_GoldNum_NameEdit,

		Input_NameEdit,
		Input_AbbreviationEdit,
		Button_NameEdit,
		Button_AbbreviationEdit,
		
		Input_DeclareEdit,
		Label_DeclareEdit,
		Button_Save,
		
		Label_Explane_Recruit,
		Sprite_Coice_00,
		Sprite_Coice_01,
		
		Button_Recruit, 
		Button_Recruit_2,
		Button_Send,
		
		Label_CastleLv_01,
		Label_LordLv_01,
		
		Input_LordLv,
		Input_CastleLv,

		Grid_Language,
		GridItem_Language,

		Grid_NationalFlag,
		GridItem_NationalFlag,

		ScrollView_NationalFlag,

		__COUNT__,
	}

	/// <summary>
	/// Set by SetGridData and null until then, so Recruit_Refresh returns early on a row that has
	/// not been filled.
	/// </summary>
	private GridItem_GuildSettingInfo _info;
	/// <summary>
	/// Alpha 1 on one of these two sprites and 0 on the other marks the auto or manual recruit
	/// choice.
	/// </summary>
	private UISprite _sprAuto;
	private UISprite _sprManual;
	
	/// <summary>
	/// Pending immediate-join choice. It is loaded from the guild, changed locally by the recruit
	/// buttons, and sent only by OnClick_Condition.
	/// </summary>
	private bool _is_on = true;
	/// <summary>
	/// Both this and _scrollView are fetched from the same ScrollView_NationalFlag control at the
	/// end of SetGridData and are used by coSetGrid.
	/// </summary>
	private UIPanel _panel;
	private UIScrollView _scrollView;
	
	/// <summary>
	/// Callback that receives a language id when the language section opens or a language row is
	/// clicked.
	/// </summary>
	public delegate void GridDelegate(short id);
	public GridDelegate _onCheck;
	/// <summary>
	/// Last language id chosen in CheckClick_Grid; it is sent as the language in the update
	/// request.
	/// </summary>
	private short _curCheckedID;
	/// <summary>
	/// Index in listNationalFlagPrefab of the row holding the guild's current flag, or -1 when no
	/// row matched during SetNationalFlagGrid.
	/// </summary>
	private int _selectedFlagPrefabIdx = -1;
	/// <summary>
	/// Language row components filled on the current opening; UnSetLanguageGrid empties it again.
	/// </summary>
	private List<GridItem_Language> listGridItemLanguage = new List<GridItem_Language>();
	/// <summary>
	/// Language row clones made once by InitLanguageGrid; they persist while components are
	/// refilled.
	/// </summary>
	private List<GameObject> listGridPrefab = new List<GameObject>();
	private List<GridItem_NationalFlag> listGridItemNationalFlag = new List<GridItem_NationalFlag>();
	/// <summary>
	/// One clone per row of four flags, made once by InitNationalFlagGrid.
	/// </summary>
	private List<GameObject> listNationalFlagPrefab = new List<GameObject>();
	/// <summary>
	/// Holds at most the transform of the row containing the guild's current flag, replaced
	/// whenever a matching flag is found.
	/// </summary>
	private List<Transform> _repos = new List<Transform>();

	/// <summary>
	/// Reads the guild's immediate-join flag into _is_on and the two choice sprites, then builds
	/// both grids. SetGridData, SetAuto and the grid fill methods rely on the fields set here.
	/// </summary>
	public override void BindControls()
	{
		base.BindControls();

		BindControl<Components>();

		_sprAuto = GetControl<UISprite>(GridItem_GuildSetting.Components.Sprite_Coice_00);
		_sprManual = GetControl<UISprite>(GridItem_GuildSetting.Components.Sprite_Coice_01);

		_is_on = NrTSingleton<GuildManager>.Instance.GetGuild().GetIsImmediateJoin();
		_sprAuto.alpha = _is_on ? 1f : 0f;
		_sprManual.alpha = !_is_on ? 1f : 0f;

		InitLanguageGrid();
		InitNationalFlagGrid();
	}

	/// <summary>
	/// Wires buttons and inputs. Every input is reset here to "0" or empty, and SetGridData or
	/// Recruit_Refresh later overwrites them with the guild's values.
	/// </summary>
	protected override void BindEvents()
	{
		base.BindEvents();

		BindEvent<UIButton>(Components.Button_Arrow_GuildMenu, OnClick_Arrow_GuildMenu);
		BindEvent<UIButton>(Components.Button_NameEdit, OnClick_NameEdit);
		BindEvent<UIButton>(Components.Button_AbbreviationEdit, OnClick_AbbreviationEdit);
		BindEvent<UIButton>(Components.Button_Save, OnClick_Save);
		BindEvent<UIButton>(Components.Button_Send, OnClick_Condition);
		BindEvent<UIButton>(Components.Button_Recruit, OnClick_AutoRecruit);
		BindEvent<UIButton>(Components.Button_Recruit_2, OnClick_ManualRecruit);

		// Input_LordLv feeds OnSubmit_BattlePoint and the Label_LordLv_01 point label;
		// Input_CastleLv feeds OnSubmit_CastleLv and the level label.
		var title = GetControl<UIInput>(Components.Input_LordLv);
		var meg = GetControl<UIInput>(Components.Input_CastleLv);

		if (null != meg)
		{
			meg.value = meg.defaultText = 0.ToString();
			meg.onReturnKey = UIInput.OnReturnKey.Submit;
			EventDelegate.Add(meg.onSubmit, OnSubmit_CastleLv);
		}

		if (null != title)
		{
			title.value = title.defaultText = 0.ToString();
			title.onReturnKey = UIInput.OnReturnKey.Submit;
			EventDelegate.Add(title.onSubmit, OnSubmit_BattlePoint);
		}

		var inputDeclareEdit = GetControl<UIInput>(Components.Input_DeclareEdit);
		
		if (null != inputDeclareEdit)
		{
			inputDeclareEdit.value = inputDeclareEdit.defaultText = string.Empty;
			// Return inserts a new line here, so the label is kept in step through onChange on
			// every edit instead of on submit.
			inputDeclareEdit.onReturnKey = UIInput.OnReturnKey.NewLine;
			EventDelegate.Add(inputDeclareEdit.onChange, OnSubmit_Declare);
		}

		var input_GuildName = GetControl<UIInput>(Components.Input_NameEdit);
		var input_GuildNick = GetControl<UIInput>(Components.Input_AbbreviationEdit);
		
		// Name and nickname edits reach their labels only when Enter submits them, and the edit
		// buttons read those labels, so unsubmitted typing is not sent.
		if (null != input_GuildName)
		{
			input_GuildName.value = input_GuildName.defaultText = string.Empty;
			input_GuildName.onReturnKey = UIInput.OnReturnKey.Submit;
			EventDelegate.Add(input_GuildName.onSubmit, OnSubmit_GuildName);
		}
		
		if (null != input_GuildNick)
		{
			input_GuildNick.value = input_GuildNick.defaultText = string.Empty;
			input_GuildNick.onReturnKey = UIInput.OnReturnKey.Submit;
			
			EventDelegate.Add(input_GuildNick.onSubmit, OnSubmit_GuildNickName);
		}

		// When the extension window is closed from outside, CloseExtension switches the arrow back
		// to its Off sprite.
		CallBack_CloseExtensionWindow = CloseExtension;
	}
	
	private void CloseExtension(params object[] pParams)
	{
		SetActive(Components.Sprite_Arrow_GuildSetting_Off, true);
		SetActive(Components.Sprite_Arrow_GuildSetting_On, false);
	}

	/// <summary>
	/// Expects obj[1] to be a GridItem_GuildSettingInfo; on anything else it returns after the base
	/// call and leaves the widgets unchanged. Only the section for the row's ItemType is filled,
	/// and the row always ends collapsed.
	/// </summary>
	public override void SetGridData( object[] obj )
	{
		base.SetGridData(obj);
		
		_info = obj[1] as GridItem_GuildSettingInfo;
		if(_info == null)	return;
		
		SetText(GridItem_GuildSetting.Components.Label_GuildSetting, _info.ItemTitle);

		if (_info.ItemType == GridItem_GuildSettingInfo.GridSettingItemType.Name)
		{
			var input_GuildName = GetControl<UIInput>(Components.Input_NameEdit);
			var input_GuildNick = GetControl<UIInput>(Components.Input_AbbreviationEdit);

			if (null != input_GuildName)
			{
				input_GuildName.value = NrTSingleton<GuildManager>.Instance.GetGuildName();
			}
			if (null != input_GuildNick)
			{
				input_GuildNick.value = NrTSingleton<GuildManager>.Instance.GetGuildNickName();
			}

			SetText(GridItem_GuildSetting.Components.Label_NameEdit, NrTSingleton<GuildManager>.Instance.GetGuildName());
			SetText(GridItem_GuildSetting.Components.Label_AbbreviationEdit, NrTSingleton<GuildManager>.Instance.GetGuildNickName());
			// The rename cost is shown with thousands separators, for example 10000 becomes
			// "10,000".
			SetText(GridItem_GuildSetting.Components.Label_GoldNum_NameEdit, Datas.ConstInfo.GuildChangeNameGold.ToString("#,##0"));
		}
		else if (_info.ItemType == GridItem_GuildSettingInfo.GridSettingItemType.Declare)
		{
			var inputDeclareEdit = GetControl<UIInput>(Components.Input_DeclareEdit);

			if (null != inputDeclareEdit)
			{
				inputDeclareEdit.value = NrTSingleton<GuildManager>.Instance.GetGuildMessage();
			}

			SetText(GridItem_GuildSetting.Components.Label_DeclareEdit, NrTSingleton<GuildManager>.Instance.GetGuildMessage());
		}
		else if (_info.ItemType == GridItem_GuildSettingInfo.GridSettingItemType.Recruit)
		{
			Recruit_Refresh();
		}
		else if (_info.ItemType == GridItem_GuildSettingInfo.GridSettingItemType.Language)
		{
			SetLanguageGrid();
		}
		else if (_info.ItemType == GridItem_GuildSettingInfo.GridSettingItemType.NationalFlag)
		{
			SetNationalFlagGrid();
		}

		SetActive(GridItem_GuildSetting.Components.Sprite_Arrow_GuildSetting_Off, true);		
		SetActive(GridItem_GuildSetting.Components.Sprite_Arrow_GuildSetting_On, false);
		// Every refill collapses the row, matching the Off arrow set just above.
		SetExtensionWindow(false, _info.ExtWndIndex);

		_panel = GetControl<UIPanel>(GridItem_GuildSetting.Components.ScrollView_NationalFlag);
		_scrollView = GetControl<UIScrollView>(GridItem_GuildSetting.Components.ScrollView_NationalFlag);
	}

	/// <summary>
	/// Waits one frame so rows just activated by SetNationalFlagGrid are laid out. It then centers
	/// the scroll view on the row at _selectedFlagPrefabIdx, forces the panel to update and pulls
	/// the content back inside its bounds.
	/// </summary>
	private System.Collections.IEnumerator coSetGrid()
	{
		yield return null;

		if (_selectedFlagPrefabIdx > 0)
		{
			var selectedFlag = listNationalFlagPrefab[_selectedFlagPrefabIdx].GetComponent<GridItem_NationalFlag>();
			if (selectedFlag != null)
			{
				// Goes from flag row to grid to the scroll view object, the same object whose
				// UICenterOnChild was wired in InitNationalFlagGrid.
				var UIScrollView = listNationalFlagPrefab[_selectedFlagPrefabIdx].transform.parent.parent.GetComponent<UICenterOnChild>();
				if (null != UIScrollView)
				{
					UIScrollView.CenterOn(selectedFlag.transform);
				}
			}
		}

		if (_panel != null)
		{
			_panel.Update();
		}

		if (_scrollView != null)
		{
			_scrollView.RestrictWithinBounds(false);
		}
	}

	/// <summary>
	/// Toggles the extension window. Closing springs the parent grid back to 0 and releases the
	/// grid content; opening springs it to this row's ExtWndIndex and fills the grid for the row's
	/// type.
	/// </summary>
	public virtual void OnClick_Arrow_GuildMenu()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

		if (ExtensionWindow.gameObject.activeSelf)
		{
			_parentGrid.SpringTarget(0);
			SetActive(GridItem_GuildSetting.Components.Sprite_Arrow_GuildSetting_Off, true);
			SetActive(GridItem_GuildSetting.Components.Sprite_Arrow_GuildSetting_On, false);
			SetExtensionWindow(false, _info.ExtWndIndex);


			if (_info.ItemType == GridItem_GuildSettingInfo.GridSettingItemType.Language)
				UnSetLanguageGrid();
			else if (_info.ItemType == GridItem_GuildSettingInfo.GridSettingItemType.NationalFlag)
				ResetNationalFlagGrid();

		}
		else
		{
			_parentGrid.SpringTarget(_info.ExtWndIndex);
			SetActive(GridItem_GuildSetting.Components.Sprite_Arrow_GuildSetting_Off, false);
			SetActive(GridItem_GuildSetting.Components.Sprite_Arrow_GuildSetting_On, true);
			SetExtensionWindow(true, _info.ExtWndIndex);

			if (_info.ItemType == GridItem_GuildSettingInfo.GridSettingItemType.Language)
			{
				SetLanguageGrid();
				if (_onCheck != null)
					_onCheck((short)NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildLanguageID());
			}
			else if (_info.ItemType == GridItem_GuildSettingInfo.GridSettingItemType.NationalFlag)
			{
				SetNationalFlagGrid();
				// Must follow SetNationalFlagGrid, which sets the _selectedFlagPrefabIdx that the
				// coroutine centers on.
				ScrollToSelectedItem();
			}
		}
	}


	/// <summary>
	/// Runs coSetGrid on this component, so centering happens one frame later.
	/// </summary>
	public void ScrollToSelectedItem()
	{
		StartCoroutine(coSetGrid());
	}

	/// <summary>
	/// Steps in order: skip when the label equals the current name, validate with NameCheck against
	/// the current nickname, and stop with a warning when gold is below GuildChangeNameGold.
	/// Otherwise it asks for confirmation before sending.
	/// </summary>
	private void OnClick_NameEdit()
	{
		var newguildname = GetControl<UILabel>(Components.Label_NameEdit).text;

		if (GetControl<UILabel>(Components.Label_NameEdit).text == NrTSingleton<GuildManager>.Instance.GetGuildName()) return;

		bool isCheck = NrTSingleton<GuildManager>.Instance.NameCheck(newguildname, NrTSingleton<GuildManager>.Instance.GetGuildNickName() );

		if (!isCheck) return;
		
		MessageBoxDlg dlg = null;

		// With gold 900 and a cost of 1000, the warning shows and no dialog opens.
		if (NrTSingleton<User>.Instance.Gold < Datas.ConstInfo.GuildChangeNameGold)
		{
			PublicUIMethod.WarningEnoughGold();
			return;
		}

		// If no dialog is returned, nothing is sent.
		dlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
			
		if (dlg != null)
		{
			dlg.Set(NTextManager.Instance.GetText("UI_GUILD_MODIFY_INFO_TITLE"),
				NTextManager.Instance.GetText("UI_GUILD_MODIFY_INFO_NAME_CONFIRM_CHANGE_MESSAGE"),
				NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"),
				() =>
				{
					// Only the Yes button sends; the name is captured when the button is clicked,
					// not when the dialog is confirmed.
					Send_GS_GUILD_UPDATE_REQ(newguildname);
				},
				NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO"),
				null,
				MessageBoxDlg.DlgTypeFlag.None);

			dlg.Open();
		}
	}
	
	/// <summary>
	/// Builds a full update from GuildManager, replacing only the name. The strings and the
	/// GUILDFLAG table are created before CreateGS_GUILD_UPDATE_REQ because FlatBuffers needs
	/// nested objects built before the table that refers to them.
	/// </summary>
	private void Send_GS_GUILD_UPDATE_REQ(string newguildname)
	{
		NFlatBufferBuilder.SendBytes<GS_GUILD_UPDATE_REQ>(
			ePACKET_ID.GS_GUILD_UPDATE_REQ, ePACKET_ID.GS_GUILD_UPDATE_ACK, () =>
			{
				var builder = NFlatBufferBuilder.FBB;
				var guildname = GS_GUILD_UPDATE_REQ.CreateGuildNameVector(builder, TKString.StringBytes(newguildname));
				var guild_nick = GS_GUILD_UPDATE_REQ.CreateGuildNickNameVector(builder, TKString.StringBytes(NrTSingleton<GuildManager>.Instance.GetGuildNickName()));
				var guild_message = GS_GUILD_UPDATE_REQ.CreateGuildMessageVector(builder, TKString.StringBytes(NrTSingleton<GuildManager>.Instance.GetGuildMessage()));
				var guild_recollect = GS_GUILD_UPDATE_REQ.CreateRecruitMessageVector(builder, TKString.StringBytes(NrTSingleton<GuildManager>.Instance.GetGuildMessage() ) );
				var guild_flag = GUILDFLAG.CreateGUILDFLAG(builder,NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildFlagBG(),NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildSymbol());
				// The numeric arguments differ between senders: name edits pass 1, 0, 0 with 0
				// after the message, nickname edits pass 0, 1, 0 with 0, and declaration and
				// language updates pass 0, 0, 0 with 1.
				return GS_GUILD_UPDATE_REQ.CreateGS_GUILD_UPDATE_REQ(builder, 1, 0, 0, guildname, guild_nick, guild_message, 0, guild_recollect, (short)NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildLanguageID(), guild_flag);
			}, true);
		}


	/// <summary>
	/// Nickname change: skipped when unchanged, validated with NameCheck against the current name,
	/// and sent directly with no gold check or confirmation.
	/// </summary>
	private void OnClick_AbbreviationEdit()
	{
		var editname = GetControl<UILabel>(Components.Label_AbbreviationEdit).text;

		if (GetControl<UILabel>(Components.Label_AbbreviationEdit).text == NrTSingleton<GuildManager>.Instance.GetGuildNickName()) return;

		bool isCheck = NrTSingleton<GuildManager>.Instance.NameCheck( NrTSingleton<GuildManager>.Instance.GetGuildName(), editname );

		if (isCheck)
		{
			NFlatBufferBuilder.SendBytes<GS_GUILD_UPDATE_REQ>(
				ePACKET_ID.GS_GUILD_UPDATE_REQ, ePACKET_ID.GS_GUILD_UPDATE_ACK, () =>
				{
					var builder = NFlatBufferBuilder.FBB;
					var guildname = GS_GUILD_UPDATE_REQ.CreateGuildNameVector(builder, TKString.StringBytes(NrTSingleton<GuildManager>.Instance.GetGuildName()));
					var guild_nick = GS_GUILD_UPDATE_REQ.CreateGuildNickNameVector(builder, TKString.StringBytes(editname));
					var guild_message = GS_GUILD_UPDATE_REQ.CreateGuildMessageVector(builder, TKString.StringBytes(NrTSingleton<GuildManager>.Instance.GetGuildMessage()));
					var guild_recollect = GS_GUILD_UPDATE_REQ.CreateRecruitMessageVector(builder, TKString.StringBytes(NrTSingleton<GuildManager>.Instance.GetGuildMessage() ) );
					var guild_flag = GUILDFLAG.CreateGUILDFLAG(builder,NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildFlagBG(),NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildSymbol());
					return GS_GUILD_UPDATE_REQ.CreateGS_GUILD_UPDATE_REQ(builder, 0, 1, 0, guildname, guild_nick, guild_message, 0, guild_recollect, (short)NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildLanguageID(), guild_flag);
				}, true);
		}
	}

	/// <summary>
	/// Reads the label that OnSubmit_Declare keeps in step with the input, and does nothing when it
	/// equals the stored message. Text failing CheckNickNameFilteringText shows a warning. Only
	/// text of at most 50 characters is sent, and longer text sends nothing.
	/// </summary>
	private void OnClick_Save()
	{
		var declareedit = GetControl<UILabel>(Components.Label_DeclareEdit).text;
		
		if (declareedit == NrTSingleton<GuildManager>.Instance.GetGuildMessage() ) return;

		string refresult;
		
		if (!PublicMethod.CheckNickNameFilteringText(declareedit, out refresult))
		{
			var dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
			
			dlg.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"),
				NTextManager.Instance.GetText("ERROR_ENTER_BLACKLIST"),
				NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
		}
		else
		{
			if (declareedit.Length <= 50)
			{
				NFlatBufferBuilder.SendBytes<GS_GUILD_UPDATE_REQ>(
					ePACKET_ID.GS_GUILD_UPDATE_REQ, ePACKET_ID.GS_GUILD_UPDATE_ACK, () =>
					{
						var builder = NFlatBufferBuilder.FBB;
						var guildname = GS_GUILD_UPDATE_REQ.CreateGuildNameVector(builder, TKString.StringBytes(NrTSingleton<GuildManager>.Instance.GetGuildName()));
						var guild_nick = GS_GUILD_UPDATE_REQ.CreateGuildNickNameVector(builder, TKString.StringBytes(NrTSingleton<GuildManager>.Instance.GetGuildNickName()));
						// The new text is written into both the message and the recruit message
						// vectors.
						var guild_message = GS_GUILD_UPDATE_REQ.CreateGuildMessageVector(builder, TKString.StringBytes(declareedit));
						var guild_recollect = GS_GUILD_UPDATE_REQ.CreateRecruitMessageVector(builder, TKString.StringBytes(declareedit));
						var guild_flag = GUILDFLAG.CreateGUILDFLAG(builder,NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildFlagBG(),NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildSymbol());
						return GS_GUILD_UPDATE_REQ.CreateGS_GUILD_UPDATE_REQ(builder, 0, 0, 0, guildname, guild_nick, guild_message, 1, guild_recollect, (short)NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildLanguageID(), guild_flag);
					}, true);
			}				
		}
	}
	
	private void OnClick_AutoRecruit()
	{
		SetAuto(true);
	}

	private void OnClick_ManualRecruit()
	{
		SetAuto(false);
	}

	/// <summary>
	/// Changes only the local choice and its sprites; the server learns of it only through
	/// OnClick_Condition.
	/// </summary>
	private void SetAuto(bool bIsOn)
	{
		_is_on = bIsOn;
		
		_sprAuto.alpha = _is_on ? 1f : 0f;
		_sprManual.alpha = !_is_on ? 1f : 0f;		
	}

	/// <summary>
	/// Reads the labels filled by the submit handlers and Recruit_Refresh, not the inputs
	/// themselves.
	/// </summary>
	private void OnClick_Condition()
	{
		var getlevel = GetControl<UILabel>(Components.Label_CastleLv_01).text;
		var getpoint = GetControl<UILabel>(Components.Label_LordLv_01).text;

		SendImmediateJoinSet(getlevel, getpoint, _is_on);
	}

	/// <summary>
	/// Parses both values and clamps the level to 0 to 24, writing a clamped value back to its
	/// label. For example "30" becomes 24 and is shown and sent as 24. A failed parse, as with
	/// "abc", leaves 0, opens a warning box and sends nothing.
	/// </summary>
	private void SendImmediateJoinSet(string level , string point, bool isOn)
	{
		int nLevel = 0;
		long nPoint = 0;

	        bool isCheck = true;

	        if (!int.TryParse(level, out nLevel))
			{
	            isCheck = false;
	        }

	        if (!long.TryParse(point, out nPoint))
			{
	            isCheck = false;
	        }

	        bool isLevelOver = false;
	        bool isPointOver = false;

	        if (nLevel < 0)
			{
	            nLevel = 0;
	            isLevelOver = true;
	        }
			else if (24 < nLevel)
			{
	            nLevel = 24;
	            isLevelOver = true;
	        }

	        if (isLevelOver)
			{
		        var cc = GetControl<UILabel>(Components.Label_CastleLv_01);
		        if (null != cc)
				{
	                cc.text = nLevel.ToString();
	            }
	        }

	        // A negative point is raised to 0 and shown in the label.
	        if (nPoint < 0)
			{
	            nPoint = 0;
	            isPointOver = true;
	        }
			else if (long.MaxValue < nPoint)
			{
	            nPoint = long.MaxValue;
	            isPointOver = true;
	        }

	        if (isPointOver)
			{
	            var lord = GetControl<UILabel>(Components.Label_LordLv_01);
	            if (null != lord)
				{
	                lord.text = nPoint.ToString();
	            }
	        }

	        if (!isCheck)
			{
	            var messageBox = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
				
		        messageBox.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"), 
			        NTextManager.Instance.GetText("ERROR_GUILD_INSULT_NUM_TYPE"),
			        NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK")
			        );

	            messageBox.Open();

	            return;
	        }

	        NFlatBufferBuilder.SendBytes<GS_GUILD_IMMEDIATEJOIN_SET_REQ>(ePACKET_ID.GS_GUILD_IMMEDIATEJOIN_SET_REQ, ePACKET_ID.GS_GUILD_IMMEDIATEJOIN_SET_ACK, () =>
	        {
		        var builder = NFlatBufferBuilder.FBB;
		        // The flag goes out as 1 or 0 through Convert.ToByte, narrowed to sbyte.
		        return GS_GUILD_IMMEDIATEJOIN_SET_REQ.CreateGS_GUILD_IMMEDIATEJOIN_SET_REQ(builder, (sbyte)System.Convert.ToByte(isOn), nLevel, nPoint);
	        }, true);
	}

	/// <summary>
	/// Reloads the recruit section from the guild, discarding any unsent auto or manual choice. It
	/// acts only on a Recruit row that SetGridData has already filled.
	/// </summary>
	public void Recruit_Refresh()
	{
		if (_info == null)
			return;

		if (_info.ItemType != GridItem_GuildSettingInfo.GridSettingItemType.Recruit)
			return;

		_is_on = NrTSingleton<GuildManager>.Instance.GetGuild().GetIsImmediateJoin();
		_sprAuto.alpha = _is_on ? 1f : 0f;
		_sprManual.alpha = !_is_on ? 1f : 0f;

		var inputCastleLv = GetControl<UIInput>(Components.Input_CastleLv);
		var inputLordLv = GetControl<UIInput>(Components.Input_LordLv);

		if (null != inputCastleLv)
		{
			inputCastleLv.value = NrTSingleton<GuildManager>.Instance.GetGuild().GetJoinCondition_Level().ToString();
		}
			
		if (null != inputLordLv)
		{
			inputLordLv.value = NrTSingleton<GuildManager>.Instance.GetGuild().GetJoinCondition_Point().ToString();
		}

		GetControl<UILabel>(Components.Label_CastleLv_01).text = NrTSingleton<GuildManager>.Instance.GetGuild().GetJoinCondition_Level().ToString();
		GetControl<UILabel>(Components.Label_LordLv_01).text = NrTSingleton<GuildManager>.Instance.GetGuild().GetJoinCondition_Point().ToString();
	}
		
	/// <summary>
	/// Resends the guild's current fields, including its stored language id, with the same numeric
	/// arguments as a declaration save.
	/// </summary>
	private void OnClick_ChangeLanguage()
	{
		NFlatBufferBuilder.SendBytes<GS_GUILD_UPDATE_REQ>(
			ePACKET_ID.GS_GUILD_UPDATE_REQ, ePACKET_ID.GS_GUILD_UPDATE_ACK, () =>
			{
				var builder = NFlatBufferBuilder.FBB;
				var guildname = GS_GUILD_UPDATE_REQ.CreateGuildNameVector(builder, TKString.StringBytes(NrTSingleton<GuildManager>.Instance.GetGuildName()));
				var guild_nick = GS_GUILD_UPDATE_REQ.CreateGuildNickNameVector(builder, TKString.StringBytes(NrTSingleton<GuildManager>.Instance.GetGuildNickName()));
				var guild_message = GS_GUILD_UPDATE_REQ.CreateGuildMessageVector(builder, TKString.StringBytes(NrTSingleton<GuildManager>.Instance.GetGuildMessage()));
				var guild_recollect = GS_GUILD_UPDATE_REQ.CreateRecruitMessageVector(builder, TKString.StringBytes(NrTSingleton<GuildManager>.Instance.GetGuildMessage()));
				var guild_flag = GUILDFLAG.CreateGUILDFLAG(builder, NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildFlagBG(), NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildSymbol());
				return GS_GUILD_UPDATE_REQ.CreateGS_GUILD_UPDATE_REQ(builder, 0, 0, 0, guildname, guild_nick, guild_message, 1, guild_recollect, (short)NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildLanguageID(), guild_flag);
			}, true);
	}


	/// <summary>
	/// Non-numeric text becomes 0 and the value is clamped to 0 to 24; for example "-5" becomes
	/// "0". The result is written back to both the input and the label.
	/// </summary>
	private void OnSubmit_CastleLv()
	{
		var cc = GetControl<UIInput>(Components.Input_CastleLv);
		if (null == cc)
			return;

		int nParse = 0;

		if (!int.TryParse(cc.value, out nParse))
			nParse = 0;

		if (nParse < 0)
			nParse = 0;
		else if (24 < nParse)
			nParse = 24;

		cc.value = nParse.ToString();

		SetText(GridItem_GuildSetting.Components.Label_CastleLv_01, nParse.ToString());
	}

	/// <summary>
	/// long.TryParse fails on non-numeric or out-of-range text, so such input becomes 0, as does
	/// any negative value. The result is written to the input and the label.
	/// </summary>
	private void OnSubmit_BattlePoint()
	{
		var lord = GetControl<UIInput>(Components.Input_LordLv);
		if (null == lord)
			return;

		long nParse = 0;
		if (!long.TryParse(lord.value, out nParse))
			nParse = 0;

		if (nParse < 0)
			nParse = 0;
		else if (long.MaxValue < nParse)
			nParse = long.MaxValue;

		lord.value = nParse.ToString();

		SetText(GridItem_GuildSetting.Components.Label_LordLv_01, nParse.ToString());
	}

	/// <summary>
	/// Runs on every change to the input because it is bound to onChange.
	/// </summary>
	private void OnSubmit_Declare()
	{
		var inputDeclare = GetControl<UIInput>(Components.Input_DeclareEdit);

		if (null == inputDeclare) return;

		SetText(GridItem_GuildSetting.Components.Label_DeclareEdit, inputDeclare.value);
	}

	private void OnSubmit_GuildName()
	{
		var input_GuildName = GetControl<UIInput>(Components.Input_NameEdit);

		if (null == input_GuildName) return;
		
		SetText(GridItem_GuildSetting.Components.Label_NameEdit, input_GuildName.value);
	}

	private void OnSubmit_GuildNickName()
	{
		var input_GuildNick = GetControl<UIInput>(Components.Input_AbbreviationEdit);

		if (null == input_GuildNick) return;
		
		SetText(GridItem_GuildSetting.Components.Label_AbbreviationEdit, input_GuildNick.value);
	}

	/// <summary>
	/// Clones the GridItem_Language template 21 times under Grid_Language, naming a template "X" as
	/// X_01 to X_21. The component is added to the template first so every clone carries it; the
	/// template itself stays in place.
	/// </summary>
	private void InitLanguageGrid()
	{
		listGridItemLanguage.Clear();

		// 21 rows match the id limit checked in CheckClick_Grid, so ids run from 0 to 20.
		short row = 21;

		var gridObj = GetGameObject(Components.Grid_Language);
		if (gridObj == null)
			return;

		var gridChild = GetGameObject(Components.GridItem_Language);
		if (gridChild == null)
			return;

		var item = gridChild.GetComponent<GridItem_Language>();

		if (item == null)
			item = gridChild.AddComponent<GridItem_Language>();

		for (short i = 0; i < row; ++i)
		{
			var clone = NGUITools.AddChild(gridObj, gridChild);

			clone.transform.localScale = Vector3.one;
			clone.name = string.Format("{0}_{1:D2}", gridChild.name, i + 1);

			listGridPrefab.Add(clone);
		}
	}


	/// <summary>
	/// Each clone's index is cast to eLanguage_TYPE for its label and bound to CheckClick_Grid,
	/// then the clone is activated. A clone without the component stops the loop, leaving later
	/// rows unfilled.
	/// </summary>
	private void SetLanguageGrid()
	{
		listGridItemLanguage.Clear();

		for (short i = 0; i < listGridPrefab.Count; ++i)
		{
			if (listGridPrefab[i] == null)
				continue;

			var item = listGridPrefab[i].GetComponent<GridItem_Language>();

			if (item == null)
				return;

			var type = (DEFINE.GameDefine.eLanguage_TYPE)(i);

			item.SetData(i, type.GetName(), false, this, CheckClick_Grid);
			listGridPrefab[i].SetActive(true);
			listGridItemLanguage.Add(item);
		}
	}

	/// <summary>
	/// Calls UnSet on every filled row and empties the list; the clones themselves are kept for the
	/// next opening.
	/// </summary>
	private void UnSetLanguageGrid()
	{
		for (int i = 0; i < listGridItemLanguage.Count; ++i)
		{
			if (listGridItemLanguage == null)
				continue;

			listGridItemLanguage[i].UnSet();
		}

		listGridItemLanguage.Clear();
	}

	/// <summary>
	/// Ignores ids of 21 or more. Otherwise it stores the id, notifies _onCheck, and sends an
	/// update whose language is the clicked id instead of the guild's stored one.
	/// </summary>
	private void CheckClick_Grid(short id)
	{
		if (id >= 21)
			return;

		_curCheckedID = id;

		if (_onCheck != null)
			_onCheck(_curCheckedID);

		NFlatBufferBuilder.SendBytes<GS_GUILD_UPDATE_REQ>(
			ePACKET_ID.GS_GUILD_UPDATE_REQ,
			ePACKET_ID.GS_GUILD_UPDATE_ACK, () =>
			{
				var builder = NFlatBufferBuilder.FBB;
				var guildname = GS_GUILD_UPDATE_REQ.CreateGuildNameVector(builder, TKString.StringBytes(NrTSingleton<GuildManager>.Instance.GetGuildName()));
				var guildnick = GS_GUILD_UPDATE_REQ.CreateGuildNickNameVector(builder, TKString.StringBytes(NrTSingleton<GuildManager>.Instance.GetGuildNickName()));
				var guildmessage = GS_GUILD_UPDATE_REQ.CreateGuildMessageVector(builder, TKString.StringBytes(NrTSingleton<GuildManager>.Instance.GetGuildMessage()));
				var guildrecollect = GS_GUILD_UPDATE_REQ.CreateRecruitMessageVector(builder, TKString.StringBytes(NrTSingleton<GuildManager>.Instance.GetGuildMessage()));
				var guild_flag = GUILDFLAG.CreateGUILDFLAG(builder, NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildFlagBG(), NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildSymbol());
				return GS_GUILD_UPDATE_REQ.CreateGS_GUILD_UPDATE_REQ(builder, 0, 0, 0, guildname, guildnick, guildmessage, 1, guildrecollect, _curCheckedID, guild_flag);
			}, true);
	}

	/// <summary>
	/// Makes one row per four flags, rounding up: 10 flags give (10 + 3) / 4 = 3 rows. It then
	/// points the scroll view's UICenterOnChild, on the grid's parent, at that object's
	/// UIScrollView.
	/// </summary>
	private void InitNationalFlagGrid()
	{
		listGridItemNationalFlag.Clear();

		var row = (Datas.GuildNationalFlagInfo.Length + 3) / 4;

		var gridObj = GetGameObject(Components.Grid_NationalFlag);
		if (gridObj == null)
			return;

		var gridChild = GetGameObject(Components.GridItem_NationalFlag);
		if (gridChild == null)
			return;

		var item = gridChild.GetComponent<GridItem_NationalFlag>();

		if (item == null)
			item = gridChild.AddComponent<GridItem_NationalFlag>();

		for (int i = 0; i < row; ++i)
		{
			var clone = NGUITools.AddChild(gridObj, gridChild);

			clone.transform.localScale = Vector3.one;
			clone.name = string.Format("{0}_{1:D2}", gridChild.name, i + 1);

			listNationalFlagPrefab.Add(clone);
		}

		var UIScrollViewObj = gridObj.transform.parent;
		if (null == UIScrollViewObj)
			return;

		var center = UIScrollViewObj.GetComponent<UICenterOnChild>();
		center.mScrollView = UIScrollViewObj.GetComponent<UIScrollView>();
	}


	/// <summary>
	/// Walks rows four flags at a time. For 10 flags, the third row starts at index 8, so count is
	/// 2 and the last two slots of arrId stay 0. selectIndex is the column holding the guild's
	/// flag, or -1 if none, and the matching row's index is recorded for coSetGrid.
	/// </summary>
	private void SetNationalFlagGrid()
	{
		_selectedFlagPrefabIdx = -1;
		listGridItemNationalFlag.Clear();

		var index = 0;

		for (int i = 0; i < listNationalFlagPrefab.Count; ++i)
		{
			if (listNationalFlagPrefab[i] == null)
				continue;

			var item = listNationalFlagPrefab[i].GetComponent<GridItem_NationalFlag>();

			if (item == null)
				return;

			var selectIndex = -1;

			var arrId = new int[4];
			var count = (4 <= Datas.GuildNationalFlagInfo.Length - index) ? 4 : Datas.GuildNationalFlagInfo.Length - index;

			for (int n = 0; n < count; ++n)
			{
				arrId[n] = Datas.GuildNationalFlagInfo.Get(index + n).Kind;

				if (arrId[n] == NrTSingleton<GuildManager>.Instance.GetGuild().GetNationalFlag())
				{
					selectIndex = n;

					_repos.Clear();
					_repos.Add(item.transform);

					_selectedFlagPrefabIdx = i;
				}
			}

			item.SetData(count, arrId[0], arrId[1], arrId[2], arrId[3],
				selectIndex);
			listNationalFlagPrefab[i].SetActive(true);
			listGridItemNationalFlag.Add(item);

			index += 4;
		}
	}

	/// <summary>
	/// Empties the component list; the flag rows stay active in the scene.
	/// </summary>
	private void ResetNationalFlagGrid()
	{
		for (int i = 0; i < listGridItemNationalFlag.Count; ++i)
		{
			if (listGridItemNationalFlag == null)
				continue;
		}

		listGridItemNationalFlag.Clear();
	}

	/// <summary>
	/// Same fill as SetNationalFlagGrid, updating the selection marks in place. It leaves
	/// _selectedFlagPrefabIdx, the rows' active state and listGridItemNationalFlag unchanged.
	/// </summary>
	public void RefreshNaitonalFlagGrid()
	{
		var index = 0;

		for (int i = 0; i < listNationalFlagPrefab.Count; ++i)
		{
			if (listNationalFlagPrefab[i] == null)
				continue;

			var item = listNationalFlagPrefab[i].GetComponent<GridItem_NationalFlag>();

			if (item == null)
				return;
			
			var selectIndex = -1;

			var arrId = new int[4];
			var count = (4 <= Datas.GuildNationalFlagInfo.Length - index) ? 4 : Datas.GuildNationalFlagInfo.Length - index;

			for (int n = 0; n < count; ++n)
			{
				arrId[n] = Datas.GuildNationalFlagInfo.Get(index + n).Kind;

				if (arrId[n] == NrTSingleton<GuildManager>.Instance.GetGuild().GetNationalFlag())
				{
					selectIndex = n;

					_repos.Clear();
					_repos.Add(item.transform);
				}
			}

			item.SetData(count, arrId[0], arrId[1], arrId[2], arrId[3],
				selectIndex);

			index += 4;
		}
	}	
}
