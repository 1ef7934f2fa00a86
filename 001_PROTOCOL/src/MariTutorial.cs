/*
 * Drives the Marigold tutorial from status values: CreateMariTutorialBehaviors maps each status
 * either to a server report, to a quest start plus a report, or to a new event direction that
 * wraps a behavior object. Behaviors derive from an abstract base that holds a camera controller,
 * a story dialog, play and completion flags, and two callbacks. ForestOpen and WorkShop report
 * their own status when played, then run a coroutine that marks completion, restores the main UI,
 * removes the camera controller and fires _productionEndCallback. EventDirection_WaitInfo_Check
 * starts queued waiting events, depending on the current stage name.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ValtaNix;
using DEFINE;
using PROTOCOL;
using PROTOCOL.GAME;


public class MariTutorial : NrTSingleton<MariTutorial>
{
	public enum eEVENT_CLICK_STATE
	{
		WAIT = 0,
		COMFIRM,
		CANCLE
	}

	// 튜토리얼 쿼스트 관련 컨트롤 및 식별 하기위한 이벤트 클래스
	public EVENT.EventDirection _rampartEvent = null;
	/// <summary>
	/// Set only by the TUTORIAL_TIME1 case; each such call replaces any earlier instance.
	/// </summary>
	public EVENT.EventDirection _WorkShop = null;
	/// <summary>
	/// Set only by the FORESTOPEN case; each such call replaces any earlier instance.
	/// </summary>
	public EVENT.EventDirection _ForestOpen = null;
	
	/// <summary>
	/// The constructor is private, so outside code reaches the object through
	/// NrTSingleton&lt;MariTutorial&gt;.Instance instead of new.
	/// </summary>
	MariTutorial()
	{}

	/// <summary>
	/// The REPAIR_RAMPART_RECV and REPAIR_RAMPART_COMPLETE cases do nothing, and TUTORIAL_TIME1 and
	/// FORESTOPEN only build event directions, with no report. Every other listed status is sent to
	/// the server unchanged. The four FIRSTDEFENSE cases first open a tutorial quest; for example,
	/// FIRSTDEFENSE_RAMPART2 opens FirstDefence_BrokenWall and then sends FIRSTDEFENSE_RAMPART2.
	/// </summary>
	public void	CreateMariTutorialBehaviors(GameDefine.eMARIGOLD_TUTORIAL_STATUS status, GameDefine.eTUTORIAL_EVENTLOCATION location)
	{
		EVENT.EventDirection eventDirection = null;

		switch (status)
		{
		case GameDefine.eMARIGOLD_TUTORIAL_STATUS.REPAIR_RAMPART_RECV:
			break;
		case GameDefine.eMARIGOLD_TUTORIAL_STATUS.REPAIR_RAMPART_COMPLETE:
			break;
			/*
			 * 마리골드 튜토리얼 이벤트 중 제조소 와 관련된 이벤트는
			 * 육성소, 도전소에서 나온 제조소쪽 이 초기 튜토리얼로 선정되었다.
			 * 다른 제조소에 대한 튜토리얼을 서버 수정 없이 넣었기 때문에 상황별로 달라질수 있게 설정.
			 * 튜토리얼 비워진 NUMBER는 제조소 관련 튜토리얼임으로 번호를 교체하여 사용해야 된다.
			 * */
		case GameDefine.eMARIGOLD_TUTORIAL_STATUS.TUTORIAL_TIME1:
			// Building the behavior runs its constructor, which calls Init and attaches a camera
			// controller right away; the TUTORIAL_TIME1 status is reported only when the
			// behavior's Play runs.
			_WorkShop = new EVENT.MaritutorialEventDirection(new MariTutorialBehavior_WorkShop());
			break;
		case GameDefine.eMARIGOLD_TUTORIAL_STATUS.TUTORIAL_TIME2:
			// Goes through the singleton instance, which is this same object, so the effect
			// matches the direct calls in the other cases.
			NrTSingleton<MariTutorial>.Instance.Send_GS_TutorialStatus_Set(GameDefine.eMARIGOLD_TUTORIAL_STATUS.TUTORIAL_TIME2);
			break;
		case GameDefine.eMARIGOLD_TUTORIAL_STATUS.REPAIR_GAUGE_PRODUCTION:
			Send_GS_TutorialStatus_Set(GameDefine.eMARIGOLD_TUTORIAL_STATUS.REPAIR_GAUGE_PRODUCTION);
			break;
		case GameDefine.eMARIGOLD_TUTORIAL_STATUS.REPAIR_FORESTLOCK:
			Send_GS_TutorialStatus_Set(GameDefine.eMARIGOLD_TUTORIAL_STATUS.REPAIR_FORESTLOCK);
			break;
		case GameDefine.eMARIGOLD_TUTORIAL_STATUS.FORESTOPEN:
			// Like the workshop case: FORESTOPEN reaches the server from the behavior's Play, not
			// from here.
			_ForestOpen = new EVENT.MaritutorialEventDirection(new MariTutorialBehavior_ForestOpen());
			break;
		case GameDefine.eMARIGOLD_TUTORIAL_STATUS.FORESTOPEN_COMPLETE:
			Send_GS_TutorialStatus_Set(GameDefine.eMARIGOLD_TUTORIAL_STATUS.FORESTOPEN_COMPLETE);
			break;
		case GameDefine.eMARIGOLD_TUTORIAL_STATUS.BATTLEFIRST:
			Send_GS_TutorialStatus_Set(GameDefine.eMARIGOLD_TUTORIAL_STATUS.BATTLEFIRST);
			break;
		case GameDefine.eMARIGOLD_TUTORIAL_STATUS.MARICRYSTAL_WAIT:
			Send_GS_TutorialStatus_Set(GameDefine.eMARIGOLD_TUTORIAL_STATUS.MARICRYSTAL_WAIT);
			break;
		case GameDefine.eMARIGOLD_TUTORIAL_STATUS.MARICRYSTAL_WAIT_COMPLETE:
			Send_GS_TutorialStatus_Set(GameDefine.eMARIGOLD_TUTORIAL_STATUS.MARICRYSTAL_WAIT_COMPLETE);
			break;
		case GameDefine.eMARIGOLD_TUTORIAL_STATUS.MARICRYSTAL_CHECK:
			Send_GS_TutorialStatus_Set(GameDefine.eMARIGOLD_TUTORIAL_STATUS.MARICRYSTAL_CHECK);
			break;
		case GameDefine.eMARIGOLD_TUTORIAL_STATUS.FIRSTDEFENSE_RAMPART:
			// The quest is opened locally before the status is reported, and the same order holds
			// in the three cases below.
			NrTSingleton<TutorialManager>.Instance.OnNewTutorial(eTUTORIAL_QUEST.FirstDefence_CrystalAlter);
			Send_GS_TutorialStatus_Set(GameDefine.eMARIGOLD_TUTORIAL_STATUS.FIRSTDEFENSE_RAMPART);
			break;
		case GameDefine.eMARIGOLD_TUTORIAL_STATUS.FIRSTDEFENSE_RAMPART1:
			NrTSingleton<TutorialManager>.Instance.OnNewTutorial(eTUTORIAL_QUEST.FirstDefence_Field);
			Send_GS_TutorialStatus_Set(GameDefine.eMARIGOLD_TUTORIAL_STATUS.FIRSTDEFENSE_RAMPART1);
			break;
		case GameDefine.eMARIGOLD_TUTORIAL_STATUS.FIRSTDEFENSE_RAMPART2:
			NrTSingleton<TutorialManager>.Instance.OnNewTutorial(eTUTORIAL_QUEST.FirstDefence_BrokenWall);
			Send_GS_TutorialStatus_Set(GameDefine.eMARIGOLD_TUTORIAL_STATUS.FIRSTDEFENSE_RAMPART2);
			break;
		case GameDefine.eMARIGOLD_TUTORIAL_STATUS.FIRSTDEFENSE_RAMPART3:
			NrTSingleton<TutorialManager>.Instance.OnNewTutorial(eTUTORIAL_QUEST.FirstDefence_Result);
			Send_GS_TutorialStatus_Set(GameDefine.eMARIGOLD_TUTORIAL_STATUS.FIRSTDEFENSE_RAMPART3);
			break;
		}
		if(eventDirection == null)
		{
			return;
		}
	}

	/// <summary>
	/// The stage name must match "TerritoryStage" exactly; any other stage skips the territory
	/// queue.
	/// </summary>
	void Check_Wait_Territory_Event()
	{
		// in Territory
		if( GameMain.Instance.mainStage.Equals("TerritoryStage") == false )
			return;
		Update_Territory_Tutorial();
	}

	void Update_Territory_Tutorial()
	{
		// An empty queue (size zero or less) means there is nothing to start.
		if( NrTSingleton<EVENT.EventDirectionQueueManager>.Instance.GetWait_Territory_EventSize() <= 0  )
		{
			return;
		}
		NrTSingleton<EVENT.EventDirectionQueueManager>.Instance.Start_Territory_WaitEvent();
	}

	/// <summary>
	/// Unlike the territory check, this one accepts either the territory stage or the field stage.
	/// </summary>
	void Check_Wait_Field_Territory_Event()
	{
		// in Territory
		if( GameMain.Instance.mainStage.Equals("TerritoryStage") == false && GameMain.Instance.mainStage.Equals("FieldStage") == false)
			return;
		Update_Field_Territory_Tutorial();
	}
	
	void Update_Field_Territory_Tutorial()
	{
		if( NrTSingleton<EVENT.EventDirectionQueueManager>.Instance.GetWait_Field_Territory_EventSize() <= 0  )
		{
			return;
		}
		NrTSingleton<EVENT.EventDirectionQueueManager>.Instance.Start_Field_Territory_WaitEvent();
	}

	/// <summary>
	/// Checks the territory-only queue first, then the field-territory queue, so in the territory
	/// stage both queues can start events in one call.
	/// </summary>
	public void EventDirection_WaitInfo_Check()
	{
		Check_Wait_Territory_Event();
		Check_Wait_Field_Territory_Event();
	}

	/// <summary>
	/// The request body is built inside a delegate that SendBytes receives with the request and
	/// acknowledgement packet ids. It carries the current user's UID and the status as its enum
	/// integer value.
	/// </summary>
	public void Send_GS_TutorialStatus_Set(GameDefine.eMARIGOLD_TUTORIAL_STATUS tutorialStatus)
	{
		Func<object> func = () =>
		{
			var request = PROTOCOL.FLATBUFFERS.GS_USERINFO_TUTORIAL_SET_REQ.CreateGS_USERINFO_TUTORIAL_SET_REQ(FlatBuffers.NFlatBufferBuilder.FBB,
				                                                                                                                                         NrTSingleton<User>.Instance.UID,
				                                                                                                                                         (int)tutorialStatus);
			return request;
		};
		
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_USERINFO_TUTORIAL_SET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_USERINFO_TUTORIAL_SET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_USERINFO_TUTORIAL_SET_ACK, func);
	}

	public void OnEnd(int status)
	{
	}
}

