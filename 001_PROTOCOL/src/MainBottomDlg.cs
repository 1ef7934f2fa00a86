/*
 * Runs the bottom strip of the main screen: the stage-switch button, coordinate readout,
 * recommended-quest talk box, epic chapter button, popup shop entry, report buttons, badges and a
 * two-line chat preview. BindUIControls wraps the bound controls in nested helpers that keep their
 * own effects and state. OnEnable binds them if needed, then subscribes to quest, tutorial, chat,
 * guild and depth events that OnDisable removes. Open builds the chat lines and subscribes to chat
 * events, and Close_End undoes both and releases effects. UIUpdate polls enemy watch and rally
 * counts every 0.2 s. Named coroutines step _dlgState through show and hide, and
 * SetGlobalBottomBtn switches overlay modes.
 */
using CHAT;
using DEFINE;
using FlatBuffers;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using RANKING;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Owns one instance of each nested helper, created in BindUIControls. Most public methods delegate
/// to these helpers or to the shared manager singletons, so the helpers must exist before any event
/// handler or Open runs.
/// </summary>
public class MainBottomDlg : UIForm
{
	/// <summary>
	/// SetStage switches on this value. NONE (-1) matches no case, so passing it leaves the
	/// navigation and To World button as they are.
	/// </summary>
	public enum eMAINBOTTOM_STAGE
	{
		eMAINBOTTOM_STAGE_NONE = -1,
		eMAINBOTTOM_STAGE_TERRITORY,
		eMAINBOTTOM_STAGE_FIELD,
		eMAINBOTTOM_STAGE_STORY
	}

	/// <summary>
	/// Stored in _selectBtnType to record which bottom-bar mode is active. While it is CONVERT or
	/// CHAT, UpdateGlobalButtons ignores depth changes, and ShowGlobalBottomChat does nothing
	/// unless it is NONE.
	/// </summary>
	public enum BUTTONS
	{
		NONE,
		CONVERT,
		CHAT,
		TO_WORLD
	}

	/// <summary>
	/// Keys for BindControl, GetControl and GetGameObject. SetChatActiveTab adds 0 to 2 to
	/// Sprite_Chat_Active_01, so the three Sprite_Chat_Active members must stay consecutive and in
	/// this order.
	/// </summary>
	public enum Components
	{
		None,
		Ani_Anchor_BottomLeft,
		Chat,
		Sprite_chatback,
		Button_chatback,
		Chat_ActiveTab,
		Sprite_Chat_Active_01,
		Sprite_Chat_Active_02,
		Sprite_Chat_Active_03,
		FX_UI_Chat_Acitive_01,
		FX_UI_Chat_Acitive_02,
		FX_UI_Chat_Acitive_03,
		FX_UI_Chat_New,
		Button_Marigold,
		Notice_Number_00,
		Label_Talk,
		Sprite_TalkBox,
		Button_TalkBox,
		Button_EpicQuest,
		Label_QuestNum,
		Notice_Epic,
		Sprite_Carrier,
		FX_UI_Button_Summon,
		Sprite_Olivia,
		Ani_Anchor_BottomRight,
		Button_Convert,
		Button_Search,
		Button_ReportMail,
		Button_SupportGuild,
		Button_ToWorld,
		Sprite_Coordinate,
		Label_Coordinate,
		Button_Coordinate,
		Button_Bookmark,
		Ani_Anchor_Bottom,
		Button_Guild,
		Guild_Bonus,
		Notice_Number_01,
		Button_Work,
		Notice_Number_04,
		Label_Noticel_Number_04,
		Button_Item,
		Notice_Number_02,
		Label_Noticel_Number_02,
		Button_Mail,
		Label_Mail,
		Notice_Number_03,
		Label_Noticel_Number_03,
		Button_Mission,
		Notice_Number_05,
		Label_Noticel_Number_05,
		Button_Assemble,
		Notice_Assemble,
		Label_Noticel_Assemble,
		UnlockTalk,
		Label_UnlockTalk,
		Label_UnlockTalk_2,
		Button_Bm_01,
		Button_Bm_Sale,
		Notice_4,
		Label_Time4
	}

	/// <summary>
	/// Keeps the report-mail and guild-support buttons in step with the mailbox. It re-evaluates
	/// them whenever the mailbox raises OnChangeMail, and the shown code never activates both at
	/// once.
	/// </summary>
	public class BottomReport
	{
		public UIButton Button_ReportMail;

		public UIButton Button_SupportGuild;

		private GameObject _strikeLicenseEffect;

		/// <summary>
		/// Both buttons start hidden. They only appear once UpdateReportButton runs, either from
		/// the mailbox event subscribed here or from the dialog's CheckReportMail and
		/// ChangeConvertButton.
		/// </summary>
		public BottomReport(UIButton button_ReportMail, UIButton button_SupportGuild)
		{
			Button_ReportMail = button_ReportMail;
			Button_SupportGuild = button_SupportGuild;
			Button_ReportMail.gameObject.SetActive(false);
			Button_SupportGuild.gameObject.SetActive(false);
			NrTSingleton<User>.Instance.mailBox.OnChangeMail += UpdateReportButton;
		}

		~BottomReport()
		{
			NrTSingleton<User>.Instance.mailBox.OnChangeMail -= UpdateReportButton;
		}

		public void HideMail()
		{
			Button_ReportMail.gameObject.SetActive(false);
		}

		/// <summary>
		/// Guild support takes priority. If the user has support work waiting and the stage is
		/// territory, the support button shows and report mail is hidden even when report mails
		/// exist. Otherwise any picking, hunting, guild object or guild cannon mail shows the
		/// report button. With none of these, both buttons are hidden.
		/// </summary>
		internal void UpdateReportButton()
		{
			if (NrTSingleton<GuildManager>.Instance.GetSupportWorkCnt(NrTSingleton<User>.Instance.UID) > 0 && GameMain.IsTerritoryStage)
			{
				Button_SupportGuild.gameObject.SetActive(true);
				EnableReportMail(false);
			}
			else if (NrTSingleton<User>.Instance.mailBox.HasPickingMails() || NrTSingleton<User>.Instance.mailBox.HasHuntingMails() || NrTSingleton<User>.Instance.mailBox.HasGuildObjectMail() || NrTSingleton<User>.Instance.mailBox.HasGuildCannonMail())
			{
				Button_SupportGuild.gameObject.SetActive(false);
				EnableReportMail(true);
			}
			else
			{
				Button_SupportGuild.gameObject.SetActive(false);
				EnableReportMail(false);
			}
		}

