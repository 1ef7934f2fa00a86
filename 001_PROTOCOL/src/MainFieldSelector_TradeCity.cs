/*
 * Drives the trade-city version of the main field selection menu. When the dialog opens on a port,
 * Open stores the port id in selectCityKind. SetButtonEvents then rebuilds the menu from the
 * cached TradeCity and from the player's field work entries: it binds each Button_Menu slot to a
 * click handler and sprite, and passes a matching label array to the dialog. If no TradeCity is
 * cached, it only sends GS_TRADECITY_GET_REQ. The click handlers open follow-up dialogs or send
 * FlatBuffers requests, and most then close MainFieldSelectDlg. Every handler keys on
 * selectCityKind, so Open must run first, and attack-style actions go through
 * CheckShieldAndExcuteFunc.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FlatBuffers;
using GameLogic.Field;
using ValtaNix;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using UnityEngine;

/// <summary>
/// Specialises MainFieldSelector for trade-city ports. The base class supplies _dlg, whose buttons,
/// sprites and labels these methods drive.
/// </summary>
public class MainFieldSelector_TradeCity : MainFieldSelectDlg.MainFieldSelector
{
	/// <summary>
	/// FieldWorkInfo whose value1 matches selectCityKind, or null. SetButtonEvents and
	/// OnClick_EnterTradeCity write this field. The other handlers search into locals of the same
	/// name instead.
	/// </summary>
	private FieldWorkInfo selectInfo;

	/// <summary>
	/// Port component that Open finds above the dialog in the hierarchy. It supplies portId and the
	/// world position used for the strike range checks, and stays null when no such parent exists.
	/// </summary>
	private FieldFixturePort _FieldFixturePort;

	/// <summary>
	/// Last attack setup built by StrikeStep or OnClick_TradeCity_Rally_Support and handed to
	/// AttackOrganizationDlg.OpenUI.
	/// </summary>
	private AttackOrganizationData attackData;

	/// <summary>
	/// -1 means no port has been resolved, and Open overwrites it with the port id. The guild
	/// checks in the attack handlers test for a value above 0, so -1 skips them.
	/// </summary>
	private int selectCityKind = -1;

	public MainFieldSelector_TradeCity(MainFieldSelectDlg i_dlg)
		: base(i_dlg)
	{
	}

	/// <summary>
	/// Looks up the city's localized name in the TradecityInfo table. Returns an empty string when
	/// no row exists, as with the -1 value before Open finds a port.
	/// </summary>
	public string GetPortName()
	{
		string result = string.Empty;
		Datas.TradecityInfoData tradecityInfoData = Datas.TradecityInfo.Find(selectCityKind);
		if (tradecityInfoData != null)
		{
			result = NTextManager.Instance.GetText(tradecityInfoData.Name);
		}
		return result;
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		// Button_Menu1 is bound once here. The other slots are rebound for each layout in
		// SetButtonEvents.
		_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu1, Click_Button1);
	}

	public override void Open()
	{
		base.Open();
		// Reset first, so a reopen without a port parent does not keep the previous city id.
		selectCityKind = -1;
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_F_Castle");
		_FieldFixturePort = _dlg.gameObject.GetComponentInParent<FieldFixturePort>();
		// Without a port there is no city to show, so the tutorial steps are not cleared and the
		// buttons are not rebuilt.
		if (null == _FieldFixturePort)
		{
			return;
		}
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.TRADECITY, _FieldFixturePort.gameObject.name);
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.TRADECITY_GUIDE, string.Empty);
		// Must be set before SetButtonEvents, which keys every lookup on it.
		selectCityKind = _FieldFixturePort.portId;
		SetButtonEvents();
	}

	/// <summary>
	/// Rebuilds the menu for the current city. If no TradeCity is cached, it requests one and
	/// stops. If occupation is in progress or has succeeded, it builds a guild/rally layout.
	/// Otherwise the layout depends on whether a field work entry exists for this city and, if so,
	/// on its moveType.
	/// </summary>
	private void SetButtonEvents()
	{
		// Linear search that keeps the first entry, in dictionary enumeration order, whose value1
		// equals the city id. selectInfo is nulled after each non-matching pass, so it ends null
		// when nothing matches.
		selectInfo = null;
		Dictionary<long, FieldWorkInfo> fieldWorkInfos = NrTSingleton<Territory>.Instance.GetFieldWorkInfos();
		if (fieldWorkInfos == null)
		{
			return;
		}
		foreach (FieldWorkInfo value in fieldWorkInfos.Values)
		{
			selectInfo = value;
			if (selectInfo.value1 == selectCityKind)
			{
				break;
			}
			selectInfo = null;
		}
		string[] menuLabels = null;
		TradeCity tradeCity = NrTSingleton<User>.Instance.GetTradeCity(selectCityKind);
		if (tradeCity == null)
		{
			// Sends the request with the single argument 1 and returns before touching any button,
			// so the existing button state is left as it was.
			NFlatBufferBuilder.SendBytes<GS_TRADECITY_GET_REQ>(ePACKET_ID.GS_TRADECITY_GET_REQ, ePACKET_ID.GS_TRADECITY_GET_ACK, delegate
			{
				var gS_TRADECITY_GET_REQ = GS_TRADECITY_GET_REQ.CreateGS_TRADECITY_GET_REQ(NFlatBufferBuilder.FBB, 1);
				return gS_TRADECITY_GET_REQ;
			});
			return;
		}
		if (tradeCity.eOccupationState == DEFINE.GameDefine.eTRADECITY_OCCUPATION.eTRADECITY_OCCUPATION_ING || tradeCity.eOccupationState == DEFINE.GameDefine.eTRADECITY_OCCUPATION.eTRADECITY_OCCUPATION_SUCCESS)
		{
			bool isRallyLeader = false;
			bool isRivalGuild = false;
			TradeCityTroopInfo myTroop = null;
			// The troop dictionary is looked up by the player's UID. Only the player's own entry
			// with Leader set gives rally-leader status.
			if (tradeCity._DicTroopInfo.Count > 0 && tradeCity._DicTroopInfo.TryGetValue(NrTSingleton<User>.Instance.UID, out myTroop) && myTroop.Leader)
			{
				isRallyLeader = true;
			}
			// isRivalGuild needs troops gathered at the city, a guild trying to occupy it, and the player
			// in a different guild. A player with no guild (GUILDID 0) never gets it.
			if (tradeCity._DicTroopInfo.Count > 0 && tradeCity.OccupationTryGuildID > 0 && NrTSingleton<User>.Instance.GUILDID > 0 && NrTSingleton<User>.Instance.GUILDID != tradeCity.OccupationTryGuildID)
			{
				isRivalGuild = true;
			}
			// Leadership is checked before the rival-guild test, so a rally leader gets the
			// disband option even when isRivalGuild is also true.
			if (isRallyLeader)
			{
				// Each occupation layout has six slots. Each label sits at the index of the button
				// bound below it (entry 1 with Button_Menu2, entry 4 with Button_Menu5), and empty
				// strings mark unused slots.
				menuLabels = new string[6]
				{
					string.Empty,
					NTextManager.Instance.GetText("UI_BATTLE_RALLY_DISBAND"),
					NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK_RALLY"),
					string.Empty,
					NTextManager.Instance.GetText("UI_FIELD_MENU_TRADECITY_INFO"),
					NTextManager.Instance.GetText("UI_FIELD_MENU_TRADECITY_OCCUPATION_INFO")
				};
				_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, OnClick_TradeCity_Rally_Cancle);
				_dlg.GetControl<UISprite>(MainFieldSelectDlg.Components.Sprite_Menu2).spriteName = "icon_Disperse";
				_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu3, OnClick_TradeCity_Rally_Attack);
				_dlg.GetControl<UISprite>(MainFieldSelectDlg.Components.Sprite_Menu3).spriteName = "icon_AssembleAttack";
				_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, OnClick_TradeCity_Detail);
				_dlg.GetControl<UISprite>(MainFieldSelectDlg.Components.Sprite_Menu5).spriteName = "icon_detail";
				_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu6, OnClick_TradeCity_Occupation_Detail);
				_dlg.GetControl<UISprite>(MainFieldSelectDlg.Components.Sprite_Menu6).spriteName = "icon_CityWarSituation";
			}
			else if (isRivalGuild)
			{
				menuLabels = new string[6]
				{
					string.Empty,
					NTextManager.Instance.GetText("UI_FIELD_MENU_STRIKE"),
					NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK_RALLY"),
					string.Empty,
					NTextManager.Instance.GetText("UI_FIELD_MENU_TRADECITY_INFO"),
					NTextManager.Instance.GetText("UI_FIELD_MENU_TRADECITY_OCCUPATION_INFO")
				};
				_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, OnClickButtonGoStrikeAttack);
				_dlg.GetControl<UISprite>(MainFieldSelectDlg.Components.Sprite_Menu2).spriteName = "icon_Airraid";
				// Stored in UIUpdaterFunc and also called once right away, so the count shows
				// immediately. It captures tradeCity and reads that object's live state. Example:
				// 0 possible strikes against a limit of 3 gives "[ff0000]0[-]/3", where the NGUI
				// colour tag turns the 0 red. The label is hidden once IsFullAirStrikeLimitCount
				// returns true.
				MainFieldSelectDlg.VoidDelegate updater = delegate
				{
					_dlg.SetActive(MainFieldSelectDlg.Components.Label_Time2, false);
					if (tradeCity != null)
					{
						if (tradeCity.eOccupationState == DEFINE.GameDefine.eTRADECITY_OCCUPATION.eTRADECITY_OCCUPATION_ING || tradeCity.eOccupationState == DEFINE.GameDefine.eTRADECITY_OCCUPATION.eTRADECITY_OCCUPATION_SUCCESS)
						{
							_dlg.SetActive(MainFieldSelectDlg.Components.Label_Time2, !tradeCity.IsFullAirStrikeLimitCount());
							string format = "{0}/{1}";
							if (tradeCity.GetPossibleAirStrikeCount() <= 0)
							{
								format = "[ff0000]{0}[-]/{1}";
							}
							_dlg.GetControl<UILabel>(MainFieldSelectDlg.Components.Label_Time2).text = string.Format(format, tradeCity.GetPossibleAirStrikeCount(), Datas.ConstInfo.AirstrikeCityAttackLimitCount);
						}
					}
				};
				_dlg.UIUpdaterFunc = updater;
				updater();
				_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu3, OnClick_TradeCity_Rally_Attack);
				_dlg.GetControl<UISprite>(MainFieldSelectDlg.Components.Sprite_Menu3).spriteName = "icon_AssembleAttack";
				_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, OnClick_TradeCity_Detail);
				_dlg.GetControl<UISprite>(MainFieldSelectDlg.Components.Sprite_Menu5).spriteName = "icon_detail";
				_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu6, OnClick_TradeCity_Occupation_Detail);
				_dlg.GetControl<UISprite>(MainFieldSelectDlg.Components.Sprite_Menu6).spriteName = "icon_CityWarSituation";
				// Only the icon changes when the port is outside both the direct and the carrier
				// strike range. The button stays bound, and OnClickButtonGoStrikeAttack repeats
				// the same range test before showing its out-of-range alarm.
				if (!NrTSingleton<User>.Instance.CheckStrikeRange(_FieldFixturePort.transform.position, 0f) && !NrTSingleton<User>.Instance.CheckStrikeRangeFromCarrier(_FieldFixturePort.transform.position, 0f))
				{
					_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_Airraid_Impossibility");
				}
			}
			else
			{
				// Neither leader nor rival: guild members get a rally entry at index 1, and
				// players without a guild see only the two info entries.
				if (NrTSingleton<User>.Instance.GUILDID > 0)
				{
					menuLabels = new string[6]
					{
						string.Empty,
						NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK_RALLY"),
						string.Empty,
						string.Empty,
						NTextManager.Instance.GetText("UI_FIELD_MENU_TRADECITY_INFO"),
						NTextManager.Instance.GetText("UI_FIELD_MENU_TRADECITY_OCCUPATION_INFO")
					};
				}
				else
				{
					menuLabels = new string[6]
					{
						string.Empty,
						string.Empty,
						string.Empty,
						string.Empty,
						NTextManager.Instance.GetText("UI_FIELD_MENU_TRADECITY_INFO"),
						NTextManager.Instance.GetText("UI_FIELD_MENU_TRADECITY_OCCUPATION_INFO")
					};
				}
				if (NrTSingleton<User>.Instance.GUILDID > 0)
				{
					_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, OnClick_TradeCity_Rally_Attack);
					_dlg.GetControl<UISprite>(MainFieldSelectDlg.Components.Sprite_Menu2).spriteName = "icon_AssembleAttack";
				}
				_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, OnClick_TradeCity_Detail);
				_dlg.GetControl<UISprite>(MainFieldSelectDlg.Components.Sprite_Menu5).spriteName = "icon_detail";
				_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu6, OnClick_TradeCity_Occupation_Detail);
				_dlg.GetControl<UISprite>(MainFieldSelectDlg.Components.Sprite_Menu6).spriteName = "icon_CityWarSituation";
			}
			// Called with false first, then with the label count and labels of the chosen layout.
			_dlg.SetButtonActive(false);
			_dlg.SetButtonActive(true, menuLabels.Length, menuLabels);
			return;
		}
		// No field work entry for this city, so the menu offers sailing there. It uses two labels
		// when the city has neither an occupation flag nor an occupying guild, and five otherwise,
		// adding the info entry at index 4. The detail button is bound under the same condition.
		if (selectInfo == null)
		{
			if (tradeCity.OccupationFlag == 0 && tradeCity.OccupationGuildID == 0L)
			{
				menuLabels = new string[2]
				{
					string.Empty,
					NTextManager.Instance.GetText("UI_FIELD_MENU_FLEET_SAIL_TRADE")
				};
			}
			else
			{
				menuLabels = new string[5]
				{
					string.Empty,
					NTextManager.Instance.GetText("UI_FIELD_MENU_FLEET_SAIL_TRADE"),
					string.Empty,
					string.Empty,
					NTextManager.Instance.GetText("UI_FIELD_MENU_TRADECITY_INFO")
				};
			}
			_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, OnClick_Go_TradeCity);
			_dlg.GetControl<UISprite>(MainFieldSelectDlg.Components.Sprite_Menu2).spriteName = "icon_to_field";
			if (tradeCity.OccupationFlag != 0 || tradeCity.OccupationGuildID != 0)
			{
				_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, OnClick_TradeCity_Detail);
				_dlg.GetControl<UISprite>(MainFieldSelectDlg.Components.Sprite_Menu5).spriteName = "icon_detail";
			}
			// Started as coroutines, so the tutorial guide is checked a frame later. The effect
			// attaches to Button_Menu2 only when the current guide's kind is 49 or 54 and its
			// state is RUNNING.
			GameMain.Instance.StartCoroutine(AttachEffect(49, MainFieldSelectDlg.Components.Button_Menu2, TutorialGuide.TutorialState.RUNNING));
			GameMain.Instance.StartCoroutine(AttachEffect(54, MainFieldSelectDlg.Components.Button_Menu2, TutorialGuide.TutorialState.RUNNING));
		}
		else
		{
			// With an entry present, its moveType picks the layout. Any moveType other than 8, 22,
			// 78 or 54 leaves menuLabels null, which the guard after the switch handles.
			switch (selectInfo.moveType)
			{
			case 8:
			case 22:
				if (tradeCity.OccupationFlag == 0 && tradeCity.OccupationGuildID == 0L)
				{
					menuLabels = new string[2]
					{
						string.Empty,
						NTextManager.Instance.GetText("UI_FIELD_MENU_FLEET_SAIL_TRADE")
					};
				}
				else
				{
					menuLabels = new string[5]
					{
						string.Empty,
						NTextManager.Instance.GetText("UI_FIELD_MENU_FLEET_SAIL_TRADE"),
						string.Empty,
						string.Empty,
						NTextManager.Instance.GetText("UI_FIELD_MENU_TRADECITY_INFO")
					};
				}
				// Move types 8 and 22 bind the sailing handler, which only shows a warning instead
				// of opening the freight dialog.
				_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, OnClic_Go_TradeCity_Sailing);
				_dlg.GetControl<UISprite>(MainFieldSelectDlg.Components.Sprite_Menu2).spriteName = "icon_to_field";
				if (tradeCity.OccupationFlag != 0 || tradeCity.OccupationGuildID != 0L)
				{
					_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, OnClick_TradeCity_Detail);
					_dlg.GetControl<UISprite>(MainFieldSelectDlg.Components.Sprite_Menu5).spriteName = "icon_detail";
				}
				break;
			// Move type 78 offers enter and return. The return button is Button_Menu3, so its
			// label sits at index 2.
			case 78:
				if (tradeCity.OccupationFlag == 0 && tradeCity.OccupationGuildID == 0L)
				{
					menuLabels = new string[3]
					{
						string.Empty,
						NTextManager.Instance.GetText("UI_FIELD_MENU_ENTER"),
						NTextManager.Instance.GetText("UI_FIELD_MENU_FLEET_RETURN")
					};
				}
				else
				{
					menuLabels = new string[5]
					{
						string.Empty,
						NTextManager.Instance.GetText("UI_FIELD_MENU_ENTER"),
						NTextManager.Instance.GetText("UI_FIELD_MENU_FLEET_RETURN"),
						string.Empty,
						NTextManager.Instance.GetText("UI_FIELD_MENU_TRADECITY_INFO")
					};
				}
				_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, OnClick_EnterTradeCity);
				_dlg.GetControl<UISprite>(MainFieldSelectDlg.Components.Sprite_Menu2).spriteName = "icon_TradePoint";
				_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu3, OnClick_Return_TradeCity);
				_dlg.GetControl<UISprite>(MainFieldSelectDlg.Components.Sprite_Menu3).spriteName = "icon_ReturnToPort";
				if (tradeCity.OccupationFlag != 0 || tradeCity.OccupationGuildID != 0L)
				{
					_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, OnClick_TradeCity_Detail);
					_dlg.GetControl<UISprite>(MainFieldSelectDlg.Components.Sprite_Menu5).spriteName = "icon_detail";
				}
				// Guide 51 and guide 54 each highlight Button_Menu2 while RUNNING and Button_Menu3
				// once COMPLETE.
				GameMain.Instance.StartCoroutine(AttachEffect(51, MainFieldSelectDlg.Components.Button_Menu2, TutorialGuide.TutorialState.RUNNING));
				GameMain.Instance.StartCoroutine(AttachEffect(51, MainFieldSelectDlg.Components.Button_Menu3, TutorialGuide.TutorialState.COMPLETE));
				GameMain.Instance.StartCoroutine(AttachEffect(54, MainFieldSelectDlg.Components.Button_Menu2, TutorialGuide.TutorialState.RUNNING));
				GameMain.Instance.StartCoroutine(AttachEffect(54, MainFieldSelectDlg.Components.Button_Menu3, TutorialGuide.TutorialState.COMPLETE));
				break;
			// Move type 54 uses the same labels and handler as the no-entry case but starts no
			// tutorial effects.
			case 54:
				if (tradeCity.OccupationFlag == 0 && tradeCity.OccupationGuildID == 0L)
				{
					menuLabels = new string[2]
					{
						string.Empty,
						NTextManager.Instance.GetText("UI_FIELD_MENU_FLEET_SAIL_TRADE")
					};
				}
				else
				{
					menuLabels = new string[5]
					{
						string.Empty,
						NTextManager.Instance.GetText("UI_FIELD_MENU_FLEET_SAIL_TRADE"),
						string.Empty,
						string.Empty,
						NTextManager.Instance.GetText("UI_FIELD_MENU_TRADECITY_INFO")
					};
				}
				_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, OnClick_Go_TradeCity);
				_dlg.GetControl<UISprite>(MainFieldSelectDlg.Components.Sprite_Menu2).spriteName = "icon_to_field";
				if (tradeCity.OccupationFlag != 0 || tradeCity.OccupationGuildID != 0L)
				{
					_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, OnClick_TradeCity_Detail);
					_dlg.GetControl<UISprite>(MainFieldSelectDlg.Components.Sprite_Menu5).spriteName = "icon_detail";
				}
				break;
			}
		}
		_dlg.SetButtonActive(false);
		// menuLabels is still null after an unlisted moveType, and in that case the buttons are
		// only deactivated.
		if (menuLabels != null)
		{
			_dlg.SetButtonActive(true, menuLabels.Length, menuLabels);
		}
	}

	/// <summary>
	/// Runs its checks in order and stops at the first failure: stamina, fleet creation, then the
	/// lock on building kind 13. The two MessageBoxDlg checks reset the current tutorial guide on
	/// failure, but the lock alarm does not.
	/// </summary>
	public void OnClick_Go_TradeCity(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		if (!MessageBoxDlg.Check_Stamina_Trading())
		{
			NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
			return;
		}
		if (!MessageBoxDlg.Check_CreateFleet())
		{
			NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
			return;
		}
		TerritoryBuildingController territoryBuildingController = TerritoryController.Instance.GetBuildingController_ByKind(13);
		if (null != territoryBuildingController && territoryBuildingController.IsBuildingLock())
		{
			Datas.BuildingInfoData buildingInfoData = Datas.BuildingInfo.Find(territoryBuildingController.BuildingData.kind, territoryBuildingController.BuildingData.Level);
			int key = 0;
			int value = 0;
			// Leaves key and value holding the last requirement pair of the locked building's
			// level row. That pair names the building and level reported in the alarm.
			for (int i = 0; i < buildingInfoData.ReqKindLevelLength; i++)
			{
				Datas.IntPair reqKindLevel = buildingInfoData.GetReqKindLevel(i);
				key = reqKindLevel.Key;
				value = reqKindLevel.Value;
			}
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			Datas.BuildingInfoData buildingInfoData2 = Datas.BuildingInfo.Find(key, value);
			// The click stops here with the level message only when the required building's info
			// row exists. Otherwise it continues to the freight dialog.
			if (buildingInfoData2 != null)
			{
				PublicSoundMethod.PlayClickCommon();
				popUpAlarmDlg.Set(string.Format(NTextManager.Instance.GetText("ERROR_REQUIRE_MORE_LEVEL"), NTextManager.Instance.GetText(buildingInfoData2.Name), value), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
				return;
			}
		}
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, _dlg.gameObject.name, pSender.name);
		TradeCityFreightDlg freightDlg = UIFormManager.Instance.GetUIForm<TradeCityFreightDlg>("TradeCityFreightDlg");
		if (null != freightDlg)
		{
			// The freight dialog receives the city id before Open.
			freightDlg.selectCityKind = selectCityKind;
			freightDlg.Open();
		}
		UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
	}

	/// <summary>
	/// Bound for move types 8 and 22. It shows a warning, and confirming only closes the selection
	/// dialog; no request is sent.
	/// </summary>
	public void OnClic_Go_TradeCity_Sailing(GameObject pSender)
	{
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, _dlg.name, pSender.name);
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		MessageBoxDlg.VoidDelegate yesButton = delegate
		{
			UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
		};
		MessageBoxDlg messageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
		messageBoxDlg.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"), NTextManager.Instance.GetText("ERROR_SAILING_FLEET_EXISTS_TO_CITY"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), yesButton);
	}

	/// <summary>
	/// Asks for confirmation, then sends the trade withdraw request built from the matching entry's
	/// ship group, start and end cells, and value1. The selection dialog closes right after the box
	/// opens, so the send happens in the box's confirm callback; cancel does nothing.
	/// </summary>
	public void OnClick_Return_TradeCity(GameObject pSender)
	{
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, _dlg.name, pSender.name);
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		Dictionary<long, FieldWorkInfo> fieldWorkInfos = NrTSingleton<Territory>.Instance.GetFieldWorkInfos();
		if (fieldWorkInfos == null)
		{
			return;
		}
		// A local search, so the selectInfo field is left untouched. The lambdas below capture
		// this local.
		FieldWorkInfo selectInfo = null;
		foreach (FieldWorkInfo value in fieldWorkInfos.Values)
		{
			selectInfo = value;
			if (selectInfo.value1 == selectCityKind)
			{
				break;
			}
			selectInfo = null;
		}
		if (selectInfo == null)
		{
			return;
		}
		MessageBoxDlg messageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
		messageBoxDlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("UI_FIELD_MENU_FLEET_RETURN_CONFIRM"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), delegate
		{
			NFlatBufferBuilder.SendBytes<GS_FIELD_COMMAND_WITHDRAW_TRADE_REQ>(ePACKET_ID.GS_FIELD_COMMAND_WITHDRAW_TRADE_REQ, ePACKET_ID.GS_FIELD_COMMAND_WITHDRAW_TRADE_ACK, delegate
			{
				var gS_FIELD_COMMAND_WITHDRAW_TRADE_REQ = GS_FIELD_COMMAND_WITHDRAW_TRADE_REQ.CreateGS_FIELD_COMMAND_WITHDRAW_TRADE_REQ(NFlatBufferBuilder.FBB, selectInfo.shipGroupIDX, selectInfo.start_cell_X, selectInfo.start_cell_Y, selectInfo.end_cell_X, selectInfo.end_cell_Y, selectInfo.value1);
				return gS_FIELD_COMMAND_WITHDRAW_TRADE_REQ;
			});
		}, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), delegate
		{
		});
		UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
	}

	/// <summary>
	/// Sends GS_TRADE_ITEM_GET_REQ for the city and the matching entry's ship group. A null map or
	/// no matching entry resets the tutorial guide and sends nothing. The dialog is closed before
	/// the DLGCLICK step is cleared, and that step still uses _dlg's name.
	/// </summary>
	public void OnClick_Trade_Buy(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		Dictionary<long, FieldWorkInfo> fieldWorkInfos = NrTSingleton<Territory>.Instance.GetFieldWorkInfos();
		if (fieldWorkInfos == null)
		{
			NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
			return;
		}
		FieldWorkInfo selectInfo = null;
		foreach (FieldWorkInfo value in fieldWorkInfos.Values)
		{
			selectInfo = value;
			if (selectInfo.value1 == selectCityKind)
			{
				break;
			}
			selectInfo = null;
		}
		if (selectInfo == null)
		{
			NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
			return;
		}
		NFlatBufferBuilder.SendBytes<GS_TRADE_ITEM_GET_REQ>(ePACKET_ID.GS_TRADE_ITEM_GET_REQ, ePACKET_ID.GS_TRADE_ITEM_GET_ACK, delegate
		{
			var gS_TRADE_ITEM_GET_REQ = GS_TRADE_ITEM_GET_REQ.CreateGS_TRADE_ITEM_GET_REQ(NFlatBufferBuilder.FBB, selectCityKind, selectInfo.shipGroupIDX);
			return gS_TRADE_ITEM_GET_REQ;
		});
		UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, _dlg.name, pSender.name);
	}

	/// <summary>
	/// Same flow as OnClick_Trade_Buy, but it sends GS_SHIPGROUP_TRADE_GET_REQ with a trailing
	/// argument of 1.
	/// </summary>
	public void OnClick_Trade_Sell(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		Dictionary<long, FieldWorkInfo> fieldWorkInfos = NrTSingleton<Territory>.Instance.GetFieldWorkInfos();
		if (fieldWorkInfos == null)
		{
			NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
			return;
		}
		FieldWorkInfo selectInfo = null;
		foreach (FieldWorkInfo value in fieldWorkInfos.Values)
		{
			selectInfo = value;
			if (selectInfo.value1 == selectCityKind)
			{
				break;
			}
			selectInfo = null;
		}
		if (selectInfo == null)
		{
			NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
			return;
		}
		NFlatBufferBuilder.SendBytes<GS_SHIPGROUP_TRADE_GET_REQ>(ePACKET_ID.GS_SHIPGROUP_TRADE_GET_REQ, ePACKET_ID.GS_SHIPGROUP_TRADE_GET_ACK, delegate
		{
			var gS_SHIPGROUP_TRADE_GET_REQ = GS_SHIPGROUP_TRADE_GET_REQ.CreateGS_SHIPGROUP_TRADE_GET_REQ(NFlatBufferBuilder.FBB, selectCityKind, selectInfo.shipGroupIDX, 1);
			return gS_SHIPGROUP_TRADE_GET_REQ;
		});
		UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, _dlg.name, pSender.name);
	}

	/// <summary>
	/// Unlike the other handlers, it searches into the selectInfo field, replacing what
	/// SetButtonEvents found.
	/// </summary>
	public void OnClick_EnterTradeCity(GameObject pSender)
	{
		Dictionary<long, FieldWorkInfo> fieldWorkInfos = NrTSingleton<Territory>.Instance.GetFieldWorkInfos();
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		if (fieldWorkInfos == null)
		{
			NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
			return;
		}
		foreach (FieldWorkInfo value in fieldWorkInfos.Values)
		{
			selectInfo = value;
			if (selectInfo.value1 == selectCityKind)
			{
				break;
			}
			selectInfo = null;
		}
		if (selectInfo == null)
		{
			NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
			return;
		}
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, _dlg.name, pSender.name);
		TradeCityLobbyDlg lobbyDlg = UIFormManager.Instance.GetUIForm<TradeCityLobbyDlg>("TradeCityLobbyDlg");
		// The bool conversion is Unity's object test, which is false for null and for a destroyed
		// component.
		if ((bool)lobbyDlg)
		{
			// portId is the same value Open copied into selectCityKind.
			lobbyDlg.selectCityKind = _FieldFixturePort.portId;
			lobbyDlg.Open();
		}
		UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
	}

	/// <summary>
	/// Opens the detail dialog in eType_Normal mode. Open runs before the city kind is set,
	/// followed by the info request and the camera move. The selection dialog is closed whether or
	/// not the detail dialog exists.
	/// </summary>
	public void OnClick_TradeCity_Detail(GameObject pSender)
	{
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, _dlg.name, pSender.name);
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		TradeCityDetailDlg detailDlg = UIFormManager.Instance.GetUIForm<TradeCityDetailDlg>("TradeCityDetailDlg");
		if (detailDlg != null)
		{
			detailDlg.Open();
			detailDlg.SetSelectTradeCityKind(selectCityKind, TradeCityDetailDlg.eDlgType.eType_Normal);
			detailDlg.RequestTradeCityInfo();
			detailDlg.MoveCameraTradeCity();
		}
		_dlg.Close();
	}

	/// <summary>
	/// Same sequence as OnClick_TradeCity_Detail, but with eType_OccuaptionTime.
	/// </summary>
	public void OnClick_TradeCity_Occupation_Detail(GameObject pSender)
	{
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, _dlg.name, pSender.name);
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		TradeCityDetailDlg detailDlg = UIFormManager.Instance.GetUIForm<TradeCityDetailDlg>("TradeCityDetailDlg");
		if (detailDlg != null)
		{
			detailDlg.Open();
			detailDlg.SetSelectTradeCityKind(selectCityKind, TradeCityDetailDlg.eDlgType.eType_OccuaptionTime);
			detailDlg.RequestTradeCityInfo();
			detailDlg.MoveCameraTradeCity();
		}
		_dlg.Close();
	}

	/// <summary>
	/// The guild checks apply only to a resolved city (id above 0). Having no guild stops silently.
	/// An alarm appears when CheckOccupyTradecityLimit returns false and IsOccupationCity also
	/// returns false for this city. The rally timing dialog then opens through the shield check.
	/// </summary>
	public void OnClick_TradeCity_Rally_Attack(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		if (selectCityKind > 0)
		{
			if (NrTSingleton<User>.Instance.GUILDID == 0L)
			{
				return;
			}
			if (!NrTSingleton<GuildManager>.Instance.GetGuild().CheckOccupyTradecityLimit() && !NrTSingleton<GuildManager>.Instance.GetGuild().IsOccupationCity(selectCityKind))
			{
				PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
				popUpAlarmDlg.Add(NTextManager.Instance.GetText("UI_OCCUPY_ENOUGH_CITY_MESSAGE"), "Round_Alarm", "Atlas_Common", false);
				return;
			}
		}
		CheckShieldAndExcuteFunc(delegate
		{
			AssembleTimeDlg assembleTimeDlg = UIFormManager.Instance.OpenUIForm<AssembleTimeDlg>("AssembleTimeDlg", "UI Root", true);
			if (null != assembleTimeDlg)
			{
				assembleTimeDlg.SetSelectCityKind(selectCityKind);
			}
			UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
			_dlg.Close();
		});
	}

	/// <summary>
	/// Sends the troop cancel request with the cached city's RallyID. Nothing happens when the city
	/// is not cached.
	/// </summary>
	public void OnClick_TradeCity_Rally_Cancle(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		TradeCity tradeCity = NrTSingleton<User>.Instance.GetTradeCity(selectCityKind);
		if (tradeCity == null)
		{
			return;
		}
		NFlatBufferBuilder.SendBytes<GS_TRADECITY_TROOP_CANCLE_REQ>(ePACKET_ID.GS_TRADECITY_TROOP_CANCLE_REQ, ePACKET_ID.GS_TRADECITY_TROOP_CANCLE_ACK, delegate
		{
			var gS_TRADECITY_TROOP_CANCLE_REQ = GS_TRADECITY_TROOP_CANCLE_REQ.CreateGS_TRADECITY_TROOP_CANCLE_REQ(NFlatBufferBuilder.FBB, tradeCity.RallyID, selectCityKind);
			return gS_TRADECITY_TROOP_CANCLE_REQ;
		});
		UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
	}

	/// <summary>
	/// Builds a support attack setup at the port's cell and opens the attack organization flow. The
	/// flow then opens the trade variant of the organization dialog, with 0 as its last argument.
	/// Everything runs inside the shield check.
	/// </summary>
	public void OnClick_TradeCity_Rally_Support(GameObject pSender)
	{
		CheckShieldAndExcuteFunc(delegate
		{
			FieldType field_Type = NrTSingleton<User>.Instance.Field_Type;
			Vector2 tradePortPosition = FieldMapManager.Get(field_Type).fMap.GetTradePortPosition(selectCityKind);
			// The casts truncate toward zero: a port at (12.7, 30.2) becomes cell (12, 30).
			short cellX = (short)tradePortPosition.x;
			short cellY = (short)tradePortPosition.y;
			attackData = new AttackOrganizationData(cellX, cellY, Datas.eATTACK_MODE.etype_for_sm_preemptive);
			AttackOrganizationDlg.OpenUI(delegate(DEFINE.GameDefine.eDEPARTURE_SIDE side, AttackOrganizationData data)
			{
				AttackOrganizationDlg_Trade organizationDlg = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_Trade>("AttackOrganizationDlg", "UI Root", true);
				if (null != organizationDlg)
				{
					organizationDlg.SetUI_Trade(data, selectCityKind, 0);
				}
			}, attackData);
			UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
		});
	}

	/// <summary>
	/// Waits one frame, then attaches the button effect only if the current tutorial guide matches
	/// both kind and state. With no current guide, nothing happens.
	/// </summary>
	private IEnumerator AttachEffect(int kind, MainFieldSelectDlg.Components buttonEnum, TutorialGuide.TutorialState state)
	{
		yield return null;
		TutorialGuide currentGuide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
		if (currentGuide != null && currentGuide.Kind == kind && currentGuide.State == state)
		{
			_dlg.AttachButtonEffect(buttonEnum);
		}
	}

	/// <summary>
	/// Returns -1 until Open resolves a port.
	/// </summary>
	public int GetSelectCityKind()
	{
		return selectCityKind;
	}

	/// <summary>
	/// Checks stop at the first failure. First comes guild membership (checked only for a resolved
	/// city). Next, at least one squadron must exist across the normal and advantage departure
	/// sides for the strike mode. Last, the port must be in range directly or from a carrier.
	/// Example: 0 normal plus 2 advantage squadrons gives 2 and passes.
	/// </summary>
	public void OnClickButtonGoStrikeAttack(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		if (selectCityKind > 0 && NrTSingleton<User>.Instance.GUILDID == 0L)
		{
			return;
		}
		Datas.OrganizationInfoData organizationInfoData = Datas.OrganizationInfo.Find(Datas.eATTACK_MODE.etype_to_ann_strike);
		int squadronCount = NrTSingleton<User>.Instance.GetOrganSquadronList(DEFINE.GameDefine.eDEPARTURE_SIDE.eDEPARTURE_SIDE_NORMAL, organizationInfoData).Count + NrTSingleton<User>.Instance.GetOrganSquadronList(DEFINE.GameDefine.eDEPARTURE_SIDE.eDEPARTURE_SIDE_ADVANTAGE, organizationInfoData).Count;
		if (squadronCount <= 0)
		{
			PopUpAlarmDlg noAircraftAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			noAircraftAlarm.Set(NTextManager.Instance.GetText("UI_MESSAGE_CANNOT_ATTACK_NO_AIRCRAFT"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
		}
		else if (!NrTSingleton<User>.Instance.CheckStrikeRange(_FieldFixturePort.transform.position, 0f) && !NrTSingleton<User>.Instance.CheckStrikeRangeFromCarrier(_FieldFixturePort.transform.position, 0f))
		{
			PopUpAlarmDlg outOfRangeAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			outOfRangeAlarm.Set(NTextManager.Instance.GetText("UI_MESSAGE_OUT_OF_RANGE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
		}
		else
		{
			TradeCity tradeCity = NrTSingleton<User>.Instance.GetTradeCity(selectCityKind);
			// A city that is not cached skips the cooldown check and goes straight to the strike.
			if (tradeCity != null && tradeCity.GetPossibleAirStrikeCount() <= 0)
			{
				MessageBoxDlg messageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
				string contents = string.Format(NTextManager.Instance.GetText("UI_STRIKE_TOCITY_POPUP_COOLTIME"), tradeCity.GetResetAirStrikeLimitTime());
				messageBoxDlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), contents, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
				// The updater rewrites the cooldown text from GetResetAirStrikeLimitTime and
				// closes the box itself as soon as a strike becomes available again.
				messageBoxDlg.SetContentsUpdater(delegate(UILabel labelContents)
				{
					if (labelContents != null)
					{
						labelContents.text = string.Format(NTextManager.Instance.GetText("UI_STRIKE_TOCITY_POPUP_COOLTIME"), tradeCity.GetResetAirStrikeLimitTime());
						if (tradeCity.GetPossibleAirStrikeCount() > 0)
						{
							messageBoxDlg.Close();
						}
					}
				});
			}
			else
			{
				CheckShieldAndExcuteFunc(delegate
				{
					StrikeStep();
					NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, _dlg.name, pSender.name);
					UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
				});
			}
		}
	}

	/// <summary>
	/// Runs func immediately unless the territory reports the shield state. In that case func runs
	/// only when the player confirms; cancel passes null, so nothing runs.
	/// </summary>
	private void CheckShieldAndExcuteFunc(Action func)
	{
		if (NrTSingleton<Territory>.Instance.IsleStateShield())
		{
			MessageBoxDlg messageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
			messageBoxDlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("UI_ITEM_PROTECT_CONFIRM_CLEAR_ALERT"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), delegate
			{
				func();
			}, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), null, MessageBoxDlg.DlgTypeFlag.NoButtonBlue);
		}
		else
		{
			func();
		}
	}

	/// <summary>
	/// Same setup as the support action but in etype_to_ann_strike mode. The strike dialog receives
	/// the departure side picked in the organization step.
	/// </summary>
	private void StrikeStep()
	{
		FieldType field_Type = NrTSingleton<User>.Instance.Field_Type;
		Vector2 tradePortPosition = FieldMapManager.Get(field_Type).fMap.GetTradePortPosition(selectCityKind);
		short cellX = (short)tradePortPosition.x;
		short cellY = (short)tradePortPosition.y;
		attackData = new AttackOrganizationData(cellX, cellY, Datas.eATTACK_MODE.etype_to_ann_strike);
		AttackOrganizationDlg.OpenUI(delegate(DEFINE.GameDefine.eDEPARTURE_SIDE side, AttackOrganizationData data)
		{
			AttackOrganizationDlg_Strike organizationDlg = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_Strike>("AttackOrganizationDlg", "UI Root", true);
			if (null != organizationDlg)
			{
				organizationDlg.SetUI_StrikeTradeCity(selectCityKind, data, side);
			}
		}, attackData);
	}
}
