/*
 * Drives one row of a guild building list. SetInfo stores an ExtWindowItem_GuildBuildInfo, and
 * UpdateInfo then shows one of three panels: a rampart summary, an unplaced building slot, or a
 * placed building with its status, stats and progress slider. The button handlers bound in
 * BindEvents read that stored info and the guild data held by GuildManager, and several check the
 * user's guild rank first. Some only move the field camera to a building's cell, one sends a
 * GS_GUILD_BUILD_UPDATE_REQ marked as deleted after a confirm box, and others open support or
 * condition dialogs. The placement flows write the chosen building into the SELECT_* fields of
 * GameCameraController.Instance, close the list and guild menu, switch to FieldStage, and open
 * N3DWorkInfoDlg in a reserved field event once the field map exists.
 */
using UnityEngine;
using Datas;
using PROTOCOL;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME;
using ValtaNix;
using DG.Tweening;
using System;
using System.Collections.Generic;
using FlatBuffers;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// 길드 건설 목록 창
/// </summary>
public class ExtWindowItem_GuildBuild : ExtensionWindowItem
{
	//------------------------------------------------------------------------------
	//class define
	//------------------------------------------------------------------------------
	public enum Components
	{
		//공통
		Build,
		/// <summary>
		/// Build, NoBuild and BuildRampart are the three container objects that BindEvents hides.
		/// UpdateInfo turns on exactly one of them. The members listed after each container are the
		/// controls that the matching Update method fills in.
		/// </summary>
		Label_BuildingName,
		Exclamation_mark_03,
		Label_Level,
		Label_Durability,
		Button_Coordinate,
		Label_Coordinate,
		Slider_Time,
		Label_LastTime,

        //건설중
        Sprite_Building,
		Button_Condition,
		Label_Condition,
		Button_Support,
		Label_Support,
		Label_Upgrade,
		Point_02,
		Label_Point_02,
		Button_Condition_01,
		Button_Support_02,

		//건설안됨
		NoBuild,
		Label_DefaultName,
		Sprite_BuildingPortrait,
		Button_Condition2,
		Label_Condition2,
		Button_Build,
		Label_Build,
		Label_Level_04_NoBuild,

		//성벽,채굴기,요새,
		BuildRampart,
		Exclamation_mark_03_Rampart,
		Sprite_Building_BuildRampart,
		Label_BuildingName2,
		Label_rampart_01,
		Label_rampart_02,
		Label_rampart_03,
		Label_rampart_04,
		Label_rampart_01_1,
		Label_rampart_02_1,
		Label_rampart_03_1,
		Label_rampart_04_1,
		Button_Placement_02,
		Button_Collection_02,
		Button_Placement_Bule,
		Label_Placement_02_1,
		Button_Condition_Rampart,
		Label_Condition_Rampart,
		Button_Repair_Bule,
		Label_Repair_02,
		Button_Condition_Rampart2,
		Label_Condition_Rampart2,
		XY_WindowBase,
		Button_Coordinate_Rampart,
		Label_Coordinate_Rampart,
		Label_Level_04,
		//건설된 상태에서의 버튼
		Label_Mark_03_0,
		Label_Mark_03_1,
		Label_Mark_03_2,
		Label_Mark,
		Label_Mark_02,
		Sprite_UnderLine,
		Point_03_1,
		Label_Point_03_1,
	}

	public enum BtnStat
	{
		Btn_Disable,
		Btn_Plan,
		Btn_Build_Support,
		Btn_Upgrade_Support,
	}

	//------------------------------------------------------------------------------
	//private variables
	//------------------------------------------------------------------------------
	ExtWindowItem_GuildBuildInfo info;

	//건설 권한이 있는 최소 길드 등급
	const int GUILD_BUILD_AUTHORITY_RANK = 4;

	//길드 건물 종류
	const int KIND_DEPOT = 1411;
	/// <summary>
	/// These kind ids are compared against info.GuildBuildInfo.Kind. KIND_RAMPART sends a row to
	/// the rampart panel in UpdateInfo, KIND_MINE and KIND_RAMPART pick the branch in
	/// OnClickLocation and Click_Remove, and the others pick per-kind text in UpdateActiveBuild.
	/// </summary>
	const int KIND_ANTI_AIR = 1421;
	const int KIND_RALLY_POINT = 1431;
	const int KIND_RAMPART = 1441;
	const int KIND_MINE = 1601;
	const int KIND_FORTRESS = 1701;

	//------------------------------------------------------------------------------
	//public variables
	//------------------------------------------------------------------------------
	public ExtWindowItem_GuildBuildInfo Info
	{
		// Returns whatever SetInfo last stored, which is null until SetInfo has run.
		get { return info; }
	}

	//------------------------------------------------------------------------------
	//public methods
	//------------------------------------------------------------------------------
	/// <summary>
	/// 버튼 붙여주기
	/// </summary>
	public override void BindControls()
	{
		// The base bindings go first, and then every Components member is bound. Later GetControl,
		// SetActive and SetText calls that take a Components value depend on this binding.
		base.BindControls();

		BindControl<Components>();
	}

	/// <summary>
	/// 이벤트 붙여주기
	/// </summary>
	protected override void BindEvents()
	{
		// Base events are bound before this row's own button handlers.
		base.BindEvents();

		//공통

		//좌표로
		BindEvent<UIButton>(Components.Button_Coordinate, Click_Coordinate);
		//좌표로_성벽
		BindEvent<UIButton>(Components.Button_Coordinate_Rampart, Click_CoordinateRampart);
		//철거
		BindEvent<UIButton>(Components.Button_Condition, Click_WithDraw);
		//보완
		BindEvent<UIButton>(Components.Button_Support, Click_Support);
		//건설 조건
		BindEvent<UIButton>(Components.Button_Condition2, Click_Condition2);



		//건설중
		//건물 설치
		BindEvent<UIButton>(Components.Button_Build, Click_FirstLocation);
		//채굴기 위치
		BindEvent<UIButton>(Components.Button_Placement_Bule, OnClickLocation);
		//성벽 건설
		BindEvent<UIButton>(Components.Button_Condition_Rampart, Click_FenseBuild);
		//성벽 수리
		BindEvent<UIButton>(Components.Button_Repair_Bule, Click_FenseRepair);
		//채굴기 회수
		BindEvent<UIButton>(Components.Button_Condition_Rampart2, Click_Remove);



		// All three panels start hidden. UpdateInfo switches on only the panel that matches this
		// building, so the other two stay off.
		SetActive(Components.Build, false);
		SetActive(Components.NoBuild, false);
		SetActive(Components.BuildRampart, false);

		//임시로 마크 붙여줌

		for (int i = 0; i < Components.Label_Mark_03_2 - Components.Label_Mark_03_0 + 1; ++i)
		{
			// The count is Label_Mark_03_2 - Label_Mark_03_0 + 1, which is 3 while the members
			// stay consecutive. Each pass casts the next integer back to a Components value and
			// sets its text to "!".
			SetText((Components)((int)Components.Label_Mark_03_0 + i), "!");
		}
		SetText(Components.Label_Mark, "!");
		SetText(Components.Label_Mark_02, "!");

	}

	/// <summary>
	/// 좌표로 맵뷰 틀기
	/// </summary>
	public void Click_Coordinate()
	{
		// Plays the click sound, then centres the field view on this row's own cell. It then
		// closes the building list and the guild menu so that the field is visible.
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click",
			AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

		// Cell_X becomes the x component and Cell_Y the z component, with height 0.
		NrTSingleton<User>.Instance.ForceMoveFieldStage(new Vector3(info.GuildBuildInfo.Cell_X, 0, info.GuildBuildInfo.Cell_Y));

		UIFormManager.Instance.CloseUIForm<GuildBuildingListDlg_new>("GuildBuildingListDlg_new");
		UIFormManager.Instance.CloseUIForm<GuildMenuDlg_new>("GuildMenuDlg_new");
	}

	/// <summary>
	/// 성벽 요새 이동
	/// </summary>
	public void Click_CoordinateRampart()
	{
		// For a rampart row the target is the guild's current GetBuildFenseBuilding result. For
		// any other kind, GetBuildInfoFromKind is given the row's Kind and Level.
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "alarm_newnote",
			AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

		FIELD_GUILD_INFO buildFense = null;
		if (info.GuildBuildInfo.Kind == KIND_RAMPART)
		{
			buildFense = NrTSingleton<GuildManager>.Instance.GetGuild().GetBuildFenseBuilding();
		}
		else
		{
			buildFense = NrTSingleton<GuildManager>.Instance.GetGuild().GetBuildInfoFromKind(info.GuildBuildInfo.Kind, info.GuildBuildInfo.Level);
		}

		// When no building is found, the camera does not move and both dialogs stay open.
		if (buildFense != null)
		{
			NrTSingleton<User>.Instance.ForceMoveFieldStage(new Vector3(buildFense.Cell_X, 0, buildFense.Cell_Y));

			UIFormManager.Instance.CloseUIForm<GuildBuildingListDlg_new>("GuildBuildingListDlg_new");
			UIFormManager.Instance.CloseUIForm<GuildMenuDlg_new>("GuildMenuDlg_new");
		}
	}