//튜토리얼 단위 처리 베이스
public abstract class MariTutorialBehavior
{
	protected Vector3 zoominOffset = Vector3.zero;
	protected float zoomTo = 20.0f;
	protected float zoomFrom = 100.0f;
	protected float zoomRun = 70.0f;

	/// <summary>
	/// ForestOpen and WorkShop call this at the end of a successful PlayAnimation, and
	/// RepairRampart calls _dequeueCallBack one frame after Play. Both are null unless set from
	/// outside, and a null callback is skipped.
	/// </summary>
	public EventDelegate.Callback _productionEndCallback = null;
	public EventDelegate.Callback _dequeueCallBack = null;

	protected TerritoryUnitMovement unitMovement = null;
	protected Guide_BoxDlg storyDlg = null;

	/// <summary>
	/// Created by Init and removed by Destory; Destory does not reset the field.
	/// </summary>
	public CamController_Object camController = null;

	/// <summary>
	/// Read by the PlayAnimation coroutines as a guard against replay; isComplete is set once a
	/// production finishes.
	/// </summary>
	public bool isPlay = false;
	public bool isComplete = false;

	/// <summary>
	/// The status that Play reports to the server; it stays NONE in subclasses whose constructor
	/// does not set it.
	/// </summary>
	protected GameDefine.eMARIGOLD_TUTORIAL_STATUS TutorialKind_Status = GameDefine.eMARIGOLD_TUTORIAL_STATUS.NONE;
	public  GameDefine.eTUTORIAL_EVENTLOCATION _eventStartLocation = GameDefine.eTUTORIAL_EVENTLOCATION.NONE;

