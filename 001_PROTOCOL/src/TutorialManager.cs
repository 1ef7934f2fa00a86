/*
 * Runs the in-game tutorial guides. It keeps two lists: server records of each tutorial kind with
 * its status, and the TutorialGuide objects built from them, sorted by priority, one of which is
 * the current guide. Guides are built by AddTutorial when server data loads (TutorialGetNfy), when
 * quests are recommended or completed, and on game events such as army training, new packages and
 * treasure. After Start, a coroutine calls OnUpdate every frame; it checks whether the current
 * guide has finished and, when none runs and no event direction plays, looks for the next guide by
 * readiness, then recommended quest, then any waiting guide. Completion flows back through
 * ClearCurrentGuide and Complete, which report to the server and drop the guide, while the spot
 * guide, guide ring and input-block helpers undo the UI locks a guide sets.
 */
using ValtaNix;
using PROTOCOL;
using PROTOCOL.GAME;
using EVENT;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using DEFINE;
using GameLogic.Field;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using Datas;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;
public class TutorialManager : NrTSingleton<TutorialManager> {
	/// <summary>
	/// The guide kind and the follow step's move type that the manual battle asks the current guide
	/// about: the repair guide, and the move type that the one follow-ship step of the guides waits for.
	/// </summary>
	public static class GUIDE_KIND { public const int REPAIR = (int)GameDefine.eTUTORIAL_TYPE.REPAIR_SHIP; }
	/// <summary>
	/// Its value 9 equals the second argument passed to TutorialStep_FollowFieldShip in the
	/// QUEST_OPEN_25 guide that AddTutorial builds.
	/// </summary>
	public enum GUIDE_STEP { FOLLOW_FIELDSHIP_START = 9 }

	/// <summary>
	/// Local copy of one server tutorial record: kind is the tutorial kind, and status is compared
	/// against eTUTORIAL_NFY values such as STATUS_COMPLETED and STATUS_UNCOMPLETED.
	/// </summary>
	public class Tutorial {
		public int kind;
		public int status;
		
		public Tutorial(int _kind, int _status) {
			this.kind = _kind;
			this.status = _status;
		}
	}

	/// <summary>
	/// Guides built by AddTutorial or added directly. Add re-sorts the list by Priority, then Kind,
	/// so every search below visits lower Priority numbers first.
	/// </summary>
	public List<TutorialGuide> _tutorials = new List<TutorialGuide>();
	/// <summary>
	/// Server status records, normally one per kind as kept by UpdateTutoServerInfo. TutorialGetNfy
	/// and OnNewTutorial fill the list, and AlreadyHave and HasClearTutorial read it.
	/// </summary>
	private List<Tutorial> _tutoServerInfo = new List<Tutorial>();
	/// <summary>
	/// Field objects that carry a guide ring; RemoveTutorialGuideFieldObjectAll calls
	/// DettachGuideRingEffect on each one and then empties the list.
	/// </summary>
	public List<FieldObject> _tutorialGuideFieldObject = new List<FieldObject>();
	/// <summary>
	/// Only stored and returned, through SetBackupGuideRingScale and GetBackupGuideRingScale.
	/// </summary>
	private float m_fBackupGuideRingScale = 0.25f;

	/// <summary>
	/// The guide being run or waited on. FindAnyLockGuide and FindQuestGuide set it without
	/// starting it, so check IsRunningGuide before treating it as active.
	/// </summary>
	private TutorialGuide _currentGuide;
	/// <summary>
	/// Created by InitSpotGuide; every spot guide call does nothing while it is null.
	/// </summary>
	public SpotGuide _spotguide;
	/// <summary>
	/// The single guide ring instance; AttachGuideArrowToObject does nothing while it is set.
	/// </summary>
	private GameObject _guideRingEffect;
	/// <summary>
	/// Dialogue script keys for the army training tutorials, read as _armyScripts[armyIdx - 1] in
	/// AddTutorial: indices 1 to 10 come from the first army kind range and 11 to 15 from the
	/// second.
	/// </summary>
	private string[] _armyScripts = new string[]
	{
		"TUTO_FIRST_TRAIN_TROOP_T1",
		"TUTO_FIRST_TRAIN_TROOP_T2",
		"TUTO_FIRST_TRAIN_TROOP_T3",
		"TUTO_FIRST_TRAIN_TROOP_T4",
		"TUTO_FIRST_TRAIN_TROOP_T5",
		"TUTO_FIRST_TRAIN_TROOP_T6",
		"TUTO_FIRST_TRAIN_TROOP_T7",
		"TUTO_FIRST_TRAIN_TROOP_T8",
		"TUTO_FIRST_TRAIN_TROOP_T9",
		"TUTO_FIRST_TRAIN_TROOP_T10",
		"TUTO_FIRST_TRAIN_TROOP_T11",
		"TUTO_FIRST_TRAIN_TROOP_T12",
		"TUTO_FIRST_TRAIN_TROOP_T13",
		"TUTO_FIRST_TRAIN_TROOP_T14",
		"TUTO_FIRST_TRAIN_TROOP_T15"
	};
	/// <summary>
	/// Readable from outside, but it can only be changed through SetCurrentGuide or the internal
	/// field writes.
	/// </summary>
	public TutorialGuide CurrentGuide
	{
		get
		{
			return this._currentGuide;
		}
		private set
		{
			this._currentGuide = value;
		}
	}
	/// <summary>
	/// Set to true by SpotGuide when a spot guide exists, and to false by StopSpotGuide.
	/// </summary>
	public bool NowSpot;
	/// <summary>
	/// Handle of the per-frame loop that Start begins. Null means no loop runs, which is how Start
	/// decides whether to begin one.
	/// </summary>
	private Coroutine _updateRoutine;

	private Coroutine _startRoutine;

	/// <summary>
	/// Guards Init; OnRelease sets it back to false so Init can run again.
	/// </summary>
	private bool _hasInit;
	public bool HasInit
	{
		get
		{
			return this._hasInit;
		}
	}

	/// <summary>
	/// Raised by FindNextGuideAndStart when one of its searches reports a change of guide.
	/// </summary>
	public EventDelegate.Callback OnChangeTutorial;

	public Vector3 tradeCityPos = new Vector3(0f, 0f, 0f);
	/// <summary>
	/// True when the ring was loaded from its prefab path rather than taken from the recycler pool.
	/// This decides whether DetachGuideArrowFromObject destroys the ring or releases it.
	/// </summary>
	bool m_bManualLoadGuidRingEffect = false;

    /// <summary>
    /// Private, so the single instance comes from NrTSingleton&lt;TutorialManager&gt;.Instance.
    /// </summary>
    private TutorialManager()
	{
	}

	/// <summary>
	/// Runs once until Release resets _hasInit; the flag is set only after the callback and the
	/// spot guide exist.
	/// </summary>
	public void Init()
	{
		if (this._hasInit)
			return;

		// Release clears both lists, any current guide and the quest callback, so the first Init
		// starts empty until server data arrives.
		Release();

		// Subscribes OnChangeRecQuest. Release above has just removed any earlier subscription, so
		// only one stays registered.
		AddCallback();

		InitSpotGuide();

		this._hasInit = true;
	}

	public void Start()
	{
		// The manager is set up when it first starts (nothing else calls Init; a second Init is ignored).
		Init();
		// Only a Start made while no loop runs checks packages and treasure and begins the loop.
		// Stop clears _updateRoutine, so the next Start repeats these checks.
		if(_updateRoutine == null)
		{
			CheckPackage();
			CheckTreasure();
			_updateRoutine = Util.StaticCoroutine.DoCoroutine(Update());
		}
	}

	/// <summary>
	/// Drops the running guide and its UI locks and kills the coroutines, but keeps both lists, so
	/// a later Start resumes with the same guides.
	/// </summary>
	public void Stop()
	{
		ResetCurrentGuide();
		StopRoutine();
	}

	/// <summary>
	/// Kills both coroutines and nulls their handles; a null _updateRoutine is what lets Start
	/// begin a new loop.
	/// </summary>
	private void StopRoutine()
	{
		if(this._updateRoutine != null)
		{
			Util.StaticCoroutine.KillCoroutine(_updateRoutine);
			_updateRoutine = null;
		}
		if(this._startRoutine != null)
		{
			Util.StaticCoroutine.KillCoroutine(_startRoutine);
			_startRoutine = null;
		}
	}

	public bool IsRunningGuide()
	{
		return this.CurrentGuide != null && this.CurrentGuide.IsRunning();
	}

	public void ResetCurrentGuide()
	{
		this.ClearCurrentGuideByForce();
	}
	/// <summary>
	/// Clears the guide only while it is running, but always lifts the spot guide, guide ring,
	/// input block and escape block.
	/// </summary>
	public void ClearCurrentGuideByForce()
	{
		if (this.IsRunningGuide())
		{
			this.ClearCurrentGuide();
		}
		this.StopBlockAction();
	}

	/// <summary>
	/// Passes a cleared step type and its optional values to the running guide, then checks
	/// completion at once, so a guide that has just finished is completed in this call rather than
	/// on the next frame. With no running guide, the clear is dropped.
	/// </summary>
	public void OnClear(TutorialStep.TutorialStep_Type steptype, string value1 = "", string value2 = "")
	{
		if (this.IsRunningGuide())
		{
			_currentGuide.OnClear(steptype, value1, value2);
			CheckCurrentGuideComplition();
		}
	}

	/// <summary>
	/// Does nothing unless Removable allows it. Otherwise it drops the current guide reference if
	/// it has this kind, removes the guide from the list and releases the spot guide effect. No
	/// server status is sent here; ClearCurrentGuide, OnCompleteTutorial and CompleteTutorialForce
	/// send it.
	/// </summary>
	public void Complete(int tutoKind)
	{
		if (this.Removable(tutoKind))
		{
			CompleteGuide(tutoKind);
			Remove(tutoKind);
			ReleaseSpotGuide();
		}
	}

	/// <summary>
	/// Completes by the current guide's kind; Removable still decides whether anything happens.
	/// </summary>
	public void CompleteCurrentGuide()
	{
		if (this._currentGuide == null)
		{
			return;
		}
		this.Complete(this._currentGuide.Kind);
	}

	/// <summary>
	/// Called every frame by OnUpdate and after each OnClear.
	/// </summary>
	private void CheckCurrentGuideComplition()
	{
		if (this._currentGuide == null)
		{
			return;
		}
		if (this._currentGuide.IsComplete())
		{
			// The kind is read first because ClearCurrentGuide may set _currentGuide to null. The
			// order is: log, clear (which may send the completed status), then Complete, which
			// removes the guide only if Removable agrees.
			int kind = this._currentGuide.Kind;
			this.LogAppEvent(this._currentGuide);
			this.ClearCurrentGuide();
			this.Complete(kind);
		}
	}

	/// <summary>
	/// Tutorial for package.
	/// </summary>
	public void OnPackageEvent()
	{
		if (!this._hasInit)
		{
			return;
		}
		// No package tutorial once the level of building kind 1 is above 10.
		if (NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(1) > 10)
		{
			return;
		}
		long lastEventTime = 0L;
		// A stored time that cannot be parsed as a long is replaced with "0", so the check below
		// compares against 0.
		try
		{
			lastEventTime = long.Parse(PlayerPrefs.GetString("LastPackageEventTime"));
		}
		catch
		{
			PlayerPrefs.SetString("LastPackageEventTime", "0");
			lastEventTime = 0L;
		}
		finally
		{
			// The finally block runs after both the parse and its fallback. The stored time is
			// updated only when the gap exceeds PackageGuideCooltime, so the guide is requested at
			// most once per cooldown.
			long dueDay_UTC = PublicMethod.GetDueDay_UTC(0L);
			if (dueDay_UTC - lastEventTime > Datas.ConstInfo.PackageGuideCooltime)
			{
				PlayerPrefs.SetString("LastPackageEventTime", dueDay_UTC.ToString());
				this.PlayPackageEvent();
			}
		}
	}
	private void PlayPackageEvent()
	{
		// Requests tutorial kind 62 with zero condition kind, value and quest; AddTutorial decides
		// whether a guide is built.
		this.AddTutorial(62, 0, 0, 0);
	}
	private void CheckPackage()
	{
		// Stops at the first new item whose info marks it as a package; items that have no info
		// are skipped.
		bool hasNewPackage = false;
		foreach (int itemKind in NrTSingleton<Inventory>.Instance.NewItemKinds)
		{
			ItemInfoData itemInfoData = ItemInfo.Find(itemKind);
			if (itemInfoData != null && itemInfoData.IsPackageItem())
			{
				hasNewPackage = true;
				break;
			}
		}
		if (hasNewPackage)
		{
			this.OnPackageEvent();
		}
	}
	/// <summary>
	/// Tutorial for treasure
	/// </summary>
	private void CheckTreasure()
	{
		// Needs both treasure 4 and the completed sail-open quest before offering kind 2 through
		// OnNewTutorial, which also records the kind and tells the server.
		if (NrTSingleton<Inventory>.Instance.TreasureInven.HasTreasure(4) && NrTSingleton<QuestManager>.Instance.NormalQuestList.HasCompletedOrRewarded(Datas.ConstInfo.SailOpenQuest))
		{
			this.OnNewTutorial(2);
		}
	}

	/// <summary>
	/// Has three outcomes. A QUEST_COMPLETE_ONLY guide is reset and stays current, since only its
	/// quest can finish it. A NO_COMPLETE guide is cleared and dropped without notifying the
	/// server. Any other guide sends its completed status first, then is cleared and dropped.
	/// </summary>
	private void ClearCurrentGuide()
	{
		if (this._currentGuide == null)
		{
			return;
		}

		if (_currentGuide.CompleteCondition == TutorialGuide.TutorialCondition.QUEST_COMPLETE_ONLY)
		{
			this._currentGuide.Reset();
		}
		else
		{
			if (this._currentGuide.CompleteCondition != TutorialGuide.TutorialCondition.NO_COMPLETE)
			{
				OnCompleteTutorial(_currentGuide.Kind);
			}
			_currentGuide.ClearAll();
			_currentGuide = null;
		}
	}

