/*
 * Drives the two worker (construction queue) slots of the main screen. It keeps one
 * WorkCommandController per slot in a fixed two-element array. Open or WorkComplete builds the
 * controllers lazily and binds each one to this form's controls by index arithmetic on Components.
 * UIUpdate ticks their timers each frame. A button click either focuses the camera on the busy
 * slot's building and may request a free completion, or offers an item or a gold purchase to hire
 * an idle slot. Changes in MainTopDlg's state slide and fade the two buttons, and Close_End
 * releases the controllers.
 */
using ValtaNix;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainWorkerDlg : UIForm
{
	/// <summary>
	/// The order of these members is load-bearing. BindWorkCommandController finds a slot's
	/// controls as index, 2+index, 4+index, 6+index and 10+index, so slot 1 gets Button_Worker2,
	/// Sprite_Worker2, Label_Time2, Sprite_Free2 and Sprite_Time2_Back. Reordering the members
	/// would bind the wrong controls.
	/// </summary>
	public enum Components
	{
		Button_Worker1,
		Button_Worker2,
		Sprite_Worker1,
		Sprite_Worker2,
		Label_Time1,
		Label_Time2,
		Sprite_Free1,
		Sprite_Free2,
		Sprite_LastTime,
		Label_LastTime,
		Sprite_Time1_Back,
		Sprite_Time2_Back
	}

	private MainTopDlg _mtdlg;

	/// <summary>
	/// The length of 2 matches the literal 2 in WorkerButtonClick, WorkComplete and
	/// InitWorkCommandController, and the direct [0] and [1] indexing in
	/// MainTopDlg_OnChangeDlgState.
	/// </summary>
	private WorkCommandController[] _WorkCommandController = new WorkCommandController[2];

	/// <summary>
	/// Added to the building's position when WorkerButtonClick moves the camera onto a busy slot's
	/// building.
	/// </summary>
	private Vector3 _posForCache = new Vector3(-2.5f, 0f, -2.5f);

	private TweenAlpha _tweenWork1;

	private TweenAlpha _tweenWork2;

	private UILabel _lblTime1;

	private UILabel _lblTime2;

	private UISprite _sprLastTime;

	private UILabel _lblLastTime;

	/// <summary>
	/// Set when slot 2's click starts the last-time fade. It is cleared by that fade's onFinished
	/// callback, so repeated clicks don't restart the fade while it runs.
	/// </summary>
	private bool _button2Lock;

	private static Comparison<Item> coe;

	/// <summary>
	/// Paired with OnDisable so the static event only calls this form while it is enabled.
	/// </summary>
	private void OnEnable()
	{
		MainTopDlg.OnChangeDlgState += MainTopDlg_OnChangeDlgState;
	}

	private void OnDisable()
	{
		MainTopDlg.OnChangeDlgState -= MainTopDlg_OnChangeDlgState;
	}

	/// <summary>
	/// Called for every slot from UIUpdate, and slots not yet created are skipped.
	/// </summary>
	public void UpdateWorkCommandControllerTimer(int index)
	{
		WorkCommandController workCommandController = _WorkCommandController[index];
		if (workCommandController != null)
		{
			workCommandController.Update();
		}
	}

	/// <summary>
	/// Toggles the buttons' GameObjects, whereas the overload below only sets each controller's
	/// bActive flag.
	/// </summary>
	public void ShowWorkControllers(bool bShow)
	{
		for (int i = 0; i < _WorkCommandController.Length; i++)
		{
			if (_WorkCommandController[i] != null)
			{
				_WorkCommandController[i]._ButtonWorker.gameObject.SetActive(bShow);
			}
		}
	}

	public void ShowWorkControllers(int index, bool bShow)
	{
		// A non-negative index targets one slot, and a negative index targets every created slot.
		if (index >= 0)
		{
			if (_WorkCommandController[index] == null)
			{
				return;
			}
			_WorkCommandController[index].bActive = bShow;
			return;
		}
		for (int i = 0; i < _WorkCommandController.Length; i++)
		{
			if (_WorkCommandController[i] != null)
			{
				_WorkCommandController[i].bActive = bShow;
			}
		}
	}

	/// <summary>
	/// The loop returns at the first slot that has not been created, so later slots are not
	/// examined. Otherwise it deactivates every slot whose workID matches.
	/// </summary>
	public void HideWorkControllers(long workID)
	{
		for (int i = 0; i < _WorkCommandController.Length; i++)
		{
			if (_WorkCommandController[i] == null)
			{
				return;
			}
			if (_WorkCommandController[i].workID == workID)
			{
				_WorkCommandController[i].bActive = false;
			}
		}
	}

	public void SetWorkCommandControllers(int index, long workID, long startTime, long compleateTime)
	{
		if (index >= _WorkCommandController.Length)
		{
			return;
		}
		if (_WorkCommandController[index] == null)
		{
			return;
		}
		ShowWorkControllers(index, true);
		_WorkCommandController[index].workID = workID;
		_WorkCommandController[index].ProgressStartTime = startTime;
		_WorkCommandController[index].ProgressCompleateTime = compleateTime;
		// Derived duration of the work, for example start 1000 and complete 1600 give totalSecond
		// 600.
		_WorkCommandController[index].totalSecond = compleateTime - startTime;
		_WorkCommandController[index].bActive = true;
	}

	public void WorkerButtonClick(int index)
	{
		if (index < 0 || index >= 2)
		{
			return;
		}
		// The slot state comes from the Territory singleton, not from the controller, so it
		// reflects current territory data.
		WorkSlot workSlot = NrTSingleton<Territory>.Instance.GetWorkSlot(index);
		if (workSlot == null)
		{
			return;
		}
		if (workSlot.State == WorkSlot.WORKSLOT_STATE.WORKING)
		{
			// The camera move and the free-complete request happen only when the work maps to a
			// positive building index that has a live building controller.
			long buildIDXFromWorkID = NrTSingleton<Territory>.Instance.GetBuildIDXFromWorkID(workSlot.Work.IDX);
			if (buildIDXFromWorkID <= 0)
			{
				return;
			}
			TerritoryBuildingController territoryBuildingController = TerritoryController.Instance.GetBuildingController_ByIdx(buildIDXFromWorkID);
			if (null == territoryBuildingController)
			{
				return;
			}
			GameCameraController.Instance.StopMoveForce();
			GameCameraController.Instance.SetTargetPos(territoryBuildingController.gameObject.transform.position + _posForCache, true, true);
			DCamComponent camComponent = GameCameraController.Instance.GetCamComponent(GameCameraController.CamComponentType.Territory);
			camComponent.SetMoveSmoothTime(camComponent.ControllStock._moveSmoothTime_Normal);
			// Remaining time is COMPLETETIME minus GetUTCDueDay(0). With 250 seconds left and a
			// free build time of 300, the touch effect plays and the request is sent. With 400
			// seconds left, only the camera moves.
			long freeBuildTime = User.GetFreeBuildTime();
			long secondsLeft = workSlot.Work.COMPLETETIME - PublicMethod.GetUTCDueDay(0L);
			if (secondsLeft <= freeBuildTime)
			{
				FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_ObjTouchEffect, _WorkCommandController[index]._ButtonWorker.gameObject, true, -1);
				// The body is built inside a lambda handed to SendBytes rather than before the
				// call.
				Func<object> bodyFun = () => PROTOCOL.FLATBUFFERS.GS_COMMAND_FREE_COMPLETE_REQ.CreateGS_COMMAND_FREE_COMPLETE_REQ(FlatBuffers.NFlatBufferBuilder.FBB, workSlot.Work.IDX);
				FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_COMMAND_FREE_COMPLETE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ, bodyFun, false);
			}
		}
		else
		{
			// Only a slot whose state is 0 can be hired. Any other non-working state ends the
			// click here.
			if (workSlot.State != 0)
			{
				return;
			}
			List<Item> queueItems = new List<Item>();
			List<Item> items = NrTSingleton<Inventory>.Instance.GetItems(DEFINE.GameDefine.eITEM_TYPE.SPECIAL_ITEM_CONSTRUCTION_QUEUE, false);
			// Keeps only construction-queue items whose info has UseType 4. Items with no info
			// entry are dropped.
			for (int i = 0; i < items.Count; i++)
			{
				Datas.ItemInfoData itemInfoData = Datas.ItemInfo.Find(items[i].kind);
				if (itemInfoData != null)
				{
					if (itemInfoData.UseType != 4)
					{
						continue;
					}
					queueItems.Add(items[i]);
				}
			}
			if (queueItems.Count > 0)
			{
				// Ascending by Value4, so queueItems[0] has the smallest Value4, which is shown as a
				// duration. Null items or kinds without info compare as equal.
				queueItems.Sort(delegate(Item a, Item b)
				{
					if (a == null || b == null)
					{
						return 0;
					}
					Datas.ItemInfoData infoA = Datas.ItemInfo.Find(a.kind);
					Datas.ItemInfoData infoB = Datas.ItemInfo.Find(b.kind);
					return (infoA == null || infoB == null) ? 0 : infoA.Value4.CompareTo(infoB.Value4);
				});
				// After the sort, the item with the smallest Value4 is used. That value is shown
				// through GetBuildChargeText, and the item's kind and num are sent when the player
				// confirms.
				Item item = queueItems[0];
				int value = Datas.ItemInfo.Find(item.kind).Value4;
				string buildChargeText = GetBuildChargeText(value);
				string chargeMessage = string.Format(NTextManager.Instance.GetText("BUILD_CHARGE_WORKER"), buildChargeText);
				MessageBoxDlg chargeBox = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
				chargeBox.Set(NTextManager.Instance.GetText("UI_MYCITY_CONSTRUCT_QUEUE_TITLE"), chargeMessage, NTextManager.Instance.GetText("UI_MYCITY_CONSTRUCT_QUEUE_BUTTON_HIRE"), delegate
				{
					// item is captured by the confirm delegate, so the request uses the item
					// chosen at the time the dialog was opened.
					Func<object> bodyFun2 = () => PROTOCOL.FLATBUFFERS.GS_ITEM_USE_REQ.CreateGS_ITEM_USE_REQ(FlatBuffers.NFlatBufferBuilder.FBB, PROTOCOL.FLATBUFFERS.USE_ITEM.CreateUSE_ITEM(FlatBuffers.NFlatBufferBuilder.FBB, item.kind, 1, item.num), 0, 0L);
					FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_ITEM_USE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_ITEM_USE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_ITEM_USE_REQ, bodyFun2, false);
				});
				chargeBox.Open();
			}
			else
			{
				// With no usable item, the player is offered the hire for ConstructionQueueGold in
				// POINT_GC. Confirming passes the configured time and price to HireWorkSlot.
				int constructionQueueTime = Datas.ConstInfo.ConstructionQueueTime;
				int constructionQueueGold = Datas.ConstInfo.ConstructionQueueGold;
				string buildChargeText2 = GetBuildChargeText(constructionQueueTime);
				string purchaseMessage = string.Format(NTextManager.Instance.GetText("UI_MYCITY_CONSTRUCT_QUEUE_CONFIRM_HIRE_BUY"), buildChargeText2);
				MessageBoxDlg purchaseBox = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
				purchaseBox.SetPurchase(NTextManager.Instance.GetText("UI_MYCITY_CONSTRUCT_QUEUE_TITLE"), purchaseMessage, constructionQueueGold, DEFINE.GameDefine.eRESOURCE_TYPE.POINT_GC, NTextManager.Instance.GetText("UI_MYCITY_CONSTRUCT_QUEUE_BUTTON_HIRE_BUY"), delegate
				{
					NrTSingleton<Territory>.Instance.HireWorkSlot(constructionQueueTime, constructionQueueGold);
				});
				purchaseBox.Open();
			}
		}
	}

	/// <summary>
	/// Picks the largest unit that fits, and integer division truncates. For example, 90 gives 1
	/// minute, 5400 gives 1 hour and 172800 gives 2 days. Anything below 60, including 0 or a
	/// negative value, is shown in seconds.
	/// </summary>
	private string GetBuildChargeText(int time)
	{
		if (time < 60)
		{
			return string.Format(NTextManager.Instance.GetText("BUILD_CHARGE_SECOND"), time);
		}
		if (time < 3600)
		{
			return string.Format(NTextManager.Instance.GetText("BUILD_CHARGE_MINUTE"), time / 60);
		}
		if (time < 86400)
		{
			return string.Format(NTextManager.Instance.GetText("BUILD_CHARGE_HOUR"), time / 3600);
		}
		return string.Format(NTextManager.Instance.GetText("BUILD_CHARGE_DAYS"), time / 86400);
	}

	public void WorkComplete(int index)
	{
		if (index < 0 || index >= 2)
		{
			return;
		}
		// Creating the controllers lazily means a completion can arrive before Open. Because
		// InitWorkCommandController also calls WorkComplete on controllers that already exist, the
		// other slot may be refreshed as well.
		if (_WorkCommandController[index] == null)
		{
			InitWorkCommandController();
		}
		if (_WorkCommandController[index] != null)
		{
			_WorkCommandController[index].WorkComplete();
		}
	}

	/// <summary>
	/// Creates each missing controller and binds it to its slot. An existing controller is not
	/// recreated but gets WorkComplete, so Open refreshes the existing ones.
	/// </summary>
	private void InitWorkCommandController()
	{
		for (int i = 0; i < 2; i++)
		{
			if (_WorkCommandController[i] != null)
			{
				_WorkCommandController[i].WorkComplete();
				continue;
			}
			_WorkCommandController[i] = new WorkCommandController();
			_WorkCommandController[i]._index = i;
			_WorkCommandController[i]._workslot = NrTSingleton<Territory>.Instance.GetWorkSlot(i);
			BindWorkCommandController(i);
		}
	}

	private void BindWorkCommandController(int index)
	{
		// The Animator is looked up with the button's enum value, so it is taken from the button's
		// control.
		_WorkCommandController[index]._ButtonWorker = GetControl<UIButton>((Components)index);
		_WorkCommandController[index]._labelTime = GetControl<UILabel>((Components)(4 + index));
		// Both slots share the single Label_LastTime control.
		_WorkCommandController[index]._labelLastTime = GetControl<UILabel>(Components.Label_LastTime);
		_WorkCommandController[index]._freeani = GetControl<Animator>((Components)index);
		_WorkCommandController[index]._sprWorker = GetControl<UISprite>((Components)(2 + index));
		_WorkCommandController[index]._sprFree = GetControl<UISprite>((Components)(6 + index));
		_WorkCommandController[index]._sprLabelTimeBack = GetControl<UISprite>((Components)(10 + index));
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		// BindControl must run before the GetControl lookups below and before any controller is
		// bound.
		BindControl<Components>();
		_lblTime1 = GetControl<UILabel>(Components.Label_Time1);
		_lblTime2 = GetControl<UILabel>(Components.Label_Time2);
		_sprLastTime = GetControl<UISprite>(Components.Sprite_LastTime);
		_lblLastTime = GetControl<UILabel>(Components.Label_LastTime);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_Worker1, Worker1ButtonClick);
		BindEvent<UIButton>(Components.Button_Worker2, Worker2ButtonClick);
	}

	public override void Init()
	{
		base.Init();
		// The last-time sprite starts hidden. Worker2ButtonClick later shows it and fades it out.
		if (null != _sprLastTime)
		{
			_sprLastTime.gameObject.SetActive(value: false);
		}
		IsStatic = true;
	}

	public override void Open()
	{
		base.Open();
		InitWorkCommandController();
		// Only the alpha changes, to 0.88. The labels' colour channels are kept.
		_lblTime1.color = new Color(_lblTime1.color.r, _lblTime1.color.g, _lblTime1.color.b, 0.88f);
		_lblTime2.color = new Color(_lblTime2.color.r, _lblTime2.color.g, _lblTime2.color.b, 0.88f);
	}

	public override void UIUpdate()
	{
		base.UIUpdate();
		// The first frame only finds MainTopDlg. Timers start updating on a later frame, and only
		// while the top bar is on the territory stage.
		if (null == _mtdlg)
		{
			_mtdlg = UIFormManager.Instance.FindUIForm<MainTopDlg>("MainTopDlg");
		}
		else if (_mtdlg.GetMainTopStage() == MainTopDlg.eMAINTOP_STAGE.eMAINTOP_STAGE_TERRITORY)
		{
			for (int i = 0; i < _WorkCommandController.Length; i++)
			{
				UpdateWorkCommandControllerTimer(i);
			}
		}
	}

	/// <summary>
	/// Released entries are set to null, which makes IsWorkControllerNull true. GetMainWorkerDlg
	/// then calls Open to rebuild them. Close_End also runs this.
	/// </summary>
	public void OnDestroy()
	{
		for (int i = 0; i < _WorkCommandController.Length; i++)
		{
			if (_WorkCommandController[i] != null)
			{
				_WorkCommandController[i].Release();
				_WorkCommandController[i] = null;
			}
		}
	}

	public override void Close_End()
	{
		base.Close_End();
		OnDestroy();
	}

	public void SetActive(bool bActive)
	{
		base.gameObject.SetActive(bActive);
	}

	/// <summary>
	/// Returns the existing form, opening it if none is found. A found form whose controllers were
	/// released is reopened, which rebuilds them.
	/// </summary>
	public static MainWorkerDlg GetMainWorkerDlg()
	{
		MainWorkerDlg workerDlg = UIFormManager.Instance.FindUIForm<MainWorkerDlg>("MainWorkerDlg");
		if (null == workerDlg)
		{
			workerDlg = UIFormManager.Instance.OpenUIForm<MainWorkerDlg>("MainWorkerDlg", "UI Root", true);
		}
		else if (workerDlg.IsWorkControllerNull())
		{
			workerDlg.Open();
		}
		return workerDlg;
	}

	public void Worker1ButtonClick()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click");
		WorkerButtonClick(0);
	}

	public void Worker2ButtonClick()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click");
		WorkerButtonClick(1);
		// The fade shows only when slot 1 is not in state 0 and no fade is already running.
		WorkSlot workSlot = NrTSingleton<Territory>.Instance.GetWorkSlot(1);
		if (workSlot.State != 0 && !_button2Lock)
		{
			_button2Lock = true;
			ShowAndHide(GetGameObject(Components.Sprite_LastTime), 1f);
			ShowAndHide(GetGameObject(Components.Label_LastTime), 1f);
		}
	}

	/// <summary>
	/// Lists only the plunder entries whose VALUE1 equals the current user's UID, then opens the
	/// loot dialog.
	/// </summary>
	public void StolenButtonClick()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click");
		EquipmentLootDlg lootDlg = UIFormManager.Instance.GetUIForm<EquipmentLootDlg>("EquipmentLootDlg", "UI Root");
		if (lootDlg != null)
		{
			lootDlg.InitList();
			foreach (PROTOCOL.COMMON.PLUNDER_EQUIP_INFO value in NrTSingleton<Territory>.Instance.WorkPlunderEquipDic.Values)
			{
				if (NrTSingleton<User>.Instance.UID == value.VALUE1)
				{
					lootDlg.AddItem(value);
				}
			}
			lootDlg.Open();
		}
	}

	public void PlunderButtonClick()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click");
	}

	/// <summary>
	/// Resets any TweenAlpha to full opacity before activating the object, so a faded object
	/// reappears at alpha 1. The coroutine then waits one second before fading it out over
	/// duration, so a duration of 1 gives about two seconds in all.
	/// </summary>
	private void ShowAndHide(GameObject fadeObject, float duration)
	{
		if (null == fadeObject)
		{
			return;
		}
		TweenAlpha alphaTween = fadeObject.GetComponent<TweenAlpha>();
		if (null != alphaTween)
		{
			alphaTween.value = 1f;
		}
		fadeObject.SetActive(value: true);
		StartCoroutine(CoTweenAlpha(fadeObject, 1f, duration));
	}

	private IEnumerator CoTweenAlpha(GameObject fadeObject, float waitingTime, float duration)
	{
		yield return YieldInstructionCache.WaitForSeconds(waitingTime);
		// Fades to alpha 0 over duration. Both objects started by Worker2ButtonClick register this
		// callback, and the first one to finish clears the lock.
		TweenAlpha alpha = TweenAlpha.Begin(fadeObject, duration, 0f, 0f);
		EventDelegate.Callback onFinished = delegate
		{
			_button2Lock = false;
		};
		EventDelegate.Set(alpha.onFinished, onFinished).oneShot = true;
	}

	private bool IsWorkControllerNull()
	{
		for (int i = 0; i < _WorkCommandController.Length; i++)
		{
			if (_WorkCommandController[i] == null)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// HIDING slides both buttons from x 60 to x -60 over 0.2 s and fades them to 0 over 0.1 s, and
	/// HIDE then deactivates them. SHOWING reverses the slide and fade over 0.1 s, and SHOW
	/// activates them. Slot 1 sits at y -266 and slot 2 at y -376.
	/// </summary>
	private void MainTopDlg_OnChangeDlgState(eMainDlgState state)
	{
		if (state == eMainDlgState.HIDING)
		{
			TweenPosition.Begin(_WorkCommandController[0]._ButtonWorker.gameObject, 0.2f, new Vector3(-60f, -266f, -1f));
			TweenPosition.Begin(_WorkCommandController[1]._ButtonWorker.gameObject, 0.2f, new Vector3(-60f, -376f, -1f));
			_tweenWork1 = TweenAlpha.Begin(_WorkCommandController[0]._ButtonWorker.gameObject, 0.1f, 0f, 0f);
			_tweenWork2 = TweenAlpha.Begin(_WorkCommandController[1]._ButtonWorker.gameObject, 0.1f, 0f, 0f);
		}
		else if (state == eMainDlgState.HIDE)
		{
			_WorkCommandController[0]._ButtonWorker.SetActive(false);
			_WorkCommandController[1]._ButtonWorker.SetActive(false);
		}
		else if (state == eMainDlgState.SHOWING)
		{
			TweenPosition.Begin(_WorkCommandController[0]._ButtonWorker.gameObject, 0.1f, new Vector3(60f, -266f, -1f));
			TweenPosition.Begin(_WorkCommandController[1]._ButtonWorker.gameObject, 0.1f, new Vector3(60f, -376f, -1f));
			_tweenWork1 = TweenAlpha.Begin(_WorkCommandController[0]._ButtonWorker.gameObject, 0.1f, 1f, 0f);
			_tweenWork2 = TweenAlpha.Begin(_WorkCommandController[1]._ButtonWorker.gameObject, 0.1f, 1f, 0f);
		}
		else if (state == eMainDlgState.SHOW)
		{
			_WorkCommandController[0]._ButtonWorker.SetActive(true);
			_WorkCommandController[1]._ButtonWorker.SetActive(true);
		}
	}
}
