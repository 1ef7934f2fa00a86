/*
 * Builds and runs the context menu shown when the player picks an isle on the field map. Open
 * takes the picked FieldObject, records its cell and calls SetButtonEvents, which fills the menu
 * slots with labels, sprites and click handlers. The choice depends on whether the isle is the
 * player's own, a guild member's, or another player's. It also depends on whether the isle's title
 * starts with "@", its level, and the player's castle level against the air-strike unlock level.
 * Attack-type handlers pass shared shield gates, may warn when no scout mail exists for the owner,
 * and then start the Step or Step_Rally coroutine, which opens the organization or assemble dialog
 * after a short delay. m_isStrikeAttack, set by the clicked handler, decides inside Step whether a
 * strike or a normal attack is organized.
 */
using Datas;
using DEFINE;
using GameLogic.Field;
using PROTOCOL;
using PROTOCOL.GAME.ID;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

public class MainFieldSelector_Isle : MainFieldSelectDlg.MainFieldSelector
{
	/// <summary>
	/// Selected isle's component, set in Open and cleared in ClearSelectObject; the air-strike
	/// label updater and the strike cooldown popup read it, so it must stay set while those run.
	/// </summary>
	private FieldObject _selectFieldObj;

	/// <summary>
	/// Only x and z are used; y stays 0. Read when the menu is built (support fleet lookup) and
	/// again when a return-fleet confirmation is accepted.
	/// </summary>
	private Vector3 targetPos = default(Vector3);

	/// <summary>
	/// Holds the strike organization data that Step creates; only the strike path assigns it.
	/// </summary>
	private AttackOrganizationData mOrganData;

	/// <summary>
	/// True only after OnClickButtonGoStrikeAttack passes all of its checks; Open and
	/// OnClickButtonGoAttackCastle reset it. Step reads it after its delay to choose strike or
	/// normal attack organization.
	/// </summary>
	private bool m_isStrikeAttack;

	/// <summary>
	/// Ship group of a support fleet found on the selected isle; 0 means none, and then
	/// OnClickReturnToShip does nothing beyond the click sound.
	/// </summary>
	private long returShipGroupIDX;

	/// <summary>
	/// Filled from the support fleet's value1 together with returShipGroupIDX and reset to 0 with
	/// it in OnClose and before each guild-member lookup.
	/// </summary>
	private long returnUserID;

	/// <summary>
	/// Quest kind looked up in the REWARDED list; while it is absent there, picking an "@" isle
	/// above EMPIRE_GANGUP_LEVEL also opens the Popup_assemble form.
	/// </summary>
	private const int EMPIRE_LEVEL7_KILL_QUEST_KIND = 11007;

	/// <summary>
	/// Level threshold for "@" isles: only levels strictly above it (100 and up) get the reduced
	/// menu without a direct attack; level 99 still gets the normal attack menu.
	/// </summary>
	private const int EMPIRE_GANGUP_LEVEL = 99;

	public MainFieldSelector_Isle(MainFieldSelectDlg i_dlg)
		: base(i_dlg)
	{
	}