	/// <summary>
	/// Returns true when no guide of this kind is listed. Guides that finish on tutorial end, start
	/// or step must be in COMPLETE state. QUEST_COMPLETE_ONLY guides need their quest completed or
	/// rewarded. Guides with any other completion condition can be removed at once.
	/// </summary>
	private bool Removable(int tutoKind)
	{
		bool result = true;
		TutorialGuide tutorialGuide = this.Get(tutoKind);
		if (tutorialGuide != null)
		{
			if (tutorialGuide.CompleteCondition == TutorialGuide.TutorialCondition.COMPLETE_ON_TUTOEND || tutorialGuide.CompleteCondition == TutorialGuide.TutorialCondition.COMPLETE_ON_START || tutorialGuide.CompleteCondition == TutorialGuide.TutorialCondition.COMPLETE_ON_STEP)
			{
				if (tutorialGuide.State != TutorialGuide.TutorialState.COMPLETE)
				{
					result = false;
				}
			}
			else if (tutorialGuide.CompleteCondition == TutorialGuide.TutorialCondition.QUEST_COMPLETE_ONLY && !NrTSingleton<QuestManager>.Instance.NormalQuestList.HasCompletedOrRewarded(tutorialGuide.QuestKind))
			{
				result = false;
			}
		}
		return result;
	}
	/// <summary>
	/// Every completion logs Completed_Tutorial; kinds 13, 15 and 23 also log one extra event each.
	/// </summary>
	private void LogAppEvent(TutorialGuide guide)
	{
		// The enum name of the kind is the label sent with the event.
		InAppEventLogger.Instance.LogAppEvent(LogEventType.Completed_Tutorial, new LogCompletedTutorialInfo(((GameDefine.eTUTORIAL_TYPE)guide.Kind).ToString()));
		if (guide.Kind == 13)
		{
			InAppEventLogger.Instance.LogAppEvent(LogEventType.Farm_Complete, null);
		}
		else if (guide.Kind == 15)
		{
			InAppEventLogger.Instance.LogAppEvent(LogEventType.Sawmill_Complete, null);
		}
		else if (guide.Kind == 23)
		{
			InAppEventLogger.Instance.LogAppEvent(LogEventType.Username_Registration, null);
		}
	}
	/// <summary>
	/// Undoes the locks a guide may set: the spot guide, the guide ring, blocked input and the
	/// blocked escape button.
	/// </summary>
	private void StopBlockAction()
	{
		this.StopSpotGuide();
		this.DetachGuideArrowFromObject();
		PublicUIMethod.BlockInput(false);
		UIFormManager.Instance.BlockEscapeButton(false);

	}

	/// <summary>
	/// Acts only when the current guide has this kind: it drops the reference and lifts the input,
	/// escape, ring and spot guide locks. Removing the guide from the list is left to Remove in
	/// Complete.
	/// </summary>
	private void CompleteGuide(int tutokind)
	{
		TutorialGuide tutorialGuide = this.Get(tutokind);
		if (this._currentGuide != null && this._currentGuide.Kind == tutokind)
		{
			this._currentGuide = null;

			PublicUIMethod.BlockInput(false);
			UIFormManager.Instance.BlockEscapeButton(false);

			this.DetachGuideArrowFromObject();
			this.StopSpotGuide();
		}
	}

	/// <summary>
	/// Refreshes the guide's state before listing it. Add does not check for a duplicate kind
	/// itself; AddTutorial does that through Get before calling it.
	/// </summary>
	public void Add(int kind, TutorialGuide guide)
	{
		guide.UpdateState();
		this._tutorials.Add(guide);

		NDream.WDebug.FLog(string.Format("Tutorial Added : {0}", (GameDefine.eTUTORIAL_TYPE)kind));

		// Re-sorts the whole list on every add: lower Priority first, ties broken by lower Kind.
		// Example: a guide with priority 10 and kind 36 and a guide with priority 1 and kind 2 end
		// up ordered kind 2, then kind 36.
		this._tutorials.Sort(delegate(TutorialGuide first, TutorialGuide second)
		{
			int priorityOrder = first.Priority.CompareTo(second.Priority);
			if (priorityOrder != 0)
			{
				return priorityOrder;
			}
			return first.Kind.CompareTo(second.Kind);
		});
	}

	/// <summary>
	/// Removes only the first guide of this kind; the break also ends the loop right after the list
	/// changes.
	/// </summary>
	public void Remove(int kind)
	{
		for (int i = 0; i < this._tutorials.Count; i++)
		{
			if (this._tutorials[i].Kind == kind)
			{
				this._tutorials.Remove(this._tutorials[i]);
				break;
			}
		}
	}

	/// <summary>
	/// Returns the first listed guide with this kind, or null.
	/// </summary>
	public TutorialGuide Get(int kind)
	{
		return this._tutorials.Find((TutorialGuide first) => first.Kind.Equals(kind));
	}

	/// <summary>
	/// Handles at most one guide. A guide that opens on quest completion becomes READY; a guide
	/// that finishes on quest completion is cleared, completed and reported. The break matters
	/// because Complete removes from _tutorials, and continuing the foreach after that would make
	/// the enumerator throw. OnCompleteQuest then offers any follow-up tutorial.
	/// </summary>
	public void OnQuestComplete(int questkind)
	{
		foreach (TutorialGuide guide in this._tutorials)
		{
			if (guide.QuestKind == questkind)
			{
				if (guide.OpenCondition == TutorialGuide.TutorialCondition.QUEST_COMPLETE)
				{
					// Only the state changes; the next OnUpdate search can then start the guide.
					guide.State = TutorialGuide.TutorialState.READY;
					break;
				}
				if (guide.CompleteCondition == TutorialGuide.TutorialCondition.QUEST_COMPLETE || guide.CompleteCondition == TutorialGuide.TutorialCondition.QUEST_COMPLETE_ONLY)
				{
					// ClearAll runs before Complete, which removes the guide only if Removable
					// agrees. OnCompleteTutorial then reports the status unless it is already
					// recorded as completed.
					guide.ClearAll();
					this.Complete(guide.Kind);
					this.OnCompleteTutorial(guide.Kind);
					break;
				}
			}
		}
		this.OnCompleteQuest(questkind);
	}

	/// <summary>
	/// Passes the target, follow type, box flag and optional dummy to the spot guide and sets
	/// NowSpot. Without a spot guide nothing happens and NowSpot keeps its value.
	/// </summary>
	public void SpotGuide(GameObject go, SpotGuide.FOLLOW_TYPE followtype, bool boxenable = true, GameObject dummy = null)
	{
		if (this._spotguide != null)
		{
			this._spotguide.Guide(go, followtype, boxenable, dummy);
			NowSpot = true;
		}
	}

	/// <summary>
	/// NowSpot is cleared even when no spot guide exists.
	/// </summary>
	public void StopSpotGuide()
	{
		if (this._spotguide != null)
		{
			this._spotguide.Finish();
		}
		NowSpot = false;
	}

	/// <summary>
	/// Releases the spot guide's effect without finishing it, unlike StopSpotGuide.
	/// </summary>
	public void ReleaseSpotGuide()
	{
		if (this._spotguide != null)
		{
			this._spotguide.ReleaseEffect();
		}
	}

	public void Release()
	{
		this.OnRelease();
	}

	/// <summary>
	/// The five server handlers share one pattern: a non-zero Result is ignored, and otherwise the
	/// kind's status is stored through UpdateTutoServerInfo. None of them changes the guide list.
	/// </summary>
	public void TutorialSetNfy(PROTOCOL.FLATBUFFERS.GS_TUTORIAL_SET_ACK nfy)
	{
		NDream.WDebug.FLog(string.Format("GS_TUTORIAL_SET_ACK. Kind : {0}", (GameDefine.eTUTORIAL_TYPE)nfy.Kind));

		if (nfy.Result != 0)
		{
			return;
		}
		
		UpdateTutoServerInfo(nfy.Kind, nfy.Status);
	}

	public void TutorialUpdateNfy(PROTOCOL.FLATBUFFERS.GS_TUTORIAL_UPDATE_NFY nfy)
	{
		NDream.WDebug.FLog(string.Format("GS_TUTORIAL_UPDATE_NFY. Kind : {0}", (GameDefine.eTUTORIAL_TYPE)nfy.Kind));
		
		if (nfy.Result != 0)
		{
			return;
		}
		
		UpdateTutoServerInfo(nfy.Kind, nfy.Status);
	}

	public void TutorialUpdateAck(PROTOCOL.FLATBUFFERS.GS_TUTORIAL_UPDATE_ACK nfy)
	{
		NDream.WDebug.FLog(string.Format("GS_TUTORIAL_UPDATE_NFY. Kind : {0}", (GameDefine.eTUTORIAL_TYPE)nfy.Kind));
		
		if (nfy.Result != 0)
		{
			return;
		}
		
		UpdateTutoServerInfo(nfy.Kind, nfy.Status);
	}
	
	public void TutorialWorkComplete(PROTOCOL.FLATBUFFERS.GS_TUTORIAL_WORK_COMPLETE_ACK nfy)
	{
		NDream.WDebug.FLog(string.Format("GS_TUTORIAL_WORK_COMPLETE_ACK. Kind : {0}", (GameDefine.eTUTORIAL_TYPE)nfy.Kind));
		
		if (nfy.Result != 0)
		{
			return;
		}
		
		UpdateTutoServerInfo(nfy.Kind, nfy.Status);
	}
	
	public void TutorialWorkFieldComplete(PROTOCOL.FLATBUFFERS.GS_TUTORIAL_WORK_FIELD_COMPLETE_ACK nfy)
	{
		NDream.WDebug.FLog(string.Format("GS_TUTORIAL_WORK_FIELD_COMPLETE_ACK. Kind : {0}", (GameDefine.eTUTORIAL_TYPE)nfy.Kind));
		
		if (nfy.Result != 0)
		{
			return;
		}
		
		UpdateTutoServerInfo(nfy.Kind, nfy.Status);
	}
	
	/// <summary>
	/// Replaces local state with the server's list. Both lists are emptied, and kinds whose mapped
	/// quest is already completed are skipped and not recorded. The remaining kinds are recorded,
	/// and a guide is built for each uncompleted one. OnChangeRecQuest then offers a guide for the
	/// recommended quest if that quest maps to one.
	/// </summary>
	public void TutorialGetNfy(PROTOCOL.FLATBUFFERS.GS_TUTORIAL_GET_ACK nfy)
	{
		NDream.WDebug.FLog(string.Format("GS_TUTORIAL_GET_ACK"));
		
		this._tutoServerInfo.Clear();
		this._tutorials.Clear();
		
		// GetStatus(i) is read at the same index as GetKinds(i), so the two arrays are taken as
		// parallel.
		for (int i = 0; i < nfy.KindsLength; i++)
		{
			if (AlreadyQuestCompleted(nfy.GetKinds(i)))
			{
				continue;
			}
			
			// The status is kept exactly as the server sent it; only STATUS_UNCOMPLETED kinds get
			// a guide.
			Tutorial tutoinfo = new Tutorial(nfy.GetKinds(i), nfy.GetStatus(i));
			this._tutoServerInfo.Add(tutoinfo);
			
			if (tutoinfo.status == (int)GameDefine.eTUTORIAL_NFY.STATUS_UNCOMPLETED)
			{
				// AddTutorial refuses kinds outside the whitelist, so those stay as records only.
				this.AddTutorial(tutoinfo.kind, 0, 0, 0);
			}
		}
		
		this.OnChangeRecQuest();
	}

	/// <summary>
	/// True while a guide of this kind is listed, whether it is running or not.
	/// </summary>
	public bool NowProcessing(int kind)
	{
		return this.Get(kind) != null;
	}

	/// <summary>
	/// Uses the server record, not the guide list: true only when a record exists and has
	/// STATUS_COMPLETED.
	/// </summary>
	public bool HasClearTutorial(int kind)
	{
		Tutorial tutorial = this.GetTuto(kind);
		return tutorial != null && tutorial.status == (int)GameDefine.eTUTORIAL_NFY.STATUS_COMPLETED;
	}

	public Tutorial GetTuto(int kind)
	{
		return this._tutoServerInfo.Find((Tutorial first) => first.kind.Equals(kind));
	}
	#region tutoriallock
	/// <summary>
	/// Only one ring exists at a time; while one is attached, calls for other objects do nothing
	/// until DetachGuideArrowFromObject runs. The pooled TUTORIAL_BUILD_DOT instance is tried
	/// first, then the prefab path, and the flag records which source was used.
	/// </summary>
	public void AttachGuideArrowToObject( GameObject go )
	{
		if(_guideRingEffect == null)
		{
			// Acquired on the target object; its position is set below in local space.
			_guideRingEffect = FXManager.Instance.AcquireInstance( Recycler.KIND_OBJ.TUTORIAL_BUILD_DOT, go, false, -1);
			
			if (_guideRingEffect == null)
			{
				_guideRingEffect = FXManager.Instance.AcquireInstance("Assets/Bundles/Effects/Prefabs/UI/FX_UI_GuideRing.prefab", go, Vector3.zero, null, null, 0, false, 0f, -1, true);
				
				if (_guideRingEffect != null)
				{
					m_bManualLoadGuidRingEffect = true;
				}
			}
			
			if(_guideRingEffect != null)
			{
				// Moves the ring to the target's layer so camera culling masks treat it like the
				// target. It is then placed at the box collider's center if there is one,
				// otherwise at local zero, with unit scale.
				_guideRingEffect.transform.SetLayersRecursively( go.layer );
				
				Vector3 GuideEffectPosition = Vector3.zero;
				BoxCollider Collider = go.GetComponent<BoxCollider>();
				if(Collider != null)
				{
					GuideEffectPosition = Collider.center;
				}
				
				_guideRingEffect.transform.localPosition = GuideEffectPosition;
				_guideRingEffect.transform.localScale = Vector3.one;
			}		
		}
	}