	protected UIForm[] _openforms = null;

	public abstract bool	CheckCondition();
	public abstract void	Play();
	public abstract void	End();

	protected abstract void	OpenStoryScript(int storyScriptId);
	protected abstract void	OnStoryScriptChange(int index);
	protected abstract void	OnStoryScriptClose();

	/// <summary>
	/// Adds the camera controller to the GameMain object, with zoom 20 and a vertical offset of
	/// -2.89. Each constructor that calls this attaches the controller as soon as the behavior is
	/// built.
	/// </summary>
	protected void Init()
	{
		camController = GameMain.Instance.gameObject.SetComponent<CamController_Object>();
		camController._zoomValue = 20.0f;
		camController._offset = new Vector3(0.0f, -2.89f, 0.0f);
	}

	/// <summary>
	/// Opens the dialog only once until CloseStoryDlg clears the field. It locks closing, hides the
	/// background, reward and story root until a script is set, and routes the dialog callbacks to
	/// the subclass overrides.
	/// </summary>
	protected void OpenStoryDlg()
	{
		if(storyDlg != null)
			return;

		storyDlg = UIFormManager.Instance.OpenUIForm<Guide_BoxDlg>("Guide_BoxDlg", "UI Root", true);
		storyDlg.isLockClose = true;
		
		storyDlg.VisibleBackground(false);
		storyDlg.VisibleReward(false);
		storyDlg.VisibleStoryRoot(false);

		storyDlg.SetStroryScriptChangeCallback(OnStoryScriptChange);
		storyDlg.SetCloseCallback(OnStoryScriptClose);
	}
	