		/// <summary>
		/// Keeps the strike-license effect in step with the button. The effect is acquired only
		/// while the button is enabled and the mailbox reports a strike license. It is released
		/// when either condition drops. Because _strikeLicenseEffect is null exactly when no
		/// instance is held, repeated calls with the same state neither acquire a second copy nor
		/// release twice.
		/// </summary>
		private void EnableReportMail(bool enable)
		{
			Button_ReportMail.gameObject.SetActive(enable);
			if (enable)
			{
				if (NrTSingleton<User>.Instance.mailBox.HasStrikeLicense())
				{
					if (_strikeLicenseEffect == null)
					{
						_strikeLicenseEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FieldMapEffect_FX_UI_Button_Lectureofatacklicense_01, Button_ReportMail.gameObject, false);
					}
				}
				else if (_strikeLicenseEffect != null)
				{
					FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FieldMapEffect_FX_UI_Button_Lectureofatacklicense_01, _strikeLicenseEffect);
					_strikeLicenseEffect = null;
				}
			}
			else if (_strikeLicenseEffect != null)
			{
				FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FieldMapEffect_FX_UI_Button_Lectureofatacklicense_01, _strikeLicenseEffect);
				_strikeLicenseEffect = null;
			}
		}
	}

	/// <summary>
	/// Wraps the territory/field switch button. It holds the two icon names it alternates between
	/// and the attack-alarm effect attached under the FX_DM child of the sprite.
	/// </summary>
	public class BottomConvert
	{
		public const string main_bottom_btn_map = "main_bottom_btn_map";

		public const string main_bottom_btn_field = "main_bottom_btn_field";

		public UISprite Sprite_Convert;

		public UIButton Button_Convert;

		public Transform FX_DM;

		public Animator Anim_Button_Convert;

		public GameObject attackAlramConvertFx;

		/// <summary>
		/// attackAlramConvertFx is still null here, so the effect is acquired only if FX_DM is
		/// active in the hierarchy at construction. If it is not, CreateAttackAlram can acquire it
		/// later once FX_DM becomes active.
		/// </summary>
		public BottomConvert(UISprite sprite_Convert, UIButton button_Convert)
		{
			Sprite_Convert = sprite_Convert;
			Button_Convert = button_Convert;
			GameObject convertButtonObject = button_Convert.gameObject;
			FX_DM = Sprite_Convert.transform.Find("FX_DM");
			Anim_Button_Convert = convertButtonObject.GetComponent<Animator>();
			if (attackAlramConvertFx == null && FX_DM.gameObject.activeInHierarchy)
			{
				attackAlramConvertFx = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_UI_OtherPlayer_Attackalert, FX_DM.gameObject, default(Vector3), null, null, 0, true, 0f, -1, true);
			}
		}

		/// <summary>
		/// RefreshEnemyButton calls this every polling tick. The animator is switched only when the
		/// current layer-0 state's tag disagrees with the requested alarm state, so the looping
		/// alarm or the click animation is not restarted on each call. The animator check is
		/// skipped when it is inactive or has no layers.
		/// </summary>
		internal void EnableAttackAlram(bool enable)
		{
			if (attackAlramConvertFx != null)
			{
				attackAlramConvertFx.SetActive(enable);
			}
			if (Anim_Button_Convert.isActiveAndEnabled && Anim_Button_Convert.layerCount > 0)
			{
				if (Anim_Button_Convert.GetCurrentAnimatorStateInfo(0).IsTag("Button_Convert_AttackAlarm") != enable)
				{
					Anim_Button_Convert.Play((!enable) ? "Button_Convert_Click" : "Button_Convert_AttackAlarm_loop", 0, 0f);
				}
			}
		}

		/// <summary>
		/// Returns the alarm effect to FXManager and clears the field, so a later CreateAttackAlram
		/// can acquire a fresh one.
		/// </summary>
		internal void Close()
		{
			if (attackAlramConvertFx != null)
			{
				FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_UI_OtherPlayer_Attackalert, attackAlramConvertFx);
				attackAlramConvertFx = null;
			}
		}

		/// <summary>
		/// Acquires the alarm effect only when none is held and FX_DM is active, so repeated calls
		/// keep a single instance.
		/// </summary>
		internal void CreateAttackAlram()
		{
			if (attackAlramConvertFx == null && FX_DM.gameObject.activeInHierarchy)
			{
				attackAlramConvertFx = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_UI_OtherPlayer_Attackalert, FX_DM.gameObject, default(Vector3), null, null, 0, true, 0f, -1, true);
			}
		}

		internal void RemoveAttackAlram()
		{
			if (attackAlramConvertFx == null && FX_DM.gameObject.activeInHierarchy)
			{
				attackAlramConvertFx = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_UI_OtherPlayer_Attackalert, FX_DM.gameObject, default(Vector3), null, null, 0, true, 0f, -1, true);
			}
		}

		/// <summary>
		/// bChange picks the opposite icon from the plain mapping. On territory, field map or
		/// story, true shows the field icon and false shows the map icon; on the field stage it is
		/// the reverse. Example: in territory, Open and RefreshEnemyButton pass true and get
		/// main_bottom_btn_field, while ShowChat passes false and gets main_bottom_btn_map. If no
		/// stage flag is set, the sprites are left unchanged. When enemies are being watched, the
		/// alarm effect is created first.
		/// </summary>
		internal void SetConvertSprite(bool bChange)
		{
			if (NrTSingleton<User>.Instance.GetEnemyWatchInfoCount() > 0)
			{
				CreateAttackAlram();
			}
			else
			{
				RemoveAttackAlram();
			}
			if (bChange)
			{
				if (GameMain.IsTerritoryStage)
				{
					Button_Convert.normalSprite = "main_bottom_btn_field";
					Sprite_Convert.spriteName = "main_bottom_btn_field";
				}
				else if (GameMain.IsFieldStage)
				{
					Button_Convert.normalSprite = "main_bottom_btn_map";
					Sprite_Convert.spriteName = "main_bottom_btn_map";
				}
				else if (GameMain.IsFieldMapStage)
				{
					Button_Convert.normalSprite = "main_bottom_btn_field";
					Sprite_Convert.spriteName = "main_bottom_btn_field";
				}
				else if (GameMain.IsStoryStage)
				{
					Button_Convert.normalSprite = "main_bottom_btn_field";
					Sprite_Convert.spriteName = "main_bottom_btn_field";
				}
			}
			else if (GameMain.IsTerritoryStage)
			{
				Button_Convert.normalSprite = "main_bottom_btn_map";
				Sprite_Convert.spriteName = "main_bottom_btn_map";
			}
			else if (GameMain.IsFieldStage)
			{
				Button_Convert.normalSprite = "main_bottom_btn_field";
				Sprite_Convert.spriteName = "main_bottom_btn_field";
			}
			else if (GameMain.IsFieldMapStage)
			{
				Button_Convert.normalSprite = "main_bottom_btn_map";
				Sprite_Convert.spriteName = "main_bottom_btn_map";
			}
			else if (GameMain.IsStoryStage)
			{
				Button_Convert.normalSprite = "main_bottom_btn_map";
				Sprite_Convert.spriteName = "main_bottom_btn_map";
			}
		}

		/// <summary>
		/// Toggles the object of the UISprite taken from the Button_Convert control, which
		/// ShowGlobalBottomChat and ShowChat use to show or hide the convert button.
		/// </summary>
		internal void Enable(bool enable)
		{
			Sprite_Convert.SetActive(enable);
		}
	}

	/// <summary>
	/// Shows the player's field position clamped to the PVP map, and keeps the clamped values for
	/// the coordinate and bookmark dialogs.
	/// </summary>
	public class BottomCoordinate
	{
		public UISprite Sprite_Coordinate;

		public UILabel Label_Coordinate;

		public UIButton Button_Coordinate;

		public UIButton Button_Bookmark;

		private short _fieldCoordinateX;

		private short _fieldCoordinateY;

		/// <summary>
		/// Cached from the PVP field map. It stays 0 until that map is available, and while it is 0
		/// only the lower bound of 0 is enforced.
		/// </summary>
		private short pvpMapSize;

		/// <summary>
		/// Returns the clamped values, not the raw ones passed to ChangeCoordinate.
		/// </summary>
		public int FieldCoordinateX => _fieldCoordinateX;

		public int FieldCoordinateY => _fieldCoordinateY;

		public BottomCoordinate(UISprite sprite_Coordinate, UILabel label_Coordinate, UIButton button_Coordinate, UIButton button_Bookmark)
		{
			Sprite_Coordinate = sprite_Coordinate;
			Label_Coordinate = label_Coordinate;
			Button_Coordinate = button_Coordinate;
			Button_Bookmark = button_Bookmark;
		}

		/// <summary>
		/// Looks up the map size lazily until it becomes positive, then clamps each axis to
		/// 0..pvpMapSize. Example: with a size of 1000, ChangeCoordinate(1200, -5) stores 1000 and
		/// 0 and shows "X: 1000 Y: 0". If the map is not loaded yet, 1200 is kept as is.
		/// </summary>
		public void ChangeCoordinate(short x, short y)
		{
			_fieldCoordinateX = x;
			_fieldCoordinateY = y;
			if (pvpMapSize <= 0)
			{
				FieldMapMono fieldMapMono = FieldMapManager.Get(GameLogic.Field.FieldType.PVP_AREA);
				if (fieldMapMono != null)
				{
					pvpMapSize = fieldMapMono.fMap.MAP_CELL_SIZE;
				}
			}
			if (_fieldCoordinateX < 0)
			{
				_fieldCoordinateX = 0;
			}
			else if (_fieldCoordinateX > pvpMapSize && pvpMapSize != 0)
			{
				_fieldCoordinateX = pvpMapSize;
			}
			if (_fieldCoordinateY < 0)
			{
				_fieldCoordinateY = 0;
			}
			else if (_fieldCoordinateY > pvpMapSize && pvpMapSize != 0)
			{
				_fieldCoordinateY = pvpMapSize;
			}
			Label_Coordinate.text = $"X: {_fieldCoordinateX} Y: {_fieldCoordinateY}";
		}

		internal void SetEnable(bool enable)
		{
			Sprite_Coordinate.SetActive(enable);
		}
	}

	/// <summary>
	/// Recommended-quest talk box and Marigold button. Because this is a struct held in the
	/// mBottomQuest field, its state changes persist only when its methods are called through that
	/// field.
	/// </summary>
	public struct BottomQuest
	{
		public GameObject Button_Marigold;

		public GameObject Button_TalkBox;

		public UILabel Label_Talk;

		public UISprite Sprite_TalkBox;

		/// <summary>
		/// Animator on the Marigold button. It is null when the button object was not found, and
		/// CoPlayQuestAnimation checks for that before use.
		/// </summary>
		public Animator _marigoldani;

		/// <summary>
		/// Set by PlayQuestAnimation before a run starts and cleared when the run ends, so
		/// overlapping runs of the close/open animation are not started.
		/// </summary>
		public bool _nowPlaying;

		/// <summary>
		/// Mirrors the Marigold button's active state. The close and open animation loops stop
		/// early when it becomes false.
		/// </summary>
		public bool _isButtonMarigoldActive;

		/// <summary>
		/// Kind of the last quest for which the recommend sound played. It starts at 0, so the
		/// first labelled quest plays the sound.
		/// </summary>
		public int RecommandQuestKind;

		private Action onChangeRecQuest;

		public BottomQuest(GameObject button_Marigold, GameObject button_TalkBox, UILabel label_Talk, UISprite sprite_TalkBox, Action onChangeRecQuest)
		{
			Button_Marigold = button_Marigold;
			Button_TalkBox = button_TalkBox;
			Label_Talk = label_Talk;
			Sprite_TalkBox = sprite_TalkBox;
			this.onChangeRecQuest = onChangeRecQuest;
			if (Button_Marigold != null)
			{
				_marigoldani = Button_Marigold.GetComponent<Animator>();
			}
			else
			{
				_marigoldani = null;
			}
			_nowPlaying = false;
			_isButtonMarigoldActive = false;
			RecommandQuestKind = 0;
		}

		internal void Init()
		{
			Button_Marigold.SetActive(true);
			_isButtonMarigoldActive = true;
		}

		/// <summary>
		/// Builds the text as: description, then a bold completed tag if the quest is completed,
		/// then a newline only if value or target text exists, then the value followed by two
		/// spaces, then the target. Example: description "Build", value "1/3" and empty target give
		/// "Build\n1/3  ". The sound plays only when the quest has a recommend label and a
		/// different kind than last time, so refreshing the same quest stays silent. With no
		/// recommended quest the box shows the no-more-quests text.
		/// </summary>
		public void UpdateQuestText(bool bSoundPlay = true)
		{
			Quest recommandQuest = NrTSingleton<QuestManager>.Instance.RecommandQuest;
			if (recommandQuest != null)
			{
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append(recommandQuest.GetDesc());
				string valueText = recommandQuest.GetValueText();
				string targetText = recommandQuest.GetTargetText();
				if (recommandQuest.CompleteType == QuestList.QuestCompleteType.COMPLETED)
				{
					stringBuilder.AppendFormat(" [b]({0})[/b]", NTextManager.Instance.GetText("UI_QUEST_PROGRESS_COMPLETE"));
				}
				if (!string.IsNullOrEmpty(valueText) || !string.IsNullOrEmpty(targetText))
				{
					stringBuilder.AppendFormat("\n");
				}
				if (!string.IsNullOrEmpty(valueText))
				{
					stringBuilder.AppendFormat("{0}  ", valueText);
				}
				if (!string.IsNullOrEmpty(targetText))
				{
					stringBuilder.AppendFormat("{0}", targetText);
				}
				Label_Talk.text = stringBuilder.ToString();
				if (recommandQuest.Info.RecommendLabel > 0 && RecommandQuestKind != recommandQuest.Info.Kind)
				{
					RecommandQuestKind = recommandQuest.Info.Kind;
					AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "alarm_quest_recommend");
				}
			}
			else
			{
				Label_Talk.text = NTextManager.Instance.GetText("ERROR_QUEST_NO_MORE");
			}
			Sprite_TalkBox.Update();
			// Sizes the click area from the label just filled in: 70 wider and 34 taller than the
			// text, shifted 35 right of the label centre. Example: a 200×40 label gives a 270×74
			// collider.
			BoxCollider talkBoxCollider = Button_TalkBox.GetComponent<BoxCollider>();
			talkBoxCollider.size = new Vector3(Label_Talk.width + 70, Label_Talk.height + 34, 0f);
			talkBoxCollider.center = new Vector3(Label_Talk.localCenter.x + 35f, Label_Talk.localCenter.y, 0f);
		}

		/// <summary>
		/// Waits one frame, then invokes the callback given to the constructor. BindUIControls
		/// passes the dialog's OnChangeRecQuest.
		/// </summary>
		public IEnumerator CoOnChangeReqQuest()
		{
			yield return null;
			if (onChangeRecQuest != null)
			{
				onChangeRecQuest();
			}
		}

		/// <summary>
		/// Does nothing and clears _nowPlaying if there is no active animator. Otherwise it waits
		/// until UIFormManager reports stand-by, resets the animator with Rebind, then plays the
		/// close and open animations in sequence before clearing the flag.
		/// </summary>
		public IEnumerator CoPlayQuestAnimation()
		{
			if (_marigoldani == null || !_marigoldani.isActiveAndEnabled)
			{
				_nowPlaying = false;
				yield break;
			}
			while (!UIFormManager.Instance.IsStandBy())
			{
				yield return null;
			}
			_marigoldani.Rebind();
			yield return CoCloseAni();
			yield return CoOpenAni();
			_nowPlaying = false;
		}

		/// <summary>
		/// Plays the close state, then waits until layer 0 reaches normalizedTime 1. It exits early
		/// if MarigoldSetEnable turned the button off or its object left the hierarchy, so a hidden
		/// button does not keep the coroutine running.
		/// </summary>
		public IEnumerator CoCloseAni()
		{
			if (_marigoldani.gameObject.activeInHierarchy)
			{
				_marigoldani.Play("Button_Marigold_Close");
			}
			else
			{
				yield break;
			}
			while (_marigoldani.GetCurrentAnimatorStateInfo(0).normalizedTime < 1f)
			{
				if (!_isButtonMarigoldActive)
				{
					yield break;
				}
				yield return null;
				if (!_marigoldani.gameObject.activeInHierarchy)
				{
					yield break;
				}
			}
		}

		/// <summary>
		/// Same wait-until-finished pattern as CoCloseAni, for the open state. It is started only
		/// after CoCloseAni returns.
		/// </summary>
		public IEnumerator CoOpenAni()
		{
			if (_marigoldani.gameObject.activeInHierarchy)
			{
				_marigoldani.Play("Button_Marigold_Open");
			}
			else
			{
				yield break;
			}
			while (_marigoldani.GetCurrentAnimatorStateInfo(0).normalizedTime < 1f)
			{
				if (!_isButtonMarigoldActive)
				{
					yield break;
				}
				yield return null;
				if (!_marigoldani.gameObject.activeInHierarchy)
				{
					yield break;
				}
			}
		}

		/// <summary>
		/// Sets the object and the flag together, because the animation loops read the flag, not
		/// the object.
		/// </summary>
		public void MarigoldSetEnable(bool enableQuestSummary)
		{
			Button_Marigold.SetActive(enableQuestSummary);
			_isButtonMarigoldActive = enableQuestSummary;
		}
	}

	/// <summary>
	/// Epic chapter button with its progress label, notice and summon effect, plus a talk bubble
	/// that hides itself after 4 seconds. Like BottomQuest, it is a struct whose state lives in the
	/// mBottomEpicQuest field.
	/// </summary>
	public struct BottomEpicQuest
	{
		public UIForm Form;

		public Camera C4;

		public int C4flag;

		public UIButton EpicQuestButton;

		public UILabel EpicQuestLabel;

		public GameObject Notice_Epic;

		public UISprite Sprite_Olivia;

		public GameObject UnlockTalk;

		public UISprite Sprite_DialogIcon;

		public UILabel Label_UnlockTalk;

		public UILabel Label_UnlockTalk_2;

		public GameObject FX_UI_Button_Summon;

		/// <summary>
		/// Seconds the bubble has been counted as on screen. SetActiveUnlockTalk resets it, and
		/// UpdateUnlockTalk advances it.
		/// </summary>
		private float _elapsedTimeUnlockTalk;

		/// <summary>
		/// Counts visits to territory through ToTerritory. It starts at -1, and OnChapterBegin or
		/// showing the bubble resets it to 0. Example: if CarrierUnlockTalk is 3, the bubble first
		/// shows on the fourth visit from -1, then on every third visit.
		/// </summary>
		public int epicQuestCarrierTalkCount;

		public bool _enabledUnlockTalk { get; private set; }

		/// <summary>
		/// PlayerPrefs key unique to the user UID and current chapter kind, for example
		/// EPIC_QUEST_KEY_42_7. It is stored as 1 after the button is clicked, and until then the
		/// chapter counts as new.
		/// </summary>
		public static string K_KEY => $"EPIC_QUEST_KEY_{NrTSingleton<User>.Instance.UID}_{NrTSingleton<QuestManager>.Instance.EpicChapter.ChapterKind}";

		/// <summary>
		/// Caches the camera for the C4 layer type and the index of the layer named C4.
		/// UpdateUnlockTalk tests the territory camera's culling mask against that index.
		/// </summary>
		public BottomEpicQuest(UIForm form, UIButton epicQuestButton, UILabel epicQuestLabel, GameObject notice_Epic, UISprite sprite_Olivia, UISprite spriteIcon, UILabel labelUnlockTalk, UILabel labelUnlockTalk_2, GameObject unlockTalk, GameObject _FX_UI_Button_Summon)
		{
			Form = form;
			EpicQuestButton = epicQuestButton;
			EpicQuestLabel = epicQuestLabel;
			Notice_Epic = notice_Epic;
			Sprite_Olivia = sprite_Olivia;
			Sprite_DialogIcon = spriteIcon;
			Label_UnlockTalk = labelUnlockTalk;
			Label_UnlockTalk_2 = labelUnlockTalk_2;
			UnlockTalk = unlockTalk;
			FX_UI_Button_Summon = _FX_UI_Button_Summon;
			_enabledUnlockTalk = false;
			_elapsedTimeUnlockTalk = 0f;
			epicQuestCarrierTalkCount = -1;
			C4 = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C4);
			C4flag = LayerMask.NameToLayer("C4");
		}

		/// <summary>
		/// The button shows only when enable is true, a chapter is running and the stage is
		/// territory. The label and notice are refreshed whenever enable is true, even if the
		/// button ends up hidden.
		/// </summary>
		internal void SetTryEnable(bool enable)
		{
			EpicChapter epicChapter = NrTSingleton<QuestManager>.Instance.EpicChapter;
			bool isButtonShown = enable && epicChapter.RunningChapter() && GameMain.IsTerritoryStage;
			NGUIExtentionMethods.SetActive(EpicQuestButton, isButtonShown);
			if (enable)
			{
				UpdateQuestButton();
			}
		}

		/// <summary>
		/// Bound to both the epic button and the talk bubble. With a running chapter it opens the
		/// epic dialog, marks the chapter as seen under K_KEY, and refreshes the notice, which then
		/// stays lit only while completed-but-unrewarded quests remain. It then hides the bubble.
		/// If no chapter is running, it hides the button instead.
		/// </summary>
		public void OnClick_Button()
		{
			EpicChapter epicChapter = NrTSingleton<QuestManager>.Instance.EpicChapter;
			if (epicChapter.RunningChapter())
			{
				PublicSoundMethod.PlayClickCommon();
				UIFormManager.Instance.OpenUIForm<EpicQuestDlg>("EpicQuestDlg", "UI Root");
				PlayerPrefs.SetInt(K_KEY, 1);
				UpdateQuestButton();
				SetActiveUnlockTalk(false);
			}
			else
			{
				SetTryEnable(false);
			}
		}

		/// <summary>
		/// Subscribed to QuestManager.QuestCallback while the dialog is enabled, and also called on
		/// language change and whenever the button is enabled.
		/// </summary>
		internal void UpdateQuestButton()
		{
			EpicChapter epicChapter = NrTSingleton<QuestManager>.Instance.EpicChapter;
			QuestList epicQuestList = NrTSingleton<QuestManager>.Instance.EpicQuestList;
			if (epicChapter.mData != null)
			{
				Sprite_Olivia.atlas = AtlasManager.Instance.Get(epicChapter.mData.BtnIconAtlas);
				Sprite_Olivia.spriteName = epicChapter.mData.BtnIconSprite;
			}
			int completedCount = 0;
			int rewardedCount = 0;
			// completedCount counts completed but unrewarded quests and rewardedCount counts rewarded ones. Entries
			// from another chapter, or with no quest object, hide the button but still count in
			// chapterQuests.Count.
			List<Datas.QuestEpicInfoData> chapterQuests = Datas.QuestEpicInfo.FindQuestByChapter(epicChapter.ChapterKind);
			for (int i = 0; i < chapterQuests.Count; i++)
			{
				if (chapterQuests[i].ChapterIndex != epicChapter.ChapterKind)
				{
					NGUIExtentionMethods.SetActive(EpicQuestButton, false);
					continue;
				}
				IQuest quest = epicQuestList.Get(chapterQuests[i].Index);
				if (quest == null)
				{
					NGUIExtentionMethods.SetActive(EpicQuestButton, false);
					continue;
				}
				if (quest.CompleteType == QuestList.QuestCompleteType.COMPLETED)
				{
					completedCount++;
				}
				if (quest.CompleteType == QuestList.QuestCompleteType.REWARDED)
				{
					rewardedCount++;
				}
			}
			// True until OnClick_Button stores 1 under K_KEY for this user and chapter.
			bool isNewChapter = PlayerPrefs.GetInt(K_KEY, 0) == 0;
			// An empty list also satisfies this branch and shows the complete label. Example: 5
			// quests, all rewarded, shows the complete label; 2 rewarded and 1 completed shows
			// "3/5" with the notice on, because completedCount > 0.
			if (rewardedCount >= chapterQuests.Count)
			{
				EpicQuestLabel.text = $"[{NTextManager.Instance.GetText("UI_QUEST_PROGRESS_COMPLETE")}]";
				Notice_Epic.SetActive(true);
				FX_UI_Button_Summon.SetActive(true);
			}
			else
			{
				EpicQuestLabel.text = $"{completedCount + rewardedCount}/{chapterQuests.Count}";
				Notice_Epic.SetActive(isNewChapter || completedCount > 0);
				FX_UI_Button_Summon.SetActive(isNewChapter || completedCount > 0);
			}
		}

		/// <summary>
		/// Loads the chapter's dialog text key and icon. The icon counts as present only when both
		/// its atlas and sprite names are non-empty. Exactly one of the two labels is shown: the
		/// first when there is an icon, the second when there is none. Both receive the same text.
		/// The timer is reset whether the bubble is being shown or hidden.
		/// </summary>
		public void SetActiveUnlockTalk(bool dialogEnable)
		{
			_enabledUnlockTalk = dialogEnable;
			int chapterKind = NrTSingleton<QuestManager>.Instance.EpicChapter.ChapterKind;
			bool hasDialogIcon = false;
			string dialogTextKey = string.Empty;
			Datas.QuestEpicChapterInfoData questEpicChapterInfoData = Datas.QuestEpicChapterInfo.Find(chapterKind);
			if (questEpicChapterInfoData != null)
			{
				dialogTextKey = questEpicChapterInfoData.Dialog;
				hasDialogIcon = (questEpicChapterInfoData.BlIconAtlas != string.Empty && questEpicChapterInfoData.BlIconSprite != string.Empty);
				if (hasDialogIcon)
				{
					Sprite_DialogIcon.atlas = AtlasManager.Instance.Get(questEpicChapterInfoData.BlIconAtlas);
					Sprite_DialogIcon.spriteName = questEpicChapterInfoData.BlIconSprite;
				}
			}
			UnlockTalk.SetActive(dialogEnable);
			NGUIExtentionMethods.SetActive(Sprite_DialogIcon, hasDialogIcon);
			Label_UnlockTalk.gameObject.SetActive(hasDialogIcon);
			Label_UnlockTalk.text = NTextManager.Instance.GetText(dialogTextKey);
			Label_UnlockTalk_2.gameObject.SetActive(!hasDialogIcon);
			Label_UnlockTalk_2.text = NTextManager.Instance.GetText(dialogTextKey);
			_elapsedTimeUnlockTalk = 0f;
		}

		/// <summary>
		/// Runs every UIUpdate. The timer advances only when the top UI depth is 100 or this form
		/// is visible. It also does not advance while the territory camera exists but excludes the
		/// C4flag layer from its culling mask. Paused time is not counted, so the bubble stays up
		/// longer than 4 seconds of real time. Once more than 4 counted seconds pass, the bubble
		/// hides.
		/// </summary>
		public void UpdateUnlockTalk()
		{
			if (UIFormManager.Instance.LastDepth != 100 && !Form.Visible)
			{
				return;
			}
			Camera camera = GameCameraController.Instance.GetCamera(GameCameraController.CamComponentType.Territory, GameCameraController.CameraLayerType.C4);
			if (camera != null && (camera.cullingMask & (1 << C4flag)) == 0)
			{
				return;
			}
			if (_enabledUnlockTalk)
			{
				_elapsedTimeUnlockTalk += Time.deltaTime;
				if (_elapsedTimeUnlockTalk > 4f)
				{
					SetActiveUnlockTalk(false);
				}
			}
		}

		/// <summary>
		/// Subscribed through MainBottomDlg.OnEpicChapterBegin. It shows the bubble and restarts
		/// the visit count.
		/// </summary>
		public void OnChapterBegin()
		{
			SetActiveUnlockTalk(true);
			epicQuestCarrierTalkCount = 0;
		}
	}

	/// <summary>
	/// Popup shop entry. It is shown only when the popup shop has a main-UI item, and its label
	/// shows that item's localized title.
	/// </summary>
	public struct BottomBmPopupShop
	{
		private GameObject MainObject;

		private UIButton PopupShopButton;

		private GameObject NoticeObject;

		private UILabel TimeLabel;

		public BottomBmPopupShop(GameObject mainObject, UIButton popupShopButton, GameObject noticeObject, UILabel timeLabel)
		{
			MainObject = mainObject;
			PopupShopButton = popupShopButton;
			NoticeObject = noticeObject;
			TimeLabel = timeLabel;
		}

		/// <summary>
		/// The entry shows only when enable is true and an item exists. The notice is hidden
		/// whenever an item exists, regardless of enable. The label is refreshed only when enable
		/// is true.
		/// </summary>
		internal void SetTryEnable(bool enable)
		{
			PopupShopItem mainUIShopItem = NrTSingleton<User>.Instance.PopupShop.GetMainUIShopItem();
			MainObject.SetActive(enable && mainUIShopItem != null);
			if (mainUIShopItem != null)
			{
				NoticeObject.SetActive(false);
			}
			if (enable)
			{
				UpdateComponent();
			}
		}

		/// <summary>
		/// With no item, the label keeps whatever text it had before.
		/// </summary>
		public void UpdateComponent()
		{
			PopupShopItem mainUIShopItem = NrTSingleton<User>.Instance.PopupShop.GetMainUIShopItem();
			if (mainUIShopItem != null)
			{
				TimeLabel.text = $"{NTextManager.Instance.GetText(mainUIShopItem.Info.MAIN_UI_ICON_TITLE)}";
			}
		}

		public void OnClick_Button()
		{
			NrTSingleton<User>.Instance.PopupShop.ShowMainUIPopupShop();
		}
	}

	public bool RedDotShow;

	private const int CHAT_CATEGORY_COUNT = 3;

	private BottomReport mBottomReport;

	private BottomConvert mBottomConvert;

	private BottomCoordinate mBottomCoordinate;

	private BottomQuest mBottomQuest;

	private BottomEpicQuest mBottomEpicQuest;

	private BottomBmPopupShop mBottomBmPopupShop;

	/// <summary>
	/// Accumulated horizontal drag over the chat strip. OnClick_Chat resets it.
	/// </summary>
	private float _deltaX;

	/// <summary>
	/// Set once a drag has switched category. The next click is then swallowed and clears it, so
	/// that click does not open the chat dialog.
	/// </summary>
	private bool _dragLock;

	private GameObject _btnWork;

	/// <summary>
	/// Hint ring effect held by this dialog. _questEffectAttackObjectName records which control it
	/// sits on, so UpdateTutoEffect can release it when the stage makes the other control the
	/// target.
	/// </summary>
	private GameObject _questEffectRing;

	private string _questEffectAttackObjectName = string.Empty;

	private BUTTONS _selectBtnType;

	/// <summary>
	/// Last UI depth handled by UpdateGlobalButtons. Show sets it to -1 and Hide to 0, so the next
	/// depth-100 notification is seen as a change and restores the normal layout.
	/// </summary>
	private int _lastDepth;

	private GameObject weatherFx;

	private GameObject attackAlramFx;

	private GameObject chatGuildFx;

	private GameObject chatOneFx;

	private GameObject guildFlagFx;

	private List<BottomChatLine> lstChat;

	/// <summary>
	/// Panel depth of the normal layout. Overlay modes instead raise the panel to UIFormManager's
	/// LastDepth plus 50.
	/// </summary>
	private int _originDepth = 2;

	private GameObject _bottomParent;

	private GameObject _bottomLeftParent;

	private GameObject _bottomRightParent;

	private Animator _ani;

	private eMainDlgState _dlgState = eMainDlgState.SHOW;

	/// <summary>
	/// Mail count last shown on the mail badge, stored by PlayRecievedMailAsync.
	/// </summary>
	private int currentMailCount;

	private GameObject _objNotice_Number_01;

	private GameObject _objGuildFreeEvent;

	private GameObject _objStatusEffect;

	private GameObject _objAttackedEffect;

	private GameObject _objSupportedEffect;

	private GameObject _objStatusNum;

	private UILabel _lblStatusNum;

	private GameObject _objRallyNum;

	private UILabel _lblRallyNum;

	/// <summary>
	/// Accumulates Time.fixedDeltaTime on each UIUpdate call. RefreshEnemyButton runs once it
	/// exceeds 0.2, and then it is reset.
	/// </summary>
	private float updateWatchTime;

	private float updateRallyTime;

	/// <summary>
	/// Category shown in the chat strip. New chat in any other category lights that category's tab
	/// effect instead of redrawing the lines.
	/// </summary>
	private GameDefine.eCHAT_CATEGORY _curCategory = GameDefine.eCHAT_CATEGORY.GLOBAL;

	private GameObject _fxChatNew;

	private GameObject _fxChatActive_01;

	private GameObject _fxChatActive_02;

	private GameObject _fxChatActive_03;

	/// <summary>
	/// Recycled instances that AttatchSeagull parents to the player's castle and DetachSeagull
	/// hands back.
	/// </summary>
	private GameObject seagull1;

	private GameObject seagull2;

	public MainBottomDlg()
	{
	}

	public eMainDlgState Dlgstate => _dlgState;

	/// <summary>
	/// BindUIControls runs first when needed, because the handlers added here use the helper
	/// objects. Every subscription added here is removed one-for-one in OnDisable; adding a new one
	/// without its removal leaves the handler attached after disable. The quest text, mail badge
	/// and completion badge are refreshed immediately instead of waiting for the next event.
	/// </summary>
	public void OnEnable()
	{
		if (!isBindControl)
		{
			BindUIControls();
		}
		ShowMenu();
		PlayRecievedMail();
		NrTSingleton<QuestManager>.Instance.OnChangeRecommandQuest += OnChangeRecQuest;
		NrTSingleton<QuestManager>.Instance.OnChangeQuestValue += OnChangeQuestValue;
		NrTSingleton<QuestManager>.Instance.QuestCallback += mBottomEpicQuest.UpdateQuestButton;
		NrTSingleton<TutorialManager>.Instance.OnChangeTutorial += OnChangeTutorial;
		OnChangeRecQuest();
		UpdateMailCount();
		UpdateQuestCompleteCount();
		NrTSingleton<ChatManager>.Instance.OnCategoryChanged += OnChangeChatCategory;
		MainTopDlg.OnChangeDlgState += MainTopDlg_OnChangeDlgState;
		UIFormManager.OnChangeDepth += UpdateGlobalButtons;
		Guild.OnChangeMember = (UnityAction)Delegate.Combine(Guild.OnChangeMember, (UnityAction)Refresh);
		EpicChapter.OnChapterBegin = (UnityAction)Delegate.Combine(EpicChapter.OnChapterBegin, (UnityAction)OnEpicChapterBegin);
	}

	/// <summary>
	/// Puts the three anchor roots back at their local origin and restores full alpha at once
	/// (zero-length tween). The next enable then starts from a resting layout before the handlers
	/// subscribed in OnEnable are removed.
	/// </summary>
	public void OnDisable()
	{
		if (_bottomParent != null)
		{
			_bottomParent.transform.localPosition = Vector3.zero;
		}
		if (_bottomLeftParent != null)
		{
			_bottomLeftParent.transform.localPosition = Vector3.zero;
		}
		if (_bottomRightParent != null)
		{
			_bottomRightParent.transform.localPosition = Vector3.zero;
		}
		TweenAlpha.Begin(base.gameObject, 0f, 1f, 0f);
		NrTSingleton<QuestManager>.Instance.OnChangeRecommandQuest -= OnChangeRecQuest;
		NrTSingleton<QuestManager>.Instance.OnChangeQuestValue -= OnChangeQuestValue;
		NrTSingleton<QuestManager>.Instance.QuestCallback -= mBottomEpicQuest.UpdateQuestButton;
		NrTSingleton<TutorialManager>.Instance.OnChangeTutorial -= OnChangeTutorial;
		NrTSingleton<ChatManager>.Instance.OnCategoryChanged -= OnChangeChatCategory;
		MainTopDlg.OnChangeDlgState -= MainTopDlg_OnChangeDlgState;
		UIFormManager.OnChangeDepth -= UpdateGlobalButtons;
		Guild.OnChangeMember = (UnityAction)Delegate.Remove(Guild.OnChangeMember, (UnityAction)Refresh);
		EpicChapter.OnChapterBegin = (UnityAction)Delegate.Remove(EpicChapter.OnChapterBegin, (UnityAction)OnEpicChapterBegin);
	}

	/// <summary>
	/// Marks the form static, shows the Marigold button, and starts the epic and popup shop entries
	/// hidden.
	/// </summary>
	public override void Init()
	{
		base.Init();
		IsStatic = true;
		mBottomQuest.Init();
		mBottomEpicQuest.SetTryEnable(false);
		mBottomBmPopupShop.SetTryEnable(false);
	}

	/// <summary>
	/// The convert helper receives both the UISprite and the UIButton taken from the Button_Convert
	/// control. The epic helper receives Sprite_Carrier as its dialog icon. Calling this again
	/// replaces every helper, together with the effects and state they held.
	/// </summary>
	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
		mBottomReport = new BottomReport(GetControl<UIButton>(Components.Button_ReportMail), GetControl<UIButton>(Components.Button_SupportGuild));
		mBottomConvert = new BottomConvert(GetControl<UISprite>(Components.Button_Convert), GetControl<UIButton>(Components.Button_Convert));
		mBottomCoordinate = new BottomCoordinate(GetControl<UISprite>(Components.Sprite_Coordinate), GetControl<UILabel>(Components.Label_Coordinate), GetControl<UIButton>(Components.Button_Coordinate), GetControl<UIButton>(Components.Button_Bookmark));
		mBottomQuest = new BottomQuest(GetGameObject(Components.Button_Marigold), GetGameObject(Components.Button_TalkBox), GetControl<UILabel>(Components.Label_Talk), GetControl<UISprite>(Components.Sprite_TalkBox), OnChangeRecQuest);
		mBottomEpicQuest = new BottomEpicQuest(this, GetControl<UIButton>(Components.Button_EpicQuest), GetControl<UILabel>(Components.Label_QuestNum), GetGameObject(Components.Notice_Epic), GetControl<UISprite>(Components.Sprite_Olivia), GetControl<UISprite>(Components.Sprite_Carrier), GetControl<UILabel>(Components.Label_UnlockTalk), GetControl<UILabel>(Components.Label_UnlockTalk_2), GetGameObject(Components.UnlockTalk), GetGameObject(Components.FX_UI_Button_Summon));
		mBottomBmPopupShop = new BottomBmPopupShop(GetGameObject(Components.Button_Bm_01), GetControl<UIButton>(Components.Button_Bm_Sale), GetGameObject(Components.Notice_4), GetControl<UILabel>(Components.Label_Time4));
		_bottomParent = GetGameObject(Components.Ani_Anchor_Bottom);
		_bottomLeftParent = GetGameObject(Components.Ani_Anchor_BottomLeft);
		_bottomRightParent = GetGameObject(Components.Ani_Anchor_BottomRight);
		_ani = GetComponent<Animator>();
		_objGuildFreeEvent = GetGameObject(Components.Guild_Bonus);
		_objNotice_Number_01 = GetGameObject(Components.Notice_Number_01);
		_objStatusNum = GetGameObject(Components.Notice_Number_04);
		_lblStatusNum = GetControl<UILabel>(Components.Label_Noticel_Number_04);
		_objRallyNum = GetGameObject(Components.Notice_Assemble);
		_lblRallyNum = GetControl<UILabel>(Components.Label_Noticel_Assemble);
		_btnWork = GetGameObject(Components.Button_Work);
		_fxChatNew = GetGameObject(Components.FX_UI_Chat_New);
		_fxChatActive_01 = GetGameObject(Components.FX_UI_Chat_Acitive_01);
		_fxChatActive_02 = GetGameObject(Components.FX_UI_Chat_Acitive_02);
		_fxChatActive_03 = GetGameObject(Components.FX_UI_Chat_Acitive_03);
	}

	/// <summary>
	/// The epic button and the talk bubble share one handler. The talk box click goes through
	/// UIEventListener.onClick, which replaces any earlier onClick on that object. The chat back
	/// area gets both a click and a drag handler, which work together to switch categories.
	/// </summary>
	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_Convert, OnClick_convert);
		BindEvent<UIButton>(Components.Button_Item, OnClick_item);
		BindEvent<UIButton>(Components.Button_Mail, OnClick_mail);
		BindEvent<UIButton>(Components.Button_Guild, OnClick_guild);
		BindEvent<UIButton>(Components.Button_chatback, OnClick_Chat);
		BindEvent<UIButton>(Components.Button_Mission, OnClick_Marigold);
		BindEvent<UIButton>(Components.Button_EpicQuest, mBottomEpicQuest.OnClick_Button);
		BindEvent<UIButton>(Components.UnlockTalk, mBottomEpicQuest.OnClick_Button);
		BindEvent<UIButton>(Components.Button_ReportMail, OnClick_MailReport);
		BindEvent<UIButton>(Components.Button_SupportGuild, OnClick_SupportGuild);
		BindEvent<UIButton>(Components.Button_Search, OnClick_FindMonster);
		BindEvent<UIButton>(Components.Button_ToWorld, OnClick_ToWorld);
		BindEvent<UIButton>(Components.Button_Work, OnClick_Work);
		BindEvent<UIButton>(Components.Button_Marigold, OnClick_MarigoldText);
		BindEvent<UIButton>(Components.Button_Assemble, OnClick_Assemble);
		UIEventListener.Get(GetGameObject(Components.Button_chatback)).onDrag = OnDrag_Chat;
		UIEventListener.Get(GetGameObject(Components.Button_TalkBox)).onClick = OnClick_MarigoldText;
		BindEvent<UIButton>(Components.Button_Coordinate, OnClick_Coordinate);
		BindEvent<UIButton>(Components.Button_Bookmark, OnClick_Bookmark);
		BindEvent<UIButton>(Components.Button_Bm_Sale, mBottomBmPopupShop.OnClick_Button);
	}

	/// <summary>
	/// Resetting _lastDepth lets UpdateGlobalButtons treat the next depth-100 notification as a
	/// change.
	/// </summary>
	public override void Hide()
	{
		base.Hide();
		_lastDepth = 0;
	}

	/// <summary>
	/// Refreshes the badges, then uses -1 so that a later depth-100 notification restores the
	/// layout.
	/// </summary>
	public override void Show()
	{
		base.Show();
		UpdateMailCount();
		UpdateQuestCompleteCount();
		_lastDepth = -1;
	}

	/// <summary>
	/// Each instance is unparented from the castle before it goes back to RecycleManager under the
	/// same id used in AttatchSeagull.
	/// </summary>
	public void DetachSeagull()
	{
		if (seagull1 != null)
		{
			seagull1.transform.parent = null;
			RecycleManager.Instance.ReleaseInstance(11601, seagull1);
		}
		if (seagull2 != null)
		{
			seagull2.transform.parent = null;
			RecycleManager.Instance.ReleaseInstance(11602, seagull2);
		}
	}

	/// <summary>
	/// Per-frame work: throttled enemy and rally polling, hint ring placement, and the talk bubble
	/// timer.
	/// </summary>
	public override void UIUpdate()
	{
		base.UIUpdate();
		UpdateEvents();
		UpdateTutoEffect();
		mBottomEpicQuest.UpdateUnlockTalk();
	}

	public void UpdateEvents()
	{
		UpdateWatchAlram();
		UpdateRallyCount();
	}

	/// <summary>
	/// Re-renders the localized texts. The quest text is rebuilt without sound, and the current
	/// chat category is re-applied so the chat lines redraw.
	/// </summary>
	public override void OnLanguageChange()
	{
		mBottomQuest.UpdateQuestText(false);
		mBottomEpicQuest.UpdateQuestButton();
		mBottomBmPopupShop.UpdateComponent();
		OnChangeChatCategory(null, new CategoryChangeEventArg(NrTSingleton<ChatManager>.Instance.CurrentCategory.Category, NrTSingleton<ChatManager>.Instance.CurrentCategory.UniqueKey));
	}

	/// <summary>
	/// A positive count shows the item badge with that number. Zero or a negative count hides it.
	/// </summary>
	public void UpdateNewItemCount(int count)
	{
		if (count > 0)
		{
			SetActive(Components.Notice_Number_02, true);
			SetText(Components.Label_Noticel_Number_02, $"{count}");
		}
		else
		{
			SetActive(Components.Notice_Number_02, false);
		}
	}

	/// <summary>
	/// Shows or hides the three territory widgets. This differs from the SetActive(Components,
	/// bool) overload used for single controls.
	/// </summary>
	public void SetActive(bool i_active)
	{
		mBottomQuest.MarigoldSetEnable(i_active);
		mBottomEpicQuest.SetTryEnable(i_active);
		mBottomBmPopupShop.SetTryEnable(i_active);
	}

	/// <summary>
	/// Starts the field transition coroutine and shows the loading spinner. The spinner is not
	/// hidden in this method.
	/// </summary>
	public void ToFieldAfterLoading()
	{
		StartCoroutine(CoToField());
		PublicUIMethod.ShowLoadingSpin(true);
	}

	public void UpdateMailCount()
	{
		PlayRecievedMail();
	}

	/// <summary>
	/// Runs on each polling tick. CheckWatchInfo runs first so the enemy count is current. Under
	/// attack, the badge shows the count, the status effect is created once, its red child is
	/// shown, and the convert alarm starts. Otherwise the badge and red child are hidden and the
	/// alarm stops. The blue child follows whether support watch info exists, and the status effect
	/// is also created if only support is present.
	/// </summary>
	public void RefreshEnemyButton()
	{
		bool isUnderAttack = false;
		NrTSingleton<User>.Instance.CheckWatchInfo();
		int enemyWatchInfoCount = NrTSingleton<User>.Instance.GetEnemyWatchInfoCount();
		if (enemyWatchInfoCount > 0)
		{
			isUnderAttack = true;
		}
		else
		{
			isUnderAttack = false;
		}
		if (isUnderAttack)
		{
			if (!_objStatusNum.activeInHierarchy)
			{
				_objStatusNum.SetActive(true);
			}
			if (isUnderAttack)
			{
				_lblStatusNum.text = enemyWatchInfoCount.ToString();
			}
		}
		else if (_objStatusNum.activeInHierarchy)
		{
			_objStatusNum.SetActive(false);
		}
		if (isUnderAttack)
		{
			if (_objStatusEffect == null)
			{
				SetStatusEffect();
			}
			if (_objAttackedEffect != null && !_objAttackedEffect.activeInHierarchy)
			{
				_objAttackedEffect.SetActive(true);
			}
			mBottomConvert.EnableAttackAlram(true);
		}
		else
		{
			if (_objAttackedEffect != null && _objAttackedEffect.activeInHierarchy)
			{
				_objAttackedEffect.SetActive(false);
			}
			mBottomConvert.EnableAttackAlram(false);
		}
		// Re-applies the stage icon on every tick, with the same opposite mapping that Open uses.
		mBottomConvert.SetConvertSprite(true);
		bool hasSupportWatch = NrTSingleton<User>.Instance.HaveSupportWatchInfo();
		if (hasSupportWatch && _objStatusEffect == null)
		{
			SetStatusEffect();
		}
		if (_objSupportedEffect != null && hasSupportWatch != _objSupportedEffect.activeInHierarchy)
		{
			_objSupportedEffect.SetActive(hasSupportWatch);
		}
	}

	/// <summary>
	/// Only the field stage also opens MainFleetDlg. Territory hides both the field navigation and
	/// the To World button, and story shows only the navigation.
	/// </summary>
	public void SetStage(eMAINBOTTOM_STAGE eStage)
	{
		switch (eStage)
		{
		case eMAINBOTTOM_STAGE.eMAINBOTTOM_STAGE_TERRITORY:
			PublicUIMethod.SetActiveFieldNavi(false);
			GetGameObject(Components.Button_ToWorld).SetActive(false);
			break;
		case eMAINBOTTOM_STAGE.eMAINBOTTOM_STAGE_FIELD:
			PublicUIMethod.SetActiveFieldNavi(true);
			GetGameObject(Components.Button_ToWorld).SetActive(true);
			UIFormManager.Instance.OpenUIForm<MainFleetDlg>("MainFleetDlg", "UI Root", true);
			break;
		case eMAINBOTTOM_STAGE.eMAINBOTTOM_STAGE_STORY:
			PublicUIMethod.SetActiveFieldNavi(true);
			GetGameObject(Components.Button_ToWorld).SetActive(false);
			break;
		}
	}

	public void CheckPersonalNewChat()
	{
		SetChatAlarm(GameDefine.eCHAT_CATEGORY.PERSONAL, NrTSingleton<ChatRoomManager>.Instance.HasNewPersonalChat());
	}

	public void OnChangeChatCategory(object sender, CategoryChangeEventArg e)
	{
		_curCategory = e.category;
		List<CHAT_INFO> chats = NrTSingleton<ChatManager>.Instance.GetChats(e.category, e.uniqueKey);
		int chatIndex = chats.Count - 1;
		if (lstChat != null)
		{
			if (chats.Count <= 0)
			{
				lstChat[0].OnChangeCategory(e.category, null, false);
				lstChat[1].OnChangeCategory(e.category, null, true);
			}
			else if (chats.Count == 1)
			{
				lstChat[0].OnChangeCategory(e.category, null, false);
				lstChat[1].OnChangeCategory(e.category, chats[0], true);
			}
			else
			{
				lstChat[0].SetActive(true);
				for (int i = 0; i < lstChat.Count; i++)
				{
					lstChat[i].OnChangeCategory(e.category, chats[chatIndex], true);
					chatIndex--;
				}
			}
		}
		SetChatActiveTab(_curCategory);
	}

	/// <summary>
	/// Calls the base Show only, skipping the badge refresh and the _lastDepth reset done by the
	/// override.
	/// </summary>
	public void BaseShow()
	{
		base.Show();
	}

	/// <summary>
	/// A show animation in progress is treated as finished, so the hide can start at once. Both
	/// coroutines are started and stopped by name, because StopCoroutine with a string only stops
	/// coroutines that were started by name.
	/// </summary>
	public void HideMenu()
	{
		if (Dlgstate == eMainDlgState.SHOWING)
		{
			ChangeDlgState(eMainDlgState.SHOW);
		}
		if (Dlgstate == eMainDlgState.SHOW)
		{
			StopCoroutine("CoStartShow");
			StopCoroutine("CoStartHide");
			StartCoroutine("CoStartHide");
		}
	}

	/// <summary>
	/// Undoes Open: releases pooled effects and unsubscribes the chat events. It destroys the
	/// preview line objects and nulls lstChat, so the next Open's InitBottomChatLine builds them
	/// again. The red and blue status children belong to the status effect, so they are only
	/// deactivated and dropped before the parent is released.
	/// </summary>
	public override void Close_End()
	{
		base.Close_End();
		if (_objAttackedEffect != null)
		{
			_objAttackedEffect.SetActive(false);
			_objAttackedEffect = null;
		}
		mBottomConvert.Close();
		if (_objSupportedEffect != null)
		{
			_objSupportedEffect.SetActive(false);
			_objSupportedEffect = null;
		}
		if (_objStatusEffect != null)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FieldMapEffect_StatusEffectMain, _objStatusEffect);
			_objStatusEffect = null;
		}
		if (null != chatGuildFx)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FieldMapEffect_RedDot_Chat, chatGuildFx);
			chatGuildFx = null;
		}
		if (null != chatOneFx)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FieldMapEffect_RedDot_Chat, chatOneFx);
			chatOneFx = null;
		}
		if (null != guildFlagFx)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FieldMapEffect_RedDot_HUD, guildFlagFx);
			guildFlagFx = null;
		}
		NrTSingleton<ChatManager>.Instance.NewChatAdded -= OnNewChatAdded;
		NrTSingleton<ChatManager>.Instance.OldChatsAdded -= OnOldChatsAdded;
		if (lstChat != null)
		{
			for (int i = 0; i < lstChat.Count; i++)
			{
				lstChat[i].Clear();
				UnityEngine.Object.Destroy(lstChat[i].GO);
			}
			lstChat.Clear();
			lstChat = null;
		}
		ReleaseQuestEffectRing();
	}

	/// <summary>
	/// The chat lines are built before the new-chat events are subscribed, so the handlers find
	/// lstChat filled. Refresh runs last to update the guild markers.
	/// </summary>
	public override void Open()
	{
		PublicUIMethod.SetActiveFieldNavi(false);
		base.Open();
		mBottomConvert.SetConvertSprite(true);
		SetGuildFlag();
		OnChangeRecQuest();
		UpdateMailCount();
		UpdateQuestCompleteCount();
		InitBottomChatLine();
		NrTSingleton<ChatManager>.Instance.NewChatAdded += OnNewChatAdded;
		NrTSingleton<ChatManager>.Instance.OldChatsAdded += OnOldChatsAdded;
		Refresh();
	}

	/// <summary>
	/// Also subscribed to Guild.OnChangeMember, so membership changes update the free-guild-event
	/// marker and the guild red point.
	/// </summary>
	public override void Refresh()
	{
		base.Refresh();
		_objGuildFreeEvent.SetActive(FreeGuildTrigger());
		_objNotice_Number_01.SetActive(NrTSingleton<GuildManager>.Instance.IsGuildRedpoint());
	}

	/// <summary>
	/// Puts a red dot on the Guild button while the user has no guild, which includes a nonzero
	/// GUILDID whose guild data is not loaded yet. Once the guild is present the dot is released. A
	/// dot already held is not acquired again.
	/// </summary>
	public void SetGuildFlag()
	{
		bool hasGuild = false;
		if (NrTSingleton<User>.Instance.GUILDID != 0)
		{
			if (NrTSingleton<GuildManager>.Instance != null && NrTSingleton<GuildManager>.Instance.GetGuild() != null)
			{
				hasGuild = true;
				if (null != guildFlagFx)
				{
					FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FieldMapEffect_RedDot_HUD, guildFlagFx);
					guildFlagFx = null;
				}
			}
		}
		if (!hasGuild && null == guildFlagFx)
		{
			guildFlagFx = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FieldMapEffect_RedDot_HUD, GetGameObject(Components.Button_Guild), false);
			if ((bool)guildFlagFx)
			{
				guildFlagFx.transform.localRotation = Quaternion.identity;
			}
		}
	}

	/// <summary>
	/// Only GUILD and PERSONAL have an alarm. Other categories, or a missing effect, leave
	/// everything unchanged.
	/// </summary>
	public void SetChatAlarm(GameDefine.eCHAT_CATEGORY eCategory, bool bSetActive)
	{
		switch (eCategory)
		{
		case GameDefine.eCHAT_CATEGORY.GUILD:
			if (chatGuildFx != null)
			{
				chatGuildFx.SetActive(bSetActive);
			}
			break;
		case GameDefine.eCHAT_CATEGORY.PERSONAL:
			if (chatOneFx != null)
			{
				chatOneFx.SetActive(bSetActive);
			}
			break;
		}
	}

	/// <summary>
	/// The Assemble button shows only on the field stage, with a guild loaded and at least one
	/// attack rally or defence attack.
	/// </summary>
	public void UpdateRallyAssemble()
	{
		if (GameMain.IsFieldStage && NrTSingleton<GuildManager>.Instance.GetGuild() != null)
		{
			int attackRallyCount = NrTSingleton<GuildManager>.Instance.GetGuild().GetAttackRallyCount();
			int defenceAttackCount = NrTSingleton<GuildManager>.Instance.GetGuild().GetDefenceAttackCount();
			SetActive(Components.Button_Assemble, attackRallyCount > 0 || defenceAttackCount > 0);
		}
		else
		{
			SetActive(Components.Button_Assemble, false);
		}
	}

	/// <summary>
	/// Field layout: the coordinate readout is shown, the territory widgets are hidden, and the
	/// readout starts from the user's PVP-area position. The menu is re-shown only when the UI is
	/// fixed. The talk bubble is hidden.
	/// </summary>
	public void ToField()
	{
		ChangeConvertButton(enableCoordinate: true, enableTerritorySummary: false, "main_bottom_btn_map");
		if (OptionManager.Instance.IsFixedUI())
		{
			ShowMenu();
		}
		mBottomCoordinate.ChangeCoordinate(NrTSingleton<User>.Instance.Field_Pos_X(GameLogic.Field.FieldType.PVP_AREA), NrTSingleton<User>.Instance.Field_Pos_Y(GameLogic.Field.FieldType.PVP_AREA));
		mBottomEpicQuest.SetActiveUnlockTalk(false);
	}

	/// <summary>
	/// Each visit to territory advances the bubble counter. The alarm sound plays whenever the
	/// bubble is enabled, including one shown earlier that has not timed out yet.
	/// </summary>
	public void ToTerritory()
	{
		mBottomEpicQuest.epicQuestCarrierTalkCount++;
		if (mBottomEpicQuest.epicQuestCarrierTalkCount >= Datas.ConstInfo.CarrierUnlockTalk)
		{
			mBottomEpicQuest.SetActiveUnlockTalk(true);
			mBottomEpicQuest.epicQuestCarrierTalkCount = 0;
		}
		if (mBottomEpicQuest._enabledUnlockTalk)
		{
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "tutorial_attack_alarm");
		}
		ChangeConvertButton(enableCoordinate: false, enableTerritorySummary: true, "main_bottom_btn_map");
	}

	/// <summary>
	/// Story layout hides both the coordinate readout and the territory widgets.
	/// </summary>
	public void ToStory()
	{
		ChangeConvertButton(enableCoordinate: false, enableTerritorySummary: false, "main_bottom_btn_map");
	}

	/// <summary>
	/// Sets only the displayed sprite, not the button's normalSprite, so a later SetConvertSprite
	/// can override the icon. It then applies the per-stage visibility flags and refreshes the
	/// rally and report buttons.
	/// </summary>
	private void ChangeConvertButton(bool enableCoordinate, bool enableTerritorySummary, string convertIcon)
	{
		bool showSearchOnField = true;
		mBottomConvert.Sprite_Convert.spriteName = convertIcon;
		mBottomCoordinate.SetEnable(enableCoordinate);
		mBottomQuest.MarigoldSetEnable(enableTerritorySummary);
		mBottomEpicQuest.SetTryEnable(enableTerritorySummary);
		mBottomBmPopupShop.SetTryEnable(enableTerritorySummary);
		UpdateRallyAssemble();
		mBottomReport.UpdateReportButton();
		// showSearchOnField is always true, so the search button is shown exactly on the field stage.
		SetActive(Components.Button_Search, GameMain.IsFieldStage == showSearchOnField);
	}

	/// <summary>
	/// Coroutines and badges are updated only while the component is active and enabled.
	/// </summary>
	public void UpdateQuestCompleteCount()
	{
		if (base.isActiveAndEnabled)
		{
			PlayQuestComplete();
		}
	}

	/// <summary>
	/// Pushes the placeholder text to every preview line, then switches the chat manager to the
	/// category with unique key 0.
	/// </summary>
	public void UpdateEmptyText(GameDefine.eCHAT_CATEGORY category, string text)
	{
		if (lstChat != null)
		{
			using (List<BottomChatLine>.Enumerator enumerator = lstChat.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					enumerator.Current.UpdateEmptyText(category, text);
				}
			}
		}
		NrTSingleton<ChatManager>.Instance.ChangeCategory(category, 0L);
	}

	/// <summary>
	/// First closes the dialog that belongs to the previous mode. For CONVERT, _selectBtnType is
	/// cleared before ShowGlobalBottomChat, because that method returns early unless the selection
	/// is NONE. TO_WORLD calls it before setting the selection, so it restores the layout only if
	/// the previous mode was NONE. Overlay modes raise the panel: with LastDepth 30 the depth
	/// becomes 80.
	/// </summary>
	public void SetGlobalBottomBtn(BUTTONS btnType)
	{
		CloseGlobalBottomBtnDlg(_selectBtnType);
		switch (btnType)
		{
		case BUTTONS.CONVERT:
			CloseGlobalBottomBtnDlg(btnType);
			SetPanelDepth(_originDepth);
			_selectBtnType = BUTTONS.NONE;
			ShowGlobalBottomChat(showMainmenu: true);
			ShowMenu();
			break;
		case BUTTONS.TO_WORLD:
			ShowGlobalBottomChat(showMainmenu: false);
			_lastDepth = UIFormManager.Instance.LastDepth;
			SetPanelDepth(_lastDepth + 50);
			_selectBtnType = btnType;
			HideMenu();
			break;
		case BUTTONS.CHAT:
			ShowChat();
			_lastDepth = UIFormManager.Instance.LastDepth;
			SetPanelDepth(_lastDepth + 50);
			_selectBtnType = btnType;
			break;
		case BUTTONS.NONE:
			ShowMenu();
			_lastDepth = 0;
			_selectBtnType = btnType;
			break;
		default:
			_lastDepth = UIFormManager.Instance.LastDepth;
			SetPanelDepth(_lastDepth + 50);
			ShowGlobalBottomLeftButton(bShow: false);
			_selectBtnType = btnType;
			break;
		}
	}

	/// <summary>
	/// Restores the normal layout, but only when no overlay mode is selected. Rebinding the convert
	/// click to OnClick_convert undoes ShowChat's rebinding to OnClick_GlobalStage.
	/// </summary>
	private void ShowGlobalBottomChat(bool showMainmenu)
	{
		if (_selectBtnType != BUTTONS.NONE)
		{
			return;
		}
		GetGameObject(Components.Chat).SetActive(true);
		_bottomRightParent.SetActive(true);
		_bottomLeftParent.SetActive(true);
		mBottomConvert.Enable(showMainmenu);
		ShowGlobalBottomLeftButton(showMainmenu);
		mBottomConvert.SetConvertSprite(showMainmenu);
		BindEvent<UIButton>(Components.Button_Convert, OnClick_convert);
	}

	/// <summary>
	/// Chat-overlay layout: only the right anchor stays visible, and the convert button click is
	/// rebound so that it leaves the overlay through OnClick_GlobalStage.
	/// </summary>
	public void ShowChat()
	{
		_bottomRightParent.SetActive(true);
		_bottomLeftParent.SetActive(false);
		GetGameObject(Components.Chat).SetActive(false);
		mBottomConvert.Enable(false);
		ShowGlobalBottomLeftButton(bShow: false);
		mBottomConvert.SetConvertSprite(false);
		BindEvent<UIButton>(Components.Button_Convert, OnClick_GlobalStage);
	}

	public void ChangeCoordinate(short x, short y)
	{
		mBottomCoordinate.ChangeCoordinate(x, y);
	}

	internal void CheckReportMail()
	{
		mBottomReport.UpdateReportButton();
	}

	/// <summary>
	/// A chapter kind of 0 disables the epic button. Any other kind lets SetTryEnable decide.
	/// </summary>
	public void UpdateEpicQuest()
	{
		mBottomEpicQuest.SetTryEnable(NrTSingleton<QuestManager>.Instance.EpicChapter.ChapterKind != 0);
	}

	/// <summary>
	/// Unlike OnEpicChapterBegin, this shows the bubble without restarting the visit counter.
	/// </summary>
	internal void OnEpicChapterStart()
	{
		mBottomEpicQuest.SetActiveUnlockTalk(true);
	}

	private void OnEpicChapterBegin()
	{
		mBottomEpicQuest.OnChapterBegin();
	}

	/// <summary>
	/// Hides and then closes the dialog tied to the mode, if one is open. Other modes have no
	/// dialog to close.
	/// </summary>
	private void CloseGlobalBottomBtnDlg(BUTTONS btnType)
	{
		switch (btnType)
		{
		case BUTTONS.CHAT:
		{
			ChatSystemDlg chatSystemDlg = UIFormManager.Instance.FindUIForm<ChatSystemDlg>(string.Empty);
			if (chatSystemDlg != null)
			{
				chatSystemDlg.Hide();
				chatSystemDlg.Close();
			}
			break;
		}
		case BUTTONS.CONVERT:
		{
			MultipleGatherDlg multipleGatherDlg = UIFormManager.Instance.FindUIForm<MultipleGatherDlg>(string.Empty);
			if (multipleGatherDlg != null)
			{
				multipleGatherDlg.Hide();
				multipleGatherDlg.Close();
			}
			break;
		}
		}
	}

	/// <summary>
	/// Subscribed to UIFormManager.OnChangeDepth. It ignores changes while invisible or in CONVERT
	/// or CHAT mode, and hides when the tutorial disallows the main UI. Depth 100 restores the
	/// normal layout once per change into 100. Any other depth hides this dialog and opens
	/// ChatHomeBottomDlg. Example: after Show, a 100 restores and stores 100, and a second 100 does
	/// nothing.
	/// </summary>
	private void UpdateGlobalButtons(int lastDepth)
	{
		if (!Visible)
		{
			return;
		}
		if (_selectBtnType == BUTTONS.CONVERT || _selectBtnType == BUTTONS.CHAT)
		{
			return;
		}
		if (!NrTSingleton<TutorialManager>.Instance.IsSupportMainUI())
		{
			Hide();
			return;
		}
		if (lastDepth == 100)
		{
			if (_lastDepth != lastDepth)
			{
				ShowGlobalBottomChat(showMainmenu: true);
				SetPanelDepth(_originDepth);
			}
		}
		else
		{
			Hide();
			ChatHomeBottomDlg chatHomeBottomDlg = UIFormManager.Instance.OpenUIForm<ChatHomeBottomDlg>("ChatHomeBottomDlg", "UI Root", true);
			if (chatHomeBottomDlg != null)
			{
				chatHomeBottomDlg.Show();
			}
		}
		_lastDepth = lastDepth;
	}

	/// <summary>
	/// Reads the current stage by name. Showing brings back the territory widgets in
	/// TerritoryStage, or To World and coordinates in FieldStage; other stages show nothing extra.
	/// Hiding turns all of them off.
	/// </summary>
	private void ShowGlobalBottomLeftButton(bool bShow)
	{
		if (bShow)
		{
			if (GameMain.Instance.mainStage.Equals("TerritoryStage"))
			{
				mBottomEpicQuest.SetTryEnable(true);
				mBottomQuest.MarigoldSetEnable(true);
				mBottomBmPopupShop.SetTryEnable(true);
			}
			else if (GameMain.Instance.mainStage.Equals("FieldStage"))
			{
				GetGameObject(Components.Button_ToWorld).SetActive(true);
				mBottomCoordinate.SetEnable(bShow);
			}
		}
		else
		{
			mBottomQuest.MarigoldSetEnable(false);
			mBottomEpicQuest.SetTryEnable(false);
			mBottomBmPopupShop.SetTryEnable(false);
			GetGameObject(Components.Button_ToWorld).SetActive(false);
			mBottomCoordinate.SetEnable(bShow);
		}
	}

	/// <summary>
	/// Bound to QuestManager.OnChangeRecommandQuest and also passed to BottomQuest as its callback.
	/// It refreshes the text, drops a stale guide arrow, and replays the button animation.
	/// </summary>
	public void OnChangeRecQuest()
	{
		mBottomQuest.UpdateQuestText();
		OnChangeTutorial();
		PlayQuestAnimation();
	}

	/// <summary>
	/// _nowPlaying is set before the coroutine starts, so a second change during the animation does
	/// not start another run.
	/// </summary>
	public void PlayQuestAnimation()
	{
		if (!mBottomQuest._nowPlaying)
		{
			mBottomQuest._nowPlaying = true;
			StartCoroutine(CoRunQuestAnimation());
		}
	}

	/// <summary>
	/// Unity runs the nested iterator to completion before the flag is cleared here.
	/// </summary>
	private IEnumerator CoRunQuestAnimation()
	{
		yield return mBottomQuest.CoPlayQuestAnimation();
		mBottomQuest._nowPlaying = false;
	}

	public void OnChangeQuestValue()
	{
		if (GameMain.IsTerritoryStage)
		{
			mBottomEpicQuest.SetTryEnable(true);
		}
		// Subscribed to QuestManager.OnChangeQuestValue. The epic button is re-evaluated only in
		// territory, and the talk text is rebuilt with sound allowed.
		mBottomQuest.UpdateQuestText();
	}

	/// <summary>
	/// The guide arrow is kept only when the current guide is waiting and belongs to the
	/// recommended quest. Any other combination, including a missing guide or quest, detaches it.
	/// </summary>
	private void OnChangeTutorial()
	{
		TutorialGuide currentGuide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
		Quest recommandQuest = NrTSingleton<QuestManager>.Instance.RecommandQuest;
		if (currentGuide == null || recommandQuest == null || currentGuide.State != TutorialGuide.TutorialState.WAIT || currentGuide.QuestKind != recommandQuest.Kind)
		{
			NrTSingleton<TutorialManager>.Instance.DetachGuideArrowFromObject();
		}
	}

	/// <summary>
	/// Runs once per Open, because it returns when lstChat already exists. Two copies of the hidden
	/// 1line template are added under the chat back sprite, the second moved 22 units up. Each
	/// registers one placeholder key for the three categories. Afterwards the current category is
	/// rendered and the tab effects are reset. Unless personal chat is current, the personal tab
	/// effect and the manager's pending category follow unread personal chat, with TYPE_COUNT
	/// written when there is none.
	/// </summary>
	private void InitBottomChatLine()
	{
		if (lstChat != null)
		{
			return;
		}
		GameObject chatBackObject = GetGameObject(Components.Sprite_chatback);
		if (chatBackObject == null)
		{
			return;
		}
		GameObject child = NkUtil.GetChild(chatBackObject, "1line");
		if (child == null)
		{
			return;
		}
		child.SetActive(false);
		Action<List<BottomChatLine>, GameObject, float> addChatLine = delegate(List<BottomChatLine> chatLines, GameObject lineObject, float posY)
		{
			lineObject.SetActive(true);
			lineObject.transform.localPosition = new Vector3(lineObject.transform.localPosition.x, lineObject.transform.localPosition.y + posY, lineObject.transform.localPosition.z);
			BottomChatLine chatLine = new BottomChatLine(lineObject, NkUtil.GetChild<UILabel>(lineObject, "Label_User"), NkUtil.GetChild<UILabel>(lineObject, "Label_UserLevel1"), NkUtil.GetChild<EmojiLabel>(lineObject, "Label_Content_01_Emoji"), NkUtil.GetChild<UISprite>(lineObject, "Sprite_ChatMarigold"), NkUtil.GetChild<UISprite>(lineObject, "Sprite_LevelBack1"));
			chatLine.AddCategory("UI_CHAT_NOTEXT_ALL", new GameDefine.eCHAT_CATEGORY[] { GameDefine.eCHAT_CATEGORY.GLOBAL, GameDefine.eCHAT_CATEGORY.GUILD, GameDefine.eCHAT_CATEGORY.PERSONAL });
			chatLines.Add(chatLine);
		};
		lstChat = new List<BottomChatLine>();
		GameObject firstLine = NGUITools.AddChild(chatBackObject, child);
		addChatLine(lstChat, firstLine, 0f);
		GameObject secondLine = NGUITools.AddChild(chatBackObject, child);
		addChatLine(lstChat, secondLine, 22f);
		child.SetActive(false);
		OnChangeChatCategory(null, new CategoryChangeEventArg(NrTSingleton<ChatManager>.Instance.CurrentCategory.Category, NrTSingleton<ChatManager>.Instance.CurrentCategory.UniqueKey));
		_fxChatNew.SetActive(false);
		_fxChatActive_01.SetActive(false);
		_fxChatActive_02.SetActive(false);
		if (NrTSingleton<ChatManager>.Instance.CurrentCategory.Category != GameDefine.eCHAT_CATEGORY.PERSONAL)
		{
			_fxChatActive_03.SetActive(NrTSingleton<ChatRoomManager>.Instance.HasNewPersonalChat());
			if (NrTSingleton<ChatRoomManager>.Instance.HasNewPersonalChat())
			{
				NrTSingleton<ChatManager>.Instance._newChatCategory = GameDefine.eCHAT_CATEGORY.PERSONAL;
			}
			else
			{
				NrTSingleton<ChatManager>.Instance._newChatCategory = GameDefine.eCHAT_CATEGORY.TYPE_COUNT;
			}
		}
	}

	/// <summary>
	/// Without a guild, the badge is hidden and the timer is not advanced. Otherwise, roughly every
	/// 0.2 s of accumulated fixed-step time per call, the badge shows the valid rally count or
	/// hides at zero. With a 0.02 fixed step this is about every ten calls.
	/// </summary>
	private void UpdateRallyCount()
	{
		if (NrTSingleton<User>.Instance.GUILDID == 0)
		{
			if (_objRallyNum.activeInHierarchy)
			{
				_objRallyNum.SetActive(false);
			}
			return;
		}
		updateRallyTime += Time.fixedDeltaTime;
		if (updateRallyTime > 0.2f)
		{
			int validRallyCount = NrTSingleton<GuildManager>.Instance.GetGuild().GetValidRallyCount();
			if (validRallyCount > 0)
			{
				if (!_objRallyNum.activeInHierarchy)
				{
					_objRallyNum.SetActive(true);
				}
				if (_objRallyNum.activeInHierarchy)
				{
					_lblRallyNum.text = validRallyCount.ToString();
				}
			}
			else if (_objRallyNum.activeInHierarchy)
			{
				_objRallyNum.SetActive(false);
			}
			updateRallyTime = 0f;
		}
	}

	/// <summary>
	/// Only the first line receives the move.
	/// </summary>
	private void MoveToNextCategory()
	{
		if (lstChat != null)
		{
			lstChat[0].MoveToNextCategory();
		}
	}

	private void MoveToPrevCategory()
	{
		if (lstChat != null)
		{
			lstChat[0].MoveToPrevCategory();
		}
	}

	/// <summary>
	/// Waits one frame, then uses the forward-deploy position when the territory is forward
	/// deploying and the home position otherwise. Seagulls are attached only when the field object
	/// there is the player's own castle or forward castle. Both are placed at that object's local
	/// origin.
	/// </summary>
	private IEnumerator AttatchSeagull()
	{
		yield return null;
		GameDefine.eDEPARTURE_SIDE eDepartureSide = GameDefine.eDEPARTURE_SIDE.HOME;
		if (NrTSingleton<Territory>.Instance.IsForwardDeploying())
		{
			eDepartureSide = GameDefine.eDEPARTURE_SIDE.FORWARD_DEPLOY;
		}
		GameLogic.Field.FieldType fieldType = NrTSingleton<User>.Instance.Field_Type;
		int x = NrTSingleton<User>.Instance.Field_Pos_X(fieldType, eDepartureSide);
		int y = NrTSingleton<User>.Instance.Field_Pos_Y(fieldType, eDepartureSide);
		FieldObject fieldObject = FieldMapManager.Get(fieldType).fManager.GetFieldObject(x, y);
		if (fieldObject == null || (fieldObject.occupancy != GameLogic.Field.Field.Occupancy.MY_CASTLE && fieldObject.occupancy != GameLogic.Field.Field.Occupancy.MY_FORWARD_CASTLE))
		{
			yield break;
		}
		seagull1 = RecycleManager.Instance.AcquireInstance(11601);
		seagull1.SetActive(true);
		seagull1.transform.parent = fieldObject.transform;
		seagull1.transform.localPosition = Vector3.zero;
		seagull2 = RecycleManager.Instance.AcquireInstance(11602);
		seagull2.SetActive(true);
		seagull2.transform.parent = fieldObject.transform;
		seagull2.transform.localPosition = Vector3.zero;
	}

	/// <summary>
	/// Mirrors the top dialog: showing states show this menu, and hiding states hide it.
	/// </summary>
	private void MainTopDlg_OnChangeDlgState(eMainDlgState state)
	{
		switch (state)
		{
		case eMainDlgState.SHOW:
		case eMainDlgState.SHOWING:
			ShowMenu();
			break;
		case eMainDlgState.HIDE:
		case eMainDlgState.HIDING:
			HideMenu();
			break;
		}
	}

	/// <summary>
	/// A chat in another category only lights that category's tab effect, exactly one of the three,
	/// and records it as pending. A chat in the current category redraws the two lines newest
	/// first, as in OnChangeChatCategory. It then turns the new-chat effect off and on, so the
	/// effect restarts for each message.
	/// </summary>
	private void OnNewChatAdded(object sender, NewChatAddedEventArgs e)
	{
		if (_curCategory != e.category)
		{
			_fxChatActive_01.SetActive(GameDefine.eCHAT_CATEGORY.GLOBAL == e.category);
			_fxChatActive_02.SetActive(GameDefine.eCHAT_CATEGORY.GUILD == e.category);
			_fxChatActive_03.SetActive(GameDefine.eCHAT_CATEGORY.PERSONAL == e.category);
			NrTSingleton<ChatManager>.Instance._newChatCategory = e.category;
			return;
		}
		List<CHAT_INFO> chats = NrTSingleton<ChatManager>.Instance.GetChats(e.category, e.uniqueKey);
		int chatIndex = chats.Count - 1;
		if (lstChat != null)
		{
			if (chats.Count <= 0)
			{
				lstChat[0].OnNewChat(e.category, null, false);
				lstChat[1].OnNewChat(e.category, null, true);
			}
			else if (chats.Count == 1)
			{
				lstChat[0].OnNewChat(e.category, null, false);
				lstChat[1].OnNewChat(e.category, chats[0], true);
			}
			else
			{
				lstChat[0].SetActive(true);
				for (int i = 0; i < lstChat.Count; i++)
				{
					lstChat[i].OnNewChat(e.category, chats[chatIndex], true);
					chatIndex--;
				}
			}
			_fxChatNew.SetActive(false);
			_fxChatNew.SetActive(true);
		}
	}

	/// <summary>
	/// Older chats loaded for the current category refill the lines through Set without any
	/// effects. Other categories are ignored.
	/// </summary>
	private void OnOldChatsAdded(object sender, OldChatsAddedEventArg e)
	{
		if (_curCategory == e.category)
		{
			List<CHAT_INFO> chats = NrTSingleton<ChatManager>.Instance.GetChats(e.category, e.uniqueKey);
			int chatIndex = chats.Count - 1;
			if (lstChat != null)
			{
				if (chats.Count <= 0)
				{
					lstChat[0].Set(e.category, null, false);
					lstChat[1].Set(e.category, null, true);
				}
				else if (chats.Count == 1)
				{
					lstChat[0].Set(e.category, null, false);
					lstChat[1].Set(e.category, chats[0], true);
				}
				else
				{
					lstChat[0].SetActive(true);
					for (int i = 0; i < lstChat.Count; i++)
					{
						lstChat[i].Set(e.category, chats[chatIndex], true);
						chatIndex--;
					}
				}
			}
		}
	}

	/// <summary>
	/// Hides the menu while the camera is force-moving and shows it otherwise.
	/// </summary>
	private void UpdateDlgState()
	{
		if (GameCameraController.Instance.IsForceMove)
		{
			HideMenu();
		}
		else
		{
			ShowMenu();
		}
	}

	/// <summary>
	/// A hide in progress is treated as finished, so the show can start at once. After that
	/// conversion only HIDE can match, and a menu already in SHOW or SHOWING is left alone.
	/// </summary>
	private void ShowMenu()
	{
		if (Dlgstate == eMainDlgState.HIDING)
		{
			ChangeDlgState(eMainDlgState.HIDE);
		}
		if (Dlgstate == eMainDlgState.HIDE || Dlgstate == eMainDlgState.HIDING)
		{
			StopCoroutine("CoStartHide");
			StopCoroutine("CoStartShow");
			StartCoroutine("CoStartShow");
		}
	}

	private void StopAni()
	{
		_ani.Rebind();
	}

	/// <summary>
	/// Waits until the accumulated frame time reaches the length of the current layer-0 state. The
	/// state stays SHOWING until then and becomes SHOW at the end.
	/// </summary>
	private IEnumerator CoStartShow()
	{
		ChangeDlgState(eMainDlgState.SHOWING);
		_ani.Play("Show", 0, 0f);
		float fTime = 0f;
		while (fTime < _ani.GetCurrentAnimatorStateInfo(0).length)
		{
			fTime += Time.deltaTime;
			yield return null;
		}
		ChangeDlgState(eMainDlgState.SHOW);
		yield return null;
	}

	/// <summary>
	/// Mirrors CoStartShow: the state is HIDING while the animation plays and HIDE once its length
	/// has elapsed.
	/// </summary>
	private IEnumerator CoStartHide()
	{
		_ani.Play("Hide", 0, 0f);
		float fTime = 0f;
		ChangeDlgState(eMainDlgState.HIDING);
		while (fTime < _ani.GetCurrentAnimatorStateInfo(0).length)
		{
			fTime += Time.deltaTime;
			yield return null;
		}
		ChangeDlgState(eMainDlgState.HIDE);
		yield return null;
	}

	/// <summary>
	/// Starts the coroutine by reference, so StopCoroutine("CoStartShow") in HideMenu and ShowMenu
	/// does not stop a run started here.
	/// </summary>
	private void StartShow()
	{
		StartCoroutine(CoStartShow());
	}

	private void ChangeDlgState(eMainDlgState state)
	{
		_dlgState = state;
	}

	/// <summary>
	/// Returns true when the current tutorial guide should not start. For guide kinds 47 and 46, it
	/// blocks when there are no game-server message mails, or when none of them is OPEN or UNOPEN.
	/// For kind 63, it blocks and shows an alert when no manageable ship exists. Any other guide,
	/// or no guide, returns false.
	/// </summary>
	private bool checkTutotialQuest()
	{
		if (NrTSingleton<TutorialManager>.Instance.CurrentGuide != null)
		{
			if (NrTSingleton<TutorialManager>.Instance.CurrentGuide.Kind == 47 || NrTSingleton<TutorialManager>.Instance.CurrentGuide.Kind == 46)
			{
				List<IMailTitle> titles = NrTSingleton<User>.Instance.mailBox.GetTitles(GameDefine.eMAIL_CATEGORY.MAIL_GS_MESSAGE);
				if (titles.Count == 0)
				{
					return true;
				}
				using (List<IMailTitle>.Enumerator enumerator = titles.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						if (enumerator.Current.mailType == GameDefine.eMAIL_TYPE.OPEN || enumerator.Current.mailType == GameDefine.eMAIL_TYPE.UNOPEN)
						{
							return false;
						}
					}
				}
				return true;
			}
			if (NrTSingleton<TutorialManager>.Instance.CurrentGuide.Kind == 63 && TerritoryController.Instance.FindManagableShip() == null)
			{
				PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_CANNOT_FIND_MANAGABLE_SHIP"));
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Closes the building selection menu, and only in TerritoryStage, so opening other dialogs
	/// from the bottom bar does not leave it showing.
	/// </summary>
	private void CloseBuildingMenu()
	{
		if (GameMain.Instance.mainStage.Equals("TerritoryStage"))
		{
			MainBuildSelectDlg mainBuildSelectDlg = UIFormManager.Instance.GetUIForm<MainBuildSelectDlg>("MainBuildSelectDlg", "UI Root");
			if (mainBuildSelectDlg.Visible)
			{
				mainBuildSelectDlg.Close();
			}
		}
	}

	/// <summary>
	/// Focuses the building of kind 56 if it exists, waits 0.4 s, then opens the quests dialog.
	/// </summary>
	private IEnumerator FocusAndOpenMarigold()
	{
		TerritoryBuildingController dummy = TerritoryController.Instance.GetBuildingController_ByKind(56);
		if (dummy != null)
		{
			dummy.Focus(0f, false, false, true);
		}
		yield return YieldInstructionCache.WaitForSeconds(0.4f);
		UIFormManager.Instance.OpenUIForm<QuestsDlg>("QuestsDlg", "UI Root", true);
	}

	/// <summary>
	/// The mission badge shows the number of completed quests. The talk-box marker lights only if
	/// the recommended quest itself is completed. With no completed quests both are hidden.
	/// </summary>
	private void PlayQuestComplete()
	{
		int completeCount = NrTSingleton<QuestManager>.Instance.GetCompleteCount();
		if (completeCount > 0)
		{
			Quest recommandQuest = NrTSingleton<QuestManager>.Instance.RecommandQuest;
			if (recommandQuest != null && recommandQuest.CompleteType == QuestList.QuestCompleteType.COMPLETED)
			{
				GetGameObject(Components.Notice_Number_00).SetActive(true);
			}
			else
			{
				GetGameObject(Components.Notice_Number_00).SetActive(false);
			}
			GetGameObject(Components.Notice_Number_05).SetActive(true);
			GetControl<UILabel>(Components.Label_Noticel_Number_05).text = completeCount.ToString();
		}
		else
		{
			GetGameObject(Components.Notice_Number_00).SetActive(false);
			GetGameObject(Components.Notice_Number_05).SetActive(false);
		}
	}

	/// <summary>
	/// Coroutines cannot be started on an inactive behaviour, so the badge update runs only while
	/// this component is active and enabled.
	/// </summary>
	private void PlayRecievedMail()
	{
		if (base.isActiveAndEnabled)
		{
			StartCoroutine(PlayRecievedMailAsync());
		}
	}

	/// <summary>
	/// Everything before the first yield runs inside the StartCoroutine call, so the badge is
	/// already updated when PlayRecievedMail returns.
	/// </summary>
	private IEnumerator PlayRecievedMailAsync()
	{
		int mailCnt = NrTSingleton<User>.Instance.mailBox.MailCount();
		if (mailCnt > 0)
		{
			GetGameObject(Components.Notice_Number_03).SetActive(true);
			GetControl<UILabel>(Components.Label_Noticel_Number_03).text = mailCnt.ToString();
		}
		else
		{
			GetGameObject(Components.Notice_Number_03).SetActive(false);
		}
		currentMailCount = mailCnt;
		yield return true;
	}

	/// <summary>
	/// Acquires the status effect under the Work button and caches its red and blue children, both
	/// hidden at first. RefreshEnemyButton then shows the red child for attacks and the blue child
	/// for support.
	/// </summary>
	private void SetStatusEffect()
	{
		_objStatusEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FieldMapEffect_StatusEffectMain, _btnWork, default(Vector3), null, null, 0, true, 0f, -1, true);
		_objAttackedEffect = _objStatusEffect.transform.GetChild("FX_UI_Statusboard_Red").gameObject;
		if (_objAttackedEffect != null && _objAttackedEffect.activeInHierarchy)
		{
			_objAttackedEffect.SetActive(false);
		}
		_objSupportedEffect = _objStatusEffect.transform.GetChild("FX_UI_Statusboard_Blue").gameObject;
		if (_objSupportedEffect != null && _objSupportedEffect.activeInHierarchy)
		{
			_objSupportedEffect.SetActive(false);
		}
	}

	/// <summary>
	/// Throttles RefreshEnemyButton to once per 0.2 s of accumulated fixed-step time.
	/// </summary>
	private void UpdateWatchAlram()
	{
		updateWatchTime += Time.fixedDeltaTime;
		if (updateWatchTime > 0.2f)
		{
			RefreshEnemyButton();
			updateWatchTime = 0f;
		}
	}

	/// <summary>
	/// The hint ring is shown only when a recommended quest exists and no tutorial, guide input,
	/// guide ring, field button effect or tutorial camera move is active. Having guide 50000
	/// registered counts as a running tutorial. On FieldStage the target is the convert button, if
	/// the quest sets a field effect. Elsewhere it is the talk label, if the quest sets an effect.
	/// A ring on the other target is released first, and a new ring is attached only when none is
	/// held.
	/// </summary>
	private void UpdateTutoEffect()
	{
		Quest recommandQuest = NrTSingleton<QuestManager>.Instance.RecommandQuest;
		TutorialGuide tutorialGuide = NrTSingleton<TutorialManager>.Instance.Get(50000);
		TutorialGuide currentGuide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
		bool isGuideInput = false;
		bool isFieldButtonEffect = false;
		bool isTutorialRunning = false;
		bool isTerritoryGuideRing = false;
		bool isHeadupGuideRing = false;
		bool isFieldObjectGuideRing = false;
		bool isTutorialCameraMove = false;
		GuideArrowDlg guideArrowDlg = UIFormManager.Instance.FindUIForm<GuideArrowDlg>("GuideArrowDlg");
		if (guideArrowDlg != null)
		{
			isGuideInput = guideArrowDlg.isOnGuideInput;
		}
		if (tutorialGuide != null || (currentGuide != null && currentGuide.State == TutorialGuide.TutorialState.RUNNING))
		{
			isTutorialRunning = true;
		}
		if (NrTSingleton<QuestGuideManager>.Instance.IsActiveTerritoryGuideRing())
		{
			isTerritoryGuideRing = true;
		}
		if (NrTSingleton<QuestGuideManager>.Instance.IsActiveHeadupGuideRing())
		{
			isHeadupGuideRing = true;
		}
		if (NrTSingleton<QuestGuideManager>.Instance.IsActiveFieldObjectGuideRing())
		{
			isFieldObjectGuideRing = true;
		}
		MainFieldSelectDlg mainFieldSelectDlg = UIFormManager.Instance.FindUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
		if (mainFieldSelectDlg != null)
		{
			isFieldButtonEffect = mainFieldSelectDlg.IsActiveButtonEffect();
		}
		if (GameCameraController.Instance.ChangingSceneForTutorial)
		{
			isTutorialCameraMove = true;
		}
		if (recommandQuest != null && !isTutorialRunning && !isGuideInput && !isTerritoryGuideRing && !isHeadupGuideRing && !isFieldButtonEffect && !isFieldObjectGuideRing && !isTutorialCameraMove)
		{
			Components components = Components.None;
			if (GameMain.Instance.mainStage.Equals("FieldStage"))
			{
				if (_questEffectAttackObjectName == "Label_Talk")
				{
					ReleaseQuestEffectRing();
				}
				if (recommandQuest.Info.RecommendFieldEffect > 0)
				{
					components = Components.Button_Convert;
				}
			}
			else
			{
				if (_questEffectAttackObjectName == "Button_Convert")
				{
					ReleaseQuestEffectRing();
				}
				if (recommandQuest.Info.RecommendEffect > 0)
				{
					components = Components.Label_Talk;
				}
			}
			if (_questEffectRing == null && components != Components.None)
			{
				AttachQuestEffectRing(GetGameObject(components));
			}
		}
		else
		{
			ReleaseQuestEffectRing();
		}
		// The talk label changes size with its text, so outside the field the ring is moved to the
		// label centre every frame.
		if (!GameMain.Instance.mainStage.Equals("FieldStage") && _questEffectRing != null)
		{
			UIWidget control = GetControl<UIWidget>(Components.Label_Talk);
			_questEffectRing.transform.localPosition = control.localCenter;
		}
	}

	/// <summary>
	/// Clearing the name as well keeps UpdateTutoEffect's target comparison from matching a ring
	/// that is gone.
	/// </summary>
	private void ReleaseQuestEffectRing()
	{
		if (_questEffectRing != null)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FieldMapEffect_EffectRing_FX_UI_RedCircle_06_01_02, _questEffectRing);
			_questEffectRing = null;
			_questEffectAttackObjectName = string.Empty;
		}
	}

	/// <summary>
	/// The ring takes the target's layer so it renders with the target. It sits at the target's
	/// collider centre, or at the local origin when the target has no collider. The target's name
	/// is recorded for UpdateTutoEffect.
	/// </summary>
	private void AttachQuestEffectRing(GameObject attachObject)
	{
		if (!(attachObject != null))
		{
			return;
		}
		_questEffectRing = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FieldMapEffect_EffectRing_FX_UI_RedCircle_06_01_02, attachObject, false);
		if (_questEffectRing != null)
		{
			_questEffectRing.transform.SetLayersRecursively(attachObject.layer);
			Vector3 ringPosition = Vector3.zero;
			BoxCollider attachCollider = attachObject.GetComponent<BoxCollider>();
			if (attachCollider != null)
			{
				ringPosition = attachCollider.center;
			}
			_questEffectRing.transform.localPosition = ringPosition;
			_questEffectAttackObjectName = attachObject.name;
		}
	}

	/// <summary>
	/// True only when the free-guild-join event exists and is enabled, the user has no guild, the
	/// castle level is at least the event's condition value, and the event reward has not been
	/// claimed. Example: condition 5, castle 6 and no guild gives true. Castle 4 gives false.
	/// </summary>
	private bool FreeGuildTrigger()
	{
		Datas.EventInfoData eventInformation = Datas.EventInfo.Find(Datas.EVENT_TYPE.FREE_GUILD_JOIN);
		if (eventInformation == null || !eventInformation.Enable)
		{
			return false;
		}
		bool result = eventInformation != null && NrTSingleton<User>.Instance.GUILDID <= 0 && eventInformation.ConditionValue <= NrTSingleton<Territory>.Instance.GetCastleLevel() && !NrTSingleton<QuestManager>.Instance.TempEvent.IsRewardEvent((int)eventInformation.Type);
		return result;
	}

	/// <summary>
	/// Tab sprite i is active when i equals the category's integer value, so at most one of the
	/// three is on. A value outside 0–2 turns all three off. The matching new-chat effect is
	/// cleared as well.
	/// </summary>
	private void SetChatActiveTab(GameDefine.eCHAT_CATEGORY chatCategory)
	{
		for (int i = 0; i < 3; i++)
		{
			SetActive(Components.Sprite_Chat_Active_01 + i, i == (int)chatCategory);
		}
		ColseFxChatNew(chatCategory);
	}

	/// <summary>
	/// Turns off the tab effect for the category being viewed. The manager's pending category is
	/// reset to TYPE_COUNT only if it matches this category.
	/// </summary>
	private void ColseFxChatNew(GameDefine.eCHAT_CATEGORY chatCategory)
	{
		if (chatCategory == GameDefine.eCHAT_CATEGORY.GLOBAL)
		{
			_fxChatActive_01.SetActive(false);
			if (NrTSingleton<ChatManager>.Instance._newChatCategory == GameDefine.eCHAT_CATEGORY.GLOBAL)
			{
				NrTSingleton<ChatManager>.Instance._newChatCategory = GameDefine.eCHAT_CATEGORY.TYPE_COUNT;
			}
		}
		else if (chatCategory == GameDefine.eCHAT_CATEGORY.GUILD)
		{
			_fxChatActive_02.SetActive(false);
			if (NrTSingleton<ChatManager>.Instance._newChatCategory == GameDefine.eCHAT_CATEGORY.GUILD)
			{
				NrTSingleton<ChatManager>.Instance._newChatCategory = GameDefine.eCHAT_CATEGORY.TYPE_COUNT;
			}
		}
		else if (chatCategory == GameDefine.eCHAT_CATEGORY.PERSONAL)
		{
			_fxChatActive_03.SetActive(false);
			if (NrTSingleton<ChatManager>.Instance._newChatCategory == GameDefine.eCHAT_CATEGORY.PERSONAL)
			{
				NrTSingleton<ChatManager>.Instance._newChatCategory = GameDefine.eCHAT_CATEGORY.TYPE_COUNT;
			}
		}
	}

	/// <summary>
	/// The mode is reset to CONVERT first. From territory or field map, when the user may move, the
	/// camera is stopped and saved. If preloading has not finished, the field transition goes
	/// through ToFieldAfterLoading and the method returns early, skipping the weather, top dialog
	/// and guide arrow steps below. The seagull coroutine starts even when the move check fails.
	/// From field or story it returns to territory and detaches the seagulls, and only the field
	/// path reserves the territory popup shop.
	/// </summary>
	private void OnClick_convert(GameObject sender)
	{
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, base.gameObject.name, sender.name);
		SetGlobalBottomBtn(BUTTONS.CONVERT);
		if (GameMain.IsTerritoryStage || GameMain.IsFieldMapStage)
		{
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_field");
			if (NrTSingleton<User>.Instance.CheckCanMoveToField())
			{
				GameCameraController.Instance.StopMoveForce();
				GameCameraController.Instance.SaveTerritoryCamPos();
				if (!GameLoadProcessor.Instance.IsPreloadComplete)
				{
					ToFieldAfterLoading();
					return;
				}
				if (NrTSingleton<User>.Instance.CheckCanMoveToField())
				{
					GameMain.Instance.ChangeStage(typeof(FieldStage));
				}
			}
			StartCoroutine(AttatchSeagull());
		}
		else if (GameMain.IsFieldStage)
		{
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_territory");
			GameCameraController.Instance.StopMoveForce();
			GameMain.Instance.ChangeStage(typeof(TerritoryStage));
			GameCameraController.Instance.UnSelectFieldObject();
			DetachSeagull();
			NrTSingleton<User>.Instance.PopupShop.SerReservePopupShop(PopupShop.POPUP_SHOP_TYPE.TERRITORY_STAGE_COME_POPUP);
		}
		else if (GameMain.IsStoryStage)
		{
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_territory");
			GameMain.Instance.ChangeStage(typeof(TerritoryStage));
			GameCameraController.Instance.UnSelectFieldObject();
			DetachSeagull();
		}
		if (weatherFx != null)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.WorldMapEffect_WeatherBarren, weatherFx);
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.WorldMapEffect_WeatherDesert, weatherFx);
			weatherFx = null;
		}
		MainTopDlg mainTopDlg = UIFormManager.Instance.FindUIForm<MainTopDlg>("MainTopDlg");
		if (mainTopDlg != null)
		{
			mainTopDlg.HideMenu();
		}
		GuideArrowDlg guideArrowDlg = UIFormManager.Instance.FindUIForm<GuideArrowDlg>("GuideArrowDlg");
		if (guideArrowDlg != null)
		{
			guideArrowDlg.Click(GuideArrowDlg.CloseCondition.CLICK_CONVERT);
		}
	}

	private void OnClick_quest()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_open_marigoldquest");
	}

	/// <summary>
	/// Opens the item dialog on its item tab. The guide arrow is closed with the same condition the
	/// convert button uses.
	/// </summary>
	private void OnClick_item(GameObject sender)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click");
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, base.gameObject.name, sender.name);
		MainItemDlg mainItemDlg = UIFormManager.Instance.OpenUIForm<MainItemDlg>("MainItemDlg", "UI Root", true);
		mainItemDlg.SetState(MainItemDlg.STATE.ITEM);
		GuideArrowDlg guideArrowDlg = UIFormManager.Instance.FindUIForm<GuideArrowDlg>("GuideArrowDlg");
		if (guideArrowDlg != null)
		{
			guideArrowDlg.Click(GuideArrowDlg.CloseCondition.CLICK_CONVERT);
		}
		CloseBuildingMenu();
	}

	/// <summary>
	/// Ignored while UIAnchor.UseFiexedSize is set. The status dialog opens on its work tab when
	/// there is no watch info. A request is then sent listing every nonzero ship group index from
	/// the territory's field work entries. The packet builder lambda captures that list.
	/// </summary>
	private void OnClick_Work()
	{
		if (!UIAnchor.UseFiexedSize)
		{
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click");
			List<long> shipgroupidxs = new List<long>();
			StatusDlg statusDlg = UIFormManager.Instance.GetUIForm<StatusDlg>("StatusDlg", "UI Root");
			statusDlg._isWorkTab = !NrTSingleton<User>.Instance.HaveWatchInfo();
			statusDlg.Open();
			statusDlg.Show();
			foreach (KeyValuePair<long, FieldWorkInfo> fieldWork in NrTSingleton<Territory>.Instance.FieldWorkDic)
			{
				if (fieldWork.Value.shipGroupIDX != 0)
				{
					shipgroupidxs.Add(fieldWork.Value.shipGroupIDX);
				}
			}
			FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;
			Func<object> func = () => GS_STATUSDLG_SHIP_TARGET_NAME_REQ.CreateGS_STATUSDLG_SHIP_TARGET_NAME_REQ(fbb, 0, GS_STATUSDLG_SHIP_TARGET_NAME_REQ.CreateShipGroupIDXVector(fbb, shipgroupidxs.ToArray()));
			NFlatBufferBuilder.SendBytes<GS_STATUSDLG_SHIP_TARGET_NAME_REQ>(ePACKET_ID.GS_STATUSDLG_SHIP_TARGET_NAME_REQ, ePACKET_ID.GS_STATUSDLG_SHIP_TARGET_NAME_ACK, func, false);
			CloseBuildingMenu();
		}
	}

	/// <summary>
	/// Makes sure the top dialog is open and shown, then pushes the mail list onto the UI stack and
	/// shows it.
	/// </summary>
	private void OnClick_mail(GameObject sender)
	{
		AudioManager.Instance.PlayUI(base.gameObject, "ui_common_click");
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, base.gameObject.name, sender.name);
		MainTopDlg mainTopDlg = UIFormManager.Instance.OpenUIForm<MainTopDlg>("MainTopDlg", "UI Root", true);
		if ((bool)mainTopDlg)
		{
			mainTopDlg.Show();
		}
		UIFormManager.Instance.Push_UI<MailListDlg>("MailListDlg");
		MailListDlg mailListDlg = UIFormManager.Instance.GetUIForm<MailListDlg>("MailListDlg", "UI Root");
		mailListDlg.Show();
		GuideArrowDlg guideArrowDlg = UIFormManager.Instance.FindUIForm<GuideArrowDlg>("GuideArrowDlg");
		if (guideArrowDlg != null)
		{
			guideArrowDlg.Click(GuideArrowDlg.CloseCondition.CLICK_MAIL);
		}
		CloseBuildingMenu();
	}

	/// <summary>
	/// Without a guild, the join popup appears when the free-join event applies, with the guild
	/// list as its follow-up. If the popup cannot be opened, or the event does not apply, the guild
	/// list opens directly. With a guild, a guild-info request is sent instead.
	/// </summary>
	private void OnClick_guild()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_bottom_guild");
		if (NrTSingleton<User>.Instance.GUILDID <= 0)
		{
			if (FreeGuildTrigger())
			{
				GuildJoinPopupDlg guildJoinPopupDlg = UIFormManager.Instance.OpenUIForm<GuildJoinPopupDlg>("GuildJoinPopupDlg", "UI Root", true);
				if ((bool)guildJoinPopupDlg)
				{
					guildJoinPopupDlg.Set(PublicMethod.Find_GuildList);
				}
				else
				{
					PublicMethod.Find_GuildList();
				}
			}
			else
			{
				PublicMethod.Find_GuildList();
			}
		}
		else
		{
			Func<object> func = () => GS_GUILD_INFO_REQ.CreateGS_GUILD_INFO_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.GUILDID, true, false);
			NFlatBufferBuilder.SendBytes<GS_GUILD_INFO_REQ>(ePACKET_ID.GS_GUILD_INFO_REQ, ePACKET_ID.GS_GUILD_INFO_ACK, func, false);
		}
		GuideArrowDlg guideArrowDlg = UIFormManager.Instance.FindUIForm<GuideArrowDlg>("GuideArrowDlg");
		if (guideArrowDlg != null)
		{
			guideArrowDlg.Click(GuideArrowDlg.CloseCondition.CLICK_GUILD);
		}
		CloseBuildingMenu();
	}

	private void OnClick_Rank()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click");
		NrTSingleton<RankManager>.Instance.Send_MyRankinfo_Get_Req();
		CloseBuildingMenu();
	}

	/// <summary>
	/// With exactly one attack rally and no defence attacks, it opens that rally's detail directly,
	/// but only for a user or barbarian rally attack. Any other case, for example two rallies,
	/// requests the full battle report from the server instead.
	/// </summary>
	private void OnClick_Assemble()
	{
		int attackRallyCount = NrTSingleton<GuildManager>.Instance.GetGuild().GetAttackRallyCount();
		int defenceAttackCount = NrTSingleton<GuildManager>.Instance.GetGuild().GetDefenceAttackCount();
		if (attackRallyCount == 1 && defenceAttackCount <= 0)
		{
			GuildBattleReport firstRallyReport = NrTSingleton<GuildManager>.Instance.GetGuild().GetFirstRallyReport();
			if (firstRallyReport == null)
			{
				return;
			}
			bool canOpenDetail = (firstRallyReport.userType == GameDefine.eWT_USER_TYPE.USER || firstRallyReport.userType == GameDefine.eWT_USER_TYPE.BARBARIAN) && firstRallyReport.IsRallyAttack();
			if (!canOpenDetail)
			{
				return;
			}
			AssembleDetailDlg_new assembleDetailDlg_new = UIFormManager.Instance.OpenUIForm<AssembleDetailDlg_new>("AssembleDetailDlg_new", "UI Root", true);
			assembleDetailDlg_new.SetFieldObject(firstRallyReport.MyCellX, firstRallyReport.MyCellY, GameLogic.Field.FieldType.PVP_AREA);
			assembleDetailDlg_new.SetRallyID(firstRallyReport.rallyID);
		}
		else
		{
			Func<object> func = () => GS_GUILD_BATTLE_REPORT_REQ.CreateGS_GUILD_BATTLE_REPORT_REQ(NFlatBufferBuilder.FBB, 0, NrTSingleton<User>.Instance.GUILDID);
			NFlatBufferBuilder.SendBytes<GS_GUILD_BATTLE_REPORT_REQ>(ePACKET_ID.GS_GUILD_BATTLE_REPORT_REQ, ePACKET_ID.GS_GUILD_BATTLE_REPORT_ACK, func, false);
		}
	}

	/// <summary>
	/// Ignored while UIAnchor.UseFiexedSize is set. A click that ends a category-switching drag
	/// only resets the drag state. Any other click opens the chat dialog.
	/// </summary>
	private void OnClick_Chat()
	{
		if (UIAnchor.UseFiexedSize)
		{
			return;
		}
		if (_dragLock)
		{
			_deltaX = 0f;
			_dragLock = false;
			return;
		}
		CloseBuildingMenu();
		UIFormManager.Instance.OpenUIForm<ChatSystemDlg>("ChatSystemDlg", "UI Root", true);
		AudioManager.Instance.PlayUI(base.gameObject, "ui_common_click");
	}

	/// <summary>
	/// Sums horizontal drag until it passes 50 in either direction. Left moves to the next category
	/// and right to the previous one. Example: deltas -20 then -35 reach -55 and move next. Further
	/// drags are ignored until the next click clears the lock.
	/// </summary>
	private void OnDrag_Chat(GameObject go, Vector2 delta)
	{
		if (!UIAnchor.UseFiexedSize && !_dragLock)
		{
			_deltaX += delta.x;
			if (_deltaX < -50f)
			{
				MoveToNextCategory();
				_dragLock = true;
			}
			else if (_deltaX > 50f)
			{
				MoveToPrevCategory();
				_dragLock = true;
			}
		}
	}

	/// <summary>
	/// Waits for the field manager's own transition to finish before attaching the seagulls.
	/// </summary>
	private IEnumerator CoToField()
	{
		yield return StartCoroutine(FieldMapManager.Get(GameLogic.Field.FieldType.PVP_AREA).fManager.CoToField());
		yield return StartCoroutine(AttatchSeagull());
	}

	/// <summary>
	/// The to-world flag is set before the camera check, so it stays set even when the field camera
	/// is not active and no stage change follows.
	/// </summary>
	private void OnClick_ToWorld()
	{
		GameCameraController.Instance.SELECT_TO_WORLD = true;
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click");
		if (GameCameraController.Instance.IsCameraComponent_Field)
		{
			SetGlobalBottomBtn(BUTTONS.TO_WORLD);
			GameMain.Instance.ChangeStage(typeof(FieldMapStage));
		}
	}

	private void OnClick_FindMonster(GameObject sender)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click");
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, base.gameObject.name, sender.name);
		UIFormManager.Instance.OpenUIForm<FirstKillListDlg>("FirstKillListDlg", "UI Root", true);
	}

	/// <summary>
	/// Hides the support button, if it is active, before sending the guild support request.
	/// </summary>
	private void OnClick_SupportGuild()
	{
		if (mBottomReport.Button_SupportGuild.isActiveAndEnabled)
		{
			mBottomReport.Button_SupportGuild.SetActive(false);
		}
		NrTSingleton<User>.Instance.SendGS_GUILD_WORK_SUPPORT_REQ();
	}

	/// <summary>
	/// Report dialogs are chosen in priority order: guild cannon or object mail first, then
	/// picking, then hunting. The report button is hidden only after the chosen dialog was
	/// obtained.
	/// </summary>
	private void OnClick_MailReport(GameObject sender)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_Icon_newnote_Click");
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, base.gameObject.name, sender.name);
		if (NrTSingleton<User>.Instance.mailBox.HasGuildCannonMail() || NrTSingleton<User>.Instance.mailBox.HasGuildObjectMail())
		{
			GuildCannonNoteDlg guildCannonNoteDlg = UIFormManager.Instance.GetUIForm<GuildCannonNoteDlg>("GuildCannonNoteDlg", "UI Root");
			if (guildCannonNoteDlg != null)
			{
				guildCannonNoteDlg.Open();
				mBottomReport.HideMail();
			}
		}
		else if (NrTSingleton<User>.Instance.mailBox.HasPickingMails())
		{
			MailReport_ResourcesNoteDlg resourcesNoteDlg = UIFormManager.Instance.GetUIForm<MailReport_ResourcesNoteDlg>("MailReport_ResourcesNoteDlg", "UI Root");
			if ((bool)resourcesNoteDlg)
			{
				resourcesNoteDlg.Open();
				mBottomReport.HideMail();
			}
		}
		else if (NrTSingleton<User>.Instance.mailBox.HasHuntingMails())
		{
			MailReport_MonterNoteDlg mailReport_MonterNoteDlg = UIFormManager.Instance.OpenUIForm<MailReport_MonterNoteDlg>("MailReport_MonterNoteDlg", "UI Root", true);
			if ((bool)mailReport_MonterNoteDlg)
			{
				mBottomReport.HideMail();
			}
		}
	}

	/// <summary>
	/// Opens the quests dialog and closes the guide arrow with the mission condition.
	/// </summary>
	private void OnClick_Marigold()
	{
		PublicSoundMethod.PlayClickCommon();
		UIFormManager.Instance.OpenUIForm<QuestsDlg>("QuestsDlg", "UI Root", true);
		GuideArrowDlg guideArrowDlg = UIFormManager.Instance.FindUIForm<GuideArrowDlg>("GuideArrowDlg");
		if (guideArrowDlg != null)
		{
			guideArrowDlg.Click(GuideArrowDlg.CloseCondition.CLICK_MISSION);
		}
		CloseBuildingMenu();
	}

	/// <summary>
	/// A completed recommended quest requests its reward. Otherwise, a current guide with no steps
	/// is completed and then fetched again by kind. A waiting guide tied to this quest starts
	/// unless checkTutotialQuest blocks it, a running guide is cleared by force, and any other case
	/// shows the quest's help. Example: a waiting guide for another quest falls through to Help.
	/// </summary>
	private void OnClick_MarigoldText(GameObject go)
	{
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, base.gameObject.name, go.name);
		Quest recommandQuest = NrTSingleton<QuestManager>.Instance.RecommandQuest;
		if (recommandQuest == null)
		{
			NDream.WDebug.FLogError("Recomman Quest is null");
			return;
		}
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click");
		if (recommandQuest.CompleteType == QuestList.QuestCompleteType.COMPLETED)
		{
			recommandQuest.ReqRewardGet();
		}
		else
		{
			TutorialGuide tutorialGuide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
			if (tutorialGuide != null && tutorialGuide.Steps.Count <= 0)
			{
				int kind = tutorialGuide.Kind;
				NrTSingleton<TutorialManager>.Instance.Complete(tutorialGuide.Kind);
				tutorialGuide = NrTSingleton<TutorialManager>.Instance.Get(kind);
			}
			if (tutorialGuide != null && NrTSingleton<TutorialManager>.Instance.HasInit)
			{
				if (tutorialGuide.State == TutorialGuide.TutorialState.WAIT && tutorialGuide.QuestKind == recommandQuest.Kind)
				{
					if (!checkTutotialQuest())
					{
						tutorialGuide.Start();
						NrTSingleton<TutorialManager>.Instance.DetachGuideArrowFromObject();
					}
				}
				else if (tutorialGuide.State == TutorialGuide.TutorialState.RUNNING)
				{
					NrTSingleton<TutorialManager>.Instance.ClearCurrentGuideByForce();
				}
				else
				{
					recommandQuest.Help();
				}
			}
			else
			{
				recommandQuest.Help();
			}
		}
		GuideArrowDlg guideArrowDlg = UIFormManager.Instance.FindUIForm<GuideArrowDlg>("GuideArrowDlg");
		if (guideArrowDlg != null)
		{
			guideArrowDlg.Click(GuideArrowDlg.CloseCondition.CLICK_QUESTLINE);
		}
	}

	private void OnClick_GlobalReturn()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click");
		UIFormManager.Instance.GlobalEscape();
	}

	/// <summary>
	/// Leaves the chat overlay: closes the other showing dialogs and restores the main UI unless on
	/// FieldMapStage. It then resets the mode to NONE so ShowGlobalBottomChat works again.
	/// </summary>
	private void OnClick_GlobalStage(GameObject go)
	{
		UIFormManager.Instance.CloseShowingDlg_WithoutMainUI();
		if (!GameMain.Instance.mainStage.Equals("FieldMapStage"))
		{
			PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
		}
		_lastDepth = 0;
		_selectBtnType = BUTTONS.NONE;
	}

	/// <summary>
	/// Opens the coordinate dialog with the clamped position currently shown in the readout.
	/// </summary>
	private void OnClick_Coordinate()
	{
		CoordinateDlg coordinateDlg = UIFormManager.Instance.GetUIForm<CoordinateDlg>("CoordinateDlg", "UI Root");
		if (!(null == coordinateDlg))
		{
			coordinateDlg.SetData(mBottomCoordinate.FieldCoordinateX, mBottomCoordinate.FieldCoordinateY, string.Empty);
			coordinateDlg.Open();
		}
	}

	/// <summary>
	/// Before bookmarks have been fetched, it only presets the coordinates on the dialog instance
	/// and requests the bookmark list. Once they are fetched, it opens the dialog, sets the
	/// coordinates and refreshes the list.
	/// </summary>
	private void OnClick_Bookmark()
	{
		if (!NrTSingleton<User>.Instance.IsGetBookmarkInfos)
		{
			BookmarkDlg bookmarkDlg = UIFormManager.Instance.GetUIForm<BookmarkDlg>("BookmarkDlg", "UI Root");
			if (null != bookmarkDlg)
			{
				bookmarkDlg.SetCoord(mBottomCoordinate.FieldCoordinateX, mBottomCoordinate.FieldCoordinateY);
			}
			Func<object> func = () =>
			{
				GS_BOOKMARK_LIST_GET_REQ.StartGS_BOOKMARK_LIST_GET_REQ(NFlatBufferBuilder.FBB);
				return GS_BOOKMARK_LIST_GET_REQ.EndGS_BOOKMARK_LIST_GET_REQ(NFlatBufferBuilder.FBB);
			};
			NFlatBufferBuilder.SendBytes<GS_BOOKMARK_LIST_GET_REQ>(ePACKET_ID.GS_BOOKMARK_LIST_GET_REQ, ePACKET_ID.GS_BOOKMARK_LIST_GET_ACK, func, false);
		}
		else
		{
			BookmarkDlg openedBookmarkDlg = UIFormManager.Instance.OpenUIForm<BookmarkDlg>("BookmarkDlg", "UI Root", true);
			if (null != openedBookmarkDlg)
			{
				openedBookmarkDlg.SetCoord(mBottomCoordinate.FieldCoordinateX, mBottomCoordinate.FieldCoordinateY);
				openedBookmarkDlg.RefreshBookmarks();
			}
		}
	}

	/// <summary>
	/// Returns a copy of the struct. All its fields reference the same controls, so calls made on
	/// the copy act on the same UI.
	/// </summary>
	public BottomBmPopupShop GetBottomBmPopupShop()
	{
		return mBottomBmPopupShop;
	}
}