	/// <summary>
	/// Returns the ring to its source: it is destroyed if it was loaded from the prefab path, and
	/// released to the pool otherwise. The flag and the field are reset so the next attach starts
	/// fresh.
	/// </summary>
	public void DetachGuideArrowFromObject()
	{
		if(_guideRingEffect != null)
		{
			if (m_bManualLoadGuidRingEffect)
			{
				GameObject.Destroy(_guideRingEffect);
			}
			else
			{
				FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.TUTORIAL_BUILD_DOT, _guideRingEffect);
			}
			
			m_bManualLoadGuidRingEffect = false;
			_guideRingEffect = null;
		}
	}

	/// <summary>
	/// Sets the start size of the first particle system found under the ring, and does nothing when
	/// there is no ring or particle system. GetScalingGuideArrow reads the same value back.
	/// </summary>
	public void ScalingGuideArrow(float startsize)
	{
		if(_guideRingEffect != null)
		{
			ParticleSystem p = _guideRingEffect.GetComponentInChildren<ParticleSystem>();
			if(p != null)
			{
				var main = p.main;
				main.startSize = startsize;
			}
		}
	}

	/// <summary>
	/// Returns the constant start size, or 0 when there is no ring or no particle system.
	/// </summary>
	public float GetScalingGuideArrow()
	{
		if(_guideRingEffect != null)
		{
			ParticleSystem p = _guideRingEffect.GetComponentInChildren<ParticleSystem>();
			if(p != null)
			{
                return p.main.startSize.constant;
			}
		}
		return 0f;
	}
	#endregion
	/// <summary>
	/// Sets the current guide without starting it and without checking that it is listed.
	/// </summary>
	public void SetCurrentGuide(TutorialGuide guide)
	{
		this._currentGuide = guide;
	}

	/// <summary>
	/// An unknown kind leaves the current guide unchanged.
	/// </summary>
	public void SetCurrentGuide(int kind)
	{
		TutorialGuide tutorialGuide = this.Get(kind);
		if (tutorialGuide != null)
		{
			this.SetCurrentGuide(tutorialGuide);
		}
	}

	/// <summary>
	/// Maps a trained unit kind to its army tutorial kind. Unit kinds up to 10 count from 36: unit
	/// 1 gives 36, unit 3 gives 38, unit 10 gives 45. Larger unit kinds count from 68: unit 11
	/// gives 68, unit 12 gives 69, unit 15 gives 72.
	/// </summary>
	public void OnArmyComplete(int unitkind)
	{
		int nextTutoKind = 0;
		if (unitkind <= 10)
		{
			nextTutoKind = 36 + unitkind - 1;
		}
		else
		{
			nextTutoKind = 68 + unitkind - 11;
		}
		OnNewTutorial(nextTutoKind);
	}

	/// <summary>
	/// Kinds of 0 or below are ignored, which covers the 0 the quest mapping methods return for
	/// unmapped quests. When AddTutorial accepts the kind, an uncompleted record is added locally
	/// and the set request is sent.
	/// </summary>
	public void OnNewTutorial(int tutokind)
	{
		if (tutokind <= 0)
		{
			return;
		}
		// AlreadyHave runs first, so a kind that already has a server record, completed or not,
		// never reaches AddTutorial here.
		if (!this.AlreadyHave(tutokind) && this.AddTutorial(tutokind, 0, 0, 0))
		{
			Tutorial tutoinfo = new Tutorial(tutokind, (int)GameDefine.eTUTORIAL_NFY.STATUS_UNCOMPLETED);
			this._tutoServerInfo.Add(tutoinfo);

			Send_Server_Tutorial_Set(tutokind);
		}
	}

	/// <summary>
	/// Sends the completed status unless the local record already says completed. The local record
	/// changes only when the server's update ack arrives, so a repeated call before then sends
	/// again.
	/// </summary>
	public void OnCompleteTutorial(int tutokind)
	{
		if (!this.HasClearTutorial(tutokind))
		{
			Send_Server_Tutorial_Update(tutokind, (byte)GameDefine.eTUTORIAL_NFY.STATUS_COMPLETED);
		}
	}

	/// <summary>
	/// Unlike Complete, this skips Removable. It clears a running guide of this kind, removes the
	/// guide from the list and reports completion unless the record already says completed.
	/// </summary>
	public void CompleteTutorialForce(int tutokind)
	{
		if (IsRunningGuide() && _currentGuide.Kind == tutokind)
		{
			_currentGuide.ClearAll();
			_currentGuide = null;
		}

		Remove(tutokind);

		if (!HasClearTutorial(tutokind))
		{
			Send_Server_Tutorial_Update(tutokind, (byte)GameDefine.eTUTORIAL_NFY.STATUS_COMPLETED);	
		}
	}
	/// <summary>
	/// Builds the guide even when a server record exists, because AlreadyHave is not checked, and
	/// sends nothing to the server. Kinds that are not whitelisted or are already listed are still
	/// refused inside AddTutorial.
	/// </summary>
	public void AddTutorialForce(int kind)
	{
		AddTutorial(kind, 0, 0, 0);
	}

	/// <summary>
	/// Checks the server records, not the guide list.
	/// </summary>
	private bool AlreadyHave(int tutokind)
	{
		return this.GetTuto(tutokind) != null;
	}

	/// <summary>
	/// Updates the existing record of this kind, or adds a new one when none exists.
	/// </summary>
	private void UpdateTutoServerInfo(int kind, int status)
	{
		Tutorial tutorial = this.GetTuto(kind);
		if (tutorial == null)
		{
			tutorial = new Tutorial(kind, status);
			this._tutoServerInfo.Add(tutorial);
		}
		tutorial.status = status;
	}

	/// <summary>
	/// Whitelist checked by AddTutorial and by both send methods. Kinds 70001 to 70003 are also in
	/// IsNotSendServerTutorial, so they are kept locally but never sent.
	/// </summary>
	private bool IsSupportTutorial(int kind)
	{
		if (kind == 25 || kind == 76 || kind == 77 || kind == 78 || kind == 79 || kind == 80 || kind == 81 || kind == 82 || kind == 83 || kind == 84 || kind == 70001 || kind == 70002 || kind == 70003) // milestone tutorial && mini-game tutorial
		{
			return true;
		}
		return false;
	}

	private bool IsNotSendServerTutorial(int iKind)
	{
		if( iKind == 70001 || iKind == 70002 || iKind == 70003 )
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// Add a new tutorial
	/// </summary>
	private bool AddTutorial(int kind, int conditionKind, int value, int questkind)
	{
		if (!this.IsSupportTutorial(kind))
		{
			return false;
		}
		TutorialGuide tutorialGuide = this.Get(kind);
		if (tutorialGuide != null)
		{
			return false; //data is already exists
		}
		switch (kind)
		{
		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_13: // Marigold Quest
			{
				// 1001 is the quest kind that GetTutoKindFromQuestKind maps to this tutorial.
				// FindQuestGuide and OnQuestComplete match guides on this number, so completing
				// quest 1001 clears and removes this guide.
				TutorialGuide guide = new TutorialGuide(kind, 1001, TutorialGuide.TutorialCondition.QUEST_OPEN, TutorialGuide.TutorialCondition.QUEST_COMPLETE);

				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD",0, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO2_001");
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO2_002");
				guide.AddStep(marigoldTalk);
				guide.AddStep(new TutorialStep_ResourcePlateGuide(false));
				guide.AddStep(new TutorialStep_DlgClick("MainBuildDlg", "Button_Build", true, true));
				// Priority 1 places this guide ahead of any guide with a higher number in every
				// search.
				guide.Priority = 1;
				this.Add(guide.Kind, guide);
			}
			break;

		case (int)GameDefine.eTUTORIAL_TYPE.NOTIFY_AFTERQUEST_14: // Marigold QuestClear
			{
				// A guide with no quest uses quest kind 0, open condition NONE and
				// COMPLETE_ON_START, so Removable lets it go only once its state is COMPLETE.
				// OnCompleteQuest offers this kind after quest 1001.
				TutorialGuide guide = new TutorialGuide(kind, 0, TutorialGuide.TutorialCondition.NONE, TutorialGuide.TutorialCondition.COMPLETE_ON_START);
				guide.CancelChecker.Add(new TSChecker_OpenUI());

				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0.3f, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO2_003");
				guide.AddStep(marigoldTalk);

				this.Add(guide.Kind, guide);
			}
			break;

		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_15: // Marigold Quest
			{
				TutorialGuide guide = new TutorialGuide(kind, 1002, TutorialGuide.TutorialCondition.QUEST_OPEN, TutorialGuide.TutorialCondition.QUEST_COMPLETE);

				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD",0, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO3_001");
				guide.AddStep(marigoldTalk);
				guide.AddStep(new TutorialStep_ResourcePlateGuide(false));
				guide.AddStep(new TutorialStep_DlgClick("MainBuildDlg", "Button_Build", true, true));
				
				guide.Priority = 2;
				this.Add(guide.Kind, guide);
			}
			break;

		case (int)GameDefine.eTUTORIAL_TYPE.NOTIFY_AFTERQUEST_16: // Marigold QuestClear
			{
				TutorialGuide guide = new TutorialGuide(kind, 0, TutorialGuide.TutorialCondition.NONE, TutorialGuide.TutorialCondition.COMPLETE_ON_START);
				guide.CancelChecker.Add(new TSChecker_OpenUI());
				
				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0.3f, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO3_002");
				guide.AddStep(marigoldTalk);

				this.Add(guide.Kind, guide);
			}
			break;

		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_17: // Marigold Quest
			{
				TutorialGuide guide = new TutorialGuide(kind, 801, TutorialGuide.TutorialCondition.QUEST_OPEN, TutorialGuide.TutorialCondition.QUEST_COMPLETE);
				guide.CancelChecker.Add(new TSChecker_Work((int)GameDefine.eBUILDING_KIND.SHIP));
							
				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO4_001");
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO4_002");
				guide.AddStep(marigoldTalk);
				guide.AddStep(new TutorialStep_Cutscene("ShipBuilding.mp4"));
				guide.AddStep(new TutorialStep_BuildingMenuGuide((int)GameDefine.eBUILDING_KIND.SHIP));
				guide.AddStep(new TutorialStep_DlgClick("MainBuildSelectDlg", "Button_03", true, true));	
				guide.AddStep(new TutorialStep_DlgClick("MainShipyardDlg", "Button_Built", true, true));	
				guide.Priority = 3;
				this.Add(guide.Kind, guide);
			}
			break;

		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_19: // Marigold Quest
			{
				TutorialGuide guide = new TutorialGuide(kind, 802, TutorialGuide.TutorialCondition.QUEST_OPEN, TutorialGuide.TutorialCondition.QUEST_COMPLETE);
				guide.CancelChecker.Add(new TSChecker_Work((int)GameDefine.eBUILDING_KIND.BARRACK));
				guide.CancelChecker.Add(new TSChecker_OpenUI());

				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO5_001");
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO5_002");
				guide.AddStep(marigoldTalk);
				// In this guide most steps get a TSChecker_UnitWork complete checker in place of
				// their default one, with count 2 at first, then 1, and a true flag on the last
				// steps.
				TutorialStep_BuildingMenuGuide buildguide = new TutorialStep_BuildingMenuGuide((int)GameDefine.eBUILDING_KIND.BARRACK);
				buildguide.CompleteChecker = new TSChecker_UnitWork(2, false);
				guide.AddStep(buildguide);

				TutorialStep_DlgClick buildbutton = new TutorialStep_DlgClick("MainBuildSelectDlg", "Button_03", true, true);
				buildbutton.CompleteChecker = new TSChecker_UnitWork(2, false);
				guide.AddStep(buildbutton);

				guide.AddStep(new TutorialStep_WaitForWork(GameDefine.eCOMMAND_TYPE.CB_MAKING_WORK));

				marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0.3f, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO5_003");
				marigoldTalk.CompleteChecker = new TSChecker_UnitWork(1, false);
				guide.AddStep(marigoldTalk);

				buildguide = new TutorialStep_BuildingMenuGuide((int)GameDefine.eBUILDING_KIND.BARRACK, false);
				buildguide.CompleteChecker = new TSChecker_UnitWork(1, false);
				guide.AddStep(buildguide);

				buildbutton = new TutorialStep_DlgClick("MainBuildSelectDlg", "Button_02", false);
				buildbutton.CompleteChecker = new TSChecker_UnitWork(1, false);
				guide.AddStep(buildbutton);

				buildbutton = new TutorialStep_DlgClick("AccelerationDlg", "Button_Confirm", false);
				buildbutton.CompleteChecker = new TSChecker_UnitWork(1, false);
				guide.AddStep(buildbutton);

				buildguide = new TutorialStep_BuildingMenuGuide((int)GameDefine.eBUILDING_KIND.BARRACK, true);
				buildguide.CompleteChecker = new TSChecker_UnitWork(1, true);
				guide.AddStep(buildguide);

				marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0.3f, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO5_003_2");
				marigoldTalk.CompleteChecker = new TSChecker_UnitWork(1, true);
				guide.AddStep(marigoldTalk);

				TutorialStep_HeaupIcon heapup = new TutorialStep_HeaupIcon(TutorialStep_HeaupIcon.OBJ_TYPE.BUILDING, (int) GameDefine.eBUILDING_KIND.BARRACK, "Button_LaunchingCeremony_Barrack");
				heapup.CompleteChecker = new TSChecker_UnitWork(1, true);
				guide.AddStep(heapup);
				
				this.Add(guide.Kind, guide);
			}
			break;

			//////////////////////////군대 생산시작
		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_36:
		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_37:
		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_38:
		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_39:
		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_40:
		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_41:
		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_42:
		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_43:
		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_44:
		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_45:
			{
				// Index into _armyScripts, where the first kind of the range gives 1. Example: a
				// kind two above QUEST_OPEN_36 gives 3 and _armyScripts[2]. Values outside 1 to 10
				// leave the switch without a guide.
				int armyIdx = kind - (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_36 + 1;
				if (armyIdx < 1 || armyIdx > 10)
				{
					break;
				}
				
				TutorialGuide guide = new TutorialGuide(kind, 0, TutorialGuide.TutorialCondition.NONE, TutorialGuide.TutorialCondition.COMPLETE_ON_START);	
				// When the guide starts, the build selection form is closed before the menu guide
				// for building kind 6 runs.
				guide.OnStartFunc += delegate 
				{ 
					UIFormManager.Instance.CloseUIForm<MainBuildSelectDlg>("MainBuildSelectDlg");
				};
				guide.CancelChecker.Add(new TSChecker_OpenUI());
				
				guide.AddStep(new TutorialStep_BuildingMenuGuide(6, false, true));
				
				// Zooms in by 20 before the dialogue and back out by 20 after it.
				guide.AddStep(new TutorialStep_CamControll(TutorialStep_CamControll.CAMCONTROL_TYPE.ZOOMIN, 20));
				
				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
				marigoldTalk.AddScript(_armyScripts[armyIdx-1]);
				guide.AddStep(marigoldTalk);
				
				guide.AddStep(new TutorialStep_CamControll(TutorialStep_CamControll.CAMCONTROL_TYPE.ZOOMOUT, 20));
				
				guide.Priority = 10;
				this.Add(guide.Kind, guide);
			}
			break;
			
		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_68:
		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_69:
		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_70:
		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_71:
		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_72:
		{
			// No range check here. A kind one above QUEST_OPEN_68 gives 12 and _armyScripts[11],
			// so when the five kinds of this case are consecutive they reach indices 11 to 15.
			int armyIdx = kind - (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_68 + 11;
			
			TutorialGuide guide = new TutorialGuide(kind, 0, TutorialGuide.TutorialCondition.NONE, TutorialGuide.TutorialCondition.COMPLETE_ON_START);	
			guide.OnStartFunc += delegate {
				UIFormManager.Instance.CloseUIForm<MainBuildSelectDlg>("MainBuildSelectDlg");
			};
			guide.CancelChecker.Add(new TSChecker_OpenUI());
			
			guide.AddStep(new TutorialStep_BuildingMenuGuide(6, false, true));
			
			guide.AddStep(new TutorialStep_CamControll(TutorialStep_CamControll.CAMCONTROL_TYPE.ZOOMIN, 20));
			
			TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
			marigoldTalk.AddScript(_armyScripts[armyIdx-1]);
			guide.AddStep(marigoldTalk);
			
			guide.AddStep(new TutorialStep_CamControll(TutorialStep_CamControll.CAMCONTROL_TYPE.ZOOMOUT, 20));
			
			guide.Priority = 10;
			this.Add(guide.Kind, guide);
		}
			break;

		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_21: // Marigold Quest
			{
				TutorialGuide guide = new TutorialGuide(kind, 0, TutorialGuide.TutorialCondition.NONE, TutorialGuide.TutorialCondition.COMPLETE_ON_START);
				guide.CancelChecker.Add(new TSChecker_OpenUI());
				guide.CancelChecker.Add(new TSChecker_ShipMax());
				guide.OnStartFunc += delegate {
					UIFormManager.Instance.CloseUIForm<MainBuildSelectDlg>("MainBuildSelectDlg");
				};
				
				TutorialStep_BuildingMenuGuide marigoldTalk = new TutorialStep_BuildingMenuGuide((int)GameDefine.eBUILDING_KIND.SHIP, false, true);
				guide.AddStep(marigoldTalk);

				TutorialStep_MarigoldTalk marigoldTalk2 = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
				marigoldTalk2.AddScript("TUTO_MARYGOLD_SCENE_NO5_1_001");
				marigoldTalk2.AddScript("TUTO_MARYGOLD_SCENE_NO5_1_002");
				marigoldTalk2.AddScript("TUTO_MARYGOLD_SCENE_NO5_1_003");
				guide.AddStep(marigoldTalk2);
				guide.AddStep(new TutorialStep_HeaupIcon(TutorialStep_HeaupIcon.OBJ_TYPE.BUILDING, 7, "Button_LaunchingCeremony"));
				guide.AddStep(new TutorialStep_WaitForClick("N3DWorkInfoDlg"));
				guide.AddStep(new TutorialStep_FollowLaunching(10f));
				this.Add(guide.Kind, guide);
			}
			break;

		case (int)GameDefine.eTUTORIAL_TYPE.NOTIFY_AFTERQUEST_55:
			{
				TutorialGuide guide = new TutorialGuide(kind, 780, TutorialGuide.TutorialCondition.QUEST_OPEN, TutorialGuide.TutorialCondition.QUEST_COMPLETE);
				guide.CancelChecker.Add(new TSChecker_OpenUI());
								
				guide.AddStep(new TutorialStep_ReqWorkComplete(GameDefine.eCOMMAND_TYPE.CB_SHIPMAKING_WORK));

				this.Add(guide.Kind, guide);
			}
			break;

		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_22: // Marigold Quest
			{
				TutorialGuide guide = new TutorialGuide(kind, 803, TutorialGuide.TutorialCondition.QUEST_OPEN, TutorialGuide.TutorialCondition.QUEST_COMPLETE);
				guide.CancelChecker.Add(new TSChecker_Ship(true));
				guide.CancelChecker.Add(new TSChecker_OpenUI());
				
				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO6_001");
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO6_002");
				guide.AddStep(marigoldTalk);
				guide.AddStep(new TutorialStep_ShipGuide());
				guide.AddStep(new TutorialStep_DlgClick("MainBuildSelectDlg", "Button_04", false, true));
				guide.AddStep(new TutorialStep_UnitOrganization((int)GameDefine.BattleUnitPostion.FRONT));
				guide.AddStep(new TutorialStep_DlgClick("CrewOrganizationDlg", "Button_Save", false, true));
				marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO6_003");
				guide.AddStep(marigoldTalk);
				
				this.Add(guide.Kind, guide);
			}
			break;

		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_23: // Marigold Quest
			{
				TutorialGuide guide = new TutorialGuide(kind, 550, TutorialGuide.TutorialCondition.QUEST_OPEN, TutorialGuide.TutorialCondition.QUEST_COMPLETE);
				
				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
				marigoldTalk.AddScript("MARYGOLD_QUEST_NAME_CHANGE_1");
				guide.AddStep(marigoldTalk);

				guide.AddStep(new TutorialStep_DlgClick("MainTopDlg", "Button_UserPortrait"));	
				guide.AddStep(new TutorialStep_DlgClick("LordInfoDlg", "Button_Rename"));	
				guide.AddStep(new TutorialStep_DlgClick("LordReNameDlg", "Button_UseItem", false, false));	

				this.Add(guide.Kind, guide);
			}
			break;

		case (int)GameDefine.eTUTORIAL_TYPE.NOTIFY_AFTERQUEST_24: // Marigold Quest
			{
				TutorialGuide guide = new TutorialGuide(kind, 0, TutorialGuide.TutorialCondition.NONE, TutorialGuide.TutorialCondition.COMPLETE_ON_START);	

				TutorialStep_DlgClick closebutton = new TutorialStep_DlgClick("LordInfoDlg", "Button_Return");	
				closebutton.CompleteChecker = new TSChecker_DlgClose("LordInfoDlg");
				guide.AddStep(closebutton);

				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, true, true);
				// The lord's name is formatted into both lines, in [b] tags, when the guide is
				// built, so a later rename does not change them.
				marigoldTalk.AddScript(string.Format(NTextManager.Instance.GetText("MARYGOLD_QUEST_NAME_CHANGE_2"),"[b]"+NrTSingleton<User>.Instance.LORD.GetName()+ "[/b]"));
				marigoldTalk.AddScript(string.Format(NTextManager.Instance.GetText("MARYGOLD_QUEST_NAME_CHANGE_3"), "[b]" + NrTSingleton<User>.Instance.LORD.GetName() + "[/b]"));
				guide.AddStep(marigoldTalk);

				this.Add(guide.Kind, guide);
			}
			break;

		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_25:
			{
				// With QUEST_COMPLETE_ONLY, ClearCurrentGuide resets this guide instead of
				// dropping it, and Removable keeps it until quest 901 is completed or rewarded.
				// IsBlockEscape also blocks the escape button for this kind for as long as it
				// runs.
				TutorialGuide guide = new TutorialGuide(kind, 901, TutorialGuide.TutorialCondition.QUEST_OPEN, TutorialGuide.TutorialCondition.QUEST_COMPLETE_ONLY);
				guide.CancelChecker.Add(new TSChecker_OpenUI());
				guide.CancelChecker.Add(new TSChecker_ShipToMonster());

				guide.CancelChecker.Add(new TSChecker_Ship(true,true));

				// The dialogue steps come first, built from the talk table for this kind, followed
				// by the battle steps.
				this.SetTutorialTalkScript(guide);

				guide.AddStep(new TutorialStep_DlgClick("MainBottomDlg", "Button_Convert", false, true, true));
				guide.AddStep(new TutorialStep_FieldObjectGuide(Field.Occupancy.MONSTER, 1, true, 1));
				guide.AddStep(new TutorialStep_DlgClick("MainFieldSelectDlg", "Button_Menu2",true,true,false,true));
				guide.AddStep(new Tutorialstep_MonsterOrg(1));
				TutorialStep_DlgClick quickSelect = new TutorialStep_DlgClick("AttackOrganizationDlg_Monster","Btn_QuickChoice",false);
				guide.AddStep(quickSelect);
				guide.AddStep(new Tutorialstep_CheckShipOrg());
				TutorialStep_DlgClick attack = new TutorialStep_DlgClick("AttackOrganizationDlg_Monster","Btn_Attack_UseItem",false);
				guide.AddStep(attack);
				// The 9 is the value that GUIDE_STEP.FOLLOW_FIELDSHIP_START names.
				guide.AddStep(new TutorialStep_FollowFieldShip(GameDefine.eFIELD_COMMAND_TYPE.FC_MONSTER_HUNT, 9));
				guide.AddStep(new TutorialStep_WaitForServer( ePACKET_ID.GS_PVE_RECONNECT_MONSTER_FIELD_ACK) );
									 
				this.Add(guide.Kind, guide);
			}
			break;

		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_26: // Marigold Quest
			{
				// Skipped when there are no hunting mails.
				if (!NrTSingleton<User>.Instance.mailBox.HasHuntingMails())
				{
					break;
				}

				TutorialGuide guide = new TutorialGuide(kind, 0, TutorialGuide.TutorialCondition.NONE,TutorialGuide.TutorialCondition.COMPLETE_ON_START);
				guide.CancelChecker.Add(new TSChecker_OpenUI());
				// Besides its steps, this guide has a guide-level complete checker.
				guide.CompleteChecker = new TSChecker_Report(true);
				
				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO7_003");
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO7_004");
				guide.AddStep(marigoldTalk);

				TutorialStep_DlgClick reportButton = new TutorialStep_DlgClick("MainBottomDlg", "Button_ReportMail");
				guide.AddStep(reportButton);

				reportButton = new TutorialStep_DlgClick("MailReport_MonterNoteDlg", "Button_Storage");
				guide.AddStep(reportButton);
				
				this.Add(guide.Kind, guide);
			}
			break;

		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_27: // Marigold Quest
			{
				TutorialGuide guide = new TutorialGuide(kind, 800, TutorialGuide.TutorialCondition.QUEST_OPEN, TutorialGuide.TutorialCondition.QUEST_COMPLETE);
				guide.CancelChecker.Add(new TSChecker_OpenUI());
				guide.CancelChecker.Add(new TSChecker_Ship(true, false, true));
				guide.CancelChecker.Add(new TSChecker_Territory(true));
				
				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO8_001");
				guide.AddStep(marigoldTalk);
				guide.AddStep(new TutorialStep_ShipGuide(false, false, false, true));
				guide.AddStep(new TutorialStep_DlgClick("MainBuildSelectDlg", "Button_03", false, true));	
				guide.AddStep(new TutorialStep_DlgClick("ShipRepairDlg", "Button_Repair", false, true));	

				marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO8_002");
				guide.AddStep(marigoldTalk);
				this.Add(guide.Kind, guide);
			}
			break;
			
		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_28: // Marigold Quest
			{
				TutorialGuide guide = new TutorialGuide(kind, 818, TutorialGuide.TutorialCondition.QUEST_OPEN, TutorialGuide.TutorialCondition.QUEST_COMPLETE);
				guide.CancelChecker.Add(new TSChecker_Ship(true));
				guide.CancelChecker.Add(new TSChecker_OpenUI());

				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO8_1_001");
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO8_1_002");
				guide.AddStep(marigoldTalk);
				guide.AddStep(new TutorialStep_ShipGuide(false, false, false, false));
				guide.AddStep(new TutorialStep_DlgClick("MainBuildSelectDlg", "Button_02", false, true));	
				guide.AddStep(new TutorialStep_ShipUpgradeGuide(0,TutorialStep_ShipUpgradeGuide.Button_Type.UPGRADEITEM));	
				guide.AddStep(new TutorialStep_ShipUpgradeGuide(0,TutorialStep_ShipUpgradeGuide.Button_Type.UPGRADEBUTTON));	
				
				this.Add(guide.Kind, guide);
			}
			break;
			
		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_29: // Marigold Quest
			{
				TutorialGuide guide = new TutorialGuide(kind, 819, TutorialGuide.TutorialCondition.QUEST_OPEN, TutorialGuide.TutorialCondition.QUEST_COMPLETE);
				guide.CancelChecker.Add(new TSChecker_Ship(true));
				guide.CancelChecker.Add(new TSChecker_OpenUI());
				
				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO8_2_001");
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO8_2_002");
				guide.AddStep(marigoldTalk);
				guide.AddStep(new TutorialStep_ShipGuide(false, false, false, false));
				guide.AddStep(new TutorialStep_DlgClick("MainBuildSelectDlg", "Button_01", false, true));	
				guide.AddStep(new TutorialStep_DlgClick("MainDetailShipDlg", "Button_MoreInfo", false, true));	
				guide.AddStep(new TutorialStep_DlgClick("ShipColor_Dlg", "Button_Painting", false, false));	
				
				this.Add(guide.Kind, guide);
			}
			break;
			
		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_30: // Marigold Quest
			{
				TutorialGuide guide = new TutorialGuide(kind, 804, TutorialGuide.TutorialCondition.QUEST_OPEN, TutorialGuide.TutorialCondition.QUEST_COMPLETE);
				guide.CancelChecker.Add(new TSChecker_OpenUI());
				
				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO11_001");
				guide.AddStep(marigoldTalk);
				guide.AddStep(new TutorialStep_DlgClick("MainBottomDlg", "Button_Item", false, true));	
				guide.AddStep(new TutorialStep_ItemGuide());	
				guide.AddStep(new TutorialStep_ItemGuide(TutorialStep_ItemGuide.GUIDE_TYPE.USE_BUTTON));	
				
				this.Add(guide.Kind, guide);
			}
			break;
		case (int)GameDefine.eTUTORIAL_TYPE.NOTIFY_AFTERQUEST_33:// Marigold QuestClear
		{
			TutorialGuide guide = new TutorialGuide(kind, 0, TutorialGuide.TutorialCondition.NONE, TutorialGuide.TutorialCondition.COMPLETE_ON_START);
			guide.CancelChecker.Add(new TSChecker_Work(19));
			guide.CancelChecker.Add(new TSChecker_OpenUI());
			guide.CancelChecker.Add(new TSChecker_Territory(true));
			
			TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
			marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO9_001");
			guide.AddStep(marigoldTalk);

			guide.Priority = 3;
			this.Add(guide.Kind, guide);
		}
			break;

		case (int)GameDefine.eTUTORIAL_TYPE.NOTIFY_AFTERQUEST_34:// Marigold QuestClear
			{
				TutorialGuide guide = new TutorialGuide(kind, 0, TutorialGuide.TutorialCondition.NONE, TutorialGuide.TutorialCondition.COMPLETE_ON_START);
				guide.CancelChecker.Add(new TSChecker_Work(18));
				guide.CancelChecker.Add(new TSChecker_OpenUI());
				guide.CancelChecker.Add(new TSChecker_Territory(true));
				
				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO10_001");
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO10_002");
				guide.AddStep(marigoldTalk);
				guide.AddStep(new TutorialStep_BuildingMenuGuide(18, false));
				guide.AddStep(new TutorialStep_DlgClick("MainBuildSelectDlg", "Button_03", false));	
				// The state is set to READY here, so FindReadyGuideAndStart can start the guide
				// without waiting for an open condition.
				guide.State = TutorialGuide.TutorialState.READY;
				guide.Priority = 2;
				this.Add(kind, guide);
			}
			break;

		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_35: // Marigold Quest
			{
				TutorialGuide guide = new TutorialGuide(kind, 616, TutorialGuide.TutorialCondition.QUEST_OPEN, TutorialGuide.TutorialCondition.QUEST_COMPLETE);
				guide.CancelChecker.Add(new TSChecker_Work(17));
				
				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO13_001");
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO13_002");
				guide.AddStep(marigoldTalk);

				guide.AddStep(new TutorialStep_BuildingMenuGuide(17, false));
				guide.AddStep(new TutorialStep_DlgClick("MainBuildSelectDlg", "Button_03", false, true));
				guide.AddStep(new TutorialStep_GetRoyalCategory(TutorialStep_GetRoyalCategory.MODE.CATEGORY,5));
				guide.AddStep(new TutorialStep_GetRoyalCategory(TutorialStep_GetRoyalCategory.MODE.TREE, 0));
				guide.AddStep(new TutorialStep_DlgClick("MainRoyalDetailDlg_2", "Button_Upgrade"));	
				guide.AddStep(new TutorialStep_DlgClick("MainRoyalTreeDlg_2", "Button_Return", false, true));	
				guide.AddStep(new TutorialStep_DlgClick("RoyalSocietyDlg_2", "Button_Return", false, true));	

				marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO26_001");
				guide.AddStep(marigoldTalk);

				TutorialStep_BuildingMenuGuide buildguide = new TutorialStep_BuildingMenuGuide(17, false);
				guide.AddStep(buildguide);


				TutorialStep_DlgClick buildbutton = new TutorialStep_DlgClick("MainBuildSelectDlg", "Button_02");
				guide.AddStep(buildbutton);
				
				buildbutton = new TutorialStep_DlgClick("AccelerationDlg", "Button_Confirm");
				guide.AddStep(buildbutton);

				this.Add(guide.Kind, guide);
			}
			break;

		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_46: // Marigold Quest
			{
				TutorialGuide guide = new TutorialGuide(kind, 817, TutorialGuide.TutorialCondition.QUEST_OPEN, TutorialGuide.TutorialCondition.QUEST_COMPLETE);

				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
				marigoldTalk.AddScript("MARYGOLD_QUEST_REPLAY_1");
				guide.AddStep(marigoldTalk);

				guide.AddStep(new TutorialStep_DlgClick("MainBottomDlg", "Button_Mail"));	
				guide.AddStep(new TutorialStep_DlgClick("MailListDlg", "Report"));	
				guide.AddStep(new TutorialStep_Replay(TutorialStep.TutorialStep_Type.REPLAY_RESOURCE,0));
				guide.AddStep(new TutorialStep_Replay(TutorialStep.TutorialStep_Type.REPLAY_RESOURCE,1));						
				this.Add(guide.Kind, guide);
			}
			break;
		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_47:// Marigold Quest
			{
				TutorialGuide guide = new TutorialGuide(kind, 949, TutorialGuide.TutorialCondition.QUEST_OPEN, TutorialGuide.TutorialCondition.QUEST_COMPLETE);

				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
				marigoldTalk.AddScript("MARYGOLD_QUEST_REPLAY_1");
				guide.AddStep(marigoldTalk);

				guide.AddStep(new TutorialStep_DlgClick("MainBottomDlg", "Button_Mail"));	
				guide.AddStep(new TutorialStep_DlgClick("MailListDlg", "Report"));	
				guide.AddStep(new TutorialStep_WaitForMailList());
				guide.AddStep(new TutorialStep_Replay(TutorialStep.TutorialStep_Type.REPLAY_EMPIRE, 0));
				guide.AddStep(new TutorialStep_Replay(TutorialStep.TutorialStep_Type.REPLAY_EMPIRE, 1));						
				this.Add(guide.Kind, guide);
			}
			break;

		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_2:
			{
			// Requires treasure 4 again, the same check CheckTreasure makes before offering this
			// kind.
			if (!NrTSingleton<Inventory>.Instance.TreasureInven.HasTreasure(4))
			{
				break;
			}

			////측량탐색하기
			TutorialGuide tuto = new TutorialGuide(kind, 0, TutorialGuide.TutorialCondition.NONE, TutorialGuide.TutorialCondition.COMPLETE_ON_START);
			//튜토리얼 준비가 되기 전에 분석을 하고 있다면 보물지도 분석 완료까지 기다리게 하자
			tuto.CancelChecker.Add(new TSChecker_Work((int)GameDefine.eBUILDING_KIND.DEFENSE));
			tuto.CancelChecker.Add(new TSChecker_OpenUI());
			tuto.CancelChecker.Add(new TSChecker_Treasure(true));
			tuto.CancelChecker.Add(new TSChecker_Territory(true));

			TutorialStep_MarigoldTalk marigoldTalk2 = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
			// The first two steps each use a territory checker built with false as their complete
			// checker, while the guide's cancel checker is built with true.
			marigoldTalk2.AddScript("TUTO_MARYGOLD_SCENE_NO7_005");
			marigoldTalk2.CompleteChecker = new TSChecker_Territory(false);
			tuto.AddStep(marigoldTalk2);

			TutorialStep_DlgClick trade = new TutorialStep_DlgClick("MainBottomDlg", "Button_Convert", false, true);
			trade.CompleteChecker = new TSChecker_Territory(false);
			tuto.AddStep(trade);
			//2번째 보물 획득을 하여 온 전령을 체크 할 수 있는 튜토리얼
			marigoldTalk2 = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
			marigoldTalk2.AddScript("MARYGOLD_QUEST_TREASURE_1");
			marigoldTalk2.AddScript("MARYGOLD_QUEST_TREASURE_2");
			marigoldTalk2.AddScript("MARYGOLD_QUEST_TREASURE_3");
			tuto.AddStep(marigoldTalk2);

			tuto.AddStep(new TutorialStep_BuildingMenuGuide((int)GameDefine.eBUILDING_KIND.DEFENSE, false));
			tuto.AddStep(new TutorialStep_DlgClick("MainBuildSelectDlg", "Button_03", true, true));
			tuto.AddStep(new TutorialStep_Treasure(0));
			tuto.AddStep(new TutorialStep_Treasure(1));
			
			tuto.Priority = 1;
			this.Add(tuto.Kind, tuto);
			}
			break;

		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_48:
			{
				TutorialGuide guide = new TutorialGuide(kind, 812, TutorialGuide.TutorialCondition.QUEST_OPEN, TutorialGuide.TutorialCondition.QUEST_COMPLETE);

				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
				marigoldTalk.AddScript("MARYGOLD_QUEST_TRADE_CITY_SAIL_1");
				marigoldTalk.AddScript("MARYGOLD_QUEST_TRADE_CITY_SAIL_2");
				guide.AddStep(marigoldTalk);
				guide.AddStep(new TutorialStep_DlgClick("MainBottomDlg", "Button_Item", false, true));
				guide.AddStep(new TutorialStep_ItemGuide());
				guide.AddStep(new TutorialStep_ItemGuide(TutorialStep_ItemGuide.GUIDE_TYPE.USE_BUTTON));
				this.Add(guide.Kind, guide);
			}
			break;

		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_49:
			{
				TutorialGuide guide = new TutorialGuide(kind, 797, TutorialGuide.TutorialCondition.QUEST_OPEN, TutorialGuide.TutorialCondition.QUEST_COMPLETE);
				guide.CancelChecker.Add(new TSChecker_Ship(true, true));
				guide.CancelChecker.Add(new TSChecker_Work((int)GameDefine.eBUILDING_KIND.WAREHOUSE));
				// A guide-level warehouse complete checker, added alongside the steps.
				guide.CompleteChecker = new TSChecker_WareHouse(true);
				
				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
				marigoldTalk.AddScript("MARYGOLD_QUEST_TRADE_CITY_SAIL_1");
				marigoldTalk.AddScript("MARYGOLD_QUEST_TRADE_CITY_SAIL_2");
				
				guide.AddStep(marigoldTalk);
				guide.AddStep(new TutorialStep_BuildingMenuGuide((int)GameDefine.eBUILDING_KIND.WAREHOUSE));	
				guide.AddStep(new TutorialStep_DlgClick("MainBuildSelectDlg", "Button_03", true, true));	
				guide.AddStep(new TutorialStep_TradeCity(TutorialStep_TradeCity.TRADE_CITY_MSG.SCROLL_WHEEL));
				guide.AddStep(new TutorialStep_DlgClick("WareHouseCityInfoDlg", "Button_Recommend", true, true));	
				
				guide.AddStep(new TutorialStep_DlgClick("WareHouseCityInfoDlg", "Button_Quates", true, true));	
				
				guide.AddStep(new TutorialStep_TradeCity(TutorialStep_TradeCity.TRADE_CITY_MSG.END));	
				guide.AddStep(new TutorialStep_DlgClick("MainFieldSelectDlg", "Button_Menu1", true, true));	
				guide.AddStep(new Tutorialstep_ShipOrg());	
				guide.AddStep(new TutorialStep_DlgClick("UnitOrganizationDlg", "Button_Sailing", false, true));	
				
				this.Add(guide.Kind, guide);
			}
			break;

		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_51://way island
			{
				Vector2 NewTradeCityPos = NrTSingleton<Territory>.Instance.GetAnyTradecityPosition(false);
				
				// Vector2.zero is treated as no trade city found, and the guide is then skipped.
				if (NewTradeCityPos == Vector2.zero)
				{
					break;
				}
				
				TutorialGuide guide = new TutorialGuide(kind, 0, TutorialGuide.TutorialCondition.NONE, TutorialGuide.TutorialCondition.COMPLETE_ON_START);
				guide.CancelChecker.Add(new TSChecker_OpenUI());
				guide.CancelChecker.Add(new TSChecker_BuildingLock());
				
				// OnStartFunc is assigned with =, replacing any earlier handler, while the army
				// cases append with +=.
				guide.OnStartFunc = delegate {
					GameCameraController.Instance.SetFieldFleetCommand(null);			
				};

				// The coordinate is stored on the guide so the first dialogue step can read it
				// when it starts.
				guide.Coord = NewTradeCityPos;
				
				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, true, true);
				// Runs when the dialogue step starts, not when the guide is built. It looks up the
				// trade port at the stored coordinate on the default field map and formats that
				// port's name into the line. Every start of the step appends the line again.
				marigoldTalk.OnStartFunc = delegate {

					string tradeCityMarigoldTalkText = string.Empty;
					
					Vector2 pos = guide.Coord;
					
					if (NewTradeCityPos != Vector2.zero)
					{
						FieldMapMono map = FieldMapManager.Get(GameLogic.Field.FieldType.DEFAULT);
						if (map != null)
						{
							// The coordinate is truncated to whole numbers; example: (12.7, 40.2)
							// is looked up at (12, 0, 40).
							int tradePortID = map.fMap.GetTradePortID(new Vector3((int)pos.x, 0f, (int)pos.y));
							TradecityInfoData data = TradecityInfo.Find(tradePortID);
							if (data != null)
							{
								tradeCityMarigoldTalkText = data.Name;
							}
						}
					}
					
						marigoldTalk.AddScript(string.Format(NTextManager.Instance.GetText("TUTO_MARYGOLD_SCENE_NO15_001"),NTextManager.Instance.GetText(tradeCityMarigoldTalkText)));
				
				};
					
				guide.AddStep(marigoldTalk);
				TutorialStep_DlgClick conver = new TutorialStep_DlgClick("MainBottomDlg", "Button_Convert", true, true);
				conver.CompleteChecker = new TSChecker_Stage(TSChecker_Stage.Stage_Type.FIELD);
				guide.AddStep(conver);
				guide.AddStep(new TutorialStep_TradeCityGuide());
				TutorialStep_MarigoldTalk marigoldTalk2 = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0.3f, false, true);
				marigoldTalk2.AddScript("TUTO_MARYGOLD_SCENE_NO15_002");
				marigoldTalk2.AddScript("TUTO_MARYGOLD_SCENE_NO15_003");
				guide.AddStep(marigoldTalk2);
				guide.AddStep(new TutorialStep_TradeCityGuide(false, true));
				guide.AddStep(new TutorialStep_DlgClick("MainFieldSelectDlg", "Button_Menu1", true, true));	
				guide.AddStep(new TutorialStep_DlgClick("TradeCityLobbyDlg", "Button_Buy"));	
				
				this.Add(guide.Kind, guide);
			}
			break;

		case (int)GameDefine.eTUTORIAL_TYPE.NOTIFY_AFTERQUEST_52:
			{
				Vector2 NewTradeCityPos = NrTSingleton<Territory>.Instance.GetAnyTradecityPosition(true);
				
				TutorialGuide guide = new TutorialGuide(kind, 0, TutorialGuide.TutorialCondition.NONE, TutorialGuide.TutorialCondition.COMPLETE_ON_START);
				// The trade city position is looked up with true, where kind 51 uses false, and is
				// stored on the guide as given.
				guide.Coord = NewTradeCityPos;
				guide.CancelChecker.Add(new TSChecker_TradeCityBuyBack());
				guide.AddStep(new TutorialStep_DlgClick("TradeCityLobbyDlg", "Button_Departure"));	
				guide.AddStep(new TutorialStep_TradeCity(TutorialStep_TradeCity.TRADE_CITY_MSG.END_SIMPLE));

				this.Add(guide.Kind, guide);
			}
			break;
			
		case (int)GameDefine.eTUTORIAL_TYPE.NOTIFY_AFTERQUEST_54://Trade City Item Sell
			{
				Vector2 NewTradeCityPos = NrTSingleton<Territory>.Instance.GetAnyTradecityPosition(true);
				
				TutorialGuide guide = new TutorialGuide(kind, 0, TutorialGuide.TutorialCondition.NONE, TutorialGuide.TutorialCondition.COMPLETE_ON_START);
				guide.Coord = NewTradeCityPos;
				guide.CancelChecker.Add(new TSChecker_BuildingLock());
				guide.CancelChecker.Add(new TSChecker_TradeCity());
				guide.CancelChecker.Add(new TSChecker_OpenUI());
				
				guide.OnStartFunc = delegate {
					GameCameraController.Instance.SetFieldFleetCommand(null);			
				};
				
				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO17_001");
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO17_002");
				guide.AddStep(marigoldTalk);
				TutorialStep_DlgClick conver = new TutorialStep_DlgClick("MainBottomDlg", "Button_Convert", true, true);
				conver.CompleteChecker = new TSChecker_Stage(TSChecker_Stage.Stage_Type.FIELD);
				guide.AddStep(conver);
				guide.AddStep(new TutorialStep_TradeCityGuide());
				marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO17_003");
				guide.AddStep(marigoldTalk);
				guide.AddStep(new TutorialStep_TradeCityGuide(false, true));
				guide.AddStep(new TutorialStep_DlgClick("MainFieldSelectDlg", "Button_Menu1", true, true));	
				guide.AddStep(new TutorialStep_DlgClick("TradeCityLobbyDlg", "Button_Sell"));	
				
				this.Add(guide.Kind, guide);
			}
			break;

		case 32: // Marigold Quest
			{
				TutorialGuide tuto_kind12 = new TutorialGuide(kind, 0, TutorialGuide.TutorialCondition.NONE, TutorialGuide.TutorialCondition.COMPLETE_ON_START);
				tuto_kind12.CancelChecker.Add(new TSChecker_OpenUI());

				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0.3f, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO12_001");
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO12_002");
				tuto_kind12.AddStep(marigoldTalk);

				tuto_kind12.AddStep(new TutorialStep_DlgClick("MainTopDlg", "Button_UserPortrait"));	
				tuto_kind12.AddStep(new TutorialStep_DlgClick("LordInfoDlg", "Button_Skill"));	
				tuto_kind12.AddStep(new TutorialStep_LordSkill());	
				tuto_kind12.AddStep(new TutorialStep_DlgClick("LordSkillDetailDlg", "Button_Point1"));
				TutorialStep_DlgClick close = new TutorialStep_DlgClick("LordSkillDetailDlg", "Button_x");	
				close.CompleteChecker = new TSChecker_DlgClose("LordSkillDetailDlg");
				tuto_kind12.AddStep(close);	
				tuto_kind12.AddStep(new TutorialStep_DlgClick("LordTreeDlg", "Button_Return"));	
				tuto_kind12.AddStep(new TutorialStep_DlgClick("LordInfoDlg", "Button_Return"));	
				
				marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO12_003");
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO12_004");
				tuto_kind12.AddStep(marigoldTalk);
				
				// Set to READY directly, like kind 34, so the ready search can start it at once.
				tuto_kind12.State = TutorialGuide.TutorialState.READY;
				this.Add(tuto_kind12.Kind, tuto_kind12);
			}
			break;

		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_57://town of stories
			{
				// This case and the next three each build their guide only when their info entry
				// exists.
				Datas.MarygoldInfoData data = Datas.MarygoldInfo.Find(16384);
				if(data == null)
					break;

				TutorialGuide guide = new TutorialGuide(kind, 0, TutorialGuide.TutorialCondition.NONE, TutorialGuide.TutorialCondition.COMPLETE_ON_START);
				guide.CancelChecker.Add(new TSChecker_OpenUI());
				guide.CancelChecker.Add(new TSChecker_Territory(true));
				
				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO19_001");
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO19_002");
				guide.AddStep(marigoldTalk);
				
				this.Add(guide.Kind, guide);
			}
			break;
		
		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_58://Royal Tomb
			{
				Datas.MarygoldInfoData data = Datas.MarygoldInfo.Find(32768);
				if(data == null)
					break;

				TutorialGuide guide = new TutorialGuide(kind, 0, TutorialGuide.TutorialCondition.NONE, TutorialGuide.TutorialCondition.COMPLETE_ON_START);
				guide.CancelChecker.Add(new TSChecker_OpenUI());
				guide.CancelChecker.Add(new TSChecker_Territory(true));
				
				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO20_001");
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO20_002");
				guide.AddStep(marigoldTalk);
				
				this.Add(guide.Kind, guide);
			}
			break;
		
		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_59: //Sunken Temple
			{
				Datas.MarygoldInfoData data = Datas.MarygoldInfo.Find(65536);
				if(data == null)
					break;

				TutorialGuide guide = new TutorialGuide(kind, 0, TutorialGuide.TutorialCondition.NONE, TutorialGuide.TutorialCondition.COMPLETE_ON_START);
				guide.CancelChecker.Add(new TSChecker_OpenUI());
				guide.CancelChecker.Add(new TSChecker_Territory(true));
				
				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO21_001");
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO21_002");
				guide.AddStep(marigoldTalk);
				
				this.Add(guide.Kind, guide);
			}
			break;
		
		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_60://Labyrinth
			{
				Datas.MarygoldInfoData data = Datas.MarygoldInfo.Find(131072);
				if(data == null)
					break;

				TutorialGuide guide = new TutorialGuide(kind, 0, TutorialGuide.TutorialCondition.NONE, TutorialGuide.TutorialCondition.COMPLETE_ON_START);
				guide.CancelChecker.Add(new TSChecker_OpenUI());
				guide.CancelChecker.Add(new TSChecker_Territory(true));
				
				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO22_001");
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO22_002");
				guide.AddStep(marigoldTalk);
				
				this.Add(guide.Kind, guide);
			}
			break;

		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_61:
			{
				Datas.MarygoldInfoData data = Datas.MarygoldInfo.Find(8192);
				// Falls back to item kind 0 when the info entry is missing; both item guide steps
				// use this value.
				int itemkind = data == null ? 0 : data.RewardItemKind.Key;

				TutorialGuide tuto_kind61 = new TutorialGuide(kind, 0, TutorialGuide.TutorialCondition.NONE, TutorialGuide.TutorialCondition.COMPLETE_ON_START);
				tuto_kind61.CancelChecker.Add(new TSChecker_OpenUI());
				tuto_kind61.CancelChecker.Add(new TSChecker_Territory(true));
				
				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO23_001");
				tuto_kind61.AddStep(marigoldTalk);
				tuto_kind61.AddStep(new TutorialStep_DlgClick("MainBottomDlg", "Button_Item"));
				tuto_kind61.AddStep(new TutorialStep_ItemGuide(TutorialStep_ItemGuide.GUIDE_TYPE.ITEM, itemkind));	
				tuto_kind61.AddStep(new TutorialStep_ItemGuide(TutorialStep_ItemGuide.GUIDE_TYPE.USE_BUTTON, itemkind));
				tuto_kind61.AddStep(new TutorialStep_WaitForPackage());
				tuto_kind61.AddStep(new TutorialStep_DlgClick("GetItemPackageDlg", "Button_Confirm"));
				tuto_kind61.AddStep(new TutorialStep_DlgClick("MainItemDlg", "Button_Return"));
				marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO24_002");
				tuto_kind61.AddStep(marigoldTalk);

				tuto_kind61.AddStep(new TutorialStep_BuildingMenuGuide(14, false));
				tuto_kind61.AddStep(new TutorialStep_DlgClick("MainBuildSelectDlg", "Button_03", false, true));

				this.Add(tuto_kind61.Kind, tuto_kind61);
			}
			break;
			
		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_62:// milestone
			{
				// With NO_COMPLETE, ClearCurrentGuide clears this guide without sending a
				// completed status.
				TutorialGuide guide = new TutorialGuide(kind, 0, TutorialGuide.TutorialCondition.NONE, TutorialGuide.TutorialCondition.NO_COMPLETE);
				guide.CancelChecker.Add(new TSChecker_OpenUI());
				guide.CancelChecker.Add(new TSChecker_Territory(true));
				
				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO25_001");
				guide.AddStep(marigoldTalk);
				
				guide.AddStep(new TutorialStep_DlgClick("MainBottomDlg", "Button_Item"));
				
				this.Add(guide.Kind, guide);
			}
			break;
		case (int)GameDefine.eTUTORIAL_TYPE.NOTIFY_AFTERQUEST_63:
			{
				// With COMPLETE_ON_TUTOEND, Removable requires the guide's state to be COMPLETE
				// before it can be removed.
				TutorialGuide guide = new TutorialGuide(kind, 830, TutorialGuide.TutorialCondition.QUEST_OPEN, TutorialGuide.TutorialCondition.COMPLETE_ON_TUTOEND);
				guide.CancelChecker.Add(new TSChecker_OpenUI());
				guide.CancelChecker.Add(new TSChecker_ShipCrew(true));
				
				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0.0f, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO27_001");
				guide.AddStep(marigoldTalk);
				guide.AddStep(new TutorialStep_ShipGuide(false, true, true));
				guide.AddStep(new TutorialStep_ZoomAnimation(TutorialStep_ZoomAnimation.ZOOM_MODE.ZOOMIN));
				guide.AddStep(new TutorialStep_ShipCrewManage());
				guide.AddStep(new TutorialStep_WaitForSec(1f));
				guide.AddStep(new TutorialStep_ZoomAnimation(TutorialStep_ZoomAnimation.ZOOM_MODE.ZOOMOUT));
				this.Add(guide.Kind, guide);
			}
			break;
		case (int)GameDefine.eTUTORIAL_TYPE.NOTIFY_AFTERQUEST_65:
			{
				TutorialGuide guide = new TutorialGuide(kind, 806, TutorialGuide.TutorialCondition.QUEST_OPEN, TutorialGuide.TutorialCondition.QUEST_COMPLETE);
				guide.CancelChecker.Add(new TSChecker_OpenUI());
				guide.CancelChecker.Add(new TSChecker_Ship(true, true, true));
				
				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0.0f, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO29_001");
				guide.AddStep(marigoldTalk);
				guide.AddStep(new TutorialStep_DlgClick("MainBottomDlg", "Button_Convert"));
				guide.AddStep(new TutorialStep_FieldObjectGuide(Field.Occupancy.CITY, 1, true, 1, 2));
				guide.AddStep(new TutorialStep_DlgClick("MainFieldSelectDlg", "Button_Menu1"));
				guide.AddStep(new Tutorialstep_ShipOrg());
				guide.AddStep(new TutorialStep_DlgClick("UnitOrganizationDlg", "Button_Sailing"));
				marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0.0f, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO29_002");
				guide.AddStep(marigoldTalk);
				guide.AddStep(new TutorialStep_AfterTimePast(TutorialStep_AfterTimePast.TIMEPAST_TYPE.GOTO_RESOURCE));
				this.Add(guide.Kind, guide);
			}
			break;
		case (int)GameDefine.eTUTORIAL_TYPE.NOTIFY_AFTERQUEST_66:
			{
				TutorialGuide guide = new TutorialGuide(kind, 0, TutorialGuide.TutorialCondition.NONE, TutorialGuide.TutorialCondition.COMPLETE_ON_START);
				guide.CompleteChecker = new TSChecker_Territory(false);
				guide.CancelChecker.Add(new TSChecker_OpenUI());
				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0.0f, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO29_003");
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO7_005");
				guide.AddStep(marigoldTalk);
				guide.AddStep(new TutorialStep_DlgClick("MainBottomDlg", "Button_Convert"));
				this.Add(guide.Kind, guide);
			}
			break;
		case (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_67:
			{
				// The quest data is required because its ConditionValue, cast to short, sets the
				// resource target of the last step.
				Datas.QuestInfoData data = Datas.QuestInfo.Find(950);
				if(data == null)
					break;
				
				TutorialGuide guide = new TutorialGuide(kind, 950, TutorialGuide.TutorialCondition.QUEST_OPEN, TutorialGuide.TutorialCondition.QUEST_COMPLETE);
				guide.CancelChecker.Add(new TSChecker_OpenUI());
				guide.CancelChecker.Add(new TSChecker_Ship(true, false, true));
				
				TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0.0f, false, true);
				marigoldTalk.AddScript("TUTO_MARYGOLD_SCENE_NO30_001");
				guide.AddStep(marigoldTalk);
				guide.AddStep(new TutorialStep_DlgClick("MainBottomDlg", "Button_Convert"));

				guide.AddStep(new TutorialStep_FieldObjectGuide(Field.Occupancy.RESOURCE, (short)data.ConditionValue, true, 0));
				this.Add(guide.Kind, guide);
			}
			break;
		
		case (int)GameDefine.eTUTORIAL_TYPE.NOTIFY_AFTERQUEST_76:
			{
				// With START_FORCE_TUTORIAL, ForceStartTutorial starts this guide even when its
				// state is not READY. On start it opens the manual battle tutorial dialog under UI
				// Root.
				TutorialGuide guide = new TutorialGuide(kind, 0, TutorialGuide.TutorialCondition.START_FORCE_TUTORIAL, TutorialGuide.TutorialCondition.COMPLETE_ON_STEP);
				guide.OnStartFunc = delegate {
					ManualBattleTutorialDlg dlg = UIFormManager.Instance.OpenUIForm<ManualBattleTutorialDlg>("ManualBattleTutorialDlg", "UI Root", true);
					if(dlg != null)
						dlg.InitManualBattleTutorialDlg(76);
				};

				guide.AddStep(new TutorialStep_DlgClick("ManualBattleTutorialDlg", "Button_Right", false, false, false, true));
				guide.AddStep(new TutorialStep_DlgClick("ManualBattleTutorialDlg", "Button_Exit", false, false, false, true));

				this.Add(guide.Kind, guide);
			}
			break;
		case (int)GameDefine.eTUTORIAL_TYPE.NOTIFY_AFTERQUEST_77:
			{
				TutorialGuide guide = new TutorialGuide(kind, 0, TutorialGuide.TutorialCondition.START_FORCE_TUTORIAL, TutorialGuide.TutorialCondition.COMPLETE_ON_STEP);
				guide.OnStartFunc = delegate {
					ManualBattleTutorialDlg btn = UIFormManager.Instance.OpenUIForm<ManualBattleTutorialDlg>("ManualBattleTutorialDlg", "UI Root", true);
					if(btn != null)
						btn.InitManualBattleTutorialDlg(77);
				};
				guide.AddStep(new TutorialStep_DlgClick("ManualBattleTutorialDlg", "Button_Exit", false, false, false, true));
				
				this.Add(guide.Kind, guide);
			}
			break;
		case (int)GameDefine.eTUTORIAL_TYPE.NOTIFY_AFTERQUEST_78:
		case (int)GameDefine.eTUTORIAL_TYPE.NOTIFY_AFTERQUEST_79:
		case (int)GameDefine.eTUTORIAL_TYPE.NOTIFY_AFTERQUEST_81:
		case (int)GameDefine.eTUTORIAL_TYPE.NOTIFY_AFTERQUEST_82:
		case (int)GameDefine.eTUTORIAL_TYPE.NOTIFY_AFTERQUEST_83:
		case (int)GameDefine.eTUTORIAL_TYPE.NOTIFY_AFTERQUEST_84:
			{
				TutorialGuide guide = new TutorialGuide(kind, 0, TutorialGuide.TutorialCondition.START_FORCE_TUTORIAL, TutorialGuide.TutorialCondition.COMPLETE_ON_STEP);
				// All steps come from the talk table rows for the kind.
				this.SetTutorialTalkScript(guide);

				guide.Priority = 1;
				this.Add(guide.Kind, guide);
			}
			break;
		case (int)GameDefine.eTUTORIAL_TYPE.NOTIFY_NOTYETMIDDLE:
			{
				TutorialGuide guide = new TutorialGuide(kind, 0, TutorialGuide.TutorialCondition.START_FORCE_TUTORIAL, TutorialGuide.TutorialCondition.COMPLETE_ON_STEP);
				// The manual battle adds this guide's steps through the ref parameter; the next
				// two kinds follow the same pattern.
				ManualBattleManager.Instance.manualBattle.AddTutorialMiniGameTalk(ref guide);
				this.Add(guide.Kind, guide);
			}
			break;
		case (int)GameDefine.eTUTORIAL_TYPE.NOTIFY_NOTYETMIDDLEINGBATTLE:
			{
				TutorialGuide guide = new TutorialGuide(kind, 0, TutorialGuide.TutorialCondition.START_FORCE_TUTORIAL, TutorialGuide.TutorialCondition.COMPLETE_ON_STEP);
				ManualBattleManager.Instance.manualBattle.AddTutorialMiniGameBattle(ref guide);
				this.Add(guide.Kind, guide);
			}
			break;
		case (int)GameDefine.eTUTORIAL_TYPE.NOTIFY_NOTYETLAST:
			{
				TutorialGuide guide = new TutorialGuide(kind, 0, TutorialGuide.TutorialCondition.START_FORCE_TUTORIAL, TutorialGuide.TutorialCondition.COMPLETE_ON_STEP);
				ManualBattleManager.Instance.manualBattle.AddTutorialMiniGameSkillGauge(ref guide);
				this.Add(guide.Kind, guide);
			}
			break;
		}
		// Reached after the whitelist and duplicate checks whether or not a case above added a
		// guide, so OnNewTutorial records and sends the kind either way.
		return true;
	}
	/// <summary>
	/// Builds one dialogue step per talk row for the guide's kind, taking character position,
	/// sprites, background and name from the row. A step string containing CONTINUE_DLG is not
	/// shown; instead it keeps that row's dialog open at the end and makes the next row's step open
	/// as a continuation. Example: row A with steps X and CONTINUE_DLG, then row B, gives A with
	/// script X and DontEndCloseDlg, and B with OpenContinueDlg.
	/// </summary>
	public void SetTutorialTalkScript(TutorialGuide guide)
	{
		bool bContinueDlg = false;
		List<Datas.TutorialTalkData> listTalkData = Datas.TutorialTalk.Find(guide.Kind);
		for (int i = 0; i < listTalkData.Count; i++)
		{
			TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, (Tutorial_DialogueDlg.CharacterPostion)listTalkData[i].ActiveCharacter, listTalkData[i].CharacterSpriteLeft, listTalkData[i].CharacterSpriteRight, listTalkData[i].BgSprite,
				listTalkData[i].CharacterName, 0, false, true);
			
			if (bContinueDlg)
			{
				marigoldTalk.OpenContinueDlg();
				bContinueDlg = false;
			}
			
			for (int j = 0; j < listTalkData[i].StepLength; j++)
			{
				string strStep = listTalkData[i].GetStep(j);
				// Empty step strings are skipped.
				if(string.IsNullOrEmpty(strStep))
					continue;

				if (strStep.Contains("CONTINUE_DLG"))
				{
					bContinueDlg = true;
					marigoldTalk.DontEndCloseDlg();
				}
				else
				{
					marigoldTalk.AddScript(listTalkData[i].GetStep(j));
				}
			}

			guide.AddStep(marigoldTalk);
		}
	}
	/// <summary>
	/// Outside TerritoryStage it only sets the user's reserve flag and returns. Otherwise it builds
	/// kind 75 directly through Add, bypassing AddTutorial's whitelist and duplicate check, and
	/// sends nothing to the server. Because the guide is NO_COMPLETE, clearing it sends no
	/// completed status either. On start it closes all 2D UI.
	/// </summary>
	public void AddRestorationGuide()
	{
		if(!GameMain.Instance.mainStage.Equals("TerritoryStage"))
		{
			NrTSingleton<User>.Instance.isReserveRestorationGuide = true;
			return;
		}
		
		int iTutorialKind = 75;

		TutorialGuide tuto = new TutorialGuide(iTutorialKind, 0, TutorialGuide.TutorialCondition.NONE, TutorialGuide.TutorialCondition.NO_COMPLETE);
		tuto.OnStartFunc += () => {
			UIFormManager.Instance.CloseAll2DUI();
		};
		
		TutorialStep_MarigoldTalk marigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0, false, true);
		marigoldTalk.AddScript("UI_RESTORATION_MESSAGE_GET_RESTORATION"); 
		tuto.AddStep(marigoldTalk);

		tuto.AddStep(new TutorialStep_DlgClick("MainBottomDlg", "Button_Mail"));	
		tuto.AddStep(new TutorialStep_DlgClick("MailListDlg", "Notice"));
		
		this.Add(tuto.Kind, tuto);	
	}
	private void InitSpotGuide()
	{
		this._spotguide = new SpotGuide();
	}

	/// <summary>
	/// Calls OnUpdate once per frame until StopRoutine or OnRelease kills the coroutine.
	/// </summary>
	private IEnumerator Update()
	{
		while (true)
		{
			this.OnUpdate();
			yield return null;
		}
	}

	/// <summary>
	/// Completion is checked before the search, so a guide that has just finished frees the slot in
	/// the same frame. No new guide is searched for while an event direction is running.
	/// </summary>
	private void OnUpdate()
	{
		CheckCurrentGuideComplition();

		if (this.NotRunning() && NotRunningEvent())
		{
			this.FindNextGuideAndStart();
		}
	}

	/// <summary>
	/// True when there is no current guide, all of its steps are cleared, or its state is anything
	/// but RUNNING, which includes a WAIT guide chosen by the quest or lock search.
	/// </summary>
	private bool NotRunning()
	{
		return this.IsNullOrComplete(this._currentGuide) || !(this._currentGuide.State == TutorialGuide.TutorialState.RUNNING);
	}

	private bool NotRunningEvent()
	{
		return !NrTSingleton<EventDirectionQueueManager>.Instance.IsRunningEvent();
	}
	
	/// <summary>
	/// Unsubscribes first, then calls ClearAll on every guide and empties both lists, kills the
	/// update loop, stops the spot guide, detaches the ring, and resets the current guide and the
	/// init flag. The spot guide object itself is kept.
	/// </summary>
	private void OnRelease()
	{
		NrTSingleton<QuestManager>.Instance.OnChangeRecommandQuest -= OnChangeRecQuest;

		ClearGuide();
		ClearTuto();
		StopCouroutine();
		StopSpotGuide();
		DetachGuideArrowFromObject();

		this._currentGuide = null;
		this._hasInit = false;
	}

	private void ClearGuide()
	{
		this._tutorials.ForEach(delegate (TutorialGuide guide) {
			if (guide != null)
			{
			    guide.ClearAll();
			}
		});

		this._tutorials.Clear();
	}

	private void ClearTuto()
	{
		this._tutoServerInfo.Clear();
	}

	private void StopCouroutine()
	{
		if (this._updateRoutine != null)
		{
			Util.StaticCoroutine.KillCoroutine(_updateRoutine);
			_updateRoutine = null;
		}
	}

	/// <summary>
	/// Finishes and drops the spot guide; spot guide calls then do nothing until InitSpotGuide runs
	/// again.
	/// </summary>
	private void ClearSpotGuide()
	{
		this._spotguide.Finish();
		this._spotguide = null;
	}

	private bool IsNullOrComplete(TutorialGuide guide)
	{
		return guide == null || guide.CheckAllStepCleared();
	}

	#region new tutorial System
	/// <summary>
	/// Tries three searches in order and stops at the first that reports a change: a READY guide
	/// that starts, then a WAIT guide for the recommended quest, then any WAIT guide. Only the
	/// first search starts a guide; the other two only make it current.
	/// </summary>
	public void FindNextGuideAndStart()
	{
		bool change = false;

		change = FindReadyGuideAndStart();

		if (!change)
		{
			change = FindQuestGuide();
		}

		if (!change)
		{
			change = FindAnyLockGuide();
		}

		if (change)
		{
			ChangeTutorialCallback();
		}
	}

	/// <summary>
	/// Visits guides in priority order and starts the first READY one whose start is not cancelled.
	/// _currentGuide is assigned before Start, so it keeps the last READY guide tried even when
	/// every start is cancelled.
	/// </summary>
	private bool FindReadyGuideAndStart()
	{
		foreach (TutorialGuide guide in this._tutorials)
		{
			if (this.IsNullOrComplete(guide))
			{
				continue;
			}
			TutorialGuide.TutorialState currentState = guide.UpdateState();
			if (currentState == TutorialGuide.TutorialState.READY)
			{
				this._currentGuide = guide;
				TutorialGuide.StartResult result = this._currentGuide.Start();
				if (result != TutorialGuide.StartResult.CANCEL)
				{
					return true;
				}
			}
		}
		return false;
	}


	/// <summary>
	/// Resets the current guide first, then starts the listed guide of this kind if its steps are
	/// not all cleared and it is READY or opens with START_FORCE_TUTORIAL. The start result is not
	/// checked, and when no guide matches, the reset guide stays current.
	/// </summary>
	public void ForceStartTutorial(int iKind)
	{
		if(CurrentGuide != null){
			CurrentGuide.Reset();
		}

		foreach (TutorialGuide guide in this._tutorials)
		{
			if(guide.Kind != iKind)
				continue;

			if (this.IsNullOrComplete(guide))
			{
				continue;
			}
			TutorialGuide.TutorialState currentState = guide.UpdateState();
			if (currentState == TutorialGuide.TutorialState.READY || guide.OpenCondition == TutorialGuide.TutorialCondition.START_FORCE_TUTORIAL )
			{
				this._currentGuide = guide;
				TutorialGuide.StartResult result = this._currentGuide.Start();

				break;
			}
		}
	}

	/// <summary>
	/// Returns false while the running guide's next step is a dialogue step or a quest guide step,
	/// and true otherwise, including when nothing runs.
	/// </summary>
	public bool IsSupportMainUI()
	{
		if (_currentGuide != null && _currentGuide.IsRunning())
		{
			TutorialStep currentStep = _currentGuide.GetNextStep();
			if(currentStep is TutorialStep_MarigoldTalk)
			{
				return false;
			}

			if (currentStep != null && currentStep.StepType == TutorialStep.TutorialStep_Type.QUESTGUIDE_STEP)
			{
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Makes the first WAIT guide current without starting it; the result compares the kind before
	/// and after. Example: if the current kind is 25 and the first WAIT guide is also kind 25, the
	/// result is false and no callback fires. With no WAIT guide, the current guide is kept and the
	/// result is false.
	/// </summary>
	private bool FindAnyLockGuide()
	{
		int previousKind = (this._currentGuide != null) ? this._currentGuide.Kind : 0;
		foreach (TutorialGuide guide in this._tutorials)
		{
			if (this.IsNullOrComplete(guide))
			{
				continue;
			}
			TutorialGuide.TutorialState currentState = guide.UpdateState();
			if (currentState == TutorialGuide.TutorialState.WAIT)
			{
				this._currentGuide = guide;
				break;
			}
		}
		if (this._currentGuide == null)
		{
			return false;
		}
		return previousKind != this._currentGuide.Kind;
	}

	/// <summary>
	/// Works like FindAnyLockGuide but only considers WAIT guides whose quest kind equals the
	/// recommended quest. Returns false at once when there is no recommended quest.
	/// </summary>
	private bool FindQuestGuide()
	{
		Quest quest = NrTSingleton<QuestManager>.Instance.RecommandQuest;
		if (quest == null)
		{
			return false;
		}

		int previousKind = (this._currentGuide != null) ? this._currentGuide.Kind : 0;
		foreach (TutorialGuide guide in this._tutorials)
		{
			if (this.IsNullOrComplete(guide))
			{
				continue;
			}
			TutorialGuide.TutorialState currentState = guide.UpdateState();
			if (currentState == TutorialGuide.TutorialState.WAIT && quest.Kind == guide.QuestKind)
			{
				this._currentGuide = guide;
				break;
			}
		}
		if (this._currentGuide == null)
		{
			return false;
		}
		return previousKind != this._currentGuide.Kind;
	}

	private void ChangeTutorialCallback()
	{
		if (this.OnChangeTutorial != null)
		{
			this.OnChangeTutorial.Invoke();
		}
	}

	/// <summary>
	/// Called on each recommended quest change and after the server list loads.
	/// </summary>
	private void OnChangeRecQuest()
	{
		this.CheckQuestForTutorial();
	}

	/// <summary>
	/// Maps a completed quest to the tutorial that follows it; for example, quest 550 offers
	/// NOTIFY_AFTERQUEST_24. Other quests give 0, which OnNewTutorial ignores.
	/// </summary>
	private void OnCompleteQuest(int questkind)
	{
		GameDefine.eTUTORIAL_TYPE nextTutoKind = 0;
		switch (questkind)
		{
			case 1001:
				nextTutoKind = GameDefine.eTUTORIAL_TYPE.NOTIFY_AFTERQUEST_14; 
				break;
			case 1002:
				nextTutoKind = GameDefine.eTUTORIAL_TYPE.NOTIFY_AFTERQUEST_16; 
				break;

			case 550: 
				nextTutoKind = GameDefine.eTUTORIAL_TYPE.NOTIFY_AFTERQUEST_24; 
				break;

			case 801: 
				nextTutoKind = GameDefine.eTUTORIAL_TYPE.NOTIFY_AFTERQUEST_18; 
				break;
				
			case 806:
				nextTutoKind = GameDefine.eTUTORIAL_TYPE.NOTIFY_AFTERQUEST_66;
				break;
		}
		this.OnNewTutorial((int) nextTutoKind);
	}

	private void CheckQuestForTutorial()
	{
		Quest nextQuest = NrTSingleton<QuestManager>.Instance.RecommandQuest;
		if (nextQuest == null)
		{
			return;
		}
		this.OnNewTutorial(this.GetTutoKindFromQuestKind(nextQuest.Kind));
	}

	/// <summary>
	/// Maps a recommended quest to its opening tutorial, or 0 when the quest is unmapped. Three
	/// cases also depend on game state: quest 802 maps only while the army work count is 0 or less,
	/// 780 only while no ship is launching, and 616 only while the research work count is 0 or
	/// less.
	/// </summary>
	private int GetTutoKindFromQuestKind(int questkind)
	{
		GameDefine.eTUTORIAL_TYPE result = 0;
		switch (questkind)
		{
			case 1001: 
                result = GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_13;
				break;

			case 1002: 
                result = GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_15;
				break;

			case 801: 
				result = GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_17; 
				break;

			case 802:
				if (NrTSingleton<Territory>.Instance.GetArmyWorkCount() <= 0)
				{
					result = GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_19;
				}
				break;

			case 780: 
				if (!NrTSingleton<User>.Instance.IsShipLaunching())
				{
					result = GameDefine.eTUTORIAL_TYPE.NOTIFY_AFTERQUEST_55;
				}
				break;

			case 803: 
				result = GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_22; 
				break;

			case 550: 
				result = GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_23; 
				break;

			case 901:
				result = GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_25;
				break;

			case 800:
				result = GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_27;
				break;
				
			case 818:
				result = GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_28;
				break;
				
			case 819:
				result = GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_29;
				break;
				
			case 804:
				result = GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_30;
				break;

			case 616: //물리학 아카데미 건설
				if (NrTSingleton<Territory>.Instance.GetResearchWorkCount() <= 0)
				{
					result = GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_35;
				}
				break;
			
			case 812:
				result = GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_48;
				break;
					
			case 797:
				result = GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_49;
				break;
				
				//미션으로 Marigold의 사라진 기억
			case 817:
				result = GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_46;
				break;

			case 949:
				result = GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_47;
				break;
				
			case 830://성장의 증거
				result = GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_63;
				break;
				
			case 406://전투력확인
				result = GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_64;
				break;
			case 806:
				result = GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_65;
				break;
				
			case 950:
				result = GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_67;
				break;
		}
		return (int) result;
	}

	/// <summary>
	/// Reverse mapping for a subset of kinds, used by AlreadyQuestCompleted when the server list
	/// loads; kinds not listed give 0.
	/// </summary>
	private int GetQuestKindFromTutoKind(int tutokind)
	{
		int questkind = 0;
		switch ((GameDefine.eTUTORIAL_TYPE)tutokind)
		{
		case GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_13:
			questkind = 1001;
			break;
				
		case GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_15:
			questkind = 1002;
			break;
				
		case GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_17:
			questkind = 801;
			break;
				
		case GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_19:
			questkind = 802;
			break;

		case GameDefine.eTUTORIAL_TYPE.NOTIFY_AFTERQUEST_55:
			questkind = 780;
			break;
				
		case GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_22:
			questkind = 803;
			break;

		case GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_23:
			questkind = 550;
			break;

		case GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_25:
			questkind = 901;
			break;
				
		case GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_27:
			questkind = 800;
			break;

		case GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_28:
			questkind = 818;
			break;
				
		case GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_29:
			questkind = 819;
			break;
				
		case GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_30:
			questkind = 804;
			break;

		case GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_46:
			questkind = 817;
			break;
		case GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_47:
			questkind = 949;
			break;

		case GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_48:
			questkind = 812;
			break;
		case GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_49:
			questkind = 979;
			break;

		default:
			break;
		}

		return questkind;
	}

	/// <summary>
	/// False for kinds with no mapped quest, so TutorialGetNfy keeps those.
	/// </summary>
	private bool AlreadyQuestCompleted(int tutokind)
	{
		int iQuestKind = GetQuestKindFromTutoKind(tutokind);
		if(iQuestKind > 0)
		{
			return NrTSingleton<QuestManager>.Instance.NormalQuestList.HasCompletedOrRewarded(iQuestKind);
		}
		return false;
	}

	#endregion

	/// <summary>
	/// Sends the set request for a whitelisted kind with status 0, naming GS_TUTORIAL_SET_ACK as
	/// the reply; kinds 70001 to 70003 are not sent. The log is written after the send is issued.
	/// </summary>
	private void Send_Server_Tutorial_Set(int kind)
	{
		if (!this.IsSupportTutorial(kind))
		{
			return;
		}
		
		if (IsNotSendServerTutorial(kind))
		{
			return;
		}
		
		// The lambda builds the request body with the shared builder from the kind and 0.
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_TUTORIAL_SET_REQ>
		(
			ePACKET_ID.GS_TUTORIAL_SET_REQ,
			ePACKET_ID.GS_TUTORIAL_SET_ACK,
			() =>
			{
				return GS_TUTORIAL_SET_REQ.CreateGS_TUTORIAL_SET_REQ(
					FlatBuffers.NFlatBufferBuilder.FBB,
					kind,
					0);
			},
			false
		);
		
		NDream.WDebug.FLog(string.Format("GS_TUTORIAL_SET_REQ. Kind : {0}", (GameDefine.eTUTORIAL_TYPE)kind));
	}

	/// <summary>
	/// Uses the same filters as the set request. The status defaults to 0, and the completion paths
	/// pass STATUS_COMPLETED.
	/// </summary>
	private void Send_Server_Tutorial_Update(int kind, byte status = 0)
	{
		if (!this.IsSupportTutorial(kind))
		{
			return;
		}
		
		if (IsNotSendServerTutorial(kind))
		{
			return;
		}
		
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_TUTORIAL_UPDATE_REQ>
		(
			ePACKET_ID.GS_TUTORIAL_UPDATE_REQ,
			ePACKET_ID.GS_TUTORIAL_UPDATE_ACK,
			() =>
			{
				return GS_TUTORIAL_UPDATE_REQ.CreateGS_TUTORIAL_UPDATE_REQ(
					FlatBuffers.NFlatBufferBuilder.FBB,
					kind,
					status);
			},
			false
		);
		
		NDream.WDebug.FLog(string.Format("GS_TUTORIAL_UPDATE_REQ. Kind : {0}", (GameDefine.eTUTORIAL_TYPE)kind));
	}


	/// <summary>
	/// False when the building kind has no build info; otherwise true when its build index has any
	/// work.
	/// </summary>
	private bool HasWorkOnBuilding(int buildingkind)
	{
		PROTOCOL.COMMON.BUILD_INFO buildInfo = NrTSingleton<Territory>.Instance.GetBuildInfo(buildingkind);
		if (buildInfo == null)
		{
			return false;
		}
		return NrTSingleton<Territory>.Instance.GetWorkCountByBuildIdx(buildInfo.i64IDX) > 0;
	}
		
	/// <summary>
	/// Paired with the unsubscribe in OnRelease; Init runs Release first, so only one subscription
	/// remains.
	/// </summary>
	private void AddCallback()
	{
		NrTSingleton<QuestManager>.Instance.OnChangeRecommandQuest += OnChangeRecQuest;
	}
	
	/// <summary>
	/// False when no guide is running. A running QUEST_OPEN_25 guide blocks escape on every step;
	/// other guides leave the decision to their current step.
	/// </summary>
	public bool IsBlockEscape()
	{	
		if( CurrentGuide == null || CurrentGuide.IsRunning() == false )
		{
			return false;

		}
		if( CurrentGuide.Kind == (int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_25)
		{
			return true;
		}

		TutorialStep step = CurrentGuide.GetCurrentStep();
		if(step != null && step.IsBlockEscape() == true)
			return true;

		return false;
	}

	public float GetBackupGuideRingScale()
	{
		return m_fBackupGuideRingScale;
	}

	public void SetBackupGuideRingScale(float fScale)
	{
		m_fBackupGuideRingScale = fScale;
	}

	/// <summary>
	/// Calls DettachGuideRingEffect(false) on each non-null entry of the singleton's list, then
	/// empties the list.
	/// </summary>
	public void RemoveTutorialGuideFieldObjectAll()
	{
		for(int i=0; i<NrTSingleton<TutorialManager>.Instance._tutorialGuideFieldObject.Count; i++)
		{
			FieldObject fieldObject = NrTSingleton<TutorialManager>.Instance._tutorialGuideFieldObject[i];
			if(fieldObject != null)
			{
				fieldObject.DettachGuideRingEffect(false);
			}
		}
		
		NrTSingleton<TutorialManager>.Instance._tutorialGuideFieldObject.Clear();
	}
	
	/// <summary>
	/// True while a guide of kind QUEST_OPEN_87 is in the list, whether it is running or not.
	/// </summary>
	public bool IsCarrierTutorialGuide()
	{
		if (null == Get((int)GameDefine.eTUTORIAL_TYPE.QUEST_OPEN_87))
			return false;
		
		return true;
	}

}