	/// <summary>
	/// Resets the dialog before closing it and then clears the field, so that OpenStoryDlg can open
	/// a fresh one later.
	/// </summary>
	protected void CloseStoryDlg()
	{
		if(storyDlg != null)
		{
			storyDlg.Reset();
			UIFormManager.Instance.CloseUIForm<Guide_BoxDlg>("Guide_BoxDlg");
			storyDlg = null;
		}
	}

	/// <summary>
	/// Set and Reset act on the controller from Init; when no controller is attached, both zoom
	/// calls do nothing.
	/// </summary>
	protected void CameraZoomIn()
	{
		if(camController != null)
		{
			camController.Set();
		}
	}
	
	protected void CameraZoomOut()
	{
		if(camController != null)
		{
			camController.Reset();
		}
	}

	/// <summary>
	/// The value toggles the main UI; the other two arguments are fixed at true and FREE.
	/// </summary>
	public void VisibleMainUI(bool value)
	{
		PublicUIMethod.MainUI(value, true, PublicUIMethod.MAIN_UI_STATE.FREE);
	}

	/// <summary>
	/// Destroys only the controller component; the field keeps its reference, which Unity's
	/// overloaded null check treats as null once the destruction takes effect.
	/// </summary>
	protected void Destory()
	{
		if(camController != null)
		{
			GameObject.Destroy(camController);
		}
	}

}


public class MariTutorialBehavior_ForestOpen : MariTutorialBehavior
{
	/// <summary>
	/// Reports FORESTOPEN when played and starts at event location ONE.
	/// </summary>
	public MariTutorialBehavior_ForestOpen()
	{
		TutorialKind_Status = GameDefine.eMARIGOLD_TUTORIAL_STATUS.FORESTOPEN;
		_eventStartLocation = GameDefine.eTUTORIAL_EVENTLOCATION.ONE; 
		Init();
	}
	public override bool CheckCondition()
	{
		return true;
	}
	
