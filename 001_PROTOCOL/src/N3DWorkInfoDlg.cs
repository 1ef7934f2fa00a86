/*
 * Drives a small world-space panel that floats over a field object and shows the state of one
 * N3DWorkInfo. Depending on the work, it shows a countdown, a free-complete button, a guild build
 * or move confirmation with a cost label, a ship upgrade gauge, guild cannon or mine launch
 * gauges, or guild erection and repair buttons. SetWorkInfo hides every group, stores the info and
 * turns on the group for the first matching WorkInfoFlag bit, starting a once-per-second
 * InvokeRepeating timer where that group counts down to a UTC completion time. For placement,
 * SetBuildingInfo takes a pooled model and hangs it, with this panel, under a draggable dummy
 * object whose FieldBuildingCellController snaps them to cells; the confirm handlers then read
 * that cell, check the zone and send a FlatBuffers request. The panel ends through Close, whose
 * CloseProcess override returns the pooled model, or by destroying its GameObject, which Update
 * does once workInfo is null and the launch timers do when they finish.
 */
using FlatBuffers;
using GameLogic.Field;
using ValtaNix;
using UnityEngine;

/// <summary>
/// A UIForm marked static in Init, scaled and layered as a head-up widget in SetControl, and reused
/// for whatever work info is passed to SetWorkInfo.
/// </summary>
public class N3DWorkInfoDlg : UIForm
{
	/// <summary>
	/// Keys for the child controls bound by BindControl and read through GetControl, GetGameObject,
	/// SetActive, SetText and SetSlider; each member names one control of the panel.
	/// </summary>
	public enum Components
	{
		Group_Progress,
		Label_ProgressTitle,
		Label_ProgressTime,
		Slider_Time,
		Sprite_ProgressIcon,
		Guild_Support,
		Guild_Request,
		Button_Request,
		FreeWorking,
		Button_FreeWorking,
		Button_Confirm,
		Button_Cancel,
		GuildBuilding,
		Course_Move,
		Button_Confirm_2,
		Button_Cancel_2,
		Label_Confirm_1,
		Label_Confirm_2,
		Sprite_Gord,
		Sprite_Item,
		DragBounds,
		BlockInput,
		Label_MoveGuildBase,
		GuildCannon,
		Button_Confirm2,
		Button_Left,
		Button_Right,
		GuildCannonTower,
		Button_Shoot,
		GuildCannonTowerLaunch,
		ShipUpgrade_Gauge,
		Label_ShipUpgradeTime,
		Sprite_ShipUpgradeTier,
		Sprite_ShipUpgrade_Icon,
		Sprite_ShipUpgrade_GaugeBar,
		GuildErection,
		Button_GuildErection,
		GuildRepair,
		Button_GuildRepair,
		Label_Repair_Price,
		Visible,
		MealPlace,
		OccupyIcon,
		GuildCannonTimer,
		GuildMineTimer,
		Rotation_Time,
		Button_Rotation_Time_Gage,
		Label_Time_Rotation,
		Launch_Time,
		MineLaunch_Time,
		Button_Launch_Time_Gage,
		Button_MineLaunch_Time_Gage,
		Label_Time_Launch,
		Label_Time_MineLaunch
	}

	/// <summary>
	/// Bit flags on N3DWorkInfo.Flag that pick the group SetWorkInfo shows. The bits are tested in
	/// a fixed order and only the first match is used, so Flag = TimeProgress | GuildRepair (0x101)
	/// shows only the progress group. The order is TimeProgress, FreeWorking, GuildBuilding,
	/// IsleMove or CarrierForwardDeploy, Carrier_MoveField, ShipWork_TimeProgress, GuildErection,
	/// GuildRepair, then the two timers, and the timers are considered only while MealPlace is
	/// clear.
	/// </summary>
	[System.Flags]
	public enum WorkInfoFlag : long
	{
		None = 0x0L,
		TimeProgress = 0x1L,
		FreeWorking = 0x2L,
		GuildBuilding = 0x4L,
		IsleMove = 0x8L,
		AssaultIsleMove = 0x10L,
		ShipWork_TimeProgress = 0x20L,
		MealPlace = 0x40L,
		GuildErection = 0x80L,
		GuildRepair = 0x100L,
		GuildCannonTimer = 0x200L,
		CarrierReapir_TimeProgress = 0x400L,
		CarrierForwardDeploy = 0x800L,
		GuildMineTimer = 0x1000L,
		Carrier_MoveField = 0x2000L,
		/// <summary>
		/// Sets the low 31 bits, which covers every flag above, since the highest one is 0x2000.
		/// </summary>
		ALL = 0x7FFFFFFFL
	}

	/// <summary>
	/// The work this panel displays. A null value counts as invalid: Update destroys the panel on
	/// the next frame, so handlers set it to null to end the panel after sending their request.
	/// </summary>
	private N3DWorkInfo workInfo;

	private UILabel[] label_RadarProgressTime = new UILabel[3];

	private UISlider[] slider_RadarTime = new UISlider[3];

	private UILabel label_ProgressTime;

	private UISlider slider_Time;

	private UILabel label_ShipUpgradeTime;

	/// <summary>
	/// Seconds left until the tracked completion time, recomputed on every timer tick from the UTC
	/// value.
	/// </summary>
	private long remainSec;

	/// <summary>
	/// Denominator for the gauge fraction. It is set in UpdateWorkInfo for the progress timer and
	/// recomputed on each tick of the mine and cannon timers; Update_TimeProgress reads whatever
	/// value UpdateWorkInfo stored last.
	/// </summary>
	private long totalSec;

	private Animator animator;

	/// <summary>
	/// Pool kind of the placement model, stored by SetBuildingInfo and used both to acquire the
	/// model and to release it back.
	/// </summary>
	private int realBuildingKind;

	/// <summary>
	/// Placement footprint and options, stored by SetBuildingInfo and passed to the cell controller
	/// and the FARM zone checks in the confirm handlers.
	/// </summary>
	private int cellSize;

	private int regionHalfSize;

	private bool inregion;

	/// <summary>
	/// Pooled model being placed; it is non-null only between ShowFieldBuildingObject and
	/// ReleaseFieldBuildObject.
	/// </summary>
	private GameObject _realBuildingGo;

	/// <summary>
	/// Draggable parent of both the model and this panel. It is created once, then hidden on
	/// release and reactivated on the next show rather than destroyed.
	/// </summary>
	private GameObject _dummyBuildingGo;

	/// <summary>
	/// Snapping controller on the dummy object; the confirm handlers read the chosen cell from it.
	/// </summary>
	private FieldBuildingCellController _buildingCellController;

	/// <summary>
	/// Cell of the guild building this panel belongs to, set by SetCoord and used by the erection
	/// and repair handlers to look up the building.
	/// </summary>
	private short _coordX;

	private short _coordY;

	private EventDelegate.Callback _clickCallback;

	/// <summary>
	/// Rotation captured in SetWorkInfo. Update re-applies it whenever the transform drifts, which
	/// keeps the panel facing the same way after it is reparented; Quaternion.identity switches the
	/// pinning off.
	/// </summary>
	public Quaternion createQuaternan = Quaternion.identity;

	/// <summary>
	/// Found by child name in BindUIControls and possibly null, so the two SetActive helpers check
	/// before toggling.
	/// </summary>
	private Transform visibleRootTrans;

	private Transform headUpIconTrans;

	private GameObject _questEffect;

	public N3DWorkInfo WorkInfo => workInfo;

