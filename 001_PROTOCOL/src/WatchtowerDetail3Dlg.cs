/*
 * Fills a fleet detail view with fixed slots: up to five ships, three squadrons and five army
 * freight entries. Each slot's widgets are found by building a name such as
 * "Sprite_Ship_Portrait_02" and parsing it into the Components enum. SetRallyInfo should run
 * before SetDetailInfo, because SetDetailInfo reads _userID and IsMyFleet to decide whether to
 * show the storage button. That button opens a confirmation box and then sends a fleet withdraw
 * request. After sending, it runs OnCloseFunc once and closes both this form and FleetSupportDlg.
 */
using System;
using System.Collections.Generic;
using ValtaNix;
using FlatBuffers;

public class WatchtowerDetail3Dlg : UIForm {
	/// <summary>
	/// The slot methods step through the enum arithmetically and parse names with two-digit
	/// suffixes. Each group (Ship_List_01..05, Squadron_01..03, Army_01..05 and their per-slot
	/// widgets) must therefore stay contiguous, ascending and named exactly by this pattern.
	/// </summary>
	public enum Components : int
	{
		Back_Collider = 0,
		Button_Close = 1,
		Label_Title = 2,
		Button_Storage = 3,
		Label_Storage = 4,
		List_01 = 5,
		List_02 = 6,
		List_03 = 7,
		List_04 = 8,
		List_05 = 9,
		Ship_List_01 = 10,
		Ship_List_02 = 11,
		Ship_List_03 = 12,
		Ship_List_04 = 13,
		Ship_List_05 = 14,
		Sprite_Ship_Portrait_01 = 15,
		Label_Ship_Tier_01 = 16,
		Sprite_Ship_Portrait_02 = 17,
		Label_Ship_Tier_02 = 18,
		Sprite_Ship_Portrait_03 = 19,
		Label_Ship_Tier_03 = 20,
		Sprite_Ship_Portrait_04 = 21,
		Label_Ship_Tier_04 = 22,
		Sprite_Ship_Portrait_05 = 23,
		Label_Ship_Tier_05 = 24,
		Squadron_01 = 25,
		Squadron_02 = 26,
		Squadron_03 = 27,
		Sprite_Squadron_Portrait_01 = 28,
		Sprite_Squadron_Portrait_02 = 29,
		Sprite_Squadron_Portrait_03 = 30,
		Sprite_Squadron_Kind_01 = 31,
		Sprite_Squadron_Kind_02 = 32,
		Sprite_Squadron_Kind_03 = 33,
		Label_Squadron_Grade_01 = 34,
		Label_Squadron_Grade_02 = 35,
		Label_Squadron_Grade_03 = 36,
		Label_Squadron_Level_01 = 37,
		Label_Squadron_Level_02 = 38,
		Label_Squadron_Level_03 = 39,
		Tittle_Army = 40,
		List_Army = 41,
		Army_01 = 42,
		Army_02 = 43,
		Army_03 = 44,
		Army_04 = 45,
		Army_05 = 46,
		Sprite_Army_Portrait_01 = 47,
		Sprite_Army_Portrait_02 = 48,
		Sprite_Army_Portrait_03 = 49,
		Sprite_Army_Portrait_04 = 50,
		Sprite_Army_Portrait_05 = 51,
		Label_Army_Tier_01 = 52,
		Label_Army_Tier_02 = 53,
		Label_Army_Tier_03 = 54,
		Label_Army_Tier_04 = 55,
		Label_Army_Tier_05 = 56,
		Sprite_Army_Type_01 = 57,
		Sprite_Army_Type_02 = 58,
		Sprite_Army_Type_03 = 59,
		Sprite_Army_Type_04 = 60,
		Sprite_Army_Type_05 = 61,
		Label_Army_01 = 62,
		Label_Army_02 = 63,
		Label_Army_03 = 64,
		Label_Army_04 = 65,
		Label_Army_05 = 66,
		Sprite_BackDown = 67,
		Sprite_Frame = 68,
		Label_Empty_Ship = 69,
		Label_Empty_Squadron = 70,
		Label_Empty_Army = 71
	}

	private long _rallyID;

	private long _userID;

	/// <summary>
	/// CloseProcess does not reset this flag; it keeps its value until the next SetRallyInfo.
	/// </summary>
	private bool IsMyFleet;

	public System.Action OnCloseFunc;