	/// <summary>
	/// 해체 요청
	/// </summary>
	public void Click_WithDraw()
	{
		// Deletion runs in three steps: a rank check, a confirm box, and only on confirm a
		// GS_GUILD_BUILD_UPDATE_REQ with the update type set to deleted. Cancel runs an empty
		// delegate, so nothing is sent.
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click",
			AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

		// GuildMemberRank is compared as a number, so rank 4 and above passes and ranks 0 to 3 get
		// the authority alarm and stop here.
		if (NrTSingleton<User>.Instance.GuildMemberRank < GUILD_BUILD_AUTHORITY_RANK)
		{
			PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
			dlg.Set(NTextManager.Instance.GetText("ERROR_GUILD_TERRITORY_AUTHORITY_R4"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			return;
		}

		// The building is looked up by this row's FieldObjectID when the button is clicked. The
		// confirm lambda captures the reference, and its fields are read only when the protocol
		// delegate runs.
		FIELD_GUILD_INFO guildbuild = NrTSingleton<GuildManager>.Instance.GetBuildInfoFromFieldObjectID(info.GuildBuildInfo.FieldObjectID);

		MessageBoxDlg confirmDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg");
		confirmDlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("UI_GUILD_BUILDING_CONFIRM_DELETE_MESSAGE"),
			NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), () =>
			{
				// The request is handed to SendBytes as a delegate that builds it on the shared
				// NFlatBufferBuilder.FBB, not as a finished buffer.
				Func<object> protocol = () =>
				{
					// Every field except the update type and the literal 0 is taken from the
					// looked-up building. The guild id comes from the User singleton. Value[0] to
					// Value[2] are read, so Value needs at least three entries.
					var senddata = GS_GUILD_BUILD_UPDATE_REQ.CreateGS_GUILD_BUILD_UPDATE_REQ(
						NFlatBufferBuilder.FBB,
						NrTSingleton<User>.Instance.GUILDID,
						guildbuild.FieldObjectID,
						guildbuild.Kind,
						guildbuild.Cell_X,
						guildbuild.Cell_Y,
						guildbuild.Level,
						guildbuild.HP,
						(sbyte)BUILDING_UPDATE_TYPE.BUILDING_UPDATE_TYPE_DELETED,
						0,
						guildbuild.Value[0],
						guildbuild.Value[1],
						guildbuild.Value[2],guildbuild.DisposTime);

					return senddata;
				};

				// The first id is the request packet and the second is the acknowledgement that
				// SendBytes pairs with it.
				NFlatBufferBuilder.SendBytes<GS_GUILD_BUILD_UPDATE_REQ>(
							PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_BUILD_UPDATE_REQ,
							PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_BUILD_UPDATE_ACK,
							protocol, false);
			},
			NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), delegate ()
		{
			//아무짓도 안하는거
		}
			);
	}

	/// <summary>
	/// 보완 요청 및 공사진행
	/// </summary>
	public void Click_Support()
	{
		// Returns silently when the building table has no entry for this Kind and Level. A
		// building that is not finished opens GuildBuildSupportDlg2. A finished one goes through
		// the relocation flow: a point check, a rank check, a field move check, then a switch to
		// the field with a placement dialog.
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click",
			AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

		GuildBuildingInfoData ndt = GuildBuildingInfo.Find(info.GuildBuildInfo.Kind, info.GuildBuildInfo.Level);
		if (ndt == null) return;

		//건설 중일 때와 건설완료 후의 보완 방식이 다름.
		if (info.GuildBuildInfo.Status != (int)BUILDING_STATUS.BUILDING_STATUS_FINISHED)
		{
			// UpdateInfo is passed to the support dialog so that it can redraw this row.
			GuildBuildSupportDlg2 dlg = UIFormManager.Instance.GetUIForm<GuildBuildSupportDlg2>("GuildBuildSupportDlg2");
			dlg.SetParam(info.GuildBuildInfo.Kind, info.GuildBuildInfo.Level, info.GuildBuildInfo.FieldObjectID, UpdateInfo);
			dlg.Open();
		}
		else
		{
			//건설이 다 끝남?
			Guild g = NrTSingleton<GuildManager>.Instance.GetGuild();
			// With no guild loaded there is nothing to relocate, so the click does nothing.
			if (g == null)
				return;

			//위치 변경 해야하는지 체크
			if (info.GuildBuildInfo.FieldObjectID != 0
				&& NrTSingleton<GuildManager>.Instance.GetGuild().GetRelocationPoint() < ndt.RelocationPoint)
			{
				//돈이 부족하다
				PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
				// This check only applies when the building already has a map object
				// (FieldObjectID not 0). If the guild's relocation points are below the table's
				// RelocationPoint for this kind and level, the alarm is shown and the flow stops.
				dlg.Set(NTextManager.Instance.GetText("ERROR_GUILDBUILDING_NOT_ENOUGH_RELOCATION_POINT"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
				return;
			}

			//건설 위치 변경 가능 여부 확인
			DEFINE.GuildDefine.eGUILD_MEMBER_RANK rank = g.GetMemberRank(NrTSingleton<User>.Instance.UID);
			// Only the guild master and sub master may relocate. The rank here comes from the
			// guild's member list by UID, not from the numeric GuildMemberRank used elsewhere.
			if (rank != DEFINE.GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_SUB_MASTER
				&& rank != DEFINE.GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_MASTER)
			{
				//권한이 없다
				PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
				dlg.Set(NTextManager.Instance.GetText("ERROR_GUILD_TERRITORY_AUTHORITY_R4"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
				return;
			}

			// CheckCanMoveToField is called with false here, before any state changes, and with
			// true later, just before the stage change.
			if (NrTSingleton<User>.Instance.CheckCanMoveToField(false) == false)
				return;

			//지오 셀 설정
			GameCameraController.Instance.SELECT_FIELDOBJECTID = info.GuildBuildInfo.FieldObjectID;
			// The SELECT_* fields are the shared state that carries the selection across the stage
			// change. Relocation keeps the building's real level and this row's Index, while
			// Click_FirstLocation writes level 1 and index 0.
			GameCameraController.Instance.SELECT_GUILDBUILDKIND = info.GuildBuildInfo.Kind;
			GameCameraController.Instance.SELECT_GUILDBUILDLEVEL = info.GuildBuildInfo.Level;
			GameCameraController.Instance.SELECT_ASSET_INDEX = info.Index;

			// The list is closed before the guild menu, and both close before the stage change.
			UIFormManager.Instance.CloseUIForm<GuildBuildingListDlg_new>("GuildBuildingListDlg_new");
			UIFormManager.Instance.CloseUIForm<GuildMenuDlg_new>("GuildMenuDlg_new");

			// The dialog cannot be built yet, because it is anchored to
			// FieldMapManager.Get(fieldType).gameObject. It is therefore created in a field event
			// reserved for eFieldOnUpdate after ChangeStage. SetLastTrackingCameraPos here is
			// paired with ResetLastTrackingCameraPos at the end of that callback.
			if (NrTSingleton<User>.Instance.CheckCanMoveToField(true))
			{
				GameMain.Instance.ChangeStage(typeof(FieldStage));

				//필드 맵으로 바뀌고 N3DWorkInfo 세팅
				FieldMapManager.SetLastTrackingCameraPos();

				NrTSingleton<Territory>.Instance.ReserveFieldChangeEvent((value) =>
					{
						// This local named info hides the field of the same name, which is why the
						// lines below reach the row's data through this.info.
						N3DWorkInfo info = new N3DWorkInfo(N3DWorkInfoDlg.WorkInfoFlag.GuildBuilding, 0);
						GameLogic.Field.FieldType fieldType = NrTSingleton<User>.Instance.Field_Type;
						// The dialog is placed at FieldPosition.current, with its x and y used as
						// world x and z at height 0.
						N3DWorkInfoDlg dlg = UIFormManager.Instance.OpenUIForm3DPosition<N3DWorkInfoDlg>("N3DWorkInfoDlg", FieldMapManager.Get(fieldType).gameObject,
							new Vector3(FieldPosition.current.x, 0, FieldPosition.current.y), "UI Root");
						dlg.SetWorkInfo(info);

						// The region half size and the only-in-region flag are both derived from
						// the row's Kind.
						int regionHalfSize = PublicMethod.BuildingRegionHalfSize(this.info.GuildBuildInfo.Kind);
						bool onlyInRegion = PublicMethod.BuildingOnlyInRegion(this.info.GuildBuildInfo.Kind);

						// ndt is the table row captured from the lookup at the top of
						// Click_Support. Its Size.Key is passed together with the kind value that
						// Recycler maps for GUILD_BUILDING.
						dlg.SetBuildingInfo(Recycler.KindId.GetKindValue(Recycler.RecycleType.GUILD_BUILDING, this.info.GuildBuildInfo.Kind), ndt.Size.Key,
							regionHalfSize, onlyInRegion);

						// This restores the tracking camera state saved by
						// SetLastTrackingCameraPos before the stage change.
						FieldMapManager.ResetLastTrackingCameraPos();
					}, FieldEventType.eFieldOnUpdate);
			}
		}
	}

	/// <summary>
	/// 건설하기 - 길드 건물에게 지리 정보 박기
	/// </summary>
	public void Click_FirstLocation()
	{
		// Places a building that has no map object yet. The flow matches the finished branch of
		// Click_Support but has no relocation point check. It returns silently when the table
		// lookup or the guild is missing.
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "selectIcon_T_upgrade",
			AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

		GuildBuildingInfoData ndt = GuildBuildingInfo.Find(info.GuildBuildInfo.Kind, info.GuildBuildInfo.Level);
		if (ndt == null) return;

		//건설 등록 위치 변경 가능 여부 확인
		Guild g = NrTSingleton<GuildManager>.Instance.GetGuild();
		if (g == null)
			return;

		// As in Click_Support, only master and sub master ranks pass this check.
		DEFINE.GuildDefine.eGUILD_MEMBER_RANK rank = g.GetMemberRank(NrTSingleton<User>.Instance.UID);
		if (rank != DEFINE.GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_SUB_MASTER
			&& rank != DEFINE.GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_MASTER)
		{
			//권한이 없다
			PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
			dlg.Set(NTextManager.Instance.GetText("ERROR_GUILD_TERRITORY_AUTHORITY_R4"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			return;
		}

		if (NrTSingleton<User>.Instance.CheckCanMoveToField(false) == false)
			return;

		//지오 셀 설정
		GameCameraController.Instance.SELECT_FIELDOBJECTID = info.GuildBuildInfo.FieldObjectID;
		GameCameraController.Instance.SELECT_GUILDBUILDKIND = info.GuildBuildInfo.Kind;
		// Placement always starts at level 1 and asset index 0, whatever the row's Level and
		// Index.
		GameCameraController.Instance.SELECT_GUILDBUILDLEVEL = 1;
		GameCameraController.Instance.SELECT_ASSET_INDEX = 0;

		UIFormManager.Instance.CloseUIForm<GuildBuildingListDlg_new>("GuildBuildingListDlg_new");
		UIFormManager.Instance.CloseUIForm<GuildMenuDlg_new>("GuildMenuDlg_new");

		if (NrTSingleton<User>.Instance.CheckCanMoveToField(true))
		{
			GameMain.Instance.ChangeStage(typeof(FieldStage));

			//필드 맵으로 바뀌면 N3DWorkInfoDlg를 세팅한다.
			FieldMapManager.SetLastTrackingCameraPos();

			// This uses the same reserved event pattern as Click_Support. Inside the callback,
			// this.info is the row data and the local info is the work info.
			NrTSingleton<Territory>.Instance.ReserveFieldChangeEvent((value) =>
			{
				N3DWorkInfo info = new N3DWorkInfo(N3DWorkInfoDlg.WorkInfoFlag.GuildBuilding, 0);
				GameLogic.Field.FieldType fieldType = NrTSingleton<User>.Instance.Field_Type;
				N3DWorkInfoDlg dlg = UIFormManager.Instance.OpenUIForm3DPosition<N3DWorkInfoDlg>("N3DWorkInfoDlg", FieldMapManager.Get(fieldType).gameObject,
					new Vector3(FieldPosition.current.x, 0, FieldPosition.current.y), "UI Root");
				dlg.SetWorkInfo(info);

				int regionHalfSize = PublicMethod.BuildingRegionHalfSize(this.info.GuildBuildInfo.Kind);
				bool onlyInRegion = PublicMethod.BuildingOnlyInRegion(this.info.GuildBuildInfo.Kind);

				dlg.SetBuildingInfo(Recycler.KindId.GetKindValue(Recycler.RecycleType.GUILD_BUILDING, this.info.GuildBuildInfo.Kind), ndt.Size.Key,
					regionHalfSize, onlyInRegion);

				FieldMapManager.ResetLastTrackingCameraPos();
			}, FieldEventType.eFieldOnUpdate);
		}
	}

	/// <summary>
	/// 건설 조건 보기
	/// </summary>
	public void Click_Condition2()
	{
		// Opens the build condition dialog for this row's Index, Kind and Level. The form is
		// fetched with GetUIForm, then given its data, then opened.
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click",
			AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

		GuildBuildConditionDlg dlg = UIFormManager.Instance.GetUIForm<GuildBuildConditionDlg>("GuildBuildConditionDlg");
		dlg.Set(info.Index, info.GuildBuildInfo.Kind, info.GuildBuildInfo.Level);
		dlg.Open();
	}

	//------------------------------------------------------------------------------
	// External-accessible methods
	//------------------------------------------------------------------------------
	public override void SetInfo(ExtensionWindowItemInfo pInfo)
	{
		// The base class stores its own copy first. The cast below then keeps the typed info for
		// every handler, and UpdateInfo redraws the row right away.
		base.SetInfo(pInfo);

		// The direct cast throws if pInfo is some other ExtensionWindowItemInfo type. A null pInfo
		// passes the cast, and UpdateInfo then returns early.
		info = (ExtWindowItem_GuildBuildInfo)pInfo;

		UpdateInfo();
	}

	//------------------------------------------------------------------------------
	//private methods
	//------------------------------------------------------------------------------

	private void UpdateInfo()
	{
		// With no info there is nothing to draw, and all three panels stay hidden.
		if (info == null)
			return;

		// The rampart check comes first, so a rampart row always uses the rampart panel even with
		// FieldObjectID 0. For example, Kind 1411 with FieldObjectID 0 goes to the unplaced panel,
		// and Kind 1411 with FieldObjectID 57 goes to the placed panel.
		if (info.GuildBuildInfo.Kind == KIND_RAMPART)
		{
			UpdateActiveFense();
		}
		else if (info.GuildBuildInfo.FieldObjectID == 0)
		{
			UpdateDeActiveBuild();
		}
		else
		{
			UpdateActiveBuild();
		}
	}

	private void UpdateActiveBuild()
	{
		// Shows the placed building panel. Visibility defaults are set first, then changed by
		// status, then by kind, then by the slider section, so later SetActive calls override
		// earlier ones.
		SetActive(Components.Build, true);

		SetSprite(Components.Sprite_Building, GetSpriteName(info.GuildBuildInfo.Kind));
		// Index is zero-based, so the name gets Index + 1. For example, Index 2 displays as the
		// building name followed by 3.
		SetText(Components.Label_BuildingName, string.Format("{0} {1}", GetBuildName(info.GuildBuildInfo.Kind), info.Index + 1));

		// These defaults are switched back off by the status and kind branches below, so
		// reordering these blocks changes what the player sees.
		SetActive(Components.Button_Condition, true);//철거
		SetActive(Components.Button_Support, true);//보완
		SetActive(Components.Label_Coordinate, true);//성벽라벨
		SetActive(Components.Label_Condition, true);//철거
		SetActive(Components.Label_Support, true);//보완
		SetActive(Components.Exclamation_mark_03, false);//느낌표
		SetActive(Components.Point_02, false);//포인트
		SetActive(Components.Label_Point_02, false);//포인트갯수
		SetActive(Components.Slider_Time, true);//슬라이더
		SetActive(Components.Label_Level, true);//갯수
		SetActive(Components.Label_Durability, true);//내구도

		bool isSlider = true;
		// gbid is the table row for this Kind and Level and can be null. The kind branches check
		// it before reading it.
		GuildBuildingInfoData gbid = GuildBuildingInfo.Find(info.GuildBuildInfo.Kind, info.GuildBuildInfo.Level);

		// Members below rank 4 do not get Button_Condition_01.
		if (NrTSingleton<User>.Instance.GuildMemberRank < GUILD_BUILD_AUTHORITY_RANK)
		{
			SetActive(Components.Button_Condition_01, false);
		}

		//건설중

		if (info.GuildBuildInfo.Status == (int)BUILDING_STATUS.BUILDING_STATUS_FINISHED)//완료
		{
			// For a finished building, members of rank 4 and above see the exclamation mark and
			// point icon. Lower ranks lose Button_Support_02. All ranks then lose withdraw, the
			// coordinate label and the underline.
			if (NrTSingleton<User>.Instance.GuildMemberRank >= GUILD_BUILD_AUTHORITY_RANK)
			{
				//이전 위치변경 가능할 때,
				SetActive(Components.Exclamation_mark_03, true);
				SetActive(Components.Point_02, true);
			}
			else
			{
				SetActive(Components.Button_Support_02, false);//보완
			}
			//수리
			//위치변경
			SetActive(Components.Button_Condition, false);//철거
			// Label_Point_02 is shown for every rank, but its Point_02 icon is shown only for rank
			// 4 and above.
			SetActive(Components.Label_Point_02, true);
			SetActive(Components.Label_Coordinate, false);//성벽라벨
			SetActive(Components.Label_Condition, false);//철거
			if (gbid != null)
			{
				// This is the same RelocationPoint amount that Click_Support compares against the
				// guild's GetRelocationPoint.
				SetText(Components.Label_Point_02, string.Format("{0}", gbid.RelocationPoint));
			}
			else
			{
				SetText(Components.Label_Point_02, string.Empty);
			}
			SetActive(Components.Label_Support, false);//보완
			SetActive(Components.Sprite_UnderLine, false);
			SetActive(Components.Button_Coordinate, false);
		}
		else
		{
			// A building that is not finished shows withdraw and support texts and a clickable
			// coordinate such as "120:45" for Cell_X 120 and Cell_Y 45.
			SetText(Components.Label_Condition, NTextManager.Instance.GetText("UI_GUILD_FIELD_WITHDRAW"));
			SetText(Components.Label_Support, NTextManager.Instance.GetText("UI_GUILD_BUILD_SUPPORT"));
			SetText(Components.Label_Coordinate, string.Format("{0}:{1}", info.GuildBuildInfo.Cell_X, info.GuildBuildInfo.Cell_Y));
			SetActive(Components.Sprite_UnderLine, true);
			SetActive(Components.Button_Coordinate, true);
		}

		// Per-kind details only appear once Level is above 0. Level 0 shows construction text
		// instead.
		if (info.GuildBuildInfo.Level > 0)
		{
			// Every kind branch repeats the same rule: Button_Support is visible only when
			// finished, and Label_Support is always hidden.
			if (info.GuildBuildInfo.Kind == KIND_DEPOT)
			{
				//길드금고
				//철거,보완, 자원현황, 사용가능한
				if (info.GuildBuildInfo.Status == (int)BUILDING_STATUS.BUILDING_STATUS_FINISHED)//완료
				{
					SetActive(Components.Button_Support, true);
				}
				else
				{
					SetActive(Components.Button_Support, false);
				}
				SetActive(Components.Label_Support, false);//보완
				if (gbid != null)
				{
					SetActive(Components.Label_Level, true);
					SetActive(Components.Label_Durability, true);

					// Both depot amounts are asked for by the current user's UID. The day amount
					// goes with GetMaxDayDepotAsset and the total with GetMaxDepotAsset, and both
					// pairs are shortened through GetUnitizedString.
					long gdda = NrTSingleton<GuildManager>.Instance.GetDepotDayAssetAmount(NrTSingleton<User>.Instance.UID);
					long gda = NrTSingleton<GuildManager>.Instance.GetDepotAssetAmount(NrTSingleton<User>.Instance.UID);


					SetText(Components.Label_Level, string.Format(NTextManager.Instance.GetText("UI_GUILD_BUILDING_GUILDDEPOT_STORE_RESOURCE"),
						PublicUIMethod.GetUnitizedString(gdda),
						PublicUIMethod.GetUnitizedString(NrTSingleton<GuildManager>.Instance.GetGuild().GetMaxDayDepotAsset())));
					SetText(Components.Label_Durability, string.Format(NTextManager.Instance.GetText("UI_GUILD_DEPOT_STORE_RESOURCE_FORMAT"),
						PublicUIMethod.GetUnitizedString(gda),
						PublicUIMethod.GetUnitizedString(NrTSingleton<GuildManager>.Instance.GetGuild().GetMaxDepotAsset())));
				}
				else
				{
					SetActive(Components.Label_Level, false);//단계
					SetActive(Components.Label_Durability, false);//내구도
				}
			}
			else if (info.GuildBuildInfo.Kind == KIND_ANTI_AIR)
			{
				// Anti-air shows a single attack value in Label_Level and hides durability.
				if (info.GuildBuildInfo.Status == (int)BUILDING_STATUS.BUILDING_STATUS_FINISHED)//완료
				{
					SetActive(Components.Button_Support, true);
				}
				else
				{
					SetActive(Components.Button_Support, false);
				}
				SetActive(Components.Label_Support, false);//보완
				SetActive(Components.Label_Durability, false);//내구도
				if (gbid != null)
				{
					//철거,보완, 자동공격비행기 수, 공격력
					int attack1 = (int)(gbid.GetValue1(2) * (gbid.GetValue1(0)));
					int attack2 = (int)(gbid.GetValue1(2) * (gbid.GetValue1(1)));
					SetText(Components.Label_Level, string.Format(NTextManager.Instance.GetText("UI_GUILD_BUILDING_ATTACK_AIRCRAFT_FORMAT"),
						PublicUIMethod.ThousandSeparateString((int)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal(7324, attack1))));
				}
				else
				{
					SetActive(Components.Label_Level, false);//단계
					SetActive(Components.Label_Durability, false);//내구도
				}
			}
			else if (info.GuildBuildInfo.Kind == KIND_RALLY_POINT)
			{
				// A rally point shows the current durability over the table's durability, both
				// thousand-separated, for example 12,000 over 20,000.
				if (info.GuildBuildInfo.Status == (int)BUILDING_STATUS.BUILDING_STATUS_FINISHED)//완료
				{
					SetActive(Components.Button_Support, true);
				}
				else
				{
					SetActive(Components.Button_Support, false);
				}
				SetActive(Components.Label_Support, false);//보완
				SetActive(Components.Label_Durability, false);//내구도
				if (gbid != null)
				{
					//철거,보완, 현재 내구도/최대내구도
					SetText(Components.Label_Level, string.Format(NTextManager.Instance.GetText("UI_GUILD_FORT_ENDURANCE_FORMAT"),
						PublicUIMethod.ThousandSeparateString(info.GuildBuildInfo.Durability),
						PublicUIMethod.ThousandSeparateString(gbid.Durability)));
				}
				else
				{
					SetActive(Components.Label_Level, false);//단계
				}
			}
			else if (info.GuildBuildInfo.Kind == KIND_FORTRESS)
			{
				// A fortress uses the same durability format as the rally point.
				if (info.GuildBuildInfo.Status == (int)BUILDING_STATUS.BUILDING_STATUS_FINISHED)//완료
				{
					SetActive(Components.Button_Support, true);
				}
				else
				{
					SetActive(Components.Button_Support, false);
				}
				SetActive(Components.Label_Support, false);//보완
				SetActive(Components.Label_Durability, false);//내구도
				if (gbid != null)
				{
					//철거,보완, 현재 내구도/최대내구도
					SetText(Components.Label_Level, string.Format(NTextManager.Instance.GetText("UI_GUILD_FORT_ENDURANCE_FORMAT"),
						PublicUIMethod.ThousandSeparateString(info.GuildBuildInfo.Durability),
						PublicUIMethod.ThousandSeparateString(gbid.Durability)));
				}
				else
				{
					SetActive(Components.Label_Level, false);//단계
				}
			}
			else if (info.GuildBuildInfo.Kind == KIND_MINE)
			{
				// The mine text needs at least two entries in GetMineAttackPower. The first two
				// are scaled by 0.01, so 12500 and 30000 display as 125 and 300. With fewer
				// entries Label_Level is hidden.
				if (info.GuildBuildInfo.Status == (int)BUILDING_STATUS.BUILDING_STATUS_FINISHED)//완료
				{
					SetActive(Components.Button_Support, true);
				}
				else
				{
					SetActive(Components.Button_Support, false);
				}
				SetActive(Components.Label_Support, false);//보완
				SetActive(Components.Label_Durability, false);//내구도
				if (gbid != null)
				{
					//철거,보완, 최저공격력, 최대공격력
					List<long> mine = NrTSingleton<GuildManager>.Instance.GetGuild().GetMineAttackPower();
					if (mine.Count >= 2)
					{
						SetText(Components.Label_Level, string.Format(NTextManager.Instance.GetText("UI_GUILD_BUILDING_ATTACK_NAVALMINE_FORMAT"),
							mine[0] * 0.01f, mine[1] * 0.01f));
					}
					else
					{
						SetActive(Components.Label_Level, false);//단계
					}
				}
				else
				{
					SetActive(Components.Label_Level, false);//단계
				}
				SetActive(Components.Label_Durability, false);
			}

			// Depot, anti-air and mine rows never show the slider, and isSlider is cleared so the
			// percentage below is skipped. Rally point and fortress keep it. A building that is
			// not finished also loses its support button and label here.
			if (info.GuildBuildInfo.Kind == KIND_DEPOT ||
				info.GuildBuildInfo.Kind == KIND_ANTI_AIR ||
				info.GuildBuildInfo.Kind == KIND_MINE)
			{
				//슬라이더 화살표가 필요없는 친구들
				SetActive(Components.Slider_Time, false);//슬라이더
				isSlider = false;
				if (info.GuildBuildInfo.Status != (int)BUILDING_STATUS.BUILDING_STATUS_FINISHED)//완료
				{
					SetActive(Components.Button_Support, false);
					SetActive(Components.Label_Support, false);//보완
				}
			}
		}
		else
		{
			// With Level 0, a planned building shows the "now constructing" text, and any other
			// status leaves durability blank.
			if (info.GuildBuildInfo.Status == (int)BUILDING_STATUS.BUILDING_STATUS_PLANNED)
			{
				SetText(Components.Label_Durability, NTextManager.Instance.GetText("UI_WORK_CONDITION_NOW_CONSTRUCT"));
			}
			else
			{
				SetText(Components.Label_Durability, string.Empty);
			}

			SetText(Components.Label_Level, string.Empty);
		}

		// Progress comes from resources while Level is 0 and from durability otherwise. The
		// durability branch truncates to a whole percent, so 750 of 1000 gives 75.
		if (isSlider)
		{
			//철거 요구량 나타내는 슬라이더
			float sliderAmount = 0.0f;
			//건설 계획일 떄는  자원을 기준으로
			if (info.GuildBuildInfo.Level == 0)
			{
				// The resources still required for level 1 of this kind are fetched for the user's
				// guild and this building's FieldObjectID.
				PROTOCOL.COMMON.ASSET reqAst = NrTSingleton<GuildManager>.Instance.GetRequreAsset(NrTSingleton<User>.Instance.GUILDID, 1, info.GuildBuildInfo.Kind, info.GuildBuildInfo.FieldObjectID);
				// baitAst is the full cost in units: each of the four resources' First divided by
				// Second, with integer division, then summed. For example, 10000/100 + 5000/100 +
				// 0 + 0 = 150. A 150/100 entry counts as 1.
				int baitAst = gbid.GetResource(0).First / gbid.GetResource(0).Second
					+ gbid.GetResource(1).First / gbid.GetResource(1).Second
					+ gbid.GetResource(2).First / gbid.GetResource(2).Second
					+ gbid.GetResource(3).First / gbid.GetResource(3).Second;
				int foodAmount = 0;
				int ironAmount = 0;
				int oilAmount = 0;
				int silverAmount = 0;

				// A zero amount skips the division and counts as 0. Non-zero amounts are divided
				// by the same Second as in baitAst and cast to int. Index 0 is food, 1 iron, 2 oil
				// and 3 silver.
				if (reqAst.i64Food != 0)
				{
					foodAmount = (int)(reqAst.i64Food / gbid.GetResource(0).Second);
				}
				else
				{
					foodAmount = 0;
				}

				if (reqAst.i64Iron != 0)
				{
					ironAmount = (int)(reqAst.i64Iron / gbid.GetResource(1).Second);
				}
				else
				{
					ironAmount = 0;
				}

				if (reqAst.i64Oil != 0)
				{
					oilAmount = (int)(reqAst.i64Oil / gbid.GetResource(2).Second);
				}
				else
				{
					oilAmount = 0;
				}

				if (reqAst.i64Silver != 0)
				{
					silverAmount = (int)(reqAst.i64Silver / gbid.GetResource(3).Second);
				}
				else
				{
					silverAmount = 0;
				}

				// For example, 40 food units and 20 iron units give nowAmount 60. Against a
				// baitAst of 150 that is 40 percent.
				int nowAmount = foodAmount + oilAmount + ironAmount + silverAmount;
				sliderAmount = nowAmount / (float)baitAst * 100.0f;
			}
			else
			{
				//건설완료일 떄는 내구도 기준으로
				sliderAmount = (int)(info.GuildBuildInfo.Durability / (float)gbid.Durability * 100f);
			}

			// Exactly 100 and exactly 0 map straight to 1 and 0. Any other value is divided by
			// 100, so 40 becomes 0.4.
			if (sliderAmount == 100.0f)
			{
				GetControl<UISlider>(Components.Slider_Time).value = 1.0f;
			}
			else if (sliderAmount == 0.0f)
			{
				GetControl<UISlider>(Components.Slider_Time).value = 0.0f;
			}
			else
			{
				GetControl<UISlider>(Components.Slider_Time).value = sliderAmount / 100.0f;
			}

			// The percentage is read back from the slider control, so it shows whatever value the
			// control holds, with one decimal. For example, 0.4 shows "40.0%".
			SetText(Components.Label_LastTime, string.Format("{0:N1}%", GetControl<UISlider>(Components.Slider_Time).value * 100.0f));
		}
	}

	/// <summary>
	/// Shows the slot for a building without a map object. Only rank 4 and above get the build
	/// button. When the user has a guild, CheckBuildLimit for this Kind and Index decides whether
	/// the slot looks and acts available, and which research requirement text is shown.
	/// </summary>
	private void UpdateDeActiveBuild()
	{
		//건설되지않았을 때

		SetActive(Components.NoBuild, true);
		SetSprite(Components.Sprite_BuildingPortrait, GetSpriteName(info.GuildBuildInfo.Kind));
		SetText(Components.Label_DefaultName, string.Format("{0} {1}", GetBuildName(info.GuildBuildInfo.Kind), info.Index + 1));
		SetActive(Components.Button_Condition2, false);
		SetActive(Components.Label_Level_04, false);

		// The build button is visible only for guild rank 4 and above.
		if (NrTSingleton<User>.Instance.GuildMemberRank >= GUILD_BUILD_AUTHORITY_RANK)
		{
			SetActive(Components.Button_Build, true);
		}
		else
		{
			SetActive(Components.Button_Build, false);
		}

		SetText(Components.Label_Build, NTextManager.Instance.GetText("UI_GUILD_BUILDING_PLACE"));

		// With GUILDID 0 or below, the build button keeps the visibility set above, and no label
		// colours or requirement text change.
		if (NrTSingleton<User>.Instance.GUILDID > 0)
		{
			//리서치 레벨에 따른 건축 가능/ 불가능 여부 판단
			int indexInKind = info.Index;
			// The limit check takes this row's zero-based Index, so each slot of a kind is checked
			// on its own.
			bool isPossible = NrTSingleton<GuildManager>.Instance.GetGuild().CheckBuildLimit(info.GuildBuildInfo.Kind, info.Index);

			//여러 이유로 지을 수 없다.
			GetControl<UISprite>(Components.Button_Build).gray = !isPossible;
			// The sprite is grayed and the button disabled together, so the button looks and
			// behaves unavailable.
			GetControl<UIButton>(Components.Button_Build).enabled = isPossible;

			if (false == isPossible)
			{
				// The requirement text comes from the research kind of this building's table row.
				// It is formatted with the research name and info.Index unmodified.
				GuildBuildingInfoData ndt = GuildBuildingInfo.Find(info.GuildBuildInfo.Kind, info.GuildBuildInfo.Level);
				if (ndt != null)
				{
					GuildResearchUiInfoData nirt = GuildResearchUiInfo.Find(ndt.ResearchKind);

					string researchNameAndLevel = string.Format(NTextManager.Instance.GetText("UI_GUILD_TERRITORY_GUILD_RESEARCH_FORMAT"),
						NTextManager.Instance.GetText(nirt.Name), indexInKind);

					// Unavailable slots dim the name, requirement and build labels to a gray of
					// 111,113,113 with alpha 180.
					UILabel label = GetControl<UILabel>(Components.Label_DefaultName);
					if (label != null)
						label.color = new Color32(111, 113, 113, 180);

					UILabel label2 = GetControl<UILabel>(Components.Label_Level_04_NoBuild);
					if (label2 != null)
					{
						label2.color = new Color32(111, 113, 113, 180);
						label2.text = string.Format(NTextManager.Instance.GetText("UI_GUILD_TERRITORY_GUILD_RESEARCH_FORMAT"),
							NTextManager.Instance.GetText(nirt.Name), indexInKind);
					}

					UILabel label3 = GetControl<UILabel>(Components.Label_Build);
					if (label3 != null)
						label3.color = new Color32(111, 113, 113, 180);
				}
			}
			else
			{
				// Available slots get lighter label colours, the "no location" text in the
				// requirement label, and a white build label.
				UILabel label = GetControl<UILabel>(Components.Label_DefaultName);
				if (label != null)
					label.color = new Color32(172, 184, 204, 180);

				UILabel label2 = GetControl<UILabel>(Components.Label_Level_04_NoBuild);
				if (label2 != null)
				{
					label2.color = new Color32(127, 136, 151, 180);
					label2.text = NTextManager.Instance.GetText("ERROR_GUILD_TERRITORY_NO_LOCATION");
				}

				UILabel label3 = GetControl<UILabel>(Components.Label_Build);
				if (label3 != null)
					label3.color = UnityEngine.Color.white;
			}
		}
	}

	//채굴기 활성화
	private void UpdateActiveMine()
	{
		// Fills the shared BuildRampart panel with mine data. The maximum is the fixed
		// ConstInfo.GuildBuildCountMine, with no buff applied.
		SetActive(Components.BuildRampart, true);

		SetSprite(Components.Sprite_Building_BuildRampart, GetSpriteName(info.GuildBuildInfo.Kind));
		SetText(Components.Label_BuildingName2, GetBuildName(info.GuildBuildInfo.Kind));

		SetText(Components.Label_rampart_01, NTextManager.Instance.GetText("UI_GUILD_TERRITORY_LOCATION"));
		SetText(Components.Label_rampart_02, NTextManager.Instance.GetText("UI_GUILD_TERRITORY_CONSTRUCT"));
		SetText(Components.Label_rampart_03, NTextManager.Instance.GetText("UI_GUILD_TERRITORY_REPAIR"));
		SetText(Components.Label_rampart_04, NTextManager.Instance.GetText("UI_GUILD)TERRITORY_RETUREN_NAVALMINE"));

		SetText(Components.Label_Condition_Rampart, NTextManager.Instance.GetText("UI_COMMON_CONSTRUCT"));
		SetText(Components.Label_Repair_02, NTextManager.Instance.GetText("UI_RAMPART_REPAIR_BUTTON"));
		SetText(Components.Label_Condition_Rampart2, NTextManager.Instance.GetText("UI_GUILD_FIELD_WITHDRAW"));

		// These three guild counts drive everything below: mines with a location, mines being
		// built or finished, and mines without a location.
		int mineLocationCnt = NrTSingleton<GuildManager>.Instance.GetGuild().GetMine_LocationCnt();//위치가 있는 것
		int mineBuildingCnt = NrTSingleton<GuildManager>.Instance.GetGuild().GetMine_BuildingCnt();//건설중이거나 완료된것
		int mineNolocationCnt = NrTSingleton<GuildManager>.Instance.GetGuild().GetMine_NoLocationCnt();//위치가 없는 것

		//위치 변경 필요 여부
		if (mineNolocationCnt > 0 && NrTSingleton<User>.Instance.GuildMemberRank >= GUILD_BUILD_AUTHORITY_RANK)
		{
			// The exclamation mark appears only when some mine lacks a location and the user is
			// rank 4 or above.
			SetActive(Components.Exclamation_mark_03_Rampart, true);
		}
		else
		{
			SetActive(Components.Exclamation_mark_03_Rampart, false);
		}

		// Placement is possible only while the guild's mine count is below the maximum. For
		// example, 2 of 3 allows it and 3 of 3 does not.
		int totalAvailableCount = NrTSingleton<GuildManager>.Instance.GetGuild().GetBuildCountFromKind(KIND_MINE);
		int maxCount = Datas.ConstInfo.GuildBuildCountMine;

		// Shows placed mines over the maximum, for example "2 / 3".
		SetText(Components.Label_rampart_01_1, string.Format("{0} / {1}", mineLocationCnt, maxCount));

		// While a mine is being built or is finished, the coordinate button shows the cell of
		// GetBuildMineBuilding. Otherwise a "none" text replaces it.
		if (mineBuildingCnt > 0)
		{
			SetActive(Components.Label_rampart_02_1, false);
			SetActive(Components.XY_WindowBase, true);
			SetActive(Components.Button_Coordinate_Rampart, true);

			FIELD_GUILD_INFO buildFense = NrTSingleton<GuildManager>.Instance.GetGuild().GetBuildMineBuilding();

			if (buildFense != null)
				SetText(Components.Label_Coordinate_Rampart, string.Format("{0}:{1}", buildFense.Cell_X, buildFense.Cell_Y));
		}
		else
		{
			SetActive(Components.XY_WindowBase, false);
			SetActive(Components.Button_Coordinate_Rampart, false);
			SetActive(Components.Label_rampart_02_1, true);
			SetText(Components.Label_rampart_02_1, NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT_DATA_NONE"));
		}

		// Below rank 4, the placement button is hidden only when nothing is being built, and the
		// collection button is always hidden. Rank 4 and above get the placement button enabled,
		// which the last branch below may disable again.
		if (NrTSingleton<User>.Instance.GuildMemberRank < GUILD_BUILD_AUTHORITY_RANK)
		{
			if (mineBuildingCnt <= 0)
				SetActive(Components.Button_Placement_02, false);//채굴기의 위치

			SetActive(Components.Button_Collection_02, false);//채굴기 회수 비활성화
		}
		else
		{
			SetActive(Components.Point_03_1, false);//위치 변경 = 포인트
			SetActive(Components.Label_Placement_02_1, false);//위치

			GetControl<UISprite>(Components.Button_Placement_Bule).gray = false;
			GetControl<UIButton>(Components.Button_Placement_Bule).enabled = true;
		}

		//건설 가능 여부
		bool IsPossible = totalAvailableCount < maxCount ? true : false;

		// Unplaced mines take priority and show the relocation hint. Next comes a mine under
		// construction, which shows the support text. Only when neither applies does the button
		// offer placement, enabled by IsPossible.
		if (mineNolocationCnt > 0)
		{
			SetActive(Components.Point_03_1, true);
			SetText(Components.Label_Point_03_1, NTextManager.Instance.GetText("UI_GUILD_TERRITORY_RETURN_NAVALMINE_RELOCATION"));

			UILabel nivController = GetControl<UILabel>(Components.Label_Point_03_1);
			UISprite nisController = GetControl<UISprite>(Components.Point_03_1);

			// The hint text was just changed, so the label's and icon's NGUI anchors are
			// recalculated to follow the new text size.
			if (null != nivController)
				nivController.UpdateAnchors();

			if (null != nisController)
				nisController.UpdateAnchors();
		}
		else if (mineBuildingCnt > 0)
		{
			SetActive(Components.Label_Placement_02_1, true);//위치
			SetText(Components.Label_Placement_02_1, NTextManager.Instance.GetText("UI_GUILD_BUILD_SUPPORT"));
		}
		else
		{
			SetActive(Components.Label_Placement_02_1, true);//위치
			SetText(Components.Label_Placement_02_1, NTextManager.Instance.GetText("UI_GUILD_BUILDING_PLACE"));

			GetControl<UISprite>(Components.Button_Placement_Bule).gray = !IsPossible;
			GetControl<UIButton>(Components.Button_Placement_Bule).enabled = IsPossible;
		}

		//보수
		//회수

		SetText(Components.Label_rampart_03_1, string.Format("0"));
		// The repair count is always "0" for mines. The return count is the number of unplaced
		// mines.
		SetText(Components.Label_rampart_04_1, string.Format("{0}", mineNolocationCnt));

		// When the limit is reached, the research requirement text is written with info.Index as
		// it is.
		if (false == IsPossible)
		{

			GuildBuildingInfoData ndt = GuildBuildingInfo.Find(info.GuildBuildInfo.Kind, info.GuildBuildInfo.Level);
			if (ndt != null)
			{
				GuildResearchUiInfoData nirt = GuildResearchUiInfo.Find(ndt.ResearchKind);

				string researchNameAndLevel = string.Format(NTextManager.Instance.GetText("UI_GUILD_TERRITORY_GUILD_RESEARCH_FORMAT"),
					NTextManager.Instance.GetText(nirt.Name), info.Index);

				SetText(Components.Label_Level_04_NoBuild, string.Format(NTextManager.Instance.GetText("UI_GUILD_TERRITORY_GUILD_RESEARCH_FORMAT"),
					NTextManager.Instance.GetText(nirt.Name), info.Index));
			}


		}
	}

	//성벽 활성화
	private void UpdateActiveFense()
	{
		// Fills the BuildRampart panel with rampart data. It follows the same layout as the mine
		// version, but buffs the maximum count, shows a repair count, and enables withdraw by the
		// placed count.
		SetActive(Components.BuildRampart, true);

		SetSprite(Components.Sprite_Building_BuildRampart, GetSpriteName(info.GuildBuildInfo.Kind));
		SetText(Components.Label_BuildingName2, GetBuildName(info.GuildBuildInfo.Kind));

		SetText(Components.Label_rampart_01, NTextManager.Instance.GetText("UI_GUILD_TERRITORY_LOCATION"));
		SetText(Components.Label_rampart_02, NTextManager.Instance.GetText("UI_GUILD_TERRITORY_CONSTRUCT"));
		SetText(Components.Label_rampart_03, NTextManager.Instance.GetText("UI_GUILD_TERRITORY_REPAIR"));
		SetText(Components.Label_rampart_04, NTextManager.Instance.GetText("UI_GUILD_TERRITORY_RETURN_RAMPART"));

		SetText(Components.Label_Condition_Rampart, NTextManager.Instance.GetText("UI_COMMON_CONSTRUCT"));
		SetText(Components.Label_Repair_02, NTextManager.Instance.GetText("UI_RAMPART_REPAIR_BUTTON"));
		SetText(Components.Label_Condition_Rampart2, NTextManager.Instance.GetText("UI_GUILD_FIELD_WITHDRAW"));

		// These are the guild counts of ramparts with a location, being built or finished, needing
		// repair, and without a location.
		int fenseLocationCnt = NrTSingleton<GuildManager>.Instance.GetGuild().GetFense_LocationCnt();//위치가 있는 것
		int fenseBuildingCnt = NrTSingleton<GuildManager>.Instance.GetGuild().GetFense_BuildingCnt();//건설중이거나 완료된것
		int fenseRepairCnt = NrTSingleton<GuildManager>.Instance.GetGuild().GetFense_RepairCnt();
		int fenseNolocationCnt = NrTSingleton<GuildManager>.Instance.GetGuild().GetFense_NoLocationCnt();//위치가 없는 것

		//위치 변경 필요 여부
		if (fenseNolocationCnt > 0 && NrTSingleton<User>.Instance.GuildMemberRank >= GUILD_BUILD_AUTHORITY_RANK)
		{
			SetActive(Components.Exclamation_mark_03_Rampart, true);
		}
		else
		{
			SetActive(Components.Exclamation_mark_03_Rampart, false);
		}

		int totalAvailableCount = NrTSingleton<GuildManager>.Instance.GetGuild().GetBuildCountFromKind(KIND_RAMPART);
		double baseRampartCount = Datas.ConstInfo.GuildBuildCountRampart;
		// The base count from ConstInfo is run through the guild buff stat total for id 7306 and
		// truncated. For example, a total of 12.0 gives a maximum of 12.
		int maxCount = (int)NrTSingleton<GuildManager>.Instance.GetGuild().GetBuffStatManager().GetTotal(7306, baseRampartCount);

		SetText(Components.Label_rampart_01_1, string.Format("{0} / {1}", fenseLocationCnt, maxCount));

		// While a rampart is being built or is finished, its coordinates from
		// GetBuildFenseBuilding are shown, and Click_CoordinateRampart moves to the same building.
		if (fenseBuildingCnt > 0)
		{
			SetActive(Components.Label_rampart_02_1, false);
			SetActive(Components.XY_WindowBase, true);
			SetActive(Components.Button_Coordinate_Rampart, true);

			FIELD_GUILD_INFO buildFense = NrTSingleton<GuildManager>.Instance.GetGuild().GetBuildFenseBuilding();

			if (buildFense != null)
				SetText(Components.Label_Coordinate_Rampart, string.Format("{0}:{1}", buildFense.Cell_X, buildFense.Cell_Y));
		}
		else
		{
			SetActive(Components.XY_WindowBase, false);
			SetActive(Components.Button_Coordinate_Rampart, false);
			SetActive(Components.Label_rampart_02_1, true);
			SetText(Components.Label_rampart_02_1, NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT_DATA_NONE"));
		}

		// The hint and placement label are hidden for every rank first. The priority block below
		// shows one of them again.
		SetActive(Components.Point_03_1, false);//위치 변경 = 포인트
		SetActive(Components.Label_Placement_02_1, false);//위치

		if (NrTSingleton<User>.Instance.GuildMemberRank < GUILD_BUILD_AUTHORITY_RANK)
		{
			if (fenseBuildingCnt <= 0)
				SetActive(Components.Button_Placement_02, false);//채굴기의 위치

			SetActive(Components.Button_Collection_02, false);//채굴기 회수 비활성화
		}
		else
		{
			GetControl<UISprite>(Components.Button_Placement_Bule).gray = false;
			GetControl<UIButton>(Components.Button_Placement_Bule).enabled = true;
		}

		//건설 가능 여부
		bool IsPossible = totalAvailableCount < maxCount ? true : false;

		// As for mines, unplaced ramparts come first, then a rampart under construction, and
		// otherwise placement enabled by IsPossible.
		if (fenseNolocationCnt > 0)
		{
			SetActive(Components.Point_03_1, true);
			SetText(Components.Label_Point_03_1, NTextManager.Instance.GetText("UI_GUILD_TERRITORY_RETURN_RAMPART_RELOCATION"));

			UILabel nivController = GetControl<UILabel>(Components.Label_Point_03_1);
			UISprite nisController = GetControl<UISprite>(Components.Point_03_1);

			if (null != nivController)
				nivController.UpdateAnchors();

			if (null != nisController)
				nisController.UpdateAnchors();
		}
		else if (fenseBuildingCnt > 0)
		{
			SetActive(Components.Label_Placement_02_1, true);//위치
			SetText(Components.Label_Placement_02_1, NTextManager.Instance.GetText("UI_GUILD_BUILD_SUPPORT"));
		}
		else
		{
			SetActive(Components.Label_Placement_02_1, true);//위치
			SetText(Components.Label_Placement_02_1, NTextManager.Instance.GetText("UI_GUILD_BUILDING_PLACE"));

			GetControl<UISprite>(Components.Button_Placement_Bule).gray = !IsPossible;
			GetControl<UIButton>(Components.Button_Placement_Bule).enabled = IsPossible;
		}

		//보수
		//回收=요새철거
		SetText(Components.Label_rampart_03_1, string.Format("{0} / {1}", fenseRepairCnt, fenseLocationCnt));
		// The repair label shows repair-needed over placed, for example "1 / 4". The return label
		// shows the unplaced count.
		SetText(Components.Label_rampart_04_1, string.Format("{0}", fenseNolocationCnt));
		// Withdraw is grayed and disabled when GuildManager reports no placed ramparts, which is
		// the same condition on which RemovePense returns early.
		if (NrTSingleton<GuildManager>.Instance.GetFense_LocationCnt() == 0)
		{
			UIButton ip = GetControl<UIButton>(Components.Button_Condition_Rampart2);
			if (ip != null)
			{
				ip.enabled = false;
			}

			UISprite sp = GetControl<UISprite>(Components.Button_Condition_Rampart2);
			if (sp != null)
			{
				sp.gray = true;
			}
		}
		else
		{
			UIButton ip = GetControl<UIButton>(Components.Button_Condition_Rampart2);
			if (ip != null)
			{
				ip.enabled = true;
			}

			UISprite sp = GetControl<UISprite>(Components.Button_Condition_Rampart2);
			if (sp != null)
			{
				sp.gray = false;
			}
		}

		// When the limit is reached, the research text uses Index + 1.
		if (false == IsPossible)
		{

			GuildBuildingInfoData ndt = GuildBuildingInfo.Find(info.GuildBuildInfo.Kind, info.GuildBuildInfo.Level);
			if (ndt != null)
			{
				GuildResearchUiInfoData nirt = GuildResearchUiInfo.Find(ndt.ResearchKind);

				string researchNameAndLevel = string.Format(NTextManager.Instance.GetText("UI_GUILD_TERRITORY_GUILD_RESEARCH_FORMAT"),
					NTextManager.Instance.GetText(nirt.Name), info.Index + 1);

				SetText(Components.Label_Level_04_NoBuild, string.Format(NTextManager.Instance.GetText("UI_GUILD_TERRITORY_GUILD_RESEARCH_FORMAT"),
					NTextManager.Instance.GetText(nirt.Name), info.Index + 1));
			}
		}
	}

	/// <summary>
	/// 길드 채굴기와 성벽 배치
	/// </summary>
	public void OnClickLocation()
	{
		// Only mine and rampart rows react. Any other kind ignores the click.
		switch (info.GuildBuildInfo.Kind)
		{
			case KIND_MINE:
				Click_MineLocation();
				break;
			case KIND_RAMPART:
				Click_FenseLocation();
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// 배치 가능한 커맨드센터 / 요새는 드래그를 하지만 채굴기와 성벽은 바로 건설모드가 되지 않고 추가 팝업을 거침
	/// </summary>
	public void Click_MineLocation()
	{
		// Returns silently when the field move check fails or when more than 2 mines exist. The
		// remaining steps open the unplaced mine list, the support dialog for a mine being built,
		// or direct placement, in that priority.
		if (NrTSingleton<User>.Instance.CheckCanMoveToField(false) == false)
			return;

		// A count of 3 or more stops here, and a count of 2 still continues.
		if (2 < NrTSingleton<GuildManager>.Instance.GetBuildCountFromKind(KIND_MINE))//수정여부 확인
		{
			return;
		}

		//지오 셀 설정
		GuildBuildingInfoData ndt = GuildBuildingInfo.Find(info.GuildBuildInfo.Kind, info.GuildBuildInfo.Level);
		if (ndt == null)
			return;

		// Any mine without a location opens the list dialog, so the player picks which one to
		// place.
		if (NrTSingleton<GuildManager>.Instance.GetMine_NoLocationCnt() >= 1)
		{
			//위치가 없는 채굴기 리스트
			GuildMineListDlg dlg = UIFormManager.Instance.GetUIForm<GuildMineListDlg>("GuildrampartListDlg");
			dlg.Open();
		}
		else if (NrTSingleton<GuildManager>.Instance.GetMine_BuildingCnt() > 0)//배치 가능한지
		{
			FIELD_GUILD_INFO buildMine = NrTSingleton<GuildManager>.Instance.GetGuild().GetBuildMineBuilding();

			if (buildMine != null)
			{
				GuildBuildSupportDlg2 dlg = UIFormManager.Instance.GetUIForm<GuildBuildSupportDlg2>("GuildBuildSupportDlg2");
				// The support dialog gets level 0 and UpdateInfo, so this row can redraw
				// afterwards.
				dlg.SetParam(buildMine.Kind, 0, buildMine.FieldObjectID, UpdateInfo);
				dlg.Open();
			}
		}
		else
		{
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "build_common",
				AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

			SetPlaceMine();
		}
	}

	public void Click_FenseLocation()
	{
		if (NrTSingleton<User>.Instance.CheckCanMoveToField(false) == false)
			return;

		// Rampart placement stops silently at 100 or more ramparts.
		if (NrTSingleton<GuildManager>.Instance.GetBuildCountFromKind(KIND_RAMPART) >= 100)
		{
			return;
		}

		//지오 셀 설정
		GuildBuildingInfoData ndt = GuildBuildingInfo.Find(info.GuildBuildInfo.Kind, info.GuildBuildInfo.Level);
		if (ndt == null)
			return;

		// An unplaced rampart opens the rampart list, a rampart under construction opens the
		// support dialog, and otherwise SetPlace starts placement.
		if (NrTSingleton<GuildManager>.Instance.GetFense_NoLocationCnt() >= 1)
		{
			//위치가 없는 성벽리스트
			GuildrampartListDlg dlg = UIFormManager.Instance.GetUIForm<GuildrampartListDlg>("GuildrampartListDlg");
			dlg.Open();
		}
		else if (NrTSingleton<GuildManager>.Instance.GetFense_BuildingCnt() > 0)//배치 가능한지
		{
			FIELD_GUILD_INFO buildFense = NrTSingleton<GuildManager>.Instance.GetGuild().GetBuildFenseBuilding();

			if (buildFense != null)
			{
				GuildBuildSupportDlg2 dlg = UIFormManager.Instance.GetUIForm<GuildBuildSupportDlg2>("GuildBuildSupportDlg2");
				dlg.SetParam(buildFense.Kind, 0, buildFense.FieldObjectID, UpdateInfo);
				dlg.Open();
			}
		}
		else
		{
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "build_common",
				AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

			SetPlace();
		}
	}

	/// <summary>
	/// 채굴기 배치
	/// </summary>
	private void SetPlaceMine()
	{
		//지오 셀 설정
		GuildBuildingInfoData ndt = GuildBuildingInfo.Find(info.GuildBuildInfo.Kind, info.GuildBuildInfo.Level);
		if (ndt == null)
			return;

		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "build_common",
			AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

		// If some mine lacks a location, its id and level are selected so that placement targets
		// it. Otherwise id and level are 0.
		FIELD_GUILD_INFO buildOreRefinery = NrTSingleton<GuildManager>.Instance.GetGuild().GetBuildMineNoLocation();
		if (buildOreRefinery != null)
		{
			GameCameraController.Instance.SELECT_FIELDOBJECTID = buildOreRefinery.FieldObjectID;
			GameCameraController.Instance.SELECT_GUILDBUILDLEVEL = buildOreRefinery.Level;
		}
		else
		{
			GameCameraController.Instance.SELECT_FIELDOBJECTID = 0;
			GameCameraController.Instance.SELECT_GUILDBUILDLEVEL = 0;
		}

		// The kind is forced to KIND_MINE whatever the row's Kind is, and SetBuildingInfo below
		// also uses KIND_MINE. The region values still come from this.info.
		GameCameraController.Instance.SELECT_GUILDBUILDKIND = KIND_MINE;
		GameCameraController.Instance.SELECT_ASSET_INDEX = 0;

		UIFormManager.Instance.CloseUIForm<GuildBuildingListDlg_new>("GuildBuildingListDlg_new");
		UIFormManager.Instance.CloseUIForm<GuildMenuDlg_new>("GuildMenuDlg_new");

		if (NrTSingleton<User>.Instance.CheckCanMoveToField(true))
		{
			GameMain.Instance.ChangeStage(typeof(FieldStage));

			//필드 맵으로 바뀌면 N3DWorkInfoDlg를 세팅한다.
			FieldMapManager.SetLastTrackingCameraPos();

			// This uses the same reserved field event pattern as Click_Support, with this.info as
			// the row and the local info as the work info.
			NrTSingleton<Territory>.Instance.ReserveFieldChangeEvent((value) =>
			{
				N3DWorkInfo info = new N3DWorkInfo(N3DWorkInfoDlg.WorkInfoFlag.GuildBuilding, 0);
				GameLogic.Field.FieldType fieldType = NrTSingleton<User>.Instance.Field_Type;
				N3DWorkInfoDlg dlg = UIFormManager.Instance.OpenUIForm3DPosition<N3DWorkInfoDlg>("N3DWorkInfoDlg", FieldMapManager.Get(fieldType).gameObject,
					new Vector3(FieldPosition.current.x, 0, FieldPosition.current.y), "UI Root");
				dlg.SetWorkInfo(info);

				int regionHalfSize = PublicMethod.BuildingRegionHalfSize(this.info.GuildBuildInfo.Kind);
				bool onlyInRegion = PublicMethod.BuildingOnlyInRegion(this.info.GuildBuildInfo.Kind);

				dlg.SetBuildingInfo(Recycler.KindId.GetKindValue(Recycler.RecycleType.GUILD_BUILDING, KIND_MINE), ndt.Size.Key,
					regionHalfSize, onlyInRegion);

				FieldMapManager.ResetLastTrackingCameraPos();
			}, FieldEventType.eFieldOnUpdate);
		}
	}

	/// <summary>
	/// 가지고있는 요새 중 1개 따와서 세팅
	/// </summary>
	private void SetPlace()
	{
		//지오 셀 설정
		GuildBuildingInfoData ndt = GuildBuildingInfo.Find(info.GuildBuildInfo.Kind, info.GuildBuildInfo.Level);
		if (ndt == null)
			return;

		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "build_common",
			AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

		// An unplaced rampart, if there is one, supplies the selected id and level. Otherwise both
		// are 0, and the kind is always KIND_RAMPART.
		FIELD_GUILD_INFO buildFense = NrTSingleton<GuildManager>.Instance.GetGuild().GetBuildFenseNoLocation();
		if (buildFense != null)
		{
			GameCameraController.Instance.SELECT_FIELDOBJECTID = buildFense.FieldObjectID;
			GameCameraController.Instance.SELECT_GUILDBUILDLEVEL = buildFense.Level;
		}
		else
		{
			GameCameraController.Instance.SELECT_FIELDOBJECTID = 0;
			GameCameraController.Instance.SELECT_GUILDBUILDLEVEL = 0;
		}

		GameCameraController.Instance.SELECT_GUILDBUILDKIND = KIND_RAMPART;
		GameCameraController.Instance.SELECT_ASSET_INDEX = 0;

		UIFormManager.Instance.CloseUIForm<GuildBuildingListDlg_new>("GuildBuildingListDlg_new");
		UIFormManager.Instance.CloseUIForm<GuildMenuDlg_new>("GuildMenuDlg_new");

		if (NrTSingleton<User>.Instance.CheckCanMoveToField(true))
		{
			GameMain.Instance.ChangeStage(typeof(FieldStage));

			//필드 맵으로 바뀌면 N3DWorkInfoDlg를 세팅한다.
			FieldMapManager.SetLastTrackingCameraPos();

			// As in the other placement flows, the dialog is built once the field map exists, then
			// the tracking camera position is reset.
			NrTSingleton<Territory>.Instance.ReserveFieldChangeEvent((value) =>
			{
				N3DWorkInfo info = new N3DWorkInfo(N3DWorkInfoDlg.WorkInfoFlag.GuildBuilding, 0);
				GameLogic.Field.FieldType fieldType = NrTSingleton<User>.Instance.Field_Type;
				N3DWorkInfoDlg dlg = UIFormManager.Instance.OpenUIForm3DPosition<N3DWorkInfoDlg>("N3DWorkInfoDlg", FieldMapManager.Get(fieldType).gameObject,
					new Vector3(FieldPosition.current.x, 0, FieldPosition.current.y), "UI Root");
				dlg.SetWorkInfo(info);

				int regionHalfSize = PublicMethod.BuildingRegionHalfSize(this.info.GuildBuildInfo.Kind);
				bool onlyInRegion = PublicMethod.BuildingOnlyInRegion(this.info.GuildBuildInfo.Kind);

				dlg.SetBuildingInfo(Recycler.KindId.GetKindValue(Recycler.RecycleType.GUILD_BUILDING, KIND_RAMPART), ndt.Size.Key,
					regionHalfSize, onlyInRegion);

				FieldMapManager.ResetLastTrackingCameraPos();
			}, FieldEventType.eFieldOnUpdate);
		}
	}

	/// <summary>
	/// 성벽 건설
	/// </summary>
	public void Click_FenseBuild()
	{
		// Places an existing rampart that has no location. When there is none, or when the table
		// row or field move check fails, the click does nothing.
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "selectIcon_T_upgrade",
			AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

		FIELD_GUILD_INFO buildFense = NrTSingleton<GuildManager>.Instance.GetBuildFenseNoLocation();
		if (buildFense == null) return;

		//지오 셀 설정
		GuildBuildingInfoData ndt = GuildBuildingInfo.Find(info.GuildBuildInfo.Kind, info.GuildBuildInfo.Level);
		if (ndt == null)
			return;

		if (NrTSingleton<User>.Instance.CheckCanMoveToField(false) == false)
			return;

		GameCameraController.Instance.SELECT_FIELDOBJECTID = buildFense.FieldObjectID;
		GameCameraController.Instance.SELECT_GUILDBUILDKIND = KIND_RAMPART;
		// Placement of the selected rampart starts at level 1 and asset index 0.
		GameCameraController.Instance.SELECT_GUILDBUILDLEVEL = 1;
		GameCameraController.Instance.SELECT_ASSET_INDEX = 0;

		UIFormManager.Instance.CloseUIForm<GuildBuildingListDlg_new>("GuildBuildingListDlg_new");
		UIFormManager.Instance.CloseUIForm<GuildMenuDlg_new>("GuildMenuDlg_new");

		if (NrTSingleton<User>.Instance.CheckCanMoveToField(true))
		{
			GameMain.Instance.ChangeStage(typeof(FieldStage));

			//필드 맵으로 바뀌면 N3DWorkInfoDlg를 세팅한다.
			FieldMapManager.SetLastTrackingCameraPos();

			NrTSingleton<Territory>.Instance.ReserveFieldChangeEvent((value) =>
			{
				N3DWorkInfo info = new N3DWorkInfo(N3DWorkInfoDlg.WorkInfoFlag.GuildBuilding, 0);
				GameLogic.Field.FieldType fieldType = NrTSingleton<User>.Instance.Field_Type;
				N3DWorkInfoDlg dlg = UIFormManager.Instance.OpenUIForm3DPosition<N3DWorkInfoDlg>("N3DWorkInfoDlg", FieldMapManager.Get(fieldType).gameObject,
					new Vector3(FieldPosition.current.x, 0, FieldPosition.current.y), "UI Root");
				dlg.SetWorkInfo(info);

				int regionHalfSize = PublicMethod.BuildingRegionHalfSize(this.info.GuildBuildInfo.Kind);
				bool onlyInRegion = PublicMethod.BuildingOnlyInRegion(this.info.GuildBuildInfo.Kind);

				dlg.SetBuildingInfo(Recycler.KindId.GetKindValue(Recycler.RecycleType.GUILD_BUILDING, KIND_RAMPART), ndt.Size.Key,
					regionHalfSize, onlyInRegion);

				FieldMapManager.ResetLastTrackingCameraPos();
			}, FieldEventType.eFieldOnUpdate);
		}
	}

	/// <summary>
	/// 성벽 수리
	/// </summary>
	public void Click_FenseRepair()
	{
		// Finds a rampart that needs repair. If there is none, it shows an alarm. Otherwise it
		// moves the field camera to that rampart's cell and closes the list and menu.
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "selectIcon_T_upgrade",
			AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

		FIELD_GUILD_INFO buildFense = NrTSingleton<GuildManager>.Instance.GetBuildFenseRepair();
		if (buildFense == null)
		{
			PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
			dlg.Set(NTextManager.Instance.GetText("ERROR_NO_REPAIR_GUILD_RAMPART"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			return;
		}

		NrTSingleton<User>.Instance.ForceMoveFieldStage(
			new Vector3(buildFense.Cell_X, 0, buildFense.Cell_Y));

		UIFormManager.Instance.CloseUIForm<GuildBuildingListDlg_new>("GuildBuildingListDlg_new");
		UIFormManager.Instance.CloseUIForm<GuildMenuDlg_new>("GuildMenuDlg_new");
	}

	/// <summary>
	/// 성벽 요새 회수
	/// </summary>
	private void RemovePense()
	{
		// Returns at once when no rampart is placed. Otherwise it scans rampart indices from 0 up
		// to the buffed maximum and moves to the first one that has a cell.
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "selectIcon_T_upgrade",
			AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

		if (NrTSingleton<GuildManager>.Instance.GetFense_LocationCnt() == 0) return;

		double baseRampartCount = Datas.ConstInfo.GuildBuildCountRampart;
		// The loop bound uses the same 7306 buff total as the maximum shown in UpdateActiveFense.
		int max = (int)NrTSingleton<GuildManager>.Instance.GetGuild().GetBuffStatManager().GetTotal(7306, baseRampartCount);

		//위치가 있는 건설물 중 존재하는 친구 찾아서 위치 이동
		for (int i = 0; i < max; i++)
		{
			FIELD_GUILD_INFO buildFense = NrTSingleton<GuildManager>.Instance.GetBuildInfoFromKind(KIND_RAMPART, i);

			// A negative X or Y marks a rampart with no cell on the map, so the scan skips it.
			if (buildFense.Cell_Y < 0 || buildFense.Cell_X < 0)
				continue;

			NrTSingleton<User>.Instance.ForceMoveFieldStage(
				new Vector3(buildFense.Cell_X, 0, buildFense.Cell_Y));

			UIFormManager.Instance.CloseUIForm<GuildBuildingListDlg_new>("GuildBuildingListDlg_new");
			UIFormManager.Instance.CloseUIForm<GuildMenuDlg_new>("GuildMenuDlg_new");

			// Only the first rampart with a cell is used, after moving there and closing the
			// dialogs.
			return;
		}
	}

	private void RemoveMine()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "selectIcon_T_upgrade",
			AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

		// Returns at once when no mine has a location.
		if (NrTSingleton<GuildManager>.Instance.GetMine_LocationCnt() == 0) return;

		int max = Datas.ConstInfo.GuildBuildCountMine;

		//위치가 있는 건설물 중 존재하는 친구 찾아서 위치 이동
		for (int i = 0; i < max; i++)
		{
			// The index is the placed count minus one. For example, 2 placed mines give index 1.
			FIELD_GUILD_INFO buildFense = NrTSingleton<GuildManager>.Instance.GetBuildInfoFromKind(KIND_MINE, NrTSingleton<GuildManager>.Instance.GetMine_LocationCnt() - 1);

			if (buildFense.Cell_X < 0 || buildFense.Cell_Y < 0)
				continue;

			NrTSingleton<User>.Instance.ForceMoveFieldStage(
				new Vector3(buildFense.Cell_X, 0, buildFense.Cell_Y));

			UIFormManager.Instance.CloseUIForm<GuildBuildingListDlg_new>("GuildBuildingListDlg_new");
			UIFormManager.Instance.CloseUIForm<GuildMenuDlg_new>("GuildMenuD");

			return;
		}
	}

	/// <summary>
	/// 회수. 성벽만 회수 위치로 이동
	/// </summary>
	public void Click_Remove()
	{
		// Below rank 4 the alarm is shown. Otherwise mine rows do nothing and rampart rows move to
		// a placed rampart through RemovePense.
		if (NrTSingleton<User>.Instance.GuildMemberRank < GUILD_BUILD_AUTHORITY_RANK)
		{
			PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
			dlg.Set(NTextManager.Instance.GetText("ERROR_GUILD_TERRITORY_AUTHORITY_R4"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			return;
		}

		int kind = info.GuildBuildInfo.Kind;
		switch (kind)
		{
			case KIND_MINE:
				//채굴기 회수 안함
				break;
			case KIND_RAMPART:
				RemovePense();
				break;
			default:
				break;
		}
	}

	//----------------------------------------------------------------
	// helper methods
	//----------------------------------------------------------------
	string GetSpriteName(int kind)
	{
		// The icon is looked up for the given kind at this row's Level, and an empty string is
		// returned when the table has no entry.
		GuildBuildingInfoData ndt = GuildBuildingInfo.Find(kind, info.GuildBuildInfo.Level);
		if (ndt == null) return string.Empty;

		return ndt.Icon;
	}

	string GetBuildName(int kind)
	{
		// Returns the localized name for the given kind at this row's Level, or an empty string
		// when the table has no entry.
		GuildBuildingInfoData ndt = GuildBuildingInfo.Find(kind, info.GuildBuildInfo.Level);
		if (ndt == null) return string.Empty;
		return NTextManager.Instance.GetText(ndt.Name);
	}
}