	/// <summary>
	/// Caches the controls that the timers write to every second, and finds the "Visible" and
	/// "HeadupIcon" children by name anywhere below this transform.
	/// </summary>
	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
		slider_Time = GetControl<UISlider>(Components.Slider_Time);
		label_ProgressTime = GetControl<UILabel>(Components.Label_ProgressTime);
		label_ShipUpgradeTime = GetControl<UILabel>(Components.Label_ShipUpgradeTime);
		visibleRootTrans = base.transform.FindChildRecursive("Visible");
		headUpIconTrans = base.transform.FindChildRecursive("HeadupIcon");
	}

	/// <summary>
	/// Wires each button to its handler and sets SkipCalledOnClick on the confirm, cancel, angle,
	/// erection and repair buttons; Button_FreeWorking is not among them. BlockInput uses
	/// UIEventListener, whose onClick passes the clicked GameObject, which is why
	/// OnClick_CancelDarg takes one.
	/// </summary>
	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_FreeWorking, OnClick_FreeComplete);
		BindEvent<UIButton>(Components.Button_Confirm, OnClick_GuildBuildingConfirm);
		BindEvent<UIButton>(Components.Button_Cancel, OnClick_GuildBuildingCancel);
		BindEvent<UIButton>(Components.Button_Confirm_2, OnClick_CourseMoveConfirm);
		BindEvent<UIButton>(Components.Button_Cancel_2, OnClick_CourseMoveCancel);
		UIEventListener.Get(GetGameObject(Components.BlockInput)).onClick = OnClick_CancelDarg;
		BindEvent<UIButton>(Components.Button_Confirm2, OnClick_GuildCannonAngleConfirm);
		BindEvent<UIButton>(Components.Button_Left, OnClick_GuildCannonAngleLeft);
		BindEvent<UIButton>(Components.Button_Right, OnClick_GuildCannonAngleRight);
		GetControl<UIButton>(Components.Button_Confirm).SkipCalledOnClick = true;
		GetControl<UIButton>(Components.Button_Cancel).SkipCalledOnClick = true;
		GetControl<UIButton>(Components.Button_Confirm_2).SkipCalledOnClick = true;
		GetControl<UIButton>(Components.Button_Confirm2).SkipCalledOnClick = true;
		GetControl<UIButton>(Components.Button_Cancel_2).SkipCalledOnClick = true;
		GetControl<UIButton>(Components.Button_Left).SkipCalledOnClick = true;
		GetControl<UIButton>(Components.Button_Right).SkipCalledOnClick = true;
		GetControl<UIButton>(Components.Button_GuildErection).SkipCalledOnClick = true;
		GetControl<UIButton>(Components.Button_GuildRepair).SkipCalledOnClick = true;
		BindEvent<UIButton>(Components.Button_GuildErection, OnClick_GuildErection);
		BindEvent<UIButton>(Components.Button_GuildRepair, OnClick_GuildRepair);
	}

	public override void Init()
	{
		base.Init();
		IsStatic = true;
	}

	public override void SetControl()
	{
		base.SetControl();
		// Gives the panel its head-up scale and layer each time controls are set.
		Reset_HeadUpSize();
	}

	/// <summary>
	/// Runs every frame, so the pinned rotation wins over any rotation applied by a parent, and a
	/// panel whose work was cleared removes itself one frame after the clearing handler ran.
	/// </summary>
	public void Update()
	{
		if (createQuaternan != Quaternion.identity && createQuaternan != base.transform.rotation)
		{
			base.transform.rotation = createQuaternan;
		}
		if (!IsValidInfo())
		{
			Object.Destroy(base.gameObject);
		}
	}

	public override void Close()
	{
		base.Close();
	}

	/// <summary>
	/// Sends a forest open request for the TerritoryForestController found on a parent object,
	/// using that forest's forestId; if the panel is not under such a controller, nothing is sent.
	/// </summary>
	private void OnClick_OpenResource()
	{
		TerritoryForestController forestController = base.gameObject.GetComponentInParent<TerritoryForestController>();
		if (forestController != null)
		{
			TerritoryController.Instance.Send_GS_TERRITORY_FOREST_OPEN_REQ(forestController.Forest.forestId);
		}
	}

	/// <summary>
	/// Any positive workID runs the work's completedFunc, and workID 1 also opens the dice dialog;
	/// for zero or negative IDs the click only plays the sound.
	/// </summary>
	private void OnClick_Gamble()
	{
		PublicSoundMethod.Play_CommonN3DIcon(AudioManager.ePlayType.FORCE);
		if (0 < workInfo.workID)
		{
			workInfo.completedFunc();
		}
		if (workInfo.workID == 1)
		{
			UIFormManager.Instance.OpenUIForm<GamblingDiceDlg_2>("GamblingDiceDlg_2", "UI Root", true);
		}
	}

	/// <summary>
	/// Turns this panel's world position into a cell by truncating x and z, so a position of (12.7,
	/// 0, 8.2) gives cell (12, 8). An angle update is sent only when the guide's current y
	/// rotation, truncated to an int, differs from the stored Value[0]; the panel closes whether or
	/// not a request was sent.
	/// </summary>
	private void OnClick_GuildCannonAngleConfirm()
	{
		int iCellX = (int)base.transform.position.x;
		int iCellY = (int)base.transform.position.z;
		PublicSoundMethod.Play_CommonN3DIcon(AudioManager.ePlayType.FORCE);
		FieldType fieldType = NrTSingleton<User>.Instance.Field_Type;
		FieldObject fieldObject = FieldMapManager.Get(fieldType).fManager.GetFieldObject(iCellX, iCellY);
		if (fieldObject != null)
		{
			PROTOCOL.COMMON.FIELD_GUILD_INFO guildInfo = NrTSingleton<GuildManager>.Instance.GetLocationBuildInfoFromCell((short)iCellX, (short)iCellY);
			Transform rangeTrans = fieldObject.transform.FindChildRecursive("GuildCannonTowerGuide");
			// The guide's rotation is changed locally by the Left and Right buttons, so this
			// comparison detects whether the user actually turned the tower before a packet is
			// sent.
			if (guildInfo.Value[0] != (int)rangeTrans.eulerAngles.y)
			{
				System.Func<object> func = () => PROTOCOL.FLATBUFFERS.GS_GUILD_CANNONTOWER_ANGLE_UPDATE_REQ.CreateGS_GUILD_CANNONTOWER_ANGLE_UPDATE_REQ(NFlatBufferBuilder.FBB, (short)iCellX, (short)iCellY, (int)rangeTrans.eulerAngles.y);
				NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_CANNONTOWER_ANGLE_UPDATE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_CANNONTOWER_ANGLE_UPDATE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_CANNONTOWER_ANGLE_UPDATE_ACK, func, true);
			}
		}
		OnClick_Close();
	}

	/// <summary>
	/// Turns the cannon tower at this panel's cell by 30 degrees through AddCannonTowerAngle.
	/// Nothing is sent to the server until OnClick_GuildCannonAngleConfirm.
	/// </summary>
	private void OnClick_GuildCannonAngleLeft()
	{
		FieldType fieldType = NrTSingleton<User>.Instance.Field_Type;
		FieldObject fieldObject = FieldMapManager.Get(fieldType).fManager.GetFieldObject((int)base.transform.position.x, (int)base.transform.position.z);
		if (fieldObject != null)
		{
			PublicSoundMethod.Play_CommonN3DIcon(AudioManager.ePlayType.FORCE);
			fieldObject.AddCannonTowerAngle(30);
		}
	}

	/// <summary>
	/// Same as the left button, but turns by -30 degrees.
	/// </summary>
	private void OnClick_GuildCannonAngleRight()
	{
		FieldType fieldType = NrTSingleton<User>.Instance.Field_Type;
		FieldObject fieldObject = FieldMapManager.Get(fieldType).fManager.GetFieldObject((int)base.transform.position.x, (int)base.transform.position.z);
		if (fieldObject != null)
		{
			PublicSoundMethod.Play_CommonN3DIcon(AudioManager.ePlayType.FORCE);
			fieldObject.AddCannonTowerAngle(-30);
		}
	}

	/// <summary>
	/// Requests the second baggage reward with argument 0, then clears workInfo so that Update
	/// destroys the panel on the next frame.
	/// </summary>
	private void OnClick_BAGGAGE_2ND_REWARDITEM_GET_REQ()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_second_baggage", AudioManager.ePlayType.FORCE);
		System.Func<object> func = () => PROTOCOL.FLATBUFFERS.GS_BAGGAGE_2ND_REWARDITEM_GET_REQ.CreateGS_BAGGAGE_2ND_REWARDITEM_GET_REQ(NFlatBufferBuilder.FBB, 0);
		NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_BAGGAGE_2ND_REWARDITEM_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_BAGGAGE_2ND_REWARDITEM_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_BAGGAGE_2ND_REWARDITEM_GET_ACK, func, true);
		workInfo = null;
	}

	/// <summary>
	/// Hides the request button before sending so it cannot be pressed again while the request is
	/// pending. This needs workInfo.BuildingStateInfo to be set, because its _WORK_INFO.IDX
	/// identifies the work.
	/// </summary>
	private void OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "n3dicon_T_guildsupport", AudioManager.ePlayType.FORCE);
		GetGameObject(Components.Guild_Request).SetActive(value: false);
		System.Func<object> func = () => PROTOCOL.FLATBUFFERS.GS_GUILD_WORK_SUPPORT_REQUEST_REQ.CreateGS_GUILD_WORK_SUPPORT_REQUEST_REQ(NFlatBufferBuilder.FBB, workInfo.BuildingStateInfo._WORK_INFO.IDX);
		NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_WORK_SUPPORT_REQUEST_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_ACK, func, true);
	}

	/// <summary>
	/// Sends an equipment state update for the inventory's crafted equipment with state 0, then
	/// clears workInfo so the panel is destroyed on the next frame.
	/// </summary>
	private void OnClick_Crafted()
	{
		System.Func<object> func = () => PROTOCOL.FLATBUFFERS.GS_EQUIPMENT_STATE_UPDATE_REQ.CreateGS_EQUIPMENT_STATE_UPDATE_REQ(NFlatBufferBuilder.FBB, NrTSingleton<Inventory>.Instance.CraftedEquipment._id, 0);
		NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_EQUIPMENT_STATE_UPDATE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_EQUIPMENT_STATE_UPDATE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_EQUIPMENT_STATE_UPDATE_ACK, func, true);
		workInfo = null;
	}

	public void HideFreeWorkButton()
	{
		GetGameObject(Components.FreeWorking).SetActive(value: false);
	}

	public void HideShipUpgradeGauge()
	{
		GetGameObject(Components.ShipUpgrade_Gauge).SetActive(value: false);
	}

	/// <summary>
	/// Hides the free-complete group, then asks the server to finish workID for free. The lambda
	/// reads the workInfo field when the sender invokes it, not when it is created.
	/// </summary>
	public void OnClick_FreeComplete()
	{
		GetGameObject(Components.FreeWorking).SetActive(value: false);
		System.Func<object> func = () => PROTOCOL.FLATBUFFERS.GS_COMMAND_FREE_COMPLETE_REQ.CreateGS_COMMAND_FREE_COMPLETE_REQ(NFlatBufferBuilder.FBB, workInfo.workID);
		NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_COMMAND_FREE_COMPLETE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_FREE_COMPLETE_ACK, func, true);
	}

	/// <summary>
	/// Asks for confirmation before repairing all units with the GEN repair type; the cancel
	/// delegate does nothing.
	/// </summary>
	private void OnClick_DockShipRepair()
	{
		PublicSoundMethod.Play_CommonN3DIcon(AudioManager.ePlayType.FORCE);
		MessageBoxDlg messageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
		messageBoxDlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("UI_COMMON_POPUP_REPAIR_ALLUNIT"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), delegate
		{
			NrTSingleton<User>.Instance.OnClick_UnitRepair(DEFINE.GameDefine.eREPAIR_TYPE.GEN);
		}, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), delegate
		{
		});
	}

	/// <summary>
	/// Reads the cell the user dragged to and sends a guild build request only if the FARM map
	/// accepts the footprint there. If the spot is rejected, it opens an alarm whose text comes
	/// from the first failing check, in this order: not movable, too near another building when
	/// regionHalfSize is positive, or outside the guild's completed zone when inregion is set. The
	/// panel stays open in every case so the user can try another cell.
	/// </summary>
	private void OnClick_GuildBuildingConfirm()
	{
		int iFieldx = _buildingCellController.GetCellX();
		int iFieldy = _buildingCellController.GetCellY();
		PublicSoundMethod.Play_CommonN3DIcon(AudioManager.ePlayType.FORCE);
		if (FieldMapManager.Get(FieldType.FARM).IsBuildableZone(new Vector3(iFieldx, 0f, iFieldy), cellSize, regionHalfSize, inregion))
		{
			// Only a positive selected build kind sends a request; zero or a negative kind leaves
			// the panel open and sends nothing.
			if (GameCameraController.Instance.SELECT_GUILDBUILDKIND != 0 && 0 < GameCameraController.Instance.SELECT_GUILDBUILDKIND)
			{
				System.Func<object> func = () => PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_UPDATE_REQ.CreateGS_GUILD_BUILD_UPDATE_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.GUILDID, GameCameraController.Instance.SELECT_FIELDOBJECTID, GameCameraController.Instance.SELECT_GUILDBUILDKIND, (short)iFieldx, (short)iFieldy, GameCameraController.Instance.SELECT_GUILDBUILDLEVEL);
				NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_UPDATE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_BUILD_UPDATE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_BUILD_UPDATE_ACK, func, false);
			}
		}
		else
		{
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			// The generic text is also used by the final else below, for a spot that passes all
			// three specific checks but still failed IsBuildableZone.
			if (!FieldMapManager.Get(FieldType.FARM).IsMovableZone(new Vector3(iFieldx, 0f, iFieldy), cellSize))
			{
				popUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_LOCATION_CANT_BUILD"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
			}
			else if (regionHalfSize > 0 && !FieldMapManager.Get(FieldType.FARM).IsRegionBuildableZone(new Vector3(iFieldx, 0f, iFieldy), cellSize, regionHalfSize))
			{
				popUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_GUILDBUILDING_NEAR_OTHER_BUILDING"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
			}
			else if (inregion && !FieldMapManager.Get(FieldType.FARM).InRegionMyGuildCompleteZone(new Vector3(iFieldx, 0f, iFieldy), cellSize))
			{
				popUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_GUILDBUILDING_CONSTRUCT_IN_GUILDTERRITORY"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
			}
			else
			{
				popUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_LOCATION_CANT_BUILD"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
			}
		}
	}

	/// <summary>
	/// Closes only when no guild build kind is selected, so a pending placement survives the call.
	/// </summary>
	public void OnCloseDlg()
	{
		if (GameCameraController.Instance.SELECT_GUILDBUILDKIND == 0)
		{
			OnClick_Close();
		}
	}

	/// <summary>
	/// Clears the camera's world selection before closing; the close path then returns the
	/// placement model through CloseProcess.
	/// </summary>
	public void GuildBuildingCancel()
	{
		GameCameraController.Instance.SELECT_TO_WORLD = false;
		GameCameraController.Instance.UnSelectFieldObject();
		OnClick_Close();
	}

	public void OnClick_GuildBuildingCancel()
	{
		PublicSoundMethod.Play_CommonN3DIcon(AudioManager.ePlayType.FORCE);
		GuildBuildingCancel();
	}

	/// <summary>
	/// Confirms a move to the dragged cell. The FARM zone check comes first; if it fails, an alarm
	/// is shown and the panel stays open. Otherwise the tutorial step is cleared and the flag
	/// decides the path, tested in this order: carrier forward deploy, carrier field move, then
	/// isle teleport.
	/// </summary>
	private void OnClick_CourseMoveConfirm()
	{
		short x = (short)_buildingCellController.GetCellX();
		short y = (short)_buildingCellController.GetCellY();
		if (!FieldMapManager.Get(FieldType.FARM).IsBuildableZone(new Vector3(x, 0f, y), cellSize, regionHalfSize, inregion))
		{
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popUpAlarmDlg.Add(NTextManager.Instance.GetText("ERROR_LOCATION_CANT_MOVE"), "Round_Alarm", "Atlas_Common");
		}
		else
		{
			NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.HEADUP_ICON);
			MessageBoxDlg messageBoxDlg = null;
			// Forward deploy opens the attack organization flow unless the carrier already has a
			// work entry of type 47; in that case the user is told the carrier is not ready, the
			// placement is cancelled and the current tutorial guide is completed.
			if ((workInfo.Flag & WorkInfoFlag.CarrierForwardDeploy) != 0)
			{
				PROTOCOL.COMMON.WORK_INFO carrierWork = NrTSingleton<Territory>.Instance.GetWorkIDFrom_IDnType(NrTSingleton<User>.Instance.CARRIERID, 47);
				if (carrierWork != null)
				{
					PopUpAlarmDlg notReadyAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
					notReadyAlarmDlg.Add(NTextManager.Instance.GetText("ERROR_CARRIER_NOT_READY"), "Round_Alarm", "Atlas_Common");
					OnClick_CourseMoveCancel();
					NrTSingleton<TutorialManager>.Instance.CompleteCurrentGuide();
				}
				else
				{
					// The callback runs when the organization dialog reports a side and data; it
					// then opens the deploy dialog and hands both to it. The panel closes right
					// after the dialog is opened, without waiting for the callback.
					AttackOrganizationDlg.OpenUI(delegate(DEFINE.GameDefine.eDEPARTURE_SIDE side, AttackOrganizationData data)
					{
						AttackOrganizationDlg_Deploy attackOrganizationDlg_Deploy = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_Deploy>("AttackOrganizationDlg", "UI Root", true);
						if (attackOrganizationDlg_Deploy != null)
						{
							attackOrganizationDlg_Deploy.SetUI_Deploy(data, side);
						}
					}, new AttackOrganizationData(x, y, Datas.eATTACK_MODE.CARRIER_DEPLOY));
					OnClick_Close();
				}
			}
			else if ((workInfo.Flag & WorkInfoFlag.Carrier_MoveField) != 0)
			{
				AttackOrganizationDlg_Deploy deployDlg = UIFormManager.Instance.GetUIForm<AttackOrganizationDlg_Deploy>("AttackOrganizationDlg", "UI Root");
				if (deployDlg != null)
				{
					// Free moves send ticket kind 0 and count 0; otherwise the user confirms
					// either using a ticket or paying the assault cost.
					if (ForwardDeploy.IsFreeForwardDeploy())
					{
						deployDlg.SendMove(0, 0, x, y);
					}
					else
					{
						messageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
						int forwardDeployTicketKind = ForwardDeploy.GetForwardDeployTicketKind();
						int forwardDeployTicketCount = ForwardDeploy.GetForwardDeployTicketCount();
						if (1 <= forwardDeployTicketCount)
						{
							string szTitle = NTextManager.Instance.GetText("UI_COMMON_NOTICE");
							string szContents = string.Format(NTextManager.Instance.GetText("UI_FIELD_MESSAGE_CONFIRM_CARRIER_MOVE"), NTextManager.Instance.GetText("ITEM_KIND_4008_NAME"));
							// The button shows the use text with one of the owned tickets, so with
							// three tickets it reads "(1/3)" after the text.
							string szButtonYes = $"{NTextManager.Instance.GetText("TREASURE_SKILL_BUTTON_USE")} ({1}/{forwardDeployTicketCount})";
							messageBoxDlg.Set(szTitle, szContents, szButtonYes, delegate
							{
								deployDlg.SendMove(forwardDeployTicketKind, forwardDeployTicketCount, x, y);
							});
						}
						else
						{
							string szTitle = NTextManager.Instance.GetText("UI_COMMON_NOTICE");
							string szContents = string.Format(NTextManager.Instance.GetText("UI_FIELD_MESSAGE_CONFIRM_BUY_ITEM"), NTextManager.Instance.GetText("ITEM_KIND_4008_NAME"));
							string szButtonYes = NTextManager.Instance.GetText("UI_COMMON_BUY");
							messageBoxDlg.Set(szTitle, szContents, szButtonYes, delegate
							{
								// Gold is checked when the button is pressed, not when the box
								// opens. With enough gold the move is sent with kind 5 and the
								// assault cost as count; otherwise the not-enough-gold warning is
								// shown.
								int assaultCost = Datas.ConstInfo.CarrierAssaultCost;
								if (assaultCost <= NrTSingleton<User>.Instance.Gold)
								{
									int kind = 5;
									int count = assaultCost;
									deployDlg.SendMove(kind, count, x, y);
								}
								else
								{
									PublicUIMethod.WarningEnoughGold();
								}
							});
						}
					}
				}
				OnClick_Close();
			}
			else
			{
				// Only the IsleMove flag opens a confirmation here; with any other flag this
				// branch just closes the panel. A guild move uses the guild teleport ticket type
				// instead of the personal one.
				bool hasTicket = false;
				if ((workInfo.Flag & WorkInfoFlag.IsleMove) != 0)
				{
					string szTitle = NTextManager.Instance.GetText("UI_COMMON_NOTICE");
					string szContents = NTextManager.Instance.GetText("UI_FIELD_MESSAGE_CONFIRM_TELEPORT");
					string szButtonYes = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK");
					DEFINE.GameDefine.eTICKET_TYPE eTicketType = DEFINE.GameDefine.eTICKET_TYPE.TELEPORT_TICKET;
					if (workInfo.guildMove)
					{
						eTicketType = DEFINE.GameDefine.eTICKET_TYPE.GUILD_TELEPORT_TICKET;
					}
					Datas.ItemInfoData itemData = Datas.ItemInfo.GetFromItemTicketType(eTicketType);
					int moveItemKind = itemData.Kind;
					hasTicket = CheckInventoryItem(eTicketType);
					messageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
					// With a ticket, confirming sends the isle move with the item kind, the
					// current gold and the ticket count read at the moment of sending.
					if (hasTicket)
					{
						messageBoxDlg.Set(szTitle, szContents, szButtonYes, delegate
						{
							szTitle = NTextManager.Instance.GetText("UI_COMMON_NOTICE");
							szContents = NTextManager.Instance.GetText("UI_FIELD_MESSAGE_CONFIRM_TELEPORT");
							szButtonYes = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK");
							System.Func<object> func = () => PROTOCOL.FLATBUFFERS.GS_FIELD_MOVE_ISLE_REQ.CreateGS_FIELD_MOVE_ISLE_REQ(NFlatBufferBuilder.FBB, x, y, moveItemKind, NrTSingleton<User>.Instance.Gold, GetTicketItemCount(eTicketType));
							NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_FIELD_MOVE_ISLE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_FIELD_MOVE_ISLE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_FIELD_MOVE_ISLE_ACK, func, true);
						}, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), delegate
						{
						});
					}
					else
					{
						// Without a ticket, the popup offers to buy one for the item's Value6
						// price. Gold is checked when the button is pressed, and the move is sent
						// with a ticket count of 0.
						messageBoxDlg.SetIconButtonPopup(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), string.Format(NTextManager.Instance.GetText("UI_FIELD_MESSAGE_CONFIRM_BUY_ITEM"), NTextManager.Instance.GetText(itemData.Name)), NTextManager.Instance.GetText("UI_COMMON_BUY"), hasTicket, itemData.Value6, delegate
						{
							if (itemData.Value6 <= NrTSingleton<User>.Instance.Gold)
							{
								System.Func<object> func = () => PROTOCOL.FLATBUFFERS.GS_FIELD_MOVE_ISLE_REQ.CreateGS_FIELD_MOVE_ISLE_REQ(NFlatBufferBuilder.FBB, x, y, moveItemKind, NrTSingleton<User>.Instance.Gold, 0);
								NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_FIELD_MOVE_ISLE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_FIELD_MOVE_ISLE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_FIELD_MOVE_ISLE_ACK, func, true);
							}
							else
							{
								PublicUIMethod.WarningEnoughGold();
							}
						});
					}
				}
				// The message box outlives the panel closed here; its callbacks use captured
				// copies of x, y, the item kind and the ticket type.
				OnClick_Close();
			}
		}
	}

	/// <summary>
	/// Closes first and then clears the camera selection, which returns the model through
	/// CloseProcess.
	/// </summary>
	private void OnClick_CourseMoveCancel()
	{
		OnClick_Close();
		GameCameraController.Instance.UnSelectFieldObject();
	}

	/// <summary>
	/// Returning the pooled placement model happens in the CloseProcess override, not in this
	/// method.
	/// </summary>
	private void OnClick_Close()
	{
		Close();
	}

	/// <summary>
	/// Runs the base close steps, then releases the placement model, hides the dummy parent and
	/// removes the press handler.
	/// </summary>
	public override void CloseProcess()
	{
		base.CloseProcess();
		OnClose();
	}

	private void OnClose()
	{
		ReleaseFieldBuildObject();
	}

	/// <summary>
	/// Sets SkipCalledOnClick on the angle confirm button again each time the panel opens.
	/// </summary>
	public override void Open()
	{
		base.Open();
		GetControl<UIButton>(Components.Button_Confirm2).SkipCalledOnClick = true;
	}

	/// <summary>
	/// Unity calls this each time the panel is enabled, so the visible root and head-up icon come
	/// back after the panel or the dummy parent is reactivated.
	/// </summary>
	private void OnEnable()
	{
		SetActiveVisibleRoot(value: true);
		SetActiveHeadUpIcon(value: true);
	}

	private void OnDisable()
	{
	}

	public N3DWorkInfo GetWork()
	{
		return workInfo;
	}

	/// <summary>
	/// Rebuilds the panel for new work. It hides every group, keeps the child named N3DWorkInfoDlg
	/// on layer C4, stores the info, and cancels all pending Invoke timers so that a timer for
	/// earlier work cannot keep writing to the reused labels. It then shows the group for the first
	/// matching flag. The rotation is captured first, so Update pins the panel to the rotation it
	/// had when the work was set.
	/// </summary>
	public void SetWorkInfo(N3DWorkInfo pInfo)
	{
		createQuaternan = base.gameObject.transform.rotation;
		SetActive(Components.Course_Move, false);
		SetActive(Components.GuildBuilding, false);
		SetActive(Components.Guild_Request, false);
		SetActive(Components.Group_Progress, false);
		SetActive(Components.FreeWorking, false);
		SetActive(Components.DragBounds, false);
		SetActive(Components.GuildCannonTower, false);
		SetActive(Components.GuildCannon, false);
		SetActive(Components.ShipUpgrade_Gauge, false);
		SetActive(Components.GuildErection, false);
		SetActive(Components.GuildRepair, false);
		SetActive(Components.MealPlace, false);
		SetActive(Components.OccupyIcon, false);
		SetActive(Components.GuildCannonTimer, false);
		SetActive(Components.GuildMineTimer, false);
		if (base.transform.FindChildRecursive("N3DWorkInfoDlg").gameObject.layer != LayerMask.NameToLayer("C4"))
		{
			if (null != base.transform.FindChildRecursive("N3DWorkInfoDlg"))
			{
				base.transform.FindChildRecursive("N3DWorkInfoDlg").SetLayersRecursively("C4");
			}
		}
		workInfo = pInfo;
		SetActiveVisibleRoot(value: true);
		SetActiveHeadUpIcon(value: true);
		CancelInvoke();
		// Countdown: the support request button shows only when GuildManager allows support for
		// this work, given the free build time, and Update_TimeProgress starts at once and repeats
		// every second.
		if ((workInfo.Flag & WorkInfoFlag.TimeProgress) != 0)
		{
			GetGameObject(Components.Group_Progress).SetActive(value: true);
			GetGameObject(Components.DragBounds).SetActive(value: false);
			if (workInfo.BuildingStateInfo != null)
			{
				bool canSupport = NrTSingleton<GuildManager>.Instance.IsPossibleWorkSupport(workInfo.BuildingStateInfo._WORK_INFO, User.GetFreeBuildTime());
				GetGameObject(Components.Guild_Request).SetActive(canSupport);
			}
			GetControl<UILabel>(Components.Label_ProgressTitle).text = workInfo.ProgressTitle;
			InvokeRepeating("Update_TimeProgress", 0f, 1f);
		}
		else if ((workInfo.Flag & WorkInfoFlag.FreeWorking) != 0)
		{
			GetGameObject(Components.Guild_Request).SetActive(value: false);
			GetGameObject(Components.Group_Progress).SetActive(value: false);
			GetGameObject(Components.FreeWorking).SetActive(value: true);
			GetGameObject(Components.DragBounds).SetActive(value: false);
		}
		else if ((workInfo.Flag & WorkInfoFlag.GuildBuilding) != 0)
		{
			GetGameObject(Components.GuildBuilding).SetActive(value: true);
			GetGameObject(Components.Guild_Request).SetActive(value: false);
			GetGameObject(Components.Group_Progress).SetActive(value: false);
			GetGameObject(Components.FreeWorking).SetActive(value: false);
			GetGameObject(Components.DragBounds).SetActive(value: true);
			GetControl<UILabel>(Components.Label_Confirm_1).text = $"{NTextManager.Instance.GetText("UI_COMMON_CONSTRUCT")}";
			GetControl<UISprite>(Components.Sprite_Gord).gameObject.SetActive(value: false);
			GetControl<UILabel>(Components.Label_Confirm_2).gameObject.SetActive(value: false);
		}
		else if ((workInfo.Flag & WorkInfoFlag.IsleMove) != 0 || (workInfo.Flag & WorkInfoFlag.CarrierForwardDeploy) != 0)
		{
			GetGameObject(Components.Course_Move).SetActive(value: true);
			GetGameObject(Components.GuildBuilding).SetActive(value: false);
			GetGameObject(Components.Guild_Request).SetActive(value: false);
			GetGameObject(Components.Group_Progress).SetActive(value: false);
			GetGameObject(Components.FreeWorking).SetActive(value: false);
			GetGameObject(Components.DragBounds).SetActive(value: true);
			Vector3 confirm1Pos = GetControl<UILabel>(Components.Label_Confirm_1).gameObject.transform.localPosition;
			Vector3 confirm2Pos = GetControl<UILabel>(Components.Label_Confirm_2).gameObject.transform.localPosition;
			// A teleport shows a ticket icon and "1" when the matching ticket is owned; otherwise
			// it shows the gold icon with the ticket's gold price, or 0 if the item data is
			// missing.
			if ((workInfo.Flag & WorkInfoFlag.IsleMove) != 0)
			{
				confirm1Pos.y = 15.1f;
				confirm2Pos.x = 15f;
				GetControl<UILabel>(Components.Label_Confirm_1).text = NTextManager.Instance.GetText("UI_FIELD_MENU_TELEPORT");
				GetGameObject(Components.Label_Confirm_2).SetActive(value: true);
				if (pInfo.guildMove)
				{
					GetGameObject(Components.Label_MoveGuildBase).SetActive(value: true);
					GetControl<UILabel>(Components.Label_MoveGuildBase).text = NTextManager.Instance.GetText("UI_ALLIANCE_BASE_MOVE_INFO");
					if (CheckInventoryItem(DEFINE.GameDefine.eTICKET_TYPE.GUILD_TELEPORT_TICKET))
					{
						GetGameObject(Components.Sprite_Gord).SetActive(value: false);
						GetGameObject(Components.Sprite_Item).SetActive(value: true);
						SetSprite(Components.Sprite_Item, "common_icon_townmove");
						GetControl<UILabel>(Components.Label_Confirm_2).text = "1";
					}
					else
					{
						GetGameObject(Components.Sprite_Gord).SetActive(value: true);
						GetGameObject(Components.Sprite_Item).SetActive(value: false);
						GetControl<UILabel>(Components.Label_Confirm_2).text = GetItemGold(DEFINE.GameDefine.eTICKET_TYPE.GUILD_TELEPORT_TICKET).ToString();
					}
				}
				else
				{
					GetGameObject(Components.Label_MoveGuildBase).SetActive(value: false);
					if (CheckInventoryItem(DEFINE.GameDefine.eTICKET_TYPE.TELEPORT_TICKET))
					{
						GetGameObject(Components.Sprite_Gord).SetActive(value: false);
						GetGameObject(Components.Sprite_Item).SetActive(value: true);
						SetSprite(Components.Sprite_Item, "common_icon_townmove");
						GetControl<UILabel>(Components.Label_Confirm_2).text = "1";
					}
					else
					{
						GetGameObject(Components.Sprite_Gord).SetActive(value: true);
						GetGameObject(Components.Sprite_Item).SetActive(value: false);
						GetControl<UILabel>(Components.Label_Confirm_2).text = GetItemGold(DEFINE.GameDefine.eTICKET_TYPE.TELEPORT_TICKET).ToString();
					}
				}
			}
			else
			{
				// Forward deploy shows "FREE" centred at x 0 when free; otherwise it shows a
				// ticket icon and "1" if a forward deploy ticket is owned, or the gold icon and
				// the carrier assault cost.
				confirm1Pos.x = 0f;
				confirm1Pos.y = 15.5f;
				confirm2Pos.x = 15f;
				GetControl<UILabel>(Components.Label_Confirm_1).text = NTextManager.Instance.GetText("UI_FIELD_MENU_ASSAULT");
				GetGameObject(Components.Sprite_Gord).SetActive(value: false);
				GetGameObject(Components.Sprite_Item).SetActive(value: false);
				GetGameObject(Components.Label_Confirm_2).SetActive(value: true);
				if (ForwardDeploy.IsFreeForwardDeploy())
				{
					confirm2Pos.x = 0f;
					GetControl<UILabel>(Components.Label_Confirm_2).text = "FREE";
				}
				else if (CheckInventoryItem(DEFINE.GameDefine.eTICKET_TYPE.FORWARD_DEPLOY))
				{
					GetGameObject(Components.Sprite_Item).SetActive(value: true);
					SetSprite(Components.Sprite_Item, "common_icon_forwardstationing");
					GetControl<UILabel>(Components.Label_Confirm_2).text = "1";
				}
				else
				{
					GetGameObject(Components.Sprite_Gord).SetActive(value: true);
					int assaultCost = Datas.ConstInfo.CarrierAssaultCost;
					GetControl<UILabel>(Components.Label_Confirm_2).text = assaultCost.ToString();
				}
			}
			GetControl<UILabel>(Components.Label_Confirm_1).gameObject.transform.localPosition = confirm1Pos;
			GetControl<UILabel>(Components.Label_Confirm_2).gameObject.transform.localPosition = confirm2Pos;
		}
		else if ((workInfo.Flag & WorkInfoFlag.Carrier_MoveField) != 0)
		{
			GetGameObject(Components.Course_Move).SetActive(value: true);
			GetGameObject(Components.GuildBuilding).SetActive(value: false);
			GetGameObject(Components.Guild_Request).SetActive(value: false);
			GetGameObject(Components.Group_Progress).SetActive(value: false);
			GetGameObject(Components.FreeWorking).SetActive(value: false);
			GetGameObject(Components.DragBounds).SetActive(value: true);
			Vector3 moveConfirm1Pos = GetControl<UILabel>(Components.Label_Confirm_1).gameObject.transform.localPosition;
			Vector3 moveConfirm2Pos = GetControl<UILabel>(Components.Label_Confirm_2).gameObject.transform.localPosition;
			moveConfirm1Pos.x = 0f;
			moveConfirm1Pos.y = 15.5f;
			moveConfirm2Pos.x = 15f;
			GetControl<UILabel>(Components.Label_Confirm_1).text = NTextManager.Instance.GetText("UI_CARRIER_MOVE");
			GetGameObject(Components.Sprite_Gord).SetActive(value: false);
			GetGameObject(Components.Sprite_Item).SetActive(value: false);
			GetGameObject(Components.Label_Confirm_2).SetActive(value: true);
			if (ForwardDeploy.IsFreeForwardDeploy())
			{
				moveConfirm2Pos.x = 0f;
				GetControl<UILabel>(Components.Label_Confirm_2).text = "FREE";
			}
			else if (CheckInventoryItem(DEFINE.GameDefine.eTICKET_TYPE.FORWARD_DEPLOY))
			{
				GetGameObject(Components.Sprite_Item).SetActive(value: true);
				SetSprite(Components.Sprite_Item, "common_icon_forwardstationing");
				GetControl<UILabel>(Components.Label_Confirm_2).text = "1";
			}
			else
			{
				GetGameObject(Components.Sprite_Gord).SetActive(value: true);
				int assaultCost = Datas.ConstInfo.CarrierAssaultCost;
				GetControl<UILabel>(Components.Label_Confirm_2).text = assaultCost.ToString();
			}
			GetControl<UILabel>(Components.Label_Confirm_1).gameObject.transform.localPosition = moveConfirm1Pos;
			GetControl<UILabel>(Components.Label_Confirm_2).gameObject.transform.localPosition = moveConfirm2Pos;
		}
		else if ((workInfo.Flag & WorkInfoFlag.ShipWork_TimeProgress) != 0)
		{
			GetGameObject(Components.ShipUpgrade_Gauge).SetActive(value: true);
			if (!IsInvoking("Update_ShipUpgrade"))
			{
				InvokeRepeating("Update_ShipUpgrade", 0f, 1f);
			}
		}
		else if ((workInfo.Flag & WorkInfoFlag.GuildErection) != 0)
		{
			SetActive(Components.GuildErection, true);
		}
		else if ((workInfo.Flag & WorkInfoFlag.GuildRepair) != 0)
		{
			SetActive(Components.GuildRepair, true);
		}
		else if ((workInfo.Flag & WorkInfoFlag.MealPlace) == 0)
		{
			// The mine timer uses the guild cannon launch times. A positive span, for example
			// start 1000 and complete 1600 giving 600 seconds, starts the gauge; a span of zero or
			// less destroys the panel immediately.
			if ((workInfo.Flag & WorkInfoFlag.GuildMineTimer) != 0)
			{
				bool hasMineLaunchTime = false;
				SetActive(Components.GuildMineTimer, true);
				if (workInfo.GuildCannonLaunchCompleteTime - workInfo.GuildCannonLaunchStartTime > 0)
				{
					hasMineLaunchTime = true;
					SetActive(Components.MineLaunch_Time, true);
				}
				else
				{
					SetActive(Components.MineLaunch_Time, false);
				}
				if (hasMineLaunchTime)
				{
					InvokeRepeating("Update_GuildMineTimerProgress", 0f, 1f);
				}
				else
				{
					Object.Destroy(base.gameObject);
				}
			}
			else if ((workInfo.Flag & WorkInfoFlag.GuildCannonTimer) != 0)
			{
				bool hasCannonLaunchTime = false;
				SetActive(Components.GuildCannonTimer, true);
				SetActive(Components.Rotation_Time, false);
				if (workInfo.GuildCannonLaunchCompleteTime - workInfo.GuildCannonLaunchStartTime > 0)
				{
					hasCannonLaunchTime = true;
					SetActive(Components.Launch_Time, true);
				}
				else
				{
					SetActive(Components.Launch_Time, false);
				}
				if (hasCannonLaunchTime)
				{
					InvokeRepeating("Update_GuildCannonTimerProgress", 0f, 1f);
				}
				else
				{
					Object.Destroy(base.gameObject);
				}
			}
		}
		// Runs after every branch, so a user without a guild never sees the request, erection or
		// repair buttons, whatever the flag.
		if (NrTSingleton<User>.Instance.GUILDID == 0L)
		{
			GetGameObject(Components.Guild_Request).SetActive(value: false);
			GetGameObject(Components.GuildErection).SetActive(value: false);
			GetGameObject(Components.GuildRepair).SetActive(value: false);
		}
	}

	/// <summary>
	/// Toggles the GuildErection group, the same group the GuildErection flag shows.
	/// </summary>
	public void ShowGuildSupportButton(bool bshow)
	{
		SetActive(Components.GuildErection, bshow);
	}

	public void ShowGuildRepairButton(bool bshow)
	{
		SetActive(Components.GuildRepair, bshow);
	}

	/// <summary>
	/// Replaces the countdown window and recomputes the gauge total; start 1000 and complete 1300
	/// give totalSec 300. If the completion time has already passed, completedFunc runs when set
	/// and workInfo is cleared, so Update destroys the panel on the next frame.
	/// </summary>
	public void UpdateWorkInfo(long startUTCTime, long completeUTCTime)
	{
		workInfo.ProgressStartTime_UTC = startUTCTime;
		workInfo.ProgressCompleteTime_UTC = completeUTCTime;
		totalSec = workInfo.ProgressCompleteTime_UTC - workInfo.ProgressStartTime_UTC;
		if (0 >= PublicMethod.leftUTCDueDay(completeUTCTime))
		{
			if (workInfo.completedFunc != null)
			{
				workInfo.completedFunc();
			}
			workInfo = null;
		}
	}

	/// <summary>
	/// Moves only the completion time. totalSec keeps the span set by UpdateWorkInfo, so the gauge
	/// fraction uses the old total.
	/// </summary>
	public void UpdateWorkCompleteTime(long completetime)
	{
		workInfo.ProgressCompleteTime_UTC = completetime;
	}

	private bool IsValidInfo()
	{
		if (workInfo == null)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Same countdown as Update_TimeProgress, but when time runs out, or the slider is missing, it
	/// clears the guild manager's radar work and cancels only itself.
	/// </summary>
	private void Update_RadarTimeProgress()
	{
		if (workInfo != null)
		{
			remainSec = PublicMethod.leftUTCDueDay(workInfo.ProgressCompleteTime_UTC);
			if (slider_Time == null || remainSec <= 0)
			{
				NrTSingleton<GuildManager>.Instance.SetRadarsWork(null);
				CancelInvoke("Update_RadarTimeProgress");
				return;
			}
			label_ProgressTime.text = PublicMethod.TimeToString(remainSec);
			// The gauge fills as time passes: 90 seconds left of 360 gives 1 - 0.25 = 0.75.
			slider_Time.value = 1f - remainSec / (float)totalSec;
		}
	}

	/// <summary>
	/// Once time is up, or the slider is missing, the slider is hidden. The activeSelf check below
	/// then cancels the timer, and it also stops the timer if something else hid the slider. The
	/// panel itself stays.
	/// </summary>
	private void Update_TimeProgress()
	{
		if (workInfo != null)
		{
			remainSec = PublicMethod.leftUTCDueDay(workInfo.ProgressCompleteTime_UTC);
			if (slider_Time == null || remainSec <= 0)
			{
				SetActive(Components.Slider_Time, false);
			}
			else
			{
				label_ProgressTime.text = PublicMethod.TimeToString(remainSec);
				slider_Time.value = 1f - remainSec / (float)totalSec;
			}
			if (!GetGameObject(Components.Slider_Time).activeSelf)
			{
				CancelInvoke("Update_TimeProgress");
			}
		}
	}

	/// <summary>
	/// Ticks the mine launch gauge. When workInfo is gone the panel closes. When time runs out, the
	/// gauge is hidden and completedFunc is called, and the hidden gauge then cancels this timer
	/// and destroys the panel in the same tick. Start 0, complete 600 and 150 seconds left give a
	/// fraction of 0.75.
	/// </summary>
	private void Update_GuildMineTimerProgress()
	{
		if (workInfo == null)
		{
			Close();
			return;
		}
		remainSec = PublicMethod.leftUTCDueDay(workInfo.GuildCannonLaunchCompleteTime);
		totalSec = workInfo.GuildCannonLaunchCompleteTime - workInfo.GuildCannonLaunchStartTime;
		if (GetGameObject(Components.MineLaunch_Time).activeSelf)
		{
			if (remainSec <= 0)
			{
				SetActive(Components.MineLaunch_Time, false);
				if (WorkInfo.completedFunc != null)
				{
					WorkInfo.completedFunc();
				}
			}
			else
			{
				SetText(Components.Label_Time_MineLaunch, PublicMethod.TimeToString(remainSec));
				SetSlider(Components.Button_MineLaunch_Time_Gage, 1f - remainSec / (float)totalSec);
			}
		}
		if (!GetGameObject(Components.MineLaunch_Time).activeSelf)
		{
			CancelInvoke("Update_GuildMineTimerProgress");
			Object.Destroy(base.gameObject);
		}
	}

	/// <summary>
	/// Ticks the cannon launch gauge the same way as the mine timer, but finishing calls no
	/// completion callback; it only hides the gauge, cancels the timer and destroys the panel.
	/// </summary>
	private void Update_GuildCannonTimerProgress()
	{
		if (workInfo == null)
		{
			Close();
			return;
		}
		remainSec = PublicMethod.leftUTCDueDay(workInfo.GuildCannonLaunchCompleteTime);
		totalSec = workInfo.GuildCannonLaunchCompleteTime - workInfo.GuildCannonLaunchStartTime;
		if (GetGameObject(Components.Launch_Time).activeSelf)
		{
			if (remainSec <= 0)
			{
				SetActive(Components.Launch_Time, false);
			}
			else
			{
				SetText(Components.Label_Time_Launch, PublicMethod.TimeToString(remainSec));
				SetSlider(Components.Button_Launch_Time_Gage, 1f - remainSec / (float)totalSec);
			}
		}
		if (!GetGameObject(Components.Launch_Time).activeSelf)
		{
			CancelInvoke("Update_GuildCannonTimerProgress");
			Object.Destroy(base.gameObject);
		}
	}

	/// <summary>
	/// Refreshes only the ship upgrade time label. Once time runs out, the label keeps its last
	/// text and the timer keeps running until the next SetWorkInfo cancels it.
	/// </summary>
	private void Update_ShipUpgrade()
	{
		if (workInfo != null)
		{
			remainSec = PublicMethod.leftUTCDueDay(workInfo.ProgressCompleteTime_UTC);
			if (!(slider_Time == null) && remainSec > 0)
			{
				label_ShipUpgradeTime.text = PublicMethod.TimeToString(remainSec);
			}
		}
	}

	/// <summary>
	/// Stores the placement settings, then releases any model still held before showing a new one,
	/// so a second call does not keep two pooled instances.
	/// </summary>
	public void SetBuildingInfo(int kind, int cellSize, int regionHalfSize, bool inregion = false)
	{
		realBuildingKind = kind;
		this.cellSize = cellSize;
		this.regionHalfSize = regionHalfSize;
		this.inregion = inregion;
		ReleaseFieldBuildObject();
		ShowFieldBuildingObject();
	}

	/// <summary>
	/// Builds the drag-and-place rig. A pooled model of realBuildingKind is put, together with this
	/// panel, at local zero under a dummy object that has a cell controller and a drag component.
	/// The dummy sits at this panel's x and z on the ground plane. A guild move gets no drag
	/// target, so the spot cannot be dragged. Carrier modes also aim the model, and the model is
	/// given the carrier's camouflage pattern when one exists. If the pool returns null, only the
	/// press handler is added.
	/// </summary>
	public void ShowFieldBuildingObject()
	{
		_realBuildingGo = RecycleManager.Instance.AcquireInstance(realBuildingKind);
		if (_realBuildingGo != null)
		{
			FieldType fieldType = NrTSingleton<User>.Instance.Field_Type;
			if (!_dummyBuildingGo)
			{
				_dummyBuildingGo = new GameObject("FieldBuildingCellController");
				_buildingCellController = _dummyBuildingGo.AddComponent<FieldBuildingCellController>();
				_dummyBuildingGo.transform.parent = FieldMapManager.Get(fieldType).transform;
				_dummyBuildingGo.AddComponent<FieldObjectDrag>();
			}
			else
			{
				_dummyBuildingGo.transform.parent = FieldMapManager.Get(fieldType).transform;
				_dummyBuildingGo.SetActive(value: true);
			}
			FieldObjectDrag objectDrag = _dummyBuildingGo.GetComponent<FieldObjectDrag>();
			if (workInfo.guildMove)
			{
				objectDrag.target = null;
			}
			else
			{
				objectDrag.target = _dummyBuildingGo.transform;
			}
			// Moves the dummy to this panel's ground position before reparenting, so after the
			// reparent both the panel and the model sit exactly on the dummy's cell.
			_dummyBuildingGo.transform.position = new Vector3(base.transform.position.x, 0f, base.transform.position.z);
			base.transform.parent = _dummyBuildingGo.transform;
			base.transform.localPosition = Vector3.zero;
			base.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
			_realBuildingGo.transform.parent = _dummyBuildingGo.transform;
			// The controller moves both the model and this panel as a pair when it snaps the dummy
			// to cells.
			_buildingCellController.SetCellSize(_dummyBuildingGo.transform, new Transform[2]
			{
				_realBuildingGo.transform,
				base.transform
			}, cellSize, regionHalfSize, inregion);
			_realBuildingGo.transform.localPosition = Vector3.zero;
			_realBuildingGo.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
			if ((workInfo.Flag & WorkInfoFlag.CarrierForwardDeploy) != 0)
			{
				SetCarrierDeployAngle();
			}
			else if ((workInfo.Flag & WorkInfoFlag.Carrier_MoveField) != 0)
			{
				SetCarrierMoveAngle();
			}
			_realBuildingGo.SetActive(value: true);
			CarrierDyeController dyeController = _realBuildingGo.GetComponent<CarrierDyeController>();
			if (dyeController != null)
			{
				Carrier carrierInfo = NrTSingleton<User>.Instance.GetCarrierInfo(NrTSingleton<User>.Instance.CARRIERID);
				if (carrierInfo != null)
				{
					PROTOCOL.COMMON.CARRIER_SAIL_PAINTING carrierCamoInfo = carrierInfo.GetCarrierCamoInfo();
					if (carrierCamoInfo != null)
					{
						_realBuildingGo.GetComponent<CarrierDyeController>().SetPattern(ref carrierCamoInfo);
					}
				}
			}
			if (null != _realBuildingGo.transform.FindChildRecursive("DM_Headup"))
			{
				_realBuildingGo.transform.FindChildRecursive("DM_Headup").gameObject.SetActive(value: false);
			}
			if (null != _realBuildingGo.transform.FindChildRecursive("DM_CastleInfo"))
			{
				_realBuildingGo.transform.FindChildRecursive("DM_CastleInfo").gameObject.SetActive(value: false);
			}
			// The order matters: the whole rig is put on layer C2 first, then the panel's subtree
			// is moved back to C4 and the model to C3, overwriting parts of the first call. The C3
			// camera is then turned on to draw the model.
			_dummyBuildingGo.transform.SetLayersRecursively("C2");
			if (null != _dummyBuildingGo.transform.FindChildRecursive("N3DWorkInfoDlg"))
			{
				_dummyBuildingGo.transform.FindChildRecursive("N3DWorkInfoDlg").SetLayersRecursively("C4");
			}
			_realBuildingGo.transform.SetLayersRecursively("C3");
			GameCameraController.Instance.SetCameraState(GameCameraController.CameraLayerType.C3, true);
		}
		// OnPress fades the panel while a drag is in progress; ReleaseFieldBuildObject removes
		// this handler again.
		GameCameraController.OnPressProcEvent += OnPress;
	}

	/// <summary>
	/// Points the model's Center child from the user's field position toward this panel's truncated
	/// cell; from (10, 0, 10) to (14, 0, 13) the forward vector is (4, 0, 3). Center is also placed
	/// at local (1, 0, 1) under the model.
	/// </summary>
	public void SetCarrierDeployAngle()
	{
		Transform centerTrans = _realBuildingGo.transform.FindChildRecursive("Center");
		if (centerTrans != null)
		{
			Vector3 fromPos = Vector3.zero;
			fromPos.x = NrTSingleton<User>.Instance.Field_Pos_X(NrTSingleton<User>.Instance.Field_Type);
			fromPos.z = NrTSingleton<User>.Instance.Field_Pos_Y(NrTSingleton<User>.Instance.Field_Type);
			Vector3 toPos = Vector3.zero;
			toPos.x = (int)base.transform.position.x;
			toPos.z = (int)base.transform.position.z;
			Vector3 forward = Vector3.zero;
			forward = toPos - fromPos;
			centerTrans.transform.localPosition = new Vector3(1f, 0f, 1f);
			centerTrans.transform.forward = forward;
		}
	}

	/// <summary>
	/// Same aiming as SetCarrierDeployAngle, but the start is the user's position on the battle
	/// side.
	/// </summary>
	public void SetCarrierMoveAngle()
	{
		Transform centerTrans = _realBuildingGo.transform.FindChildRecursive("Center");
		if (centerTrans != null)
		{
			FieldType fieldType = NrTSingleton<User>.Instance.Field_Type;
			Vector3 fromPos = Vector3.zero;
			fromPos.x = NrTSingleton<User>.Instance.Field_Pos_X(fieldType, DEFINE.GameDefine.eDEPARTURE_SIDE.BATTLE_SIDE);
			fromPos.z = NrTSingleton<User>.Instance.Field_Pos_Y(fieldType, DEFINE.GameDefine.eDEPARTURE_SIDE.BATTLE_SIDE);
			Vector3 toPos = Vector3.zero;
			toPos.x = (int)base.transform.position.x;
			toPos.z = (int)base.transform.position.z;
			Vector3 forward = Vector3.zero;
			forward = toPos - fromPos;
			centerTrans.transform.localPosition = new Vector3(1f, 0f, 1f);
			centerTrans.transform.forward = forward;
		}
	}

	/// <summary>
	/// Undoes ShowFieldBuildingObject when both the model and the controller exist. It returns the
	/// model to layer C1 and re-enables its level, head-up and castle info children, with the
	/// castle info put back on layer C4. It then hands the model back to the pool and hides the
	/// dummy, which also hides this panel because the panel is parented under it. Finally it turns
	/// off the C3 camera and removes the press handler. _realBuildingGo is cleared in every case.
	/// </summary>
	private void ReleaseFieldBuildObject()
	{
		if (_realBuildingGo != null && _buildingCellController != null)
		{
			_buildingCellController.ReleaseToPool();
			_realBuildingGo.transform.SetLayersRecursively("C1");
			if (null != _realBuildingGo.transform.FindChildRecursive("DM_LV"))
			{
				_realBuildingGo.transform.FindChildRecursive("DM_LV").gameObject.SetActive(value: true);
			}
			if (null != _realBuildingGo.transform.FindChildRecursive("DM_Headup"))
			{
				_realBuildingGo.transform.FindChildRecursive("DM_Headup").gameObject.SetActive(value: true);
			}
			if (null != _realBuildingGo.transform.FindChildRecursive("DM_CastleInfo"))
			{
				_realBuildingGo.transform.FindChildRecursive("DM_CastleInfo").gameObject.SetActive(value: true);
				_realBuildingGo.transform.FindChildRecursive("DM_CastleInfo").SetLayersRecursively("C4");
			}
			RecycleManager.Instance.ReleaseInstance(realBuildingKind, _realBuildingGo);
			_dummyBuildingGo.SetActive(value: false);
			GameCameraController.Instance.SetCameraState(GameCameraController.CameraLayerType.C3, false);
			GameCameraController.OnPressProcEvent -= OnPress;
		}
		_realBuildingGo = null;
	}

	/// <summary>
	/// A release, or a press that lands on ContentsBounds, plays the 1 to 0 alpha tween forward on
	/// press and in reverse on release, so the panel fades out while dragging and back in
	/// afterwards. A press elsewhere leaves the panel as it is. A release over the bounds in
	/// forward deploy mode re-aims the carrier at the new cell.
	/// </summary>
	private void OnPress(bool pressed)
	{
		bool isDragble = CheckDragble();
		if (!pressed || isDragble)
		{
			TweenAlpha tweenAlpha = GetComponent<TweenAlpha>();
			tweenAlpha.from = 1f;
			tweenAlpha.to = 0f;
			if (tweenAlpha != null)
			{
				tweenAlpha.Play(pressed);
			}
			if (!pressed && isDragble && (workInfo.Flag & WorkInfoFlag.CarrierForwardDeploy) != 0)
			{
				SetCarrierDeployAngle();
			}
		}
	}

	/// <summary>
	/// Any click on the input blocker closes the panel, which also cancels the placement.
	/// </summary>
	private void OnClick_CancelDarg(GameObject go)
	{
		OnClick_Close();
	}

	/// <summary>
	/// Casts a ray up to 200 units from the C4 camera through the mouse position, against layer C4
	/// only, and reports true only if it hits an object named ContentsBounds. It returns false when
	/// there is no camera controller or no C4 camera.
	/// </summary>
	private bool CheckDragble()
	{
		bool result = false;
		if (GameCameraController.Instance != null)
		{
			Camera camera = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C4);
			if (null == camera)
			{
				return result;
			}
			RaycastHit hitInfo;
			if (Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out hitInfo, 200f, 1 << LayerMask.NameToLayer("C4")) && hitInfo.transform.gameObject.name == "ContentsBounds")
			{
				result = true;
			}
		}
		return result;
	}

	/// <summary>
	/// True only when the inventory holds this ticket with a positive count; a missing entry or a
	/// count of 0 gives false.
	/// </summary>
	private bool CheckInventoryItem(DEFINE.GameDefine.eTICKET_TYPE type)
	{
		Item ticket = NrTSingleton<Inventory>.Instance.GetTicket(type);
		if (ticket != null && ticket.num > 0)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns the owned ticket count, or 0 when the inventory has no entry for this type.
	/// </summary>
	private int GetTicketItemCount(DEFINE.GameDefine.eTICKET_TYPE type)
	{
		Item ticket = NrTSingleton<Inventory>.Instance.GetTicket(type);
		if (ticket != null)
		{
			return ticket.num;
		}
		return 0;
	}

	/// <summary>
	/// Returns the item's Value6, which the panel shows as the gold price of a ticket, or 0 when
	/// there is no item data for the type.
	/// </summary>
	private int GetItemGold(DEFINE.GameDefine.eTICKET_TYPE type)
	{
		Datas.ItemInfoData itemData = Datas.ItemInfo.GetFromItemTicketType(type);
		if (itemData != null)
		{
			return itemData.Value6;
		}
		return 0;
	}

	/// <summary>
	/// Starts the fade only while the panel is active in the hierarchy; it fades alpha to 0 over
	/// 0.5 seconds.
	/// </summary>
	public void SmoothHide()
	{
		if (base.gameObject.activeInHierarchy)
		{
			TweenAlpha.Begin(base.gameObject, 0.5f, 0f, 0f);
		}
	}

	/// <summary>
	/// Fades alpha back to 1 over 0.5 seconds, whether or not the panel is active.
	/// </summary>
	public void SmoothShow()
	{
		TweenAlpha.Begin(base.gameObject, 0.5f, 1f, 0f);
	}

	/// <summary>
	/// Finds the field object at this panel's truncated cell and turns the effect of its cannon
	/// tower controller on or off; if there is no object or no controller, nothing changes.
	/// </summary>
	private void SetVisibleTowerGuide(bool visible)
	{
		FieldType fieldType = NrTSingleton<User>.Instance.Field_Type;
		FieldObject fieldObject = FieldMapManager.Get(fieldType).fManager.GetFieldObject((int)base.transform.position.x, (int)base.transform.position.z);
		if (!(fieldObject != null))
		{
			return;
		}
		CannonTowerController cannonTower = fieldObject.GetComponentInChildren<CannonTowerController>();
		if (cannonTower != null)
		{
			cannonTower.OnEffect(visible);
		}
	}

	private void OnClick_GuildSupport()
	{
		NrTSingleton<User>.Instance.SendGS_GUILD_WORK_SUPPORT_REQ();
	}

	/// <summary>
	/// Requests the details of the guild that owns this work, with mode argument 2 and an empty
	/// search name; nothing is sent for a guildUID of zero or less.
	/// </summary>
	private void OnClick_GuildFlag()
	{
		if (workInfo.guildUID > 0)
		{
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
			System.Func<object> func = () => PROTOCOL.FLATBUFFERS.GS_GUILD_DETAILINFO_REQ.CreateGS_GUILD_DETAILINFO_REQ(NFlatBufferBuilder.FBB, 2, workInfo.guildUID, PROTOCOL.FLATBUFFERS.GS_GUILD_DETAILINFO_REQ.CreateSearchGuildNameVector(NFlatBufferBuilder.FBB, TKString.StringBytes(string.Empty)));
			NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_DETAILINFO_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_DETAILINFO_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_DETAILINFO_ACK, func, false);
		}
	}

	private void OnClick_GuildMemberReward()
	{
		if (workInfo != null && workInfo.guildMemberSlotIndex >= 0)
		{
		}
	}

	/// <summary>
	/// Stores the callback in _clickCallback.
	/// </summary>
	public void SetMariCallback(EventDelegate.Callback callback)
	{
		_clickCallback = callback;
	}

	private void OnClick_Treasure()
	{
		PublicSoundMethod.Play_CommonN3DIcon(AudioManager.ePlayType.FORCE);
		UIFormManager.Instance.GetUIForm<IntelligenceAgencyMainDlg>().Open();
	}

	private void OnClick_DailyActive()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
	}

	private void OnClick_MonthReward()
	{
	}

	/// <summary>
	/// Requests daily event data with argument 1.
	/// </summary>
	private void OnClick_DailyEvent()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		System.Func<object> func = () => PROTOCOL.FLATBUFFERS.GS_DAILY_EVENT_DATA_GET_REQ.CreateGS_DAILY_EVENT_DATA_GET_REQ(NFlatBufferBuilder.FBB, 1L);
		NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_DAILY_EVENT_DATA_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_DAILY_EVENT_DATA_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_DAILY_EVENT_DATA_GET_ACK, func, false);
	}

	/// <summary>
	/// Must be called before the erection or repair buttons are used, because both look up the
	/// guild building by this cell.
	/// </summary>
	public void SetCoord(short x, short y)
	{
		_coordX = x;
		_coordY = y;
	}

	/// <summary>
	/// Writes the repair price as plain digits; the call is skipped if the label is not bound.
	/// </summary>
	public void SetRepairPrice(int iPrice)
	{
		UILabel priceLabel = GetControl<UILabel>(Components.Label_Repair_Price);
		if (!(null == priceLabel))
		{
			priceLabel.text = iPrice.ToString();
		}
	}

	/// <summary>
	/// Opens the guild build support dialog for the building at the stored cell with its kind,
	/// level and field object ID; if no building is found there, nothing happens. Before opening,
	/// it walks the guild build list and counts entries of the same kind until it reaches the entry
	/// at this cell.
	/// </summary>
	private void OnClick_GuildErection()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "selectIcon_T_upgrade", AudioManager.ePlayType.FORCE);
		PROTOCOL.COMMON.FIELD_GUILD_INFO buildInfo = NrTSingleton<GuildManager>.Instance.GetLocationBuildInfoFromCell(_coordX, _coordY);
		if (buildInfo == null)
		{
			return;
		}
		int sameKindCount = 0;
		for (int i = 0; i < NrTSingleton<GuildManager>.Instance.GetGuildBuildList().Count; i++)
		{
			if (NrTSingleton<GuildManager>.Instance.GetGuildBuildList()[i].Cell_X == buildInfo.Cell_X && NrTSingleton<GuildManager>.Instance.GetGuildBuildList()[i].Cell_Y == buildInfo.Cell_Y)
			{
				break;
			}
			if (NrTSingleton<GuildManager>.Instance.GetGuildBuildList()[i].Kind == buildInfo.Kind)
			{
				sameKindCount++;
			}
		}
		GuildBuildSupportDlg2 supportDlg = UIFormManager.Instance.GetUIForm<GuildBuildSupportDlg2>("GuildBuildSupportDlg2", "UI Root");
		supportDlg.SetParam(buildInfo.Kind, buildInfo.Level, buildInfo.FieldObjectID, null);
		supportDlg.Open();
	}

	/// <summary>
	/// Checks the building's repair cost against the user's silver; a cost of 500 with 300 silver
	/// shows the not-enough-silver alarm. Otherwise it sends an asset update in which the repair
	/// cost appears as silver in both the support asset and the user deduction, along with a
	/// snapshot of the user's current food, iron, oil, silver and gold.
	/// </summary>
	private void OnClick_GuildRepair()
	{
		PROTOCOL.COMMON.FIELD_GUILD_INFO fldGuildInfo = NrTSingleton<GuildManager>.Instance.GetLocationBuildInfoFromCell(_coordX, _coordY);
		Datas.GuildBuildingInfoData guildBuild = Datas.GuildBuildingInfo.Find(fldGuildInfo.Kind, fldGuildInfo.Level);
		if (guildBuild != null)
		{
			if (guildBuild.RepairCount > NrTSingleton<User>.Instance.Silver)
			{
				PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
				popUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_SUPPORT_SILVER"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
			}
			else
			{
				PROTOCOL.COMMON.ASSET SupportAsset = new PROTOCOL.COMMON.ASSET();
				PROTOCOL.COMMON.ASSET UserSubAsset = new PROTOCOL.COMMON.ASSET();
				SupportAsset.i64Silver = guildBuild.RepairCount;
				UserSubAsset.i64Silver = guildBuild.RepairCount;
				System.Func<object> func = () => PROTOCOL.FLATBUFFERS.GS_GUILD_REQUIRE_ASSET_UPDATE_REQ.CreateGS_GUILD_REQUIRE_ASSET_UPDATE_REQ(NFlatBufferBuilder.FBB, 1, fldGuildInfo.Kind, 0, fldGuildInfo.FieldObjectID, PROTOCOL.FLATBUFFERS.ASSET.CreateASSET(NFlatBufferBuilder.FBB, SupportAsset.i64Food, SupportAsset.i64Iron, SupportAsset.i64Oil, SupportAsset.i64Silver, SupportAsset.i64Gold), PROTOCOL.FLATBUFFERS.ASSET.CreateASSET(NFlatBufferBuilder.FBB, UserSubAsset.i64Food, UserSubAsset.i64Iron, UserSubAsset.i64Oil, UserSubAsset.i64Silver, UserSubAsset.i64Gold), PROTOCOL.FLATBUFFERS.ASSET.CreateASSET(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.Food, NrTSingleton<User>.Instance.Iron, NrTSingleton<User>.Instance.Oil, NrTSingleton<User>.Instance.Silver, NrTSingleton<User>.Instance.Gold));
				NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_REQUIRE_ASSET_UPDATE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_REQUIRE_ASSET_UPDATE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_REQUIRE_ASSET_UPDATE_ACK, func, false);
			}
		}
	}

	public void ShowMealPlace(bool show)
	{
	}

	public void ShowGuildRepair(bool show)
	{
		SetActive(Components.GuildRepair, show);
	}

	public void SetActiveVisibleRoot(bool value)
	{
		if (visibleRootTrans != null)
		{
			visibleRootTrans.gameObject.SetActive(value);
		}
	}

	public void SetActiveHeadUpIcon(bool value)
	{
		if (headUpIconTrans != null)
		{
			headUpIconTrans.gameObject.SetActive(value);
		}
	}

	/// <summary>
	/// Uniform scale of 33/1000 = 0.033, and the whole subtree is put on layer C4 so the head-up
	/// camera draws it.
	/// </summary>
	private void Reset_HeadUpSize()
	{
		base.gameObject.transform.localScale = new Vector3(33f / 1000f, 33f / 1000f, 33f / 1000f);
		base.gameObject.transform.SetLayersRecursively("C4");
	}

	/// <summary>
	/// Hides both the support and request buttons together.
	/// </summary>
	public void HideGuildSupportButton()
	{
		SetActive(Components.Guild_Support, false);
		SetActive(Components.Guild_Request, false);
	}

	/// <summary>
	/// Shows the support button and also reactivates the panel's GameObject, in case it was
	/// inactive.
	/// </summary>
	public void ActiveGuildSupportButton()
	{
		SetActive(Components.Guild_Support, true);
		base.gameObject.SetActive(value: true);
	}
}
