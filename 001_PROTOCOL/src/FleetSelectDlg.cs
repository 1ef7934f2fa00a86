/*
 * Shows a 3D popup with actions for a fleet selected on the field map. SetFleetWorkFieldInfo looks
 * up the fleet's work entry by ship group ID and fills the purpose and position labels.
 * SetSelectFieldCommand then stores the command, closes MainFieldSelectDlg, fills the name label,
 * and calls SetButtonNames, which binds handlers and icons by moveType and lays the buttons out
 * through SetButtonActive. SetButtonNames reads FleetWorkFieldInfo.moveType directly, so the work
 * info has to be set before a non-null command. Each frame UIUpdate holds the window's rotation,
 * refreshes the remaining time and closes the popup once the work has finished.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using GameLogic.Field;
using PROTOCOL;
using ValtaNix;

/// <summary>
/// 내 함대,적 함대 선택
/// </summary>
public class FleetSelectDlg : UIForm
{
	/// <summary>
	/// The loops below walk numeric ranges of this enum: Button_Menu1..Button_Share (0..11) for
	/// fading widgets, Fx_Sprite_Glow01..04 (13..16) for glows, and Label_Menu1 + n for button
	/// captions. Reordering or inserting members changes what those loops touch.
	/// </summary>
	public enum Components
	{
		Button_Menu1 = 0,
		Button_Menu2,
		Button_Menu3,
		Button_Menu4,

		Label_Menu1,
		Label_Menu2,
		Label_Menu3,
		Label_Menu4,

		Sprite_NameBack,
		Button_Bookmark,
		Sprite_Back,
		Button_Share,
		Button_Search,

		Fx_Sprite_Glow01,
		Fx_Sprite_Glow02,
		Fx_Sprite_Glow03,
		Fx_Sprite_Glow04,

		CoinCountLabel,
		Slider_Hire,
		Label_BuildingInfo,


		Sprite_Menu1,		// icon
		Sprite_Menu2,		// icon
		Sprite_Menu3,		// icon
		Sprite_Menu4,		// icon

		Label_Lordname,
		Label_purpose,
		Label_xy,
	}

	UIButton _Button_Menu1 = null;
	UIButton _Button_Menu2 = null;
	UIButton _Button_Menu3 = null;
	UIButton _Button_Menu4 = null;
	private const int		MAX_MENU_COUNT = 5;
	Animator animator;
	private static readonly int	CLOSE_REMAIN_TIME = 3;

	private List<UIButton> _ButtonList = new List<UIButton>();
	/// <summary>
	/// Holds the designed local positions of the four menu buttons, captured at bind time;
	/// SetButtonActive packs visible buttons into these slots in order.
	/// </summary>
	private List<Vector3> _ButtonPositionList = new List<Vector3>();

	/// <summary>
	/// Holds the widgets that Open sets to alpha 0 and Open_Animator invalidates while the open
	/// animation plays.
	/// </summary>
	protected List<UIWidget>	_listUIWiget = new List<UIWidget>();
	 
	private Dictionary<Components, UISprite>		_dictGlow = new Dictionary<Components, UISprite>();

	/// <summary>
	/// Holds the rotation captured in Open; UIUpdate writes it back whenever the transform drifts.
	/// </summary>
	public Quaternion createQuaternan;

	FieldWorkInfo FleetWorkFieldInfo = null;
	FleetCommand selectFleetCommand = null;
	public override void BindUIControls ()
	{
		base.BindUIControls ();

		// Both lists are cleared first so that binding again rebuilds them instead of appending a
		// second set.
		_ButtonList.Clear ();
		_ButtonPositionList.Clear ();

		base.BindControl<Components>();

		_Button_Menu1 = GetControl<UIButton>(Components.Button_Menu1);
		_ButtonList.Add(_Button_Menu1);
		_ButtonPositionList.Add(_Button_Menu1.transform.localPosition);
		_Button_Menu2 = GetControl<UIButton>(Components.Button_Menu2);
		_ButtonList.Add(_Button_Menu2);
		_ButtonPositionList.Add(_Button_Menu2.transform.localPosition);
		_Button_Menu3 = GetControl<UIButton>(Components.Button_Menu3);
		_ButtonList.Add(_Button_Menu3);
		_ButtonPositionList.Add(_Button_Menu3.transform.localPosition);
		_Button_Menu4 = GetControl<UIButton>(Components.Button_Menu4);
		_ButtonList.Add(_Button_Menu4);
		_ButtonPositionList.Add(_Button_Menu4.transform.localPosition);
	}
	public override void BindUIEvents ()
	{
		base.BindUIEvents ();
		SetButtonEvents ();
	}
	public override void Init()
	{
		IsStatic = true;
		base.Init();
		animator = GetComponent<Animator>();
		InitUIWiget();
		InitUITexture_Glow();

		for (int i = 0; i < MAX_MENU_COUNT; i++)
		{
			_ButtonList.Add(GetControl<UIButton>((Components)i));
		}
	}
	public override void SetControl()
	{
		base.SetControl();

	}
	public override void Open()
	{
		base.Open();

		// The listener follows the global audio setting; the ambience switch below runs only when
		// sound is on and work info has already been assigned.
		GameCameraController.Instance.audioListener.enabled = GameFramework.Instance.audioState;
		if (GameCameraController.Instance.audioListener.enabled && this.FleetWorkFieldInfo != null) {
			// For moveType 2, 16 and 51 both ambience loops stop and a one-shot scout sound plays;
			// every other type swaps the sea loop for the ship-creak loop at volume 0.3.
			if (this.FleetWorkFieldInfo.moveType == 2 || this.FleetWorkFieldInfo.moveType == 16 ||this.FleetWorkFieldInfo.moveType == 51)	{
                AudioManager.Instance.StopAMB("amb_F_sea");
                AudioManager.Instance.StopAMB("amb_F_shipcreak1");
                AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "event_scout");
            } else {
                AudioManager.Instance.StopAMB("amb_F_sea");
                AudioManager.Instance.StopAMB("event_scout");
                AudioManager.Instance.PlayAMB("amb_F_shipcreak1", 0.3f);
            }
		}

		Open_UITexture_Glow();
        createQuaternan = gameObject.transform.rotation;		// 창이 화면에 맞는 각도.

		if (animator !=  null && gameObject.activeSelf == true) 
		{
			// Widgets start fully transparent so the open animation can fade them in.
			for( int i = 0; i<_listUIWiget.Count; ++i )
			{
				_listUIWiget[i].alpha = 0;
			}
			// StartCoroutine needs an active GameObject, so the coroutine only starts when the
			// object is active.
			if (gameObject.activeSelf == true) {
				StartCoroutine (Open_Animator ());
			}
		}
		gameObject.transform.SetLayersRecursively("C4");    // 해당창이 카메라에 보이도록.
	}

	public void SetSelectFieldCommand(FleetCommand fleetCommand)
	{
		// 팝업이 하나만 뜨도록 변경
		UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
		selectFleetCommand = fleetCommand;

		// Places the popup slightly in front of its parent on the z axis.
		gameObject.transform.localPosition = new Vector3(0f, 0f, -0.4f);

		if (selectFleetCommand == null) {
			return;
		}

		// 무역도시 일 경우
		if (FleetWorkFieldInfo != null && FleetWorkFieldInfo.moveType == 15) {
			Datas.TradecityInfoData tradecityInfo = Datas.TradecityInfo.Find ((int)FleetWorkFieldInfo.value1);
			if (tradecityInfo == null) {
				return;
			}

			SetText (Components.Label_Lordname, string.Format (NTextManager.Instance.GetText ("UI_TRADE_EMIGTANT"),NTextManager.Instance.GetText(tradecityInfo.Name)));

			SetButtonNames ();
			SetButtonEvents ();

			return;
		}

		// Own fleet: the Search button is shown and the label is built from the user's lord; a
		// guild ID of 0 or less is treated as having no guild, so no bracketed nickname appears.
		if (NrTSingleton<Territory>.Instance.IsMyWorkField (selectFleetCommand.fleetId)) {
			string guildNickName = string.Empty;
			GetGameObject (Components.Button_Search).SetActive (true);

			Guild lordGuild = NrTSingleton<GuildManager>.Instance.GetGuild ();
			if (lordGuild != null) {
				if (lordGuild.GetGuildID () <= 0) {
					SetText (Components.Label_Lordname, string.Format ("{0}{1} {2}", PublicUIMethod.GetLevelString(), NrTSingleton<User>.Instance.LORD.GetLevel (), NrTSingleton<User>.Instance.LORD.GetName ()));
				} else {
					guildNickName = lordGuild.GetGuildNickName ();
					SetText (Components.Label_Lordname, string.Format ("{0}{1} [{2}]{3}", PublicUIMethod.GetLevelString(), NrTSingleton<User>.Instance.LORD.GetLevel (), guildNickName, NrTSingleton<User>.Instance.LORD.GetName ()));
				}
			} else {
				SetText (Components.Label_Lordname, string.Format ("{0}{1} {2}", PublicUIMethod.GetLevelString(), NrTSingleton<User>.Instance.LORD.GetLevel (), NrTSingleton<User>.Instance.LORD.GetName ()));
			}
		} else {
			// Other fleets: the owner's field object (found by userID) supplies the level and
			// title if it exists; otherwise the fleet builder's nickname and guild name are used.
			GetGameObject (Components.Button_Search).SetActive (false);

			bool isFieldObject = false;
			if (FleetWorkFieldInfo != null) {
				FieldObject targetFo = FieldMapManager.Get (FieldType.FIELD).fManager.GetFieldObjectFromUID (FleetWorkFieldInfo.userID);
				if (targetFo != null) {
					if (!string.IsNullOrEmpty (targetFo.foBuild.guidNickName)) {
						SetText (Components.Label_Lordname, string.Format ("{0}{1} [{2}]{3}", PublicUIMethod.GetLevelString(), targetFo.foBuild.level, targetFo.foBuild.guidNickName, Datas.AiNameInfo.Parse(targetFo.foBuild.title)));
					} else {
						SetText (Components.Label_Lordname, string.Format ("{0}{1} {2}", PublicUIMethod.GetLevelString(), targetFo.foBuild.level, Datas.AiNameInfo.Parse(targetFo.foBuild.title)));
					}

					isFieldObject = true;
				}
			}

			if (!isFieldObject) {
				FieldFleetBuilder fleet = selectFleetCommand.GetFieldFleetBuilder ();
				// An empty nickname clears the label; a nickname containing "@" is split on '_'
				// and its second field becomes the bracketed level before the NPC first-name text.
				// With fewer than two fields the brackets stay empty.
				if (string.IsNullOrEmpty (fleet.NickName)) {
					SetText (Components.Label_Lordname, string.Empty);
				} else if(fleet.NickName.Contains("@")) {
					// NPC 부대 이름이 경우 XML 아이디 참조하여 NICKNAME 바꿔줌
					string[] temp = fleet.NickName.Split('_');
					int nTempLenth = temp.Length;
					// 기본 등록된 NPC 등급일 경우 레벨
					string strLevel = string.Empty;
					// 성 이름
					string strFirstName = string.Empty;
					// 등급 XML 에서 등급이름을 가져옴
					string strRank = string.Empty;
					// 병종 XML 에서 가져옴
					string strArmyKind = string.Empty;

					if(2 <= nTempLenth)
					{
						strLevel = temp[1];
					}
					if( 4 <= nTempLenth)
					{
						strRank = NTextManager.Instance.GetText(string.Format("NPC_FLEETS_RANK{0}", temp[3]));
					}
					if( 5 <= nTempLenth)
					{
						strArmyKind = temp[4];
					}
					SetText(Components.Label_Lordname, "["+strLevel+"]"+NTextManager.Instance.GetText("NPC_FLEETS_FIRSTNAME"));
				} else if(string.IsNullOrEmpty(fleet.guildName)) {
					SetText(Components.Label_Lordname, fleet.NickName);
				} else {
					SetText(Components.Label_Lordname, "[" + fleet.guildName + "]" + fleet.NickName);
				}
			}
		}

		SetButtonNames ();
		SetButtonEvents ();
	}

	/// <summary>
	/// Labels are made opaque at once; while layer 0 plays the start clip (normalizedTime below 1),
	/// every tracked widget is invalidated each frame so that animated values get redrawn.
	/// </summary>
	private IEnumerator Open_Animator ()
	{
		animator.Rebind();
		animator.Play("MainFieldSelectDlg_Start", 0);
		GetControl<UILabel>(Components.Label_Menu1).alpha = 1.0f;
		GetControl<UILabel>(Components.Label_Menu2).alpha = 1.0f;
		GetControl<UILabel>(Components.Label_Menu3).alpha = 1.0f;
		GetControl<UILabel>(Components.Label_Menu4).alpha = 1.0f;
		while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1.0f) {
			for( int i = 0; i<_listUIWiget.Count; ++i )
			{
				_listUIWiget[i].Invalidate (true);
			}
			yield return null;
		}
		yield break;
	}
	/// <summary>
	/// Ambience returns to the sea loop on every close; the animated close is used only when the
	/// object is active in the hierarchy, otherwise the form closes at once.
	/// </summary>
	public override void Close()
	{
		AudioManager.Instance.StopAMB("amb_F_shipcreak1");
		AudioManager.Instance.PlayAMB("amb_F_sea");

		if (animator != null && gameObject.activeInHierarchy) {
			StartCoroutine (Close_Animator ());
		} else {
			base.Close ();
		}
	}


	/// <summary>
	/// After the end clip reaches normalizedTime 1, base.Close runs only if layer 0 is still in the
	/// end state. If another state replaced it in the meantime, the coroutine ends and the form
	/// stays open.
	/// </summary>
	private IEnumerator Close_Animator ()
	{
		animator.Rebind();
		animator.Play("MainFieldSelectDlg_End", 0);
		while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1.0f) {
			yield return null;
		}
		// EndFrame에 결과 보고가 이루어 지는데, 끝단 처리가 Animation 전 처리가 전상황으로 변경되면서 State 체크추가.
		if(animator.GetCurrentAnimatorStateInfo(0).IsName("MainFieldSelectDlg_End") == true)
		{
			base.Close();
			yield break;
		}// if animator.~~
	}

	public override void UIUpdate()
	{
		base.UIUpdate();

		// Restores the rotation captured in Open, so the window keeps the angle that faces the
		// screen.
		if (createQuaternan != transform.rotation) {
			transform.rotation = createQuaternan;
		}

		if( FleetWorkFieldInfo != null )
		{
			// A negative remaining time means the work is finished: the camera's fleet command and
			// the work info are cleared and the popup closes. For example, -0.1 closes it and 0.5
			// keeps it open.
			float fCooltime = PublicMethod.leftUTCDueDay( FleetWorkFieldInfo.compleateTime );

			if( fCooltime < 0.0f )
			{
				GameCameraController.Instance.SetFieldFleetCommand(null);
				FleetWorkFieldInfo = null;
				Close();
				return;
			}

			// 거점 이동은 갱신 안함
			if (!selectFleetCommand.myCommand) {
                SetText(Components.Label_xy, FleetWorkFieldInfo.GetRemainCompleteTimeString());
			}
		}
	}

	/// <summary>
	/// A ship group with no work entry leaves FleetWorkFieldInfo null and the labels untouched.
	/// </summary>
	public void SetFleetWorkFieldInfo(long shipGroupID)
	{
		FleetWorkFieldInfo = NrTSingleton<Territory>.Instance.GetFieldWorkFromShipGroupIDX( shipGroupID );

		if( FleetWorkFieldInfo != null )
		{
			SetText(Components.Label_purpose, FleetWorkFieldInfo.GetStateTitleString());

			SetText(Components.Label_xy, FleetWorkFieldInfo.GetTargetPositionString());
		}
	}

	/// <summary>
	/// The loop index i walks _ButtonList, while nUICnt counts only the buttons actually shown. A
	/// null entry is skipped without using up a slot, so visible buttons go to the first saved
	/// positions and captions. A showIndex of 0 or less sets no limit.
	/// </summary>
	public void SetButtonActive(bool bValue, int showIndex = -1, params string[] pButtonNames)
	{
		var nEnumShiftValue = 0;
		var nUICnt = 0;
	
		for (var i = 0; i < _ButtonList.Count; i++ )
		{
			// Example: showIndex 2 shows i = 0 and 1, then breaks at i = 2, leaving later buttons
			// as the preceding hide call set them.
			if (showIndex > 0 && i >= showIndex)
			{
				break;
			}
			if (_ButtonList[i] == null)
			{
				continue;
			}
			_ButtonList[i].transform.gameObject.SetActive(bValue);
			if (bValue == true)
			{
				_ButtonList[i].transform.localPosition = _ButtonPositionList[nUICnt];
				// A caption is replaced only when a non-empty name exists for that slot; otherwise
				// the label keeps its current text but is still made opaque.
				if (pButtonNames != null && pButtonNames.Length > 0 && string.IsNullOrEmpty(pButtonNames[nUICnt]) == false)
				{
					SetText((Components)(((int)Components.Label_Menu1) + nUICnt), pButtonNames[nUICnt]);     // 아이콘 밑에 단어 변경.
				}
				GetControl<UILabel>((Components)(((int)Components.Label_Menu1) + nUICnt)).alpha = 1.0f;     // 단어 버튼 밑에 나오도록
				nUICnt++;
			}
		}
	}

	private void SetButtonNames()
	{
		string[] buttonNames = null;
		// For another player's fleet, only moveType 12 with a positive value1 and a matching rally
		// work entry shows a single speed-up button; every other case hides all buttons and
		// returns early.
		if (!NrTSingleton<Territory>.Instance.IsMyWorkField (selectFleetCommand.fleetId)) {
			// 적진에서 작업이 진행중일 경우 
			if (FleetWorkFieldInfo.moveType == 12) {
				long nTargetFleetId = FleetWorkFieldInfo.value1;
				if (nTargetFleetId > 0)
				{
					FieldWorkInfo targetFieldInfo = NrTSingleton<Territory>.Instance.GetRallyWorkField(nTargetFleetId);
					if (targetFieldInfo != null)
					{
						// 집결은 적부대도 가속 가능
						buttonNames = new string[] { NTextManager.Instance. GetText ("UI_COMMON_WORK_SPEED_UP")};
						BindEvent_3DButton<UIButton>(Components.Button_Menu1, OnClickAccelration);
						GetControl<UISprite>(Components.Sprite_Menu1).spriteName = "icon_ShipSpeedUp";
						// All buttons are hidden first so that none stay visible from an earlier
						// layout, and then only the first buttonNames.Length are shown.
						SetButtonActive(false, -1);
						SetButtonActive(true, buttonNames.Length, buttonNames);
					}
					else
					{
						buttonNames = new string[] { };
						SetButtonActive(false, -1);
					}
				}
				else
				{
					buttonNames = new string[] { };
					SetButtonActive(false, -1);
				}
			}
			else
			{
				buttonNames = new string[] { };
				SetButtonActive(false, -1);
			}
			return;
		} else {
			// For the user's own work field, the layout depends on moveType: speed-up, plus
			// auto-battle cancel for auto-battle groups, for 51, 52, 54, 55 and 58.
			if( FleetWorkFieldInfo.moveType == 52 || FleetWorkFieldInfo.moveType == 51 || FleetWorkFieldInfo.moveType == 55 || FleetWorkFieldInfo.moveType == 54 || FleetWorkFieldInfo.moveType == 58)
			{
                if (FleetWorkFieldInfo.IsAutoBattleShipGroup() == true)
                {
                    buttonNames = new string[] { NTextManager.Instance.GetText("UI_COMMON_WORK_SPEED_UP"), NTextManager.Instance.GetText("UI_AUTOHUNT_CANCEL_BUTTON") };
                    BindEvent_3DButton<UIButton>(Components.Button_Menu1, OnClickAccelration);
                    GetControl<UISprite>(Components.Sprite_Menu1).spriteName = "icon_ShipSpeedUp";

                    BindEvent_3DButton<UIButton>(Components.Button_Menu2, OnClickAutoBattleCancle);
                    GetControl<UISprite>(Components.Sprite_Menu2).spriteName = "icon_Disperse";
                }
                else
                {
                    buttonNames = new string[] { NTextManager.Instance.GetText("UI_COMMON_WORK_SPEED_UP"), };
                    BindEvent_3DButton<UIButton>(Components.Button_Menu1, OnClickAccelration);
                    GetControl<UISprite>(Components.Sprite_Menu1).spriteName = "icon_ShipSpeedUp";
                }

			}
			else if( FleetWorkFieldInfo.moveType == 18 || FleetWorkFieldInfo.moveType == 17 || FleetWorkFieldInfo.moveType == 57 || FleetWorkFieldInfo.moveType == 56 )
			{
				// 가속 불가
			}
			else if( FleetWorkFieldInfo.moveType == 176 || FleetWorkFieldInfo.moveType == 179 ) // 무역도시 가속만 가능
			{
				// 가속만 가능
				buttonNames = new string[] { NTextManager.Instance.GetText("UI_COMMON_WORK_SPEED_UP"), };
				BindEvent_3DButton<UIButton>(Components.Button_Menu1, OnClickAccelration);
				GetControl<UISprite>(Components.Sprite_Menu1).spriteName = "icon_ShipSpeedUp";
			}
			else
			{
				// moveType 5 and 12 pair speed-up with the assemble-return handler, which passes
				// value1 on to the return dialog.
				if( FleetWorkFieldInfo.moveType == 5 || FleetWorkFieldInfo.moveType == 12 )			// 정찰
				{	
					buttonNames = new string[] { NTextManager.Instance. GetText ("UI_COMMON_WORK_SPEED_UP"), NTextManager.Instance.GetText("UI_FIELD_MENU_FLEET_RETURN") };
					BindEvent_3DButton<UIButton>(Components.Button_Menu1, OnClickAccelration);
					GetControl<UISprite>(Components.Sprite_Menu1).spriteName = "icon_ShipSpeedUp";
					BindEvent_3DButton<UIButton>(Components.Button_Menu2, OnClickAssembleReturn);
					GetControl<UISprite>(Components.Sprite_Menu2).spriteName = "icon_ReturnToPort";
				}
				else
				{
					// moveType 10 never gets the auto-battle cancel button, even for an
					// auto-battle group.
					if (FleetWorkFieldInfo.moveType != 10 && FleetWorkFieldInfo.IsAutoBattleShipGroup() == true)
					{
						buttonNames = new string[] { NTextManager.Instance.GetText("UI_COMMON_WORK_SPEED_UP"), NTextManager.Instance.GetText("UI_FIELD_MENU_FLEET_RETURN"), NTextManager.Instance.GetText("UI_AUTOHUNT_CANCEL_BUTTON") };
						BindEvent_3DButton<UIButton>(Components.Button_Menu1, OnClickAccelration);
						GetControl<UISprite>(Components.Sprite_Menu1).spriteName = "icon_ShipSpeedUp";
						BindEvent_3DButton<UIButton>(Components.Button_Menu2, OnClickReturn);
						GetControl<UISprite>(Components.Sprite_Menu2).spriteName = "icon_ReturnToPort";

						BindEvent_3DButton<UIButton>(Components.Button_Menu3, OnClickAutoBattleCancle);
						GetControl<UISprite>(Components.Sprite_Menu3).spriteName = "icon_Disperse";
					}
					else
					{
						buttonNames = new string[] { NTextManager.Instance.GetText("UI_COMMON_WORK_SPEED_UP"), NTextManager.Instance.GetText("UI_FIELD_MENU_FLEET_RETURN") };
						BindEvent_3DButton<UIButton>(Components.Button_Menu1, OnClickAccelration);
						GetControl<UISprite>(Components.Sprite_Menu1).spriteName = "icon_ShipSpeedUp";
						BindEvent_3DButton<UIButton>(Components.Button_Menu2, OnClickReturn);
						GetControl<UISprite>(Components.Sprite_Menu2).spriteName = "icon_ReturnToPort";
					}

				}
			}
		}

		// Hides every button before showing the first buttonNames.Length in the order the names
		// were listed.
		SetButtonActive(false);
		if (buttonNames != null)
		{
			SetButtonActive(true, buttonNames.Length, buttonNames);
		}
	}

	/// <summary>
	/// Only the Search button is bound here; the menu buttons are bound per case in SetButtonNames.
	/// </summary>
	private void SetButtonEvents()
	{
		this.BindEvent_3DButton<UIButton> (Components.Button_Search, OnClickMoveTargetPosition);
	}

	/// <summary>
	/// 함대 속도 단축
	/// </summary>
	/// <param name="pSender"></param>
	private void OnClickAccelration(GameObject pSender)
	{
		if( FleetWorkFieldInfo == null )
			return;

		float fCooltime = PublicMethod.leftUTCDueDay( FleetWorkFieldInfo.compleateTime );

		// When 3 or less remains, in the units PublicMethod.leftUTCDueDay returns, an alarm is
		// shown and the acceleration form does not open. For example, 2.5 shows the alarm and 10
		// opens the form.
		if (fCooltime <= CLOSE_REMAIN_TIME )	//창고 두고 비활성화.
		{
			
			PopUpAlarmDlg dlg;
			dlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>( "PopUpAlarmDlg", "UI Root" );
			dlg.Add(NTextManager.Instance.GetText("UI_MESSAGE_ERROR_SAIL_SPEEDUP_FULL"), "Round_Alarm", "Atlas_Common", false);
			return;
		}
		// The acceleration form gets the ship group and the start and completion times of this
		// work.
		Shipacceleration dlgAcceleration = UIFormManager.Instance.OpenUIForm<Shipacceleration> ("Shipacceleration_2", "UI Root", true);
		dlgAcceleration.ShipGroupID = FleetWorkFieldInfo.shipGroupIDX;
		dlgAcceleration.SetTime (FleetWorkFieldInfo.startTime, FleetWorkFieldInfo.compleateTime);
	}

	/// <summary>
	/// 함선 귀환
	/// </summary>
	/// <param name="pSender"></param>
	private void OnClickReturn(GameObject pSender)
	{
		if (FleetWorkFieldInfo == null)
			return;

		// Only moveType 1 through 39 can open the return dialog; any other value, for example 52,
		// just closes the popup.
		if (FleetWorkFieldInfo.moveType < 1 || FleetWorkFieldInfo.moveType >= 40) {
			Close();
			return;
		}


		ReturnPortDlg dlg = UIFormManager.Instance.OpenUIForm<ReturnPortDlg> ("MessageBoxDlg", "UI Root", true);
		if (dlg)
		{
			// -1 is passed as the second ID, whereas the assemble return passes value1.
			dlg.ShowShipReturnInfo(FleetWorkFieldInfo.shipGroupIDX, -1L);

			UIFormManager.Instance.CloseUIForm<FleetSelectDlg> ("FleetSelectDlg");
		}
	}

	/// <summary>
	/// 함대 정보 보기
	/// </summary>
	/// <param name="pSender"></param>
	private void OnClickFleetDetailInfo(GameObject pSender)
	{
		if( FleetWorkFieldInfo == null )
			return;

		PopUpAlarmDlg dlg;
		dlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
		dlg.Add(NTextManager.Instance.GetText("ERROR_NOT_DEVELOPMENT_YET"), "Round_Alarm", "Atlas_Common", false);

		UIFormManager.Instance.CloseUIForm<FleetSelectDlg> ("FleetSelectDlg");
	}

	/// <summary>
	/// 집결 귀환
	/// </summary>
	/// <param name="pSender"></param>
	private void OnClickAssembleReturn(GameObject pSender)
	{
		if (FleetWorkFieldInfo == null)
			return;

		// Assemble return handles only moveType 12; any other type just closes the popup.
		if( FleetWorkFieldInfo.moveType != 12 )
		{
			Close();
			return;
		}

		// 자신의 함대가 아니면 오류 알림
		if( NrTSingleton<Territory>.Instance.IsMyWorkField( selectFleetCommand.fleetId ) == false )
		{
			PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg> ("PopUpAlarmDlg", "UI Root", true);
			dlg.Set(NTextManager.Instance.GetText("ASSEMBLE_RETURN_ERROR"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
		}
		else
		{
			ReturnPortDlg dlg = UIFormManager.Instance.OpenUIForm<ReturnPortDlg> ("MessageBoxDlg", "UI Root", true);
			if (dlg)
			{
				dlg.ShowShipReturnInfo(FleetWorkFieldInfo.shipGroupIDX, FleetWorkFieldInfo.value1);

				UIFormManager.Instance.CloseUIForm<FleetSelectDlg> ("FleetSelectDlg");
			}
		}
	}
	private void UpdateTimer()
	{
	}
	/// <summary>
	/// Collects every control in the range Button_Menu1..Button_Share that resolves as a UIWidget,
	/// skipping those that return null.
	/// </summary>
	private void InitUIWiget()
	{
		_listUIWiget.Clear ();
		for (int i = (int)Components.Button_Menu1; i <= (int)Components.Button_Share; i++) {
			UIWidget control = GetControl<UIWidget>((Components)i);
			if (control == null) {
				continue;
			}
			_listUIWiget.Add (control);
		}
	}

	/// <summary>
	/// Registers each glow sprite that exists under its enum key and starts it disabled.
	/// </summary>
	private void InitUITexture_Glow()
	{
		_dictGlow.Clear ();

		for (int i = (int)Components.Fx_Sprite_Glow01; i <= (int)Components.Fx_Sprite_Glow04; i++) {

			UISprite control = GetControl<UISprite>((Components)i);
			if (control == null) {
				continue;
			}

			_dictGlow.Add ((Components)i, control);
			control.enabled = false;
		}
	}

	/// <summary>
	/// Turns all four glows off each time the popup opens; SetUITextureGlow turns a single one back
	/// on.
	/// </summary>
	private void Open_UITexture_Glow()
	{
		if (_dictGlow == null || _dictGlow.Values.Count == 0) {
			return;
		}

		for (var i = (int)Components.Fx_Sprite_Glow01; i <= (int)Components.Fx_Sprite_Glow04; i++) {
			_dictGlow [(Components)i].enabled = false;
		}
	}

	private void SetUITextureGlow(Components pEnum)
	{
		if (_dictGlow == null || _dictGlow.Values.Count == 0) {
			return;
		}

		if (_dictGlow.ContainsKey (pEnum)) {
			_dictGlow [pEnum].enabled = true;
		}
	}

	/// <summary>
	/// Closes every popped UI, clears the camera's fleet command and moves the camera to the work's
	/// target position.
	/// </summary>
	public void OnClickMoveTargetPosition(GameObject pSender)
	{
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        UIFormManager.Instance.Pop_UI_All();
		Vector3 targetPosition = FleetWorkFieldInfo.GetTargetPosition ();

		GameCameraController.Instance.SetFieldFleetCommand(null);
		GameCameraController.Instance.SetPosition (targetPosition, true);
	}

	/// <summary>
	/// 자동전투 해제
	/// </summary>
	/// <param name="pSender"></param>
	public void OnClickAutoBattleCancle(GameObject pSender)
	{
		if (FleetWorkFieldInfo == null)
			return;

		// The request is wrapped in a delegate and handed to SendBytes together with the expected
		// ACK ID, so the buffer is built from the ship group ID inside the send call.
		System.Func<object> createRequest = () =>
		{
			// GS_AUTO_BATTLE_SET_REQ
			return PROTOCOL.FLATBUFFERS.GS_AUTO_BATTLE_SET_REQ.CreateGS_AUTO_BATTLE_SET_REQ(FlatBuffers.NFlatBufferBuilder.FBB,
				FleetWorkFieldInfo.shipGroupIDX);
		};
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_AUTO_BATTLE_SET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_AUTO_BATTLE_SET_REQ,
			PROTOCOL.GAME.ID.ePACKET_ID.GS_AUTO_BATTLE_SET_ACK, createRequest, true);

		// The popup closes right after sending, without waiting for the ACK.
		Close();
	}
}