	/// <summary>
	/// Button_Menu1 gets the base handler Click_Button1 here; some SetButtonEvents branches bind
	/// their own handler to Button_Menu1 as well.
	/// </summary>
	public override void BindUIEvents()
	{
		base.BindUIEvents();
		_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu1, Click_Button1);
	}

	/// <summary>
	/// Order matters: the previous selection is cleared before the new one is read, because
	/// clearing may restore the own-isle head-up icon that SetButtonEvents hid.
	/// </summary>
	public override void Open()
	{
		base.Open();
		// With nothing picked the menu closes at once and no buttons are built.
		if (UIFormManager.Instance.GetPickedGameObject() == null)
		{
			Close();
			return;
		}
		// Switching directly from one isle to another runs the same clean-up as closing, so an own
		// isle left behind gets its head-up icon back.
		if (null != _selectFieldObj)
		{
			ClearSelectObject();
		}
		_selectFieldObj = UIFormManager.Instance.GetPickedGameObject().GetComponent<FieldObject>();
		// The isle's cell, where a support fleet found there is called back from.
		targetPos = new Vector3(_selectFieldObj.foBuild.x, 0f, _selectFieldObj.foBuild.y);
		// Reset so a strike chosen on an earlier selection cannot steer Step into the strike path
		// for this one.
		m_isStrikeAttack = false;
		// The menu is decided from FieldObject.CurFieldObject, so the picked object and the
		// current field object are expected to be the same isle.
		SetButtonEvents(_selectFieldObj);
		// A burning cell plays a different selection sound; nothing else changes.
		if (_selectFieldObj.foBuild.cell.fire)
		{
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_F_Castle_burn", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		}
		else
		{
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_F_Castle", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		}
	}

	/// <summary>
	/// Looks up the player's home base on the JADE field map from the user's home coordinates and
	/// toggles its head-up icon. The coordinates pass through a Vector3's x and z and are cast to
	/// int for the lookup and to short for the update; for a home at (120, 45) the cell (120, 45)
	/// is fetched and updated with (120, 45). If no field object sits at that cell, nothing
	/// happens.
	/// </summary>
	public void IsleHeadupUpdate(bool active)
	{
		Vector3 homePos = Vector3.zero;
		homePos.x = NrTSingleton<User>.Instance.GetHomeBaseFieldPosX;
		homePos.z = NrTSingleton<User>.Instance.GetHomeBaseFieldPosY;
		FieldType key = FieldType.JADE;
		FieldObject fieldObject = FieldMapManager.Get(key).fManager.GetFieldObject((int)homePos.x, (int)homePos.z);
		if (null != fieldObject)
		{
			fieldObject.UpdataIsleHeadupIcon(active, (short)homePos.x, (short)homePos.z);
		}
	}

	/// <summary>
	/// Selection and return-fleet state are cleared before the base close, so a later Open starts
	/// with no fleet to return and no stale isle.
	/// </summary>
	public override void OnClose()
	{
		ClearSelectObject();
		returShipGroupIDX = 0L;
		returnUserID = 0L;
		base.OnClose();
	}

	/// <summary>
	/// Undoes the head-up hide done for an own isle in SetButtonEvents. Nulling the field makes a
	/// second call a no-op, so Open and OnClose can both call it safely in sequence.
	/// </summary>
	private void ClearSelectObject()
	{
		if (null != _selectFieldObj)
		{
			if (_selectFieldObj.foBuild.uid == NrTSingleton<User>.Instance.UID)
			{
				IsleHeadupUpdate(true);
			}
			_selectFieldObj = null;
		}
	}

	/// <summary>
	/// menuIndex is the zero-based offset of the strike slot: callers pass 1 when the strike
	/// handler sits on Button_Menu2 and 2 when it sits on Button_Menu3. The sprite component is
	/// found at 26 + menuIndex and the count label at 39 + menuIndex.
	/// </summary>
	private void SetAirStrikeButton(int menuIndex)
	{
		// The "impossible" sprite is set only when all three checks fail: no empire air-strike
		// quest, target out of range from home, and out of range from a carrier.
		// OnClickButtonGoStrikeAttack repeats the same test before it allows a strike.
		if (!NrTSingleton<User>.Instance.CheckEmpireAirStrikeQuest() && !NrTSingleton<User>.Instance.CheckStrikeRange(FieldObject.CurFieldObject.transform.position) && !NrTSingleton<User>.Instance.CheckStrikeRangeFromCarrier(FieldObject.CurFieldObject.transform.position))
		{
			_dlg.SetSprite((MainFieldSelectDlg.Components)(26 + menuIndex), "icon_Airraid_Impossibility");
		}
		// The same delegate is installed as the dialog's updater and also run once straight away,
		// so the count is correct on open and can be refreshed later while the menu stays up.
		MainFieldSelectDlg.VoidDelegate updateAirStrikeLabel = delegate
		{
			// Hidden first so the label stays hidden when no isle is selected any more.
			_dlg.SetActive((MainFieldSelectDlg.Components)(39 + menuIndex), false);
			if (_selectFieldObj != null)
			{
				// The label shows only while the isle's air-strike limit is not full.
				_dlg.SetActive((MainFieldSelectDlg.Components)(39 + menuIndex), !_selectFieldObj.IsFullAirStrikeLimitCount());
				string format = "{0}/{1}";
				// Zero or fewer remaining strikes turns the number red: with 0 left and a limit of
				// 3 the label reads "[ff0000]0[-]/3", with 2 left it reads "2/3".
				if (_selectFieldObj.GetPossibleAirStrikeCount() <= 0)
				{
					format = "[ff0000]{0}[-]/{1}";
				}
				_dlg.GetControl<UILabel>((MainFieldSelectDlg.Components)(39 + menuIndex)).text = string.Format(format, _selectFieldObj.GetPossibleAirStrikeCount(), Datas.ConstInfo.AirstrikeAttackLimitCount);
			}
		};
		_dlg.UIUpdaterFunc = updateAirStrikeLabel;
		updateAirStrikeLabel();
	}

	/// <summary>
	/// Each branch sets menuTexts, where entry i labels slot Button_Menu(i+1), and binds handlers
	/// and sprites to the same slots. Changing a slot means changing the text index, the BindEvent
	/// and the SetSprite together, and, for strike slots, the SetAirStrikeButton argument.
	/// </summary>
	private void SetButtonEvents(FieldObject pFieldObject)
	{
		string[] menuTexts = null;
		// Own isle: repair, enter, buff and support-fleet slots; slot 1 and slots 6 and 7 have
		// empty labels.
		if (FieldObject.CurFieldObject.foBuild.uid == NrTSingleton<User>.Instance.UID)
		{
			menuTexts = new string[7]
			{
				string.Empty,
				ValtaNix.NTextManager.Instance.GetText("UI_CARRIER_UNIT_REPAIR"),
				ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_ENTER_TRADE_CITY"),
				ValtaNix.NTextManager.Instance.GetText("UI_BUILDING_CITY_BUFF"),
				ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_CITY_SUPPORT_FLEET"),
				string.Empty,
				string.Empty
			};
			_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, OnClickButtonRepairUnit);
			_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu3, OnClickButtonEnterIsle);
			_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu4, OnClickButtonCityBuff);
			_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, OnClickButtonFleetSupport);
			_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "Pic_AllRepair");
			_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu3, "icon_EnterBase");
			_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu4, "icon_BaseBuff");
			_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu5, "icon_SupportShip");
			// The own isle's head-up icon is hidden while its menu is open; ClearSelectObject
			// shows it again.
			IsleHeadupUpdate(false);
		}
		else if (NrTSingleton<User>.Instance.HasGuild())
		{
			// A non-null guild member record for the isle owner's uid means the isle belongs to
			// someone in the player's guild.
			bool isGuildMember = NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(FieldObject.CurFieldObject.foBuild.uid) != null;
			if (isGuildMember)
			{
				_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, OnClickButtonFleetSupport);
				_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, OnClickButtonDetailinfo);
				_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu1, OnClickReturnToShip);
				_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_SupportShip");
				_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu5, "icon_CaptainInfo");
				Dictionary<long, FieldWorkInfo>.Enumerator enumerator = NrTSingleton<Territory>.Instance.FieldWorkDic.GetEnumerator();
				string pText = string.Empty;
				// Reset before the lookup so a fleet found on an earlier isle cannot be returned
				// from this one.
				returShipGroupIDX = 0L;
				returnUserID = 0L;
				// A support fleet at the isle's cell fills slot 1 with the return label and
				// sprite. Without one, slot 1 keeps an empty label, and its handler does nothing
				// because returShipGroupIDX stays 0.
				FieldWorkInfo fieldWorkInfo = PublicMethod.IsSupportShip((int)targetPos.x, (int)targetPos.z);
				if (fieldWorkInfo != null)
				{
					_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu1, "icon_ReturnToPort");
					pText = ValtaNix.NTextManager.Instance.GetText("UI_FIELD_RETURN_FLEET");
					returShipGroupIDX = fieldWorkInfo.shipGroupIDX;
					returnUserID = fieldWorkInfo.value1;
				}
				menuTexts = new string[5]
				{
					pText,
					ValtaNix.NTextManager.Instance.GetText("UI_REINFORCEMENT_BUTTON"),
					string.Empty,
					string.Empty,
					ValtaNix.NTextManager.Instance.GetText("UI_LORD_DETAIL_INFO")
				};
			}
			else
			{
				bool isEmpireIsle = false;
				// A title starting with "@" marks an empire isle; Substring(0, 1) needs a title of
				// at least one character.
				if (FieldObject.CurFieldObject.foBuild.title.Substring(0, 1).Equals("@"))
				{
					isEmpireIsle = true;
				}
				if (!isEmpireIsle)
				{
					// Below the unlock level the strike is not offered: slot 1 stays empty and
					// attack sits on slot 2. From the unlock level on, attack moves to slot 1 and
					// strike takes slot 2.
					if (NrTSingleton<Territory>.Instance.GetCastleLevel() < Datas.ConstInfo.AirstrikeUnlockLevel)
					{
						menuTexts = new string[5]
						{
							string.Empty,
							ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK"),
							ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK_RALLY"),
							ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT"),
							ValtaNix.NTextManager.Instance.GetText("UI_LORD_DETAIL_INFO")
						};
						_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, OnClickButtonGoAttackCastle);
						_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu3, OnClickButtonRallyAttack);
						_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu4, OnClickButtonGoRecon);
						_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, OnClickButtonDetailinfo);
						_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_Attcak");
						_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu3, "icon_AssembleAttack");
						_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu4, "icon_Scout");
						_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu5, "icon_CaptainInfo");
					}
					else
					{
						menuTexts = new string[5]
						{
							ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK"),
							ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_STRIKE"),
							ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK_RALLY"),
							ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT"),
							ValtaNix.NTextManager.Instance.GetText("UI_LORD_DETAIL_INFO")
						};
						_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu1, OnClickButtonGoAttackCastle);
						_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, OnClickButtonGoStrikeAttack);
						_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu3, OnClickButtonRallyAttack);
						_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu4, OnClickButtonGoRecon);
						_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, OnClickButtonDetailinfo);
						_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu1, "icon_Attcak");
						_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_Airraid");
						_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu3, "icon_AssembleAttack");
						_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu4, "icon_Scout");
						_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu5, "icon_CaptainInfo");
						SetAirStrikeButton(1);
					}
				}
				else
				{
					bool killQuestUnrewarded = false;
					// A non-null result means the quest was found among rewarded quests, so the
					// flag below is true only while it is not yet rewarded.
					IQuest rewardedKillQuest = NrTSingleton<QuestManager>.Instance.NormalQuestList.Get(QuestList.QuestCompleteType.REWARDED, EMPIRE_LEVEL7_KILL_QUEST_KIND);
					if (rewardedKillQuest != null)
					{
						killQuestUnrewarded = false;
					}
					else
					{
						killQuestUnrewarded = true;
					}
					// The popup is an extra notice; the menu below is still built.
					if (killQuestUnrewarded && FieldObject.CurFieldObject.foBuild.level > EMPIRE_GANGUP_LEVEL)
					{
						Popup_assemble gangUpPopup = UIFormManager.Instance.GetUIForm<Popup_assemble>("Popup_assemble", "UI Root");
						if ((bool)gangUpPopup)
						{
							gangUpPopup.Open();
						}
					}
					// Above the gang-up level, guild players lose the direct attack and keep rally
					// and scout, plus strike once unlocked; at or below it they get attack, rally,
					// scout and, once unlocked, strike.
					if (FieldObject.CurFieldObject.foBuild.level > EMPIRE_GANGUP_LEVEL)
					{
						if (NrTSingleton<Territory>.Instance.GetCastleLevel() < Datas.ConstInfo.AirstrikeUnlockLevel)
						{
							menuTexts = new string[4]
							{
								string.Empty,
								string.Empty,
								ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK_RALLY"),
								ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT")
							};
							_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu3, OnClickButtonRallyAttack);
							_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu4, OnClickButtonGoRecon);
							_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu3, "icon_AssembleAttack");
							_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu4, "icon_Scout");
						}
						else
						{
							menuTexts = new string[4]
							{
								string.Empty,
								ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_STRIKE"),
								ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK_RALLY"),
								ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT")
							};
							_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, OnClickButtonGoStrikeAttack);
							_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu3, OnClickButtonRallyAttack);
							_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu4, OnClickButtonGoRecon);
							_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_Airraid");
							_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu3, "icon_AssembleAttack");
							_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu4, "icon_Scout");
							SetAirStrikeButton(1);
						}
					}
					else if (NrTSingleton<Territory>.Instance.GetCastleLevel() < Datas.ConstInfo.AirstrikeUnlockLevel)
					{
						menuTexts = new string[4]
						{
							string.Empty,
							ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK"),
							ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK_RALLY"),
							ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT")
						};
						_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, OnClickButtonGoAttackCastle);
						_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu3, OnClickButtonRallyAttack);
						_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu4, OnClickButtonGoRecon);
						_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_Attcak");
						_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu3, "icon_AssembleAttack");
						_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu4, "icon_Scout");
					}
					else
					{
						menuTexts = new string[4]
						{
							ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK"),
							ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_STRIKE"),
							ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK_RALLY"),
							ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT")
						};
						_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu1, OnClickButtonGoAttackCastle);
						_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, OnClickButtonGoStrikeAttack);
						_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu3, OnClickButtonRallyAttack);
						_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu4, OnClickButtonGoRecon);
						_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu1, "icon_Attcak");
						_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_Airraid");
						_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu3, "icon_AssembleAttack");
						_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu4, "icon_Scout");
						SetAirStrikeButton(1);
					}
				}
			}
		}
		else
		{
			// Players without a guild never get a rally slot, matching OnClickButtonRallyAttack,
			// which refuses when the player has no guild.
			bool isEmpireIsleTarget = false;
			if (FieldObject.CurFieldObject.foBuild.title.Substring(0, 1).Equals("@"))
			{
				isEmpireIsleTarget = true;
			}
			if (!isEmpireIsleTarget)
			{
				if (NrTSingleton<Territory>.Instance.GetCastleLevel() < Datas.ConstInfo.AirstrikeUnlockLevel)
				{
					menuTexts = new string[5]
					{
						string.Empty,
						ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK"),
						ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT"),
						string.Empty,
						ValtaNix.NTextManager.Instance.GetText("UI_LORD_DETAIL_INFO")
					};
					_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, OnClickButtonGoAttackCastle);
					_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu3, OnClickButtonGoRecon);
					_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, OnClickButtonDetailinfo);
					_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_Attcak");
					_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu3, "icon_Scout");
					_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu5, "icon_CaptainInfo");
				}
				else
				{
					menuTexts = new string[5]
					{
						string.Empty,
						ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK"),
						ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_STRIKE"),
						ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT"),
						ValtaNix.NTextManager.Instance.GetText("UI_LORD_DETAIL_INFO")
					};
					_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, OnClickButtonGoAttackCastle);
					_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu3, OnClickButtonGoStrikeAttack);
					_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu4, OnClickButtonGoRecon);
					_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, OnClickButtonDetailinfo);
					_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_Attcak");
					_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu3, "icon_Airraid");
					_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu4, "icon_Scout");
					_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu5, "icon_CaptainInfo");
					SetAirStrikeButton(2);
				}
			}
			else
			{
				// Same rewarded-quest test as in the guild branch: true while quest kind
				// EMPIRE_LEVEL7_KILL_QUEST_KIND is not found as rewarded.
				bool empireQuestUnrewarded = false;
				IQuest rewardedEmpireQuest = NrTSingleton<QuestManager>.Instance.NormalQuestList.Get(QuestList.QuestCompleteType.REWARDED, EMPIRE_LEVEL7_KILL_QUEST_KIND);
				if (rewardedEmpireQuest != null)
				{
					empireQuestUnrewarded = false;
				}
				else
				{
					empireQuestUnrewarded = true;
				}
				if (empireQuestUnrewarded && FieldObject.CurFieldObject.foBuild.level > EMPIRE_GANGUP_LEVEL)
				{
					Popup_assemble empireGangUpPopup = UIFormManager.Instance.OpenUIForm<Popup_assemble>("Popup_assemble", "UI Root", true);
					if ((bool)empireGangUpPopup)
					{
						empireGangUpPopup.Open();
					}
				}
				// Above the gang-up level a player without a guild can only scout, or strike as
				// well once strikes are unlocked.
				if (FieldObject.CurFieldObject.foBuild.level > EMPIRE_GANGUP_LEVEL)
				{
					if (NrTSingleton<Territory>.Instance.GetCastleLevel() < Datas.ConstInfo.AirstrikeUnlockLevel)
					{
						menuTexts = new string[3]
						{
							string.Empty,
							string.Empty,
							ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT")
						};
						_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu3, OnClickButtonGoRecon);
						_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu3, "icon_Scout");
					}
					else
					{
						menuTexts = new string[4]
						{
							string.Empty,
							string.Empty,
							ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_STRIKE"),
							ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT")
						};
						_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu3, OnClickButtonGoStrikeAttack);
						_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu4, OnClickButtonGoRecon);
						_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu3, "icon_Airraid");
						_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu4, "icon_Scout");
						SetAirStrikeButton(2);
					}
				}
				else if (NrTSingleton<Territory>.Instance.GetCastleLevel() < Datas.ConstInfo.AirstrikeUnlockLevel)
				{
					menuTexts = new string[3]
					{
						string.Empty,
						ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK"),
						ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT")
					};
					_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, OnClickButtonGoAttackCastle);
					_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu3, OnClickButtonGoRecon);
					_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_Attcak");
					_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu3, "icon_Scout");
				}
				else
				{
					menuTexts = new string[4]
					{
						string.Empty,
						ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK"),
						ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_STRIKE"),
						ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT")
					};
					_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, OnClickButtonGoAttackCastle);
					_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu3, OnClickButtonGoStrikeAttack);
					_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu4, OnClickButtonGoRecon);
					_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_Attcak");
					_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu3, "icon_Airraid");
					_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu4, "icon_Scout");
					SetAirStrikeButton(2);
				}
			}
		}
		// All buttons are switched off first so slots from the previous selection don't stay
		// visible. They are then switched on with the labels in menuTexts. Empty entries line up with
		// buttons that have no handler bound in that branch.
		_dlg.SetButtonActive(false, -1, new string[0]);
		if (menuTexts != null)
		{
			_dlg.SetButtonActive(true, menuTexts.Length, menuTexts);
		}
	}

	/// <summary>
	/// Shows a confirmation and, on yes, asks the server to withdraw the support fleet found when
	/// the menu was built.
	/// </summary>
	public void OnClickReturnToShip(GameObject pSender)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		if (returShipGroupIDX != 0)
		{
			// The ship group is copied when the box opens, so the request uses that value even if
			// OnClose later zeroes the field; targetPos is read only when yes is pressed. The user
			// id sent is the current player's UID.
			long shipGroupIDX = returShipGroupIDX;
			long userID = NrTSingleton<User>.Instance.UID;
			MessageBoxDlg messageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
			messageBoxDlg.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_NOTICE"), ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MESSAGE_CONFIRM_RETURN_FLEET"), ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"), delegate
			{
				// The body is handed over as a Func, so the flatbuffer is built inside SendBytes,
				// with the packet id passed twice as the call expects.
				Func<object> withdrawBody = () => PROTOCOL.FLATBUFFERS.GS_FLEET_SUPPORT_WITHDRAW2_REQ.CreateGS_FLEET_SUPPORT_WITHDRAW2_REQ(FlatBuffers.NFlatBufferBuilder.FBB, shipGroupIDX, (int)targetPos.x, (int)targetPos.z, userID);
				FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_FLEET_SUPPORT_WITHDRAW2_REQ>(ePACKET_ID.GS_FLEET_SUPPORT_WITHDRAW2_REQ, ePACKET_ID.GS_FLEET_SUPPORT_WITHDRAW2_REQ, withdrawBody);
				// The menu closes only after the request has been sent, and only on yes.
				Close();
			}, ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO"), null, MessageBoxDlg.DlgTypeFlag.None);
		}
	}

	/// <summary>
	/// Copies the current isle's owner and cell into the support dialog with field type JADE and
	/// opens it. The select menu closes even when the support dialog cannot be found.
	/// </summary>
	public void OnClickButtonFleetSupport(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		FleetSupportDlg fleetSupportDlg = UIFormManager.Instance.GetUIForm<FleetSupportDlg>("FleetSupportDlg", "UI Root");
		if ((null != fleetSupportDlg) && null != FieldObject.CurFieldObject)
		{
			fleetSupportDlg.TargetUID = FieldObject.CurFieldObject.foBuild.uid;
			fleetSupportDlg.TargetCellX = FieldObject.CurFieldObject.foBuild.x;
			fleetSupportDlg.TargetCellY = FieldObject.CurFieldObject.foBuild.y;
			fleetSupportDlg.TargetFieldType = FieldType.JADE;
			fleetSupportDlg.Open();
		}
		UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
	}

	/// <summary>
	/// Switching to the territory stage happens only from the field or story stage; on any other
	/// stage only the sound plays.
	/// </summary>
	public void OnClickButtonEnterIsle(GameObject pSender)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_icon_F_territoryReturn", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		if (GameMain.Instance.mainStage.Equals("FieldStage") || GameMain.Instance.mainStage.Equals("StoryStage"))
		{
			GameMain.Instance.ChangeStage(typeof(TerritoryStage));
			GameCameraController.Instance.UnSelectFieldObject();
		}
	}

	/// <summary>
	/// The repair list opens, showing ships, only when a CastleInfoDlg form can be found.
	/// </summary>
	public void OnClickButtonRepairUnit(GameObject pSender)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_icon_F_territoryReturn", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		CastleInfoDlg castleInfoDlg = UIFormManager.Instance.GetUIForm<CastleInfoDlg>("CastleInfoDlg", "UI Root");
		if ((bool)castleInfoDlg)
		{
			RepairDlg repairDlg = UIFormManager.Instance.OpenUIForm<RepairDlg>("RepairDlg", "UI Root", true);
			if (repairDlg != null)
			{
				repairDlg.OpenRepairList(BaseGridDlg.ShowState.SHIP);
			}
		}
	}

	/// <summary>
	/// Opens the base buff dialog only on the field stage and only if one is not already open, so a
	/// repeated click does not create a second instance.
	/// </summary>
	public void OnClickButtonCityBuff(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		if (GameMain.Instance.mainStage.Equals("FieldStage") && !UIFormManager.Instance.FindUIForm<BaseBuffDlg>("BaseBuffDlg"))
		{
			UIFormManager.Instance.OpenUIForm<BaseBuffDlg>("BaseBuffDlg", "UI Root", true);
		}
	}

	/// <summary>
	/// The retreat request, carrying the isle's cell, is sent only while the territory reports an
	/// assault in progress; the menu closes either way.
	/// </summary>
	public void OnClickButtonAssaultRetreat(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		if (NrTSingleton<Territory>.Instance.IsAssaulting())
		{
			Func<object> retreatBody = () => PROTOCOL.FLATBUFFERS.GS_FIELD_ASSAULT_RETREAT_REQ.CreateGS_FIELD_ASSAULT_RETREAT_REQ(FlatBuffers.NFlatBufferBuilder.FBB, FieldObject.CurFieldObject.foBuild.x, FieldObject.CurFieldObject.foBuild.y);
			FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_FIELD_ASSAULT_RETREAT_REQ>(ePACKET_ID.GS_FIELD_ASSAULT_RETREAT_REQ, ePACKET_ID.GS_FIELD_ASSAULT_RETREAT_REQ, retreatBody);
		}
		UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
	}

	/// <summary>
	/// With a master level above 0 and an empire NPC target, AI info is requested by cell; in every
	/// other case lord info is requested by the owner's uid.
	/// </summary>
	public void OnClickButtonDetailinfo(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		if (NrTSingleton<User>.Instance.MasterLevel > 0 && FieldObject.CurFieldObject.foBuild.IsEmpireNPC)
		{
			Func<object> aiInfoBody = () => PROTOCOL.FLATBUFFERS.GS_AIINFO_REQ.CreateGS_AIINFO_REQ(FlatBuffers.NFlatBufferBuilder.FBB, FieldObject.CurFieldObject.foBuild.x, FieldObject.CurFieldObject.foBuild.y);
			FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_AIINFO_REQ>(ePACKET_ID.GS_AIINFO_REQ, ePACKET_ID.GS_AIINFO_REQ, aiInfoBody);
		}
		else
		{
			Func<object> lordInfoBody = () => PROTOCOL.FLATBUFFERS.GS_LORD_GET_REQ.CreateGS_LORD_GET_REQ(FlatBuffers.NFlatBufferBuilder.FBB, FieldObject.CurFieldObject.foBuild.uid);
			FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_LORD_GET_REQ>(ePACKET_ID.GS_LORD_GET_REQ, ePACKET_ID.GS_LORD_GET_REQ, lordInfoBody);
		}
	}

	/// <summary>
	/// Requests the master list for the selected isle's owner.
	/// </summary>
	private void OnClickMasterBuffSupport(GameObject pSender)
	{
		MasterLvDlg.Send_Server_Master_List_Get(FieldObject.CurFieldObject.foBuild.uid);
	}

	/// <summary>
	/// With block tickets on hand the box offers "use" with a count of 1; without, it offers "buy"
	/// and shows the ticket item's Value6. Confirming opens the user-isle organization dialog and
	/// closes the select menu.
	/// </summary>
	public void OnClickButtonAssaultBlock(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		bool bUseItem = AssaultUtil.GetAssaultBlockCount() > 0;
		ItemInfoData itemData = Datas.ItemInfo.GetFromItemTicketType(GameDefine.eTICKET_TYPE.ASSAULT_BLOCK);
		CheckShieldAndExcuteFunc(delegate
		{
			MessageBoxDlg messageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
			messageBoxDlg.SetIconButtonPopup(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_NOTICE"), ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MESSAGE_CONFIRM_BLOCK_ASSAULT"), bUseItem ? ValtaNix.NTextManager.Instance.GetText("UI_COMMON_USE") : ValtaNix.NTextManager.Instance.GetText("UI_COMMON_BUY"), bUseItem, bUseItem ? 1 : itemData.Value6, delegate
			{
				AttackOrganizationDlg.OpenUI(delegate(DEFINE.GameDefine.eDEPARTURE_SIDE side, AttackOrganizationData data)
				{
					AttackOrganizationDlg_Isle attackDlg = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_Isle>("AttackOrganizationDlg", "UI Root", true);
					if ((bool)attackDlg)
					{
						// The picked object is read when the organization callback runs, not when
						// the button was clicked.
						FieldObject pickedFieldObject = UIFormManager.Instance.GetPickedGameObject().GetComponent<FieldObject>();
						attackDlg.SetUI_ToUserIsle(pickedFieldObject, data, side);
					}
				}, new AttackOrganizationData(eATTACK_MODE.ATTACK_USER_ISLE));
				UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
			});
		});
	}

	/// <summary>
	/// Gates run in order and the first failure stops the click: guild membership, fleet creation
	/// check, stamina for an empire NPC target, and the protect shield on the target. After that,
	/// CheckShieldAndExcuteFunc may still ask the player to drop their own shield.
	/// </summary>
	public void OnClickButtonRallyAttack(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		if (!NrTSingleton<User>.Instance.HasGuild())
		{
			ErrorNetworkHandler.OnError(ErrorNetworkHandler.ERROR_UI_CODE.ERROR_UI_ASSEMBLE);
			return;
		}
		if (!MessageBoxDlg.Check_CreateFleet())
		{
			return;
		}
		if (FieldObject.CurFieldObject.foBuild.IsEmpireNPC && !MessageBoxDlg.Check_Stamina_NPCRallying())
		{
			return;
		}
		if (CheckProtectShieldAndShowErrorMessage())
		{
			return;
		}
		CheckShieldAndExcuteFunc(delegate
		{
			// At castle level 5 or below, a missing scout mail for this owner brings up a warning
			// that lets the player rally anyway (NextStep_Rally) or scout first; otherwise the
			// rally proceeds directly.
			if (NrTSingleton<Territory>.Instance.GetCastleLevel() <= 5)
			{
				IMailTitle reconMail = NrTSingleton<User>.Instance.mailBox.GetReconMail(FieldObject.CurFieldObject.foBuild.uid, 1800L, GameDefine.eMAIL_TYPE.NORMAL_SPYINFO_GET);
				if (reconMail == null)
				{
					MessageBoxDlg scoutWarningDlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
					scoutWarningDlg.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_WARNING"), ValtaNix.NTextManager.Instance.GetText("UI_SHIP_ORGANIZATION_ALERT_SCOUT"), ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK"), NextStep_Rally, ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT"), delegate
					{
						UIFormManager.Instance.OpenUIForm<FieldScoutDlg>("FieldScoutDlg_2", "UI Root", true);
					}, MessageBoxDlg.DlgTypeFlag.NoButtonGray | MessageBoxDlg.DlgTypeFlag.YesButtonRed);
					scoutWarningDlg.Open();
				}
				else
				{
					NextStep_Rally();
				}
			}
			else
			{
				NextStep_Rally();
			}
			// Runs right after the warning or coroutine is started, so the select menu is gone
			// before either finishes.
			UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
		});
	}

	/// <summary>
	/// Scouting is allowed only when the target cell passes the protect-shield check and the
	/// object's occupancy is ISLE; otherwise only the click sound plays.
	/// </summary>
	public void OnClickButtonGoRecon(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		if (!CheckProtectShieldAndShowErrorMessage() && FieldObject.CurFieldObject.occupancy == Field.Occupancy.ISLE)
		{
			CheckShieldAndExcuteFunc(delegate
			{
				UIFormManager.Instance.OpenUIForm<FieldScoutDlg>("FieldScoutDlg_2", "UI Root", true);
				UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
			});
		}
	}

	/// <summary>
	/// Normal attack needs a fleet to be creatable and the target not protected; the scout warning
	/// threshold here is ConstInfo.ScoutFirstAlertLevel, while rally and strike use level 5.
	/// </summary>
	public void OnClickButtonGoAttackCastle(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		if (MessageBoxDlg.Check_CreateFleet() && !CheckProtectShieldAndShowErrorMessage())
		{
			// Cleared before the delayed Step runs so it organizes a normal attack even if a
			// strike was chosen earlier.
			m_isStrikeAttack = false;
			CheckShieldAndExcuteFunc(delegate
			{
				if (NrTSingleton<Territory>.Instance.GetCastleLevel() <= Datas.ConstInfo.ScoutFirstAlertLevel)
				{
					IMailTitle reconMail = NrTSingleton<User>.Instance.mailBox.GetReconMail(FieldObject.CurFieldObject.foBuild.uid, 1800L, GameDefine.eMAIL_TYPE.NORMAL_SPYINFO_GET);
					if (reconMail == null)
					{
						MessageBoxDlg scoutWarningDlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
						scoutWarningDlg.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_WARNING"), ValtaNix.NTextManager.Instance.GetText("UI_SHIP_ORGANIZATION_ALERT_SCOUT"), ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK"), NextStep, ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT"), delegate
						{
							UIFormManager.Instance.OpenUIForm<FieldScoutDlg>("FieldScoutDlg_2", "UI Root", true);
						}, MessageBoxDlg.DlgTypeFlag.NoButtonBlue | MessageBoxDlg.DlgTypeFlag.YesButtonRed);
						scoutWarningDlg.Open();
					}
					else
					{
						NextStep();
					}
				}
				else
				{
					NextStep();
				}
				// The tutorial is told which dialog and button were clicked, so a tutorial step
				// waiting on this click can complete.
				NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, _dlg.name, pSender.name);
				UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
			});
		}
	}

	public void OnClickButtonHelp(GameObject pSender)
	{
		if (User.IsChina())
		{
			PKQuestionDlg pkQuestionDlg = UIFormManager.Instance.GetUIForm<PKQuestionDlg>();
			if (null != pkQuestionDlg)
			{
				pkQuestionDlg.Change_UI(GameDefine.ePKQUESTION_TYPE.TYPE_SALE);
				pkQuestionDlg.Open();
			}
		}
	}

	/// <summary>
	/// Checks run in order, each showing its own message and stopping the click: protect shield,
	/// available squadrons, strike range, remaining strikes on the isle. Only then is the strike
	/// flag set and the same scout warning flow as the normal attack used.
	/// </summary>
	public void OnClickButtonGoStrikeAttack(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		if (CheckProtectShieldAndShowErrorMessage())
		{
			return;
		}
		// "@" isles use the empire isle organization info when counting squadrons; other isles use
		// the strike info.
		OrganizationInfoData organizationInfoData = Datas.OrganizationInfo.Find(eATTACK_MODE.ATTACK_STRIKE);
		if (FieldObject.CurFieldObject.foBuild.title.Substring(0, 1).Equals("@"))
		{
			organizationInfoData = Datas.OrganizationInfo.Find(eATTACK_MODE.ATTACK_EMPIRE_ISLE);
		}
		// Squadrons on both departure sides are added; 0 left plus 0 right gives 0 and shows the
		// no-aircraft alarm.
		int squadronCount = NrTSingleton<User>.Instance.GetOrganSquadronList(GameDefine.eDEPARTURE_SIDE.LEFT, organizationInfoData).Count + NrTSingleton<User>.Instance.GetOrganSquadronList(GameDefine.eDEPARTURE_SIDE.RIGHT, organizationInfoData).Count;
		if (squadronCount <= 0)
		{
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popUpAlarmDlg.Set(ValtaNix.NTextManager.Instance.GetText("UI_MESSAGE_CANNOT_ATTACK_NO_AIRCRAFT"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			return;
		}
		if (!NrTSingleton<User>.Instance.CheckEmpireAirStrikeQuest() && !NrTSingleton<User>.Instance.CheckStrikeRange(FieldObject.CurFieldObject.transform.position) && !NrTSingleton<User>.Instance.CheckStrikeRangeFromCarrier(FieldObject.CurFieldObject.transform.position))
		{
			PopUpAlarmDlg outOfRangeAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			outOfRangeAlarmDlg.Set(ValtaNix.NTextManager.Instance.GetText("UI_MESSAGE_OUT_OF_RANGE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			return;
		}
		// When the isle has no strikes left, a box shows the reset time. Its updater refreshes
		// that text and closes the box by itself once a strike becomes available again.
		if (_selectFieldObj != null && _selectFieldObj.GetPossibleAirStrikeCount() <= 0)
		{
			MessageBoxDlg messageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
			string pContent = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_STRIKE_TOCITY_POPUP_COOLTIME"), _selectFieldObj.GetResetAirStrikeLimitTime());
			messageBoxDlg.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_NOTICE"), pContent, ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
			messageBoxDlg.SetContentsUpdater(delegate(UILabel labelContents)
			{
				if (labelContents != null)
				{
					labelContents.text = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_STRIKE_TOCITY_POPUP_COOLTIME"), _selectFieldObj.GetResetAirStrikeLimitTime());
					if (_selectFieldObj.GetPossibleAirStrikeCount() > 0)
					{
						messageBoxDlg.Close();
					}
				}
			});
			return;
		}
		// Set only after every check has passed, so a refused strike never leaves the flag on for
		// a later Step.
		m_isStrikeAttack = true;
		CheckShieldAndExcuteFunc(delegate
		{
			if (NrTSingleton<Territory>.Instance.GetCastleLevel() <= 5)
			{
				IMailTitle reconMail = NrTSingleton<User>.Instance.mailBox.GetReconMail(FieldObject.CurFieldObject.foBuild.uid, 1800L, GameDefine.eMAIL_TYPE.NORMAL_SPYINFO_GET);
				if (reconMail == null)
				{
					MessageBoxDlg scoutWarningDlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
					scoutWarningDlg.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_WARNING"), ValtaNix.NTextManager.Instance.GetText("UI_SHIP_ORGANIZATION_ALERT_SCOUT"), ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_STRIKE"), NextStep, ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT"), delegate
					{
						UIFormManager.Instance.OpenUIForm<FieldScoutDlg>("FieldScoutDlg_2", "UI Root", true);
					}, MessageBoxDlg.DlgTypeFlag.NoButtonGray | MessageBoxDlg.DlgTypeFlag.YesButtonRed);
					scoutWarningDlg.Open();
				}
				else
				{
					NextStep();
				}
			}
			else
			{
				NextStep();
			}
			NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, _dlg.name, pSender.name);
			UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
		});
	}

	/// <summary>
	/// Returns true, after showing the shield error, when the target cell is shielded, except when
	/// that cell is under assault and is an ISLE. Shield on with assault on an ISLE gives false and
	/// the action may go on; shield on without assault gives true.
	/// </summary>
	private bool CheckProtectShieldAndShowErrorMessage()
	{
		if (FieldObject.CurFieldObject.foBuild.cell.shield && !(FieldObject.CurFieldObject.foBuild.cell.assault && FieldObject.CurFieldObject.foBuild.cell.occupancy == Field.Occupancy.ISLE))
		{
			ErrorNetworkHandler.OnError(ErrorNetworkHandler.ERROR_UI_CODE.ERROR_UI_SHIELD);
			return true;
		}
		return false;
	}

	/// <summary>
	/// When the player's own isle is shielded and the target is not an empire isle, whether by
	/// occupancy or "@" title, func runs only after the player confirms the alert; cancel drops it.
	/// In every other case func runs at once.
	/// </summary>
	private void CheckShieldAndExcuteFunc(Action func)
	{
		bool isEmpireIsle = false;
		if (FieldObject.CurFieldObject.foBuild.title.Substring(0, 1).Equals("@"))
		{
			isEmpireIsle = true;
		}
		if (FieldObject.CurFieldObject.occupancy != Field.Occupancy.EMPIRE_ISLE && NrTSingleton<Territory>.Instance.IsleStateShield() && !isEmpireIsle)
		{
			MessageBoxDlg messageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
			messageBoxDlg.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_NOTICE"), ValtaNix.NTextManager.Instance.GetText("UI_ITEM_PROTECT_CONFIRM_CLEAR_ALERT"), ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), delegate
			{
				func();
			}, ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), null, MessageBoxDlg.DlgTypeFlag.NoButtonBlue);
		}
		else
		{
			func();
		}
	}

	/// <summary>
	/// Runs Step through GameMain's coroutine runner, so it keeps going after the select menu has
	/// closed.
	/// </summary>
	private void NextStep()
	{
		GameMain.Instance.UpdateCoroutine(Step());
	}

	private void NextStep_Rally()
	{
		GameMain.Instance.UpdateCoroutine(Step_Rally());
	}

	/// <summary>
	/// Waits 0.2 seconds and stops if the selection is gone by then. Otherwise it opens the
	/// organization dialog for a strike (user or empire NPC mode), an empire NPC isle attack, or a
	/// user isle attack.
	/// </summary>
	private IEnumerator Step()
	{
		yield return YieldInstructionCache.WaitForSeconds(0.2f);
		if (null == FieldObject.CurFieldObject)
		{
			yield break;
		}
		// Captured after the wait so the user-isle callback targets the isle selected when this
		// step ran, even if the current field object changes before the callback fires.
		FieldObject targetFieldObj = FieldObject.CurFieldObject;
		if (m_isStrikeAttack)
		{
			mOrganData = new AttackOrganizationData((!FieldObject.CurFieldObject.foBuild.IsEmpireNPC) ? eATTACK_MODE.ATTACK_STRIKE : eATTACK_MODE.ATTACK_STRIKE_EMPIRE_NPC);
			AttackOrganizationDlg.OpenUI(delegate(DEFINE.GameDefine.eDEPARTURE_SIDE side, AttackOrganizationData data)
			{
				AttackOrganizationDlg_Strike strikeDlg = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_Strike>("AttackOrganizationDlg", "UI Root", true);
				if (strikeDlg != null)
				{
					strikeDlg.SetUI_Strike(data, side);
				}
			}, mOrganData);
		}
		else if (FieldObject.CurFieldObject.foBuild.IsEmpireNPC)
		{
			AttackOrganizationDlg.OpenUI(delegate(DEFINE.GameDefine.eDEPARTURE_SIDE side, AttackOrganizationData data)
			{
				AttackOrganizationDlg_Isle attackDlg = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_Isle>("AttackOrganizationDlg", "UI Root", true);
				if (attackDlg != null)
				{
					attackDlg.SetUI_ToEmpireIsle(data, side);
				}
			}, new AttackOrganizationData(eATTACK_MODE.ATTACK_EMPIRE_ISLE));
		}
		else
		{
			AttackOrganizationDlg.OpenUI(delegate(DEFINE.GameDefine.eDEPARTURE_SIDE side, AttackOrganizationData data)
			{
				AttackOrganizationDlg_Isle attackDlg = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_Isle>("AttackOrganizationDlg", "UI Root", true);
				if (attackDlg != null)
				{
					attackDlg.SetUI_ToUserIsle(targetFieldObj, data, side);
				}
			}, new AttackOrganizationData(eATTACK_MODE.ATTACK_USER_ISLE));
		}
	}

	/// <summary>
	/// Waits 0.2 seconds and stops if the selection is gone. An empire NPC target gets the assemble
	/// dialog with target info that includes its level; any other target gets the dialog opened
	/// without target info.
	/// </summary>
	private IEnumerator Step_Rally()
	{
		yield return YieldInstructionCache.WaitForSeconds(0.2f);
		if (null == FieldObject.CurFieldObject)
		{
			yield break;
		}
		if (FieldObject.CurFieldObject.foBuild.IsEmpireNPC)
		{
			AssembleTimeDlg assembleTimeDlg = UIFormManager.Instance.GetUIForm<AssembleTimeDlg>("AssembleTimeDlg", "UI Root");
			assembleTimeDlg.targetinfo = new AssembleTimeDlg.TargetInfo(true, FieldObject.CurFieldObject.foBuild.level);
			assembleTimeDlg.Open();
		}
		else
		{
			UIFormManager.Instance.OpenUIForm<AssembleTimeDlg>("AssembleTimeDlg", "UI Root", true);
		}
	}
}
