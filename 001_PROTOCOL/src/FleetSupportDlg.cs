/*
 * Lists the troops gathered in support of a target cell and lets the player send their own
 * support. CreateDlg, or a caller setting the Target properties, fixes the target and opens the
 * dialog; Open disables the send button and starts a coroutine that resolves the target's field
 * object and then requests the troop list from the server. SetFleetSupportTroopInfo takes that
 * reply, rebuilds the grid items, troop user list and totals, and enables sending when the target
 * is another user. Clicking send checks for a conflicting attack or an existing own troop, then
 * opens the organization dialog and closes this one.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;
using ValtaNix;
using DEFINE;
using GameLogic.Field;

public class FleetSupportDlg : UIForm
{
	public enum Components
	{
		Back_Collider_01,
		Button_Close,
		Grid_Support,
		Label_LordNum2,
		Label_ShipNum2,
		Label_SquadronNum2,
		Label_UnitNum2,
		Button_Send,
		Label_Send,
		Label_Tittle_01,
		Sprite_Bg_UnitNum,
	}

	ScrollGrid.InfinityGrid			_grid = null;
	/// <summary>
	/// AssembleInfo items backing the grid; Init hands this list to the grid, and each reply clears
	/// and refills it before reinserting into the grid.
	/// </summary>
	List<object> _objs = new List<object>();

	/// <summary>
	/// Ship, squadron and army totals shown by InitUI; zeroed and re-accumulated on every reply.
	/// </summary>
	int	_shipCount = 0;
	int suqadonCount = 0;
	int armyCount = 0;

	/// <summary>
	/// Troop capacity from the reply, shown as the denominator of the lord count.
	/// </summary>
	int _maxUserCount = 0;

	/// <summary>
	/// Also scanned by CheckAlreadyFleetSupportAndShowErrorMessage to find the local user's own
	/// troop.
	/// </summary>
	public List<WTTroopUser> TroopUsers = new List<WTTroopUser>();
	/// <summary>
	/// Copied onto each grid item, and when true hides the unit-count background.
	/// </summary>
	public bool isNotShowArmy = false;



	public override void BindUIControls()
	{
		base.BindUIControls();			

		this.BindControl<Components>();
		_grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Support);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		this.BindEvent<UIButton>(Components.Button_Close, Click_Exit);
		this.BindEvent<UIButton>(Components.Button_Send, Click_FleetSupport);
		this.BindEvent<UIButton>(Components.Back_Collider_01, OnClick_EmptySpace);
	}

	public override void Init()
	{
		base.Init();

		// The grid template is configured before the grid's Init so every row gets a
		// GridItem_Assemble component and the template itself stays hidden.
		_grid._serializeInfo.item.name = "GridItem_Assemble";
		_grid._serializeInfo.item.AddComponent<GridItem_Assemble>();
		_grid._serializeInfo.item.SetActive(false);


		// Before any reply arrives this shows empty totals, such as "0/0" lords.
		InitUI();

		_grid.Init(_objs, _grid._serializeInfo.item);
	}

	public override void Open()
	{
		base.Open();
		// Cleared so the coroutine looks the target up again for this opening.
		CurFieldObject = null;

		SetText(Components.Label_Tittle_01, NTextManager.Instance.GetText("UI_MAIL_SCOUT_TARGET_SUPPORT_FLEETS"));

		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_T_build_30", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		StartCoroutine(coSendFleetSupportReq());

		// Send stays disabled until SetFleetSupportTroopInfo decides from the target UID.
		GetControl<UISprite>(Components.Button_Send).gray = true;
		GetControl<UIButton>(Components.Button_Send).enabled = false;
	}

	public override void CloseProcess()
	{
		base.CloseProcess();
	}

	private void Click_Exit()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		UIFormManager.Instance.CloseUIForm<FleetSupportDlg>("FleetSupportDlg");
	}

	long _targetUID;
	public long TargetUID
	{
		get { return _targetUID; }
		set { _targetUID = value; }
	}

	short _targetCellX;
	public short TargetCellX
	{
		get { return _targetCellX; }
		set { _targetCellX = value; }
	}

	short _targetCellY;
	public short TargetCellY
	{
		get { return _targetCellY; }
		set { _targetCellY = value; }
	}
	GameLogic.Field.FieldType _targetFieldType;
	public GameLogic.Field.FieldType TargetFieldType
	{
		get { return _targetFieldType; }
		set { _targetFieldType = value; }
	}


	/// <summary>
	/// Set by the coroutine; stays null in the territory stage or when lookup times out, which
	/// skips the attack check and stops the organization dialog from being configured.
	/// </summary>
	FieldObject CurFieldObject;
	/// <summary>
	/// Taken from CurFieldObject and copied onto every grid item.
	/// </summary>
	Field.Occupancy occupancy;

	private void Click_FleetSupport()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		// Emergency 상태 체크 메시지
		if (!MessageBoxDlg.Check_CreateFleet())
		{
			return;
		}

		if (CheckAlreadyFleetSupportAndShowErrorMessage())
		{
			return;
		}

		var field = FieldMapManager.Get(GameLogic.Field.FieldType.MAIN);
		var targetObject = field.fManager.GetFieldObject(TargetCellX, TargetCellY);

		// When the target cell has no loaded object the stage is moved there, but targetObject
		// stays null for this click, so the callback below leaves the dialog unconfigured.
		if (targetObject == null)
		{
			User.Instance.ForceMoveFieldStage(new Vector3(TargetCellX, 0, TargetCellY));
		}

		// Depth is read before this dialog closes so the organization dialog can sit 100 above it.
		var depth = GetPanelDepth();

		AttackOrganizationDlg.OpenUI((side, data) =>
		{
			var dlg = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_MilSpt>("AttackOrganizationDlg");
			if (dlg && targetObject != null && CurFieldObject != null)
			{
				dlg.SetUI_GuildSpt(data as AttackOrganizationData_MilSpt, side);
				dlg.SetPanelDepth(depth + 100);
				dlg.SetCurFieldObject(CurFieldObject);
			}

		}, new AttackOrganizationData_MilSpt(targetObject)); // 2016-10-05 AttackOrganizationData_MilSpt 를 넘김

		UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
		UIFormManager.Instance.CloseUIForm<FleetSupportDlg>("FleetSupportDlg");
	}

	private void OnClick_EmptySpace()
	{
		UIFormManager.Instance.CloseUIForm<FleetSupportDlg>("FleetSupportDlg");
	}

	public void SetFleetSupportTroopInfo(GS_FLEET_SUPPORT_TROOP_GET_ACK ack)
	{
		_maxUserCount = ack.MaxUserCount;

		// Sending is disabled when there is no target user (UID 0) or the target is the local
		// user.
		if (_targetUID == 0 || _targetUID == User.Instance.UID)
		{
			GetControl<UISprite>(Components.Button_Send).gray = true;
			GetControl<UIButton>(Components.Button_Send).enabled = false;
		}
		else
		{
			GetControl<UISprite>(Components.Button_Send).gray = false;
			GetControl<UIButton>(Components.Button_Send).enabled = true;
		}

		// A RallyID of zero clears the items, totals and troop users, so the grid ends up empty.
		if (ack.RallyID == 0)
		{
			_objs.Clear();

			suqadonCount = 0;
			armyCount = 0;
			_shipCount = 0;
			TroopUsers.Clear();
		}
		else
		{
			string guildNickName = string.Empty;
			// The guild nickname is decoded once and shared by every troop in this reply.
			if (ack.GuildNickNameLength != 0)
			{
				guildNickName = TKString.BytesStringDiscard0(ack.GetGuildNickNameBytes());
			}

			_objs.Clear();
			_shipCount = 0;
			suqadonCount = 0;
			armyCount = 0;
			TroopUsers.Clear();

			for (int i = 0; i < ack.TroopLength; i++)
			{
				var troop = ack.GetTroop(i);

				AssembleInfo assemble = new AssembleInfo();
				assemble.occupancy = this.occupancy;
				assemble.TroopUser = new WTTroopUser();
				assemble.TargetUID = this._targetUID;
				assemble.TroopUser.Set(troop, guildNickName);
				assemble.RallyID = ack.RallyID;
				assemble.OnWatchtowerDetailCloseFunc = ()=> { UIFormManager.Instance.CloseUIForm<FleetSupportDlg>(string.Empty); };
				assemble.isNotSHowArmy = isNotShowArmy;
				assemble.PanelDepth = GetPanelDepth() + 100;

				// Squadron and ship totals count the parsed user's entries, while the army total
				// uses the troop's own count field.
				suqadonCount += assemble.TroopUser.Squadrons.Count;
				_shipCount += assemble.TroopUser.Ships.Count;
				armyCount += troop.ArmyTotalCount;

				_objs.Add(assemble);
				TroopUsers.Add(assemble.TroopUser);
			}
		}

		// The grid is emptied, refilled from _objs and scrolled back to the first row.
		_grid.Clear();

		if (0 < _objs.Count)
		{
			_grid.InsertRange(0, _objs);
		}
		_grid.JumpOnTarget(0, false, true);

		InitUI();
	}

	private void InitUI()
	{
		// For example, three troop users with a maximum of five shows "3/5".
		SetText(Components.Label_LordNum2, string.Format("{0}/{1}", TroopUsers.Count, _maxUserCount));
		SetText(Components.Label_ShipNum2, string.Format("{0}", _shipCount));
		SetText(Components.Label_SquadronNum2, string.Format("{0}", suqadonCount));
		SetText(Components.Label_UnitNum2, string.Format("{0}", armyCount));

		SetActive(Components.Sprite_Bg_UnitNum, !isNotShowArmy);
	}

	private IEnumerator coSendFleetSupportReq()
	{
		int iCnt = 0;
		short x = User.Instance.Field_Pos_X(GameLogic.Field.FieldType.MAIN);
		short y = User.Instance.Field_Pos_Y(GameLogic.Field.FieldType.MAIN);

		// In the territory stage no lookup is made and the request uses the player's own
		// main-field position.
		if (GameMain.IsTerritoryStage)
		{
			CurFieldObject = null;
		}
		else
		{
			// Tries the lookup up to 11 times with 0.1 second waits between, about one second; if
			// it still fails the coroutine ends without sending, leaving send disabled.
			while (null == CurFieldObject)
			{
				CurFieldObject = FieldMapManager.Get(TargetFieldType).fManager.GetFieldObject(TargetCellX, TargetCellY);
				if (null != CurFieldObject)
				{
					break;
				}

				iCnt++;
				if (10 < iCnt)
				{
					yield break;
				}

				yield return YieldInstructionCache.WaitForSeconds(0.1f);
			}

			// The request uses the resolved object's building cell, which can differ from
			// TargetCellX and TargetCellY.
			x = CurFieldObject.foBuild.x;
			y = CurFieldObject.foBuild.y;
			this.occupancy = CurFieldObject.occupancy;
		}

		SendFleetSupportInfoReq(x, y);

		yield return null;
	}

	private void SendFleetSupportInfoReq(short x, short y)
	{
		NFlatBufferBuilder.SendBytes<GS_FLEET_SUPPORT_TROOP_GET_REQ>(ePACKET_ID.GS_FLEET_SUPPORT_TROOP_GET_REQ, ePACKET_ID.GS_FLEET_SUPPORT_TROOP_GET_ACK, () =>
		{
			return GS_FLEET_SUPPORT_TROOP_GET_REQ.CreateGS_FLEET_SUPPORT_TROOP_GET_REQ(NFlatBufferBuilder.FBB, x, y);
		}, false);
	}

	private bool CheckAlreadyFleetSupportAndShowErrorMessage()
	{
		if (null != CurFieldObject)
		{
			// Refuses support when any of the player's field works is an attack-type move ending
			// on the target object's building cell.
			foreach (var fwInfo in Territory.Instance.FieldWorkDic.Values)
			{
				// 2016-08-23 지역 내 모든타입 막고 있엇는데 현재 필드의 오브젝트 작전만 막도록한다.
				if (fwInfo.moveType == (byte)GameDefine.eFIELD_MOVE_GOTO.SCA_GOTO_ATTACK ||                         /* 공격 */
					fwInfo.moveType == (byte)GameDefine.eFIELD_MOVE_GOTO.STORY_MOVE_MONSTER_ATTACK ||               /* 스토리 레이드 침략 */
					fwInfo.moveType == (byte)GameDefine.eFIELD_MOVE_GOTO.MOVE_EVENT_SD_ATTACK_TYPE)                 /* 대서양 습격 공격 */
				{
					if (fwInfo.end_cell_X == CurFieldObject.foBuild.x && fwInfo.end_cell_Y == CurFieldObject.foBuild.y)
					{
						ErrorNetworkHandler.OnError(60*100+39);
						return true;
					}
				}
			}
		}

		// Also refuses when the local user's UID already appears among the troop users, reporting
		// the same error code.
		for (int i = 0; i < TroopUsers.Count; ++i)
		{
			if (TroopUsers[i].UserID == User.Instance.UID)
			{
				ErrorNetworkHandler.OnError(60 * 100 + 39);
				return true;
			}
		}

		return false;
	}

	// 외부 호출용
	static public FleetSupportDlg CreateDlg(long uid, short x, short y)
	{
		// When the form cannot be obtained, nothing is opened or sent and null is returned.
		FleetSupportDlg dlg = UIFormManager.Instance.GetUIForm<FleetSupportDlg>("FleetSupportDlg");

		if (null != dlg)
		{
			dlg.TargetUID = uid;
			dlg.TargetCellX = x;
			dlg.TargetCellY = y;
			dlg.TargetFieldType = GameLogic.Field.FieldType.MAIN;
			dlg.Open();

			// Requests the troop list for the given cell straight away, separately from the
			// request Open's coroutine sends after resolving the target.
			NFlatBufferBuilder.SendBytes<GS_FLEET_SUPPORT_TROOP_GET_REQ>(ePACKET_ID.GS_FLEET_SUPPORT_TROOP_GET_REQ, ePACKET_ID.GS_FLEET_SUPPORT_TROOP_GET_ACK, () =>
			{
				return GS_FLEET_SUPPORT_TROOP_GET_REQ.CreateGS_FLEET_SUPPORT_TROOP_GET_REQ(NFlatBufferBuilder.FBB, x, y);
			}, false);
		}

		return dlg;
	}
}