	/// <summary>
	/// Sends the status before the coroutine starts. The coroutine runs on the static runner
	/// because this class is not a MonoBehaviour.
	/// </summary>
	public override void Play()
	{
		NrTSingleton<MariTutorial>.Instance.Send_GS_TutorialStatus_Set(TutorialKind_Status);
		Util.StaticCoroutine.DoCoroutine(PlayAnimation());
	}
	
	public override void End()
	{

	}
	
	/// <summary>
	/// Opens the dialog lazily with the same setup as OpenStoryDlg. Only id 1 builds a script, with
	/// two text lines; any other id returns with the dialog open and its story root still hidden.
	/// </summary>
	protected override void OpenStoryScript(int storyScriptId)
	{
		if(storyDlg == null)
		{
			storyDlg = UIFormManager.Instance.OpenUIForm<Guide_BoxDlg>("Guide_BoxDlg", "UI Root", true);
			storyDlg.isLockClose = true;
			
			storyDlg.VisibleBackground(false);
			storyDlg.VisibleReward(false);
			storyDlg.VisibleStoryRoot(false);

			storyDlg.SetStroryScriptChangeCallback(OnStoryScriptChange);
			storyDlg.SetCloseCallback(OnStoryScriptClose);
		}
		
		StoryScript storyScript = null;
		if(storyScriptId == 1)
		{
			string[] storyScriptText = new string[]
			{
				ValtaNix.NTextManager.Instance.GetText("MARYGOLD_QUEST_OPENPLATE_1")
				, ValtaNix.NTextManager.Instance.GetText("MARYGOLD_QUEST_OPENPLATE_2")
			};
			storyScript = new StoryScript(storyScriptId, string.Empty, storyScriptText);
		}
		
		if(storyScript == null)		return;
		
		storyDlg.SetScript(storyScript);
		storyDlg.VisibleStoryRoot(true);
	}
	
	protected override void OnStoryScriptChange(int index)
	{
		
	}
	
	protected override void OnStoryScriptClose()
	{
		
	}
	
	/// <summary>
	/// Exits at once if isPlay is set. If forest 1 has no controller, it stops without marking
	/// completion or firing the callback; otherwise it completes, shows the main UI, removes the
	/// camera controller and fires _productionEndCallback.
	/// </summary>
	IEnumerator PlayAnimation()
	{
		if(isPlay == true)		yield break;

		TerritoryForestController territoryController = TerritoryController.Instance.GetTerritoryForest(1);
		if(null == territoryController)				yield break;
		isPlay = false;
		isComplete = true;
		PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
		Destory();

		if(_productionEndCallback != null)
			_productionEndCallback();

	}
}

public class MariTutorialBehavior_LevelUp : MariTutorialBehavior
{
	/// <summary>
	/// Does not call Init, so this behavior attaches no camera controller, and its status stays
	/// NONE.
	/// </summary>
	public MariTutorialBehavior_LevelUp()
	{
	}
	public override bool CheckCondition()
	{
		return true;
	}
	
	public override void Play()
	{

	}
	
	public override void End()
	{

	}
	
	protected override void OpenStoryScript(int storyScriptId)
	{

	}
	
	protected override void OnStoryScriptChange(int index)
	{
		
	}
	
	protected override void OnStoryScriptClose()
	{
		
	}

	/// <summary>
	/// Waits one frame and ends.
	/// </summary>
	IEnumerator CoPlay()
	{
		yield return null;
	}
}

public class MariTutorialBehavior_RepairRampart : MariTutorialBehavior
{
	/// <summary>
	/// Released in End through the pool under the tower-fire kind; ReleaseEffect does nothing while
	/// this is null.
	/// </summary>
	GameObject	_effect  = null;
	/// <summary>
	/// Sets no status, so TutorialKind_Status stays NONE; it starts at location ONE.
	/// </summary>
	public MariTutorialBehavior_RepairRampart()
	{
		_eventStartLocation = GameDefine.eTUTORIAL_EVENTLOCATION.ONE;
		Init();
	}
	public override bool CheckCondition()
	{
		return true;
	}
	