	public WatchtowerDetail3Dlg()
	{
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<WatchtowerDetail3Dlg.Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(WatchtowerDetail3Dlg.Components.Button_Close, new EventDelegate.Callback(OnClick_Close));
		BindEvent<UIButton>(WatchtowerDetail3Dlg.Components.Back_Collider, new EventDelegate.Callback(OnClick_EmptySpace));
		BindEvent<UIButton>(WatchtowerDetail3Dlg.Components.Button_Storage, new EventDelegate.Callback(OnClick_Withdraw));
	}

	public override void CloseProcess()
	{
		base.CloseProcess();
		_rallyID = 0;
		_userID = 0;
		OnCloseFunc = null;
	}

	public override void Init()
	{
		base.Init();
	}

	/// <summary>
	/// Hides all five army slots, then shows the empty label when count is 0 or less. Otherwise it
	/// shows slots from Army_01 up to but not including Army_01 + count, so a count of 3 activates
	/// Army_01 to Army_03.
	/// </summary>
	private void InitArmyMainObject(int count)
	{
		for (WatchtowerDetail3Dlg.Components i = WatchtowerDetail3Dlg.Components.Army_01; i <= WatchtowerDetail3Dlg.Components.Army_05; i = i + 1)
		{
			SetActive(i, false);
		}
		SetActive(WatchtowerDetail3Dlg.Components.Label_Empty_Army, count <= 0);
		if (count <= 0)
		{
			return;
		}
		WatchtowerDetail3Dlg.Components components = WatchtowerDetail3Dlg.Components.Army_01 + count;
		for (WatchtowerDetail3Dlg.Components i = WatchtowerDetail3Dlg.Components.Army_01; i < components; i = i + 1)
		{
			SetActive(i, true);
		}
	}

	/// <summary>
	/// Like the army version, but with an inclusive end that is clamped to the last slot. A count
	/// of 2 gives Ship_List_02, so two slots show; a count of 8 gives Ship_List_01 + 7, which is
	/// clamped back to Ship_List_05.
	/// </summary>
	private void InitShipMainObject(int count)
	{
		for (WatchtowerDetail3Dlg.Components i = WatchtowerDetail3Dlg.Components.Ship_List_01; i <= WatchtowerDetail3Dlg.Components.Ship_List_05; i = i + 1)
		{
			SetActive(i, false);
		}
		SetActive(WatchtowerDetail3Dlg.Components.Label_Empty_Ship, count <= 0);
		if (count <= 0)
		{
			return;
		}
		WatchtowerDetail3Dlg.Components components = WatchtowerDetail3Dlg.Components.Ship_List_01 + (count - 1);
		if (components > WatchtowerDetail3Dlg.Components.Ship_List_05)
		{
			components = WatchtowerDetail3Dlg.Components.Ship_List_05;
		}
		for (WatchtowerDetail3Dlg.Components i = WatchtowerDetail3Dlg.Components.Ship_List_01; i <= components; i = i + 1)
		{
			SetActive(i, true);
		}
	}

	/// <summary>
	/// Same pattern as InitArmyMainObject over three squadron slots, with an exclusive end of
	/// Squadron_01 + count.
	/// </summary>
	private void InitSquadronMainObject(int count)
	{
		for (WatchtowerDetail3Dlg.Components i = WatchtowerDetail3Dlg.Components.Squadron_01; i <= WatchtowerDetail3Dlg.Components.Squadron_03; i = i + 1)
		{
			SetActive(i, false);
		}
		SetActive(WatchtowerDetail3Dlg.Components.Label_Empty_Squadron, count <= 0);
		if (count <= 0)
		{
			return;
		}
		WatchtowerDetail3Dlg.Components components = WatchtowerDetail3Dlg.Components.Squadron_01 + count;
		for (WatchtowerDetail3Dlg.Components i = WatchtowerDetail3Dlg.Components.Squadron_01; i < components; i = i + 1)
		{
			SetActive(i, true);
		}
	}

	private void OnClick_Close()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

	private void OnClick_EmptySpace()
	{
		Close();
	}