	/// <summary>
	/// Turns on territory fire, then leaves the dequeue callback to the coroutine.
	/// </summary>
	public override void Play()
	{
		NrTSingleton<Territory>.Instance.OnTerritoryFire(true);

		Util.StaticCoroutine.DoCoroutine(EndRoutine());
	}
	
	public override void End()
	{
		ReleaseEffect();
	}
	
	private void ReleaseEffect()
	{
		// Unity's bool conversion is false both for null and for a destroyed object, so a
		// destroyed effect is not released twice.
		if( _effect )
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.KIND_FX_COMMON_TOWER_FIRE, _effect);
			_effect = null;
		}
	}

	protected override void OpenStoryScript(int storyScriptId)
	{
		
	}
	
	protected override void OnStoryScriptChange(int index)
	{

	}
	
	protected override void OnStoryScriptClose()
	{
		
	}

	IEnumerator EndRoutine()
	{
		// Waiting one frame makes the dequeue callback run on the next frame instead of inside
		// Play.
		yield return null;
		
		if(_dequeueCallBack != null)
			_dequeueCallBack();
	}
}

public class MariTutorialBehavior_WorkShop : MariTutorialBehavior
{
	/// <summary>
	/// Reports TUTORIAL_TIME1 when played and starts at event location ONE.
	/// </summary>
	public MariTutorialBehavior_WorkShop()
	{
		TutorialKind_Status = GameDefine.eMARIGOLD_TUTORIAL_STATUS.TUTORIAL_TIME1;
		_eventStartLocation = GameDefine.eTUTORIAL_EVENTLOCATION.ONE; 
		Init();
	}
	public override bool CheckCondition()
	{
		return true;
	}
	
	public override void Play()
	{
		NrTSingleton<MariTutorial>.Instance.Send_GS_TutorialStatus_Set(TutorialKind_Status);
		Util.StaticCoroutine.DoCoroutine(PlayAnimation());
	}
	
	public override void End()
	{
		
	}
	
	/// <summary>
	/// Same lazy dialog setup as ForestOpen; only id 1 builds a script here, with three workshop
	/// text lines.
	/// </summary>
	protected override void OpenStoryScript(int storyScriptId)
	{
		if(storyDlg == null)
		{
			storyDlg = UIFormManager.Instance.OpenUIForm<Guide_BoxDlg>("Guide_BoxDlg", "UI Root", true);
			storyDlg.isLockClose = true;
			
			storyDlg.VisibleBackground(false);
			storyDlg.VisibleReward(false);
			storyDlg.VisibleStoryRoot(false);

			storyDlg.SetStroryScriptChangeCallback(OnStoryScriptChange);
			storyDlg.SetCloseCallback(OnStoryScriptClose);
		}
		
		StoryScript storyScript = null;
		if(storyScriptId == 1)
		{
			string[] storyScriptText = new string[]
			{
				ValtaNix.NTextManager.Instance.GetText("MARYGOLD_QUEST_WORKSHOP_1")
				, ValtaNix.NTextManager.Instance.GetText("MARYGOLD_QUEST_WORKSHOP_2")
				, ValtaNix.NTextManager.Instance.GetText("MARYGOLD_QUEST_WORKSHOP_3")
			};
			storyScript = new StoryScript(storyScriptId, string.Empty, storyScriptText);
		}
		
		if(storyScript == null)		return;
		
		storyDlg.SetScript(storyScript);
		storyDlg.VisibleStoryRoot(true);
	}
	
	protected override void OnStoryScriptChange(int index)
	{
		
	}
	
	protected override void OnStoryScriptClose()
	{
		
	}

	/// <summary>
	/// Blocks input before looking up the building controller of kind 23. If the lookup returns
	/// null, the coroutine stops without marking completion or firing the callback.
	/// </summary>
	IEnumerator PlayAnimation()
	{
		if(isPlay == true)		yield break;

		PublicUIMethod.BlockInput(true);
		TerritoryBuildingController territoryController = TerritoryController.Instance.GetBuildingController_ByKind(23);
		if(null == territoryController)				yield break;
		
		isPlay = false;
		isComplete = true;
		Destory();
		PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
		
		if(_productionEndCallback != null)
			_productionEndCallback();
	}
}