	private void OnClick_Withdraw()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		if (_rallyID != 0)
		{
			// The IDs are copied to locals so the deferred confirmation uses the values from click
			// time, even if CloseProcess zeroes the fields first.
			long rallyID = _rallyID;
			long userID = _userID;
			MessageBoxDlg messageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
			messageBoxDlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("UI_FIELD_MESSAGE_CONFIRM_RETURN_FLEET"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"), () => {
				NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_FLEET_SUPPORT_WITHDRAW_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_FLEET_SUPPORT_WITHDRAW_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_FLEET_SUPPORT_WITHDRAW_REQ, () => {
					object body = PROTOCOL.FLATBUFFERS.GS_FLEET_SUPPORT_WITHDRAW_REQ.CreateGS_FLEET_SUPPORT_WITHDRAW_REQ(NFlatBufferBuilder.FBB, rallyID, userID);
					return body;
				}, false);
				if (OnCloseFunc != null)
				{
					OnCloseFunc();
					OnCloseFunc = null;
				}
				// Also closes the FleetSupportDlg form before closing this one.
				UIFormManager.Instance.CloseUIForm<FleetSupportDlg>(string.Empty);
				Close();
			}, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO"), null);
		}
	}

	/// <summary>
	/// Maps a zero-based index to a slot: index 0 becomes number 1 and widgets named "_01". The
	/// portrait name pads the freight kind to three digits, so kind 7 gives "Tier_007", and the
	/// count label shows curLodage.
	/// </summary>
	private void SetArmyDetailInfo_ArmyList(int armyIndex, PROTOCOL.COMMON.ARMY_FREIGHT_INFO armyInfo)
	{
		int armyNumber = armyIndex + 1;
		WatchtowerDetail3Dlg.Components components = (WatchtowerDetail3Dlg.Components)Enum.Parse(typeof(WatchtowerDetail3Dlg.Components), string.Format("Sprite_Army_Portrait_{0:D2}", armyNumber));
		SetSprite(components, string.Format("Tier_{0:D3}", armyInfo.freightKind));
		components = (WatchtowerDetail3Dlg.Components)Enum.Parse(typeof(WatchtowerDetail3Dlg.Components), string.Format("Label_Army_Tier_{0:D2}", armyNumber));
		SetText(components, PublicUIMethod.GetTierString(armyInfo.freightKind));
		components = (WatchtowerDetail3Dlg.Components)Enum.Parse(typeof(WatchtowerDetail3Dlg.Components), string.Format("Label_Army_{0:D2}", armyNumber));
		SetText(components, armyInfo.curLodage.ToString());
		Datas.ArmyInfoData armyInfoData = Datas.ArmyInfo.Find(armyInfo.freightKind);
		// Without army table data, the type sprite for this slot keeps whatever it showed before.
		if (armyInfoData == null)
		{
			return;
		}
		components = (WatchtowerDetail3Dlg.Components)Enum.Parse(typeof(WatchtowerDetail3Dlg.Components), string.Format("Sprite_Army_Type_{0:D2}", armyNumber));
		SetSprite(components, PublicUIMethod.GetArmyTypeString_Common((DEFINE.GameDefine.eUNIT_CLASS_TYPE)armyInfoData.ArmyClass));
	}

	/// <summary>
	/// A null list shows the empty label for its section. When hideArmyInfo is true, the army title
	/// and list are hidden and the army slots are not touched.
	/// </summary>
	public void SetDetailInfo(List<Ship> ship, List<Squadron> squadron, List<PROTOCOL.COMMON.ARMY_FREIGHT_INFO> armys, long lTargetUID = 0, bool hideArmyInfo = false)
	{
		if (ship != null)
		{
			// Sorts the caller's list in place, highest ShipKind first, so the first five slots
			// show the highest kinds.
			ship.Sort((Ship s1, Ship s2) => {
				if (s1.ShipKind > s2.ShipKind)
				{
					return -1;
				}
				else if (s1.ShipKind < s2.ShipKind)
				{
					return 1;
				}
				return 0;
			});
			InitShipMainObject(ship.Count);
			// The upper bound is Ship_List_05 minus Ship_List_01, which is 4, so at most five
			// ships are filled, matching the clamp in InitShipMainObject.
			for (int i = 0; i < ship.Count && i <= WatchtowerDetail3Dlg.Components.Ship_List_05 - WatchtowerDetail3Dlg.Components.Ship_List_01; i++)
			{
				SetShipDetailInfo(i, ship[i]);
			}
		}
		else
		{
			InitShipMainObject(0);
		}
		if (squadron != null)
		{
			InitSquadronMainObject(squadron.Count);
			for (int j = 0; j < squadron.Count; j++)
			{
				SetSquadronDetailInfo_SquadronList(j, squadron[j]);
			}
		}
		else
		{
			InitSquadronMainObject(0);
		}
		SetActive(WatchtowerDetail3Dlg.Components.Tittle_Army, !hideArmyInfo);
		SetActive(WatchtowerDetail3Dlg.Components.List_Army, !hideArmyInfo);
		if (!hideArmyInfo)
		{
			if (armys != null)
			{
				InitArmyMainObject(armys.Count);
				for (int k = 0; k < armys.Count; k++)
				{
					SetArmyDetailInfo_ArmyList(k, armys[k]);
				}
			}
			else
			{
				InitArmyMainObject(0);
			}
		}
		// The storage button and its backing show only for the player's own fleet, either flagged
		// by SetRallyInfo or detected because _userID equals the current user's UID.
		if (this.IsMyFleet || this._userID == NrTSingleton<User>.Instance.UID)
		{
			SetActive(WatchtowerDetail3Dlg.Components.Sprite_BackDown, true);
			SetActive(WatchtowerDetail3Dlg.Components.Button_Storage, true);
			return;
		}
		SetActive(WatchtowerDetail3Dlg.Components.Sprite_BackDown, false);
		SetActive(WatchtowerDetail3Dlg.Components.Button_Storage, false);
	}

	public void SetRallyInfo(long rallyID, long userID, bool isMyFleet)
	{
		_rallyID = rallyID;
		_userID = userID;
		IsMyFleet = isMyFleet;
	}

	private void SetShipDetailInfo(int shipIndex, Ship shipInfo)
	{
		SetShipDetailInfo_ShipList(shipIndex, shipInfo);
	}

	/// <summary>
	/// The portrait name pads ShipKind to three digits ("Ship_012" for kind 12), and both widgets
	/// are activated explicitly.
	/// </summary>
	private void SetShipDetailInfo_ShipList(int shipIndex, Ship shipInfo)
	{
		int shipNumber = shipIndex + 1;
		WatchtowerDetail3Dlg.Components components = (WatchtowerDetail3Dlg.Components)Enum.Parse(typeof(WatchtowerDetail3Dlg.Components), string.Format("Sprite_Ship_Portrait_{0:D2}", shipNumber));
		SetSprite(components, string.Format("Ship_{0:D3}", shipInfo.ShipKind));
		SetActive(components, true);
		components = (WatchtowerDetail3Dlg.Components)Enum.Parse(typeof(WatchtowerDetail3Dlg.Components), string.Format("Label_Ship_Tier_{0:D2}", shipNumber));
		SetText(components, PublicUIMethod.GetTierString(shipInfo.ShipKind));
		SetActive(components, true);
	}

	private void SetSquadronDetailInfo_SquadronList(int squadronIndex, Squadron squadronInfo)
	{
		int squadronNumber = squadronIndex + 1;
		WatchtowerDetail3Dlg.Components components = (WatchtowerDetail3Dlg.Components)Enum.Parse(typeof(WatchtowerDetail3Dlg.Components), string.Format("Sprite_Squadron_Portrait_{0:D2}", squadronNumber));
		SetSprite(components, string.Format("Aircraft_{0:D3}", squadronInfo.m_iAircraftKind));
		// Aircraft data is looked up by kind and squadron level; if none is found, the grade,
		// level and kind widgets keep their previous content.
		Datas.AircraftInfoData aircraftInfoData = Datas.AircraftInfo.Find(squadronInfo.m_iAircraftKind, squadronInfo.m_sSquadronLevel);
		if (aircraftInfoData == null)
		{
			return;
		}
		components = (WatchtowerDetail3Dlg.Components)Enum.Parse(typeof(WatchtowerDetail3Dlg.Components), string.Format("Label_Squadron_Grade_{0:D2}", squadronNumber));
		SetText(components, PublicUIMethod.GetSquadronGradeStringKey(aircraftInfoData.Grade));
		SetTextColor(components, PublicUIMethod.GetColorAircraftGrade(aircraftInfoData.Grade));
		components = (WatchtowerDetail3Dlg.Components)Enum.Parse(typeof(WatchtowerDetail3Dlg.Components), string.Format("Label_Squadron_Level_{0:D2}", squadronNumber));
		// The localized level format string receives the squadron level as its single argument.
		SetText(components, string.Format(NTextManager.Instance.GetText("UI_COMMON_LEVEL_FORMAT"), squadronInfo.m_sSquadronLevel));
		components = (WatchtowerDetail3Dlg.Components)Enum.Parse(typeof(WatchtowerDetail3Dlg.Components), string.Format("Sprite_Squadron_Kind_{0:D2}", squadronNumber));
		int kind = Datas.CrowdControlInfo.Find(squadronInfo.m_CrowdIndex).Kind;
		// The kind icon is set only for a crowd-control kind above 0; otherwise the sprite is left
		// unchanged.
		if (kind > 0)
		{
			SetSprite(components, Datas.CrowdControlUiInfo.Find(kind).Icon);
		}
	}
}
