/*
 * Each instance is one object placed on a field map, such as an isle, monster, resource, carrier
 * or rampart, driven by the FieldObjBuilder record held in foBuild. CreateFromRecycler binds the
 * record, places this pooled shell on the map and marks the cells it occupies. Update then runs
 * staggered checks that cull by camera distance and view frustum, acquiring or releasing the
 * pooled visual model (_realGo), and remove expired monsters. UpdateState and the _Update* helpers
 * rebuild effects, icons, the level sprite, the info dialog and the status flag from foBuild; most
 * of them do nothing while _realGo is null, so the model picks up the current state when
 * _AcquireFromPoolRealGo attaches it. ReleaseToPool clears the occupancy and returns the model and
 * the shell to RecycleManager, and OnClick or SelectObject make this the static CurFieldObject and
 * anchor MainFieldSelectDlg to it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using NDream;
using ValtaNix;
using DEFINE;

public class FieldObject : MonoBehaviour
{
	/// <summary>
	/// The object chosen last through OnClick or SelectObject. When the previous one is a rampart,
	/// its "Visible" child is hidden before this is replaced.
	/// </summary>
	public static FieldObject CurFieldObject = null;

	/// <summary>
	/// Cached in Awake and again in CreateFromRecycler, because that method can run before Awake.
	/// </summary>
	Transform myTransform;

	// FieldObject native properties
	public GameLogic.Field.FieldObjBuilder foBuild;
	/// <summary>
	/// Mirrors foBuild.level and is copied each time the view check finds the object within range;
	/// nothing else in this class reads it.
	/// </summary>
	public int dbgLevel;

	// 상태 표시(달린 태깅으로 만들어짐) // 프리팹의 RendererController 사용
	public GameObject statusFlag;
	/// <summary>
	/// -1 means no flag, 0 a collection by the local user, 1 a collection by a guild member, 2 any
	/// other lord's collection. It is set in _UpdateStatusFlag.
	/// </summary>
	int selectFlagIndex = -1;
	/// <summary>
	/// Its MeshRenderer's first material is recoloured for the flag index, so it must be assigned
	/// whenever statusFlag can be shown.
	/// </summary>
	[SerializeField] GameObject statusFlagMat = null;

	/// <summary>
	/// When true, the next view check that finds the object in range calls UpdateState() and clears
	/// it. Acquiring or releasing the model clears it too, since those already refresh or drop the
	/// visuals.
	/// </summary>
	public bool updateComposit = false;
	/// <summary>
	/// Crack state taken when the model was acquired. _UpdateGuildRampart compares it with a fresh
	/// getRampartCracked result to decide whether the model must be swapped.
	/// </summary>
	bool objectCracked = false;
	public bool activeFireWorks = false;
	// 의도적으로 OnClick을 Disable시킨다. 행성 길드전 민들레로 움직이는 처리(behind)에서 발생한 해킹을 위한 방어책
	public bool isDisableOnClick = false;

	/// <summary>
	/// The pooled visual model, parented under this shell while the object is in view and null once
	/// it is culled. If the pool returns nothing it is this gameObject itself, and the release code
	/// leaves it in place.
	/// </summary>
	GameObject _realGo;
	Transform _realGOTransform;
	/// <summary>
	/// Each effect handle below stays non-null only while its effect is attached, and is returned
	/// to FXManager under the same kind it was acquired with.
	/// </summary>
	GameObject _goFxSmoke;
	GameObject _goFxShield;
	GameObject _goFxFireWorks;
	GameObject _goFxShieldSystem;
	/// <summary>
	/// Head-up icon for resource support on a guild mate's isle. It is destroyed rather than
	/// pooled.
	/// </summary>
	N3DLordImageDlg _resourceSupportHeadup;

	/// <summary>
	/// Progress timer handed to CastleInfoDlg. It is set by SetTimeInfo or AttachProgressToMonster
	/// and cleared when the object goes back to the pool.
	/// </summary>
	TimeInfo _timeInfo;

	GameObject _effectCracked;

	GameObject _effectConstruction;

	/// <summary>
	/// The one floating work panel slot, shared by the construction, repair and cooldown icons; the
	/// method that creates a panel last owns the reference.
	/// </summary>
	N3DWorkInfoDlg _N3DWorkInfoDlg;
	/// <summary>
	/// Shared by the monster reward icon and the resource bonus icon. Both create it only when the
	/// slot is empty, so whichever attaches first is the one shown.
	/// </summary>
	FleetStateDlg _fleetStateDlg;

	public GameObject _effectFieldBuffSkill;

	GuideRingEffect fxGuideRing = new GuideRingEffect();

	TutorialStep _questHelper;

	/// <summary>
	/// Blend value that SetMonsterBlend applies to a monster's skinned meshes each time its model
	/// is acquired.
	/// </summary>
	public int variation;

	public int posKey
	{
		get
		{
			return foBuild.posKey;
		}
	}

	public GameLogic.Field.Field.Occupancy occupancy
	{
		get
		{
			return foBuild.cell.occupancy;
		}
	}

	public GameObject GetRealObject()
	{
		return _realGo;
	}

	public TutorialStep QuestHelper
	{
		get
		{
			return _questHelper;
		}
		set
		{
			_questHelper = value;
		}
	}

	public N3DWorkInfoDlg WorkInfoDlg
	{
		get
		{
			return _N3DWorkInfoDlg;
		}
	}

	/// <summary>
	/// Only reset to false here, when the object returns to the pool.
	/// </summary>
	public bool reserveRemove
	{
		get;
		set;
	}

	GameObject[] _goFxCarrier = new GameObject[3];
	/// <summary>
	/// Slot i matches the dummy named "DM_FX_Fire0" + (i + 1) in UpdateCarrierEffect, so slot 0
	/// uses DM_FX_Fire01 and slot 2 uses DM_FX_Fire03. A slot holds either a fire or a smoke
	/// effect.
	/// </summary>
	GameObject[] _FxCarrierFire = new GameObject[3];
	GameObject[] _FxCarrierSmoke = new GameObject[3];
	/// <summary>
	/// World footprint on the ground plane (zero height), built from foBuild position and size in
	/// CreateFromRecycler and tested against the camera frustum every view check.
	/// </summary>
	Bounds _bounds = new Bounds();
	/// <summary>
	/// Local offset and scale given to MainFieldSelectDlg when it is parented to this object;
	/// resource objects get 1.7 times this scale.
	/// </summary>
	Vector3 fieldMenuLocalPos = Vector3.zero;
	Vector3 fieldMenuLocalScale = Vector3.one;

	bool _displayFlag = true;
	/// <summary>
	/// Setting the flag re-evaluates it at once; false hides the status flag and lets the resource
	/// bonus icon come back.
	/// </summary>
	public bool DisplayFlag
	{
		get
		{
			return _displayFlag;
		}

		set
		{
			_displayFlag = value;
			_UpdateStatusFlag();
		}
	}

	//.........................................................................
	void Awake()
	{
		myTransform = transform;
	}

	//.........................................................................
	public void ReleaseToPool()
	{
		// The quest helper is cleared first so the tutorial step does not keep pointing at a shell
		// that is about to be reused.
		if (_questHelper != null)
		{
			_questHelper.OnClear();
			_questHelper = null;
		}

		// Must run while foBuild still holds the old field type, position and size, because it
		// clears exactly the cells CreateFromRecycler marked.
		ClearFieldMapInfo();

		// Returns the model and its effects while foBuild still holds the old level, which decides
		// whether the build form is hidden.
		_ReleaseToPoolRealGo();

		// The sub kind forms the shell's pool key, so it is read before foBuild is reset to a
		// default builder.
		int ndtKind = foBuild.GetSubKind();
		// A fresh builder keeps stale data out of the next CreateFromRecycler. Since _realGo is
		// null by now, the realKind comparison there will not try to release anything.
		foBuild = new GameLogic.Field.FieldObjBuilder();

		_bounds = new Bounds();
		_timeInfo = null;

		reserveRemove = false;
		updateComposit = false;

		objectCracked = false;

		if (_N3DWorkInfoDlg != null)
		{
			Destroy(_N3DWorkInfoDlg);
			_N3DWorkInfoDlg = null;
		}

		// Stops any Invoke scheduled on this behaviour so it cannot fire on a shell reused for
		// another object.
		CancelInvoke();

		// Shell pool key, formed from the FIELD_OBJECT recycle type and the sub kind read above.
		int kind = Recycler.KindId.GetKindValue(Recycler.RecycleType.FIELD_OBJECT, ndtKind);
		RecycleManager.Instance.ReleaseInstance(kind, gameObject);

		// These cover icons left when the model was null or self-built, because the release above
		// destroys them only for a pooled model.
		Dettach3DIcon();
		DettachResourceSupportIcon();
	}

	//.........................................................................
	public void ClearFieldMapInfo()
	{
		// Field Map Information에서 OBJ를 지워준다.
		var fMap = FieldMapManager.Get(foBuild.fieldType).fMap;

		// Recomputes foBuild.size from the data so the cleared square has the same side as the
		// square marked on creation.
		foBuild.CalcSize();

		fMap.ResetOccupancy(foBuild.x, foBuild.y, foBuild.size, true);
	}

	//.........................................................................
	public void UpdateState(GameLogic.Field.FieldObjBuilder cInfo)
	{
		// 건설중인 건물 -> 테이블에 등록된 실제 건물로
		if (foBuild.level == 0 && cInfo.level == 1)
		{
			VisibleBuildForm(false);

			if (null != _effectConstruction)
			{
				FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_CASTLE_CONSTRUCTION, _effectConstruction);
				_effectConstruction = null;
			}

			if (_N3DWorkInfoDlg != null)
			{
				Destroy(_N3DWorkInfoDlg.gameObject);
				_N3DWorkInfoDlg = null;
			}
		}

		// objectCracked still holds the value from the last acquisition, so a leftover crack
		// effect is dropped here. A newly cracked rampart gets its effect through the model swap
		// in _UpdateGuildRampart.
		if (!objectCracked)
		{
			if (null != _effectCracked)
			{
				FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_FIELD_RAMPART_BREAK, _effectCracked);
				_effectCracked = null;
			}
		}

		// A realKind mismatch is only logged and the update goes on. Ramparts are skipped because
		// their realKind is recomputed from the fence skin.
		if (cInfo.ndtKind != GameDefine.WORLD.NDT_RAMPART && foBuild.realKind != cInfo.realKind)
		{
			WDebug.FLogErrorFormat("FO REALKIND mismatch {0} : {1}", foBuild.realKind, cInfo.realKind);			
		}

		// Runs before foBuild is overwritten, because PlayProtectSound compares the old record
		// with the new one.
		if (cInfo.cell.shield)
		{
			PlayProtectSound(foBuild, cInfo);
		}

		// True only on the change from not burning to burning; for example old fire=false and new
		// fire=true plays the burn effect once, while later updates that keep fire=true give
		// false.
		bool isLooseBattle = !foBuild.cell.fire && cInfo.cell.fire;

		foBuild = cInfo;

		// InformationState (300패킷 등으로 은밀하게 진행되는 별개 처리공정들을 여기서 끝장낸다)
		_UpdateGuildRampart();

		_UpdateIsleState(isLooseBattle);
		_UpdateLevel();

		_UpdateInfo();
		_UpdateStatusFlag();
		_UpdateMonsterState();
		_UpdateResourceState();
		_UpdateCarrierState();
		_UpdateResouceSupport();
	}

	//.........................................................................
	public void UpdateState()
	{
		_UpdateGuildRampart();

		_UpdateIsleState(false);
		_UpdateLevel();

		_UpdateInfo();
		_UpdateStatusFlag();
		_UpdateMonsterState();
		_UpdateResourceState();
		_UpdateCarrierState();
		_UpdateResouceSupport();
	}

	//.........................................................................
	public void AcquireFireWorksEffect()
	{
		Transform fxDummy = null;

		// Searches the whole hierarchy, model included, so the dummy exists only once a model
		// carrying DM_FX_Buff is attached.
		fxDummy = myTransform.FindChildRecursive("DM_FX_Buff");

		if (fxDummy != null)
		{
			_goFxFireWorks = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_FIREWORKS, null, true);
			_goFxFireWorks.transform.position = fxDummy.position;
			_goFxFireWorks.transform.localScale = fxDummy.localScale;

			AudioManager.Instance.Play3DSound(_goFxFireWorks, "Event_FireWorks", false, 3, 60, 1f, 0f);
		}
		else
		{
			// With no dummy yet, the coroutine polls every frame until one appears. Unity stops
			// coroutines when this GameObject is deactivated.
			StartCoroutine(SetAcquireFireWorksEffect());
		}
	}

	//.........................................................................
	public void ReleaseFireWorksEffect()
	{
		if (_goFxFireWorks != null)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_FIREWORKS, _goFxFireWorks);
			_goFxFireWorks = null;
		}
	}

	//.........................................................................
	int getRampartKind()
	{
		// Non-rampart objects keep their realKind. Ramparts map to a FIELD_RAMPART pool key: a
		// fixed skin offset outside guild territory, otherwise the fence tile id from the field
		// manager added to NDT_RAMPART.
		if (foBuild.ndtKind == GameDefine.WORLD.NDT_RAMPART)
		{
			// 길드 영토가 아닌 경우 기본 0번 스킨을 사용한다.
			if (foBuild.IsGuildRegion == 0)
			{
				return Recycler.KindId.GetKindValue(Recycler.RecycleType.FIELD_RAMPART, GameDefine.WORLD.NDT_RAMPART + 16);
			}

			// 길드 영토인 경우 길드 랭킹과 연동되어 있는 스킨을 사용한다.			
			int tileID = GameDefine.WORLD.NDT_RAMPART + FieldMapManager.Get(foBuild.fieldType).fManager.GetFieldFenceTileID(foBuild.uid, foBuild.x, foBuild.y);

			return Recycler.KindId.GetKindValue(Recycler.RecycleType.FIELD_RAMPART, tileID);
		}

		return foBuild.realKind;
	}

	//.........................................................................
	bool getRampartCracked()
	{
		// A rampart counts as cracked below 99.5 percent durability: 995 of 1000 gives 99.5 and
		// stays intact, 994 gives 99.4 and cracks. A maxDurability of 0 counts as 100 percent, and
		// non-ramparts are never cracked.
		if (foBuild.ndtKind == GameDefine.WORLD.NDT_RAMPART)
		{
			float per = 100f;

			if (foBuild.maxDurability > 0)
			{
				per = foBuild.durability / (float)foBuild.maxDurability * 100.0f;
			}

			if (per < 99.5f)
			{
				return true;
			}
		}

		return false;
	}

	void PlayProtectSound(GameLogic.Field.FieldObjBuilder prevBuilder, GameLogic.Field.FieldObjBuilder newBuilder)
	{
		// The sound plays only when a shield newly comes up on the same owner's own isle (same
		// uid, ISLE_FRIEND) that was not under assault before.
		bool isShield = !prevBuilder.cell.shield && newBuilder.cell.shield
			&& !prevBuilder.cell.assault && newBuilder.cell.occupancy == GameLogic.Field.Field.Occupancy.ISLE_FRIEND
			&& prevBuilder.uid == newBuilder.uid;

		if (isShield)
		{
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_F_Shield", AudioManager.ePlayType.FORCE);
		}
	}

	IEnumerator SetAcquireFireWorksEffect()
	{
		Transform fxDummy = null;

		fxDummy = myTransform.FindChildRecursive("DM_FX_Buff");

		while (fxDummy == null)
		{
			yield return null;
			fxDummy = myTransform.FindChildRecursive("DM_FX_Buff");
		}

		_goFxFireWorks = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_FIREWORKS, null, true);
		_goFxFireWorks.transform.position = fxDummy.position;
		_goFxFireWorks.transform.localScale = fxDummy.localScale;

		AudioManager.Instance.Play3DSound(_goFxFireWorks, "Event_FireWorks", false, 3, 60, 1f, 0f);
	}

	public void AddCannonTowerAngle(int _addangle)
	{
		// Turns the GuildCannonTowerGuide child about world Y by the given number of degrees.
		Transform ObjectCannonGuide = myTransform.FindChildRecursive("GuildCannonTowerGuide");

		Vector3 locatEulerAngles = ObjectCannonGuide.eulerAngles;
		locatEulerAngles.y += _addangle;
		if (locatEulerAngles.y > 360)
		{
			locatEulerAngles.y = 360;
		}
		else if (locatEulerAngles.y < 0)
		{
			locatEulerAngles.y = 330;
		}

		ObjectCannonGuide.eulerAngles = locatEulerAngles;
	}

	public void VisibleCannonTowerGuide(bool value)
	{
		// The guide is hidden each time a model is acquired and shown when the select dialog
		// opens.
		Transform ObjectCannonGuide = myTransform.FindChildRecursive("GuildCannonTowerGuide");
		if (ObjectCannonGuide != null)
		{
			MeshRenderer mr = ObjectCannonGuide.GetComponent<MeshRenderer>();
			if (mr != null)
			{
				mr.enabled = value;
			}
		}
	}

	//.........................................................................
	public void CreateFromRecycler(GameLogic.Field.FieldObjBuilder cInfo)
	{
		// unique information
		myTransform = transform;

		// Update
		if (foBuild.realKind != cInfo.realKind && _realGo != null && _realGo != gameObject)
		{
			_ReleaseToPoolRealGo();
		}

		foBuild = cInfo;

		// transform position
		myTransform.parent = FieldMapManager.Get(foBuild.fieldType).transform;
		// The cell's x and y become world x and z at height 0; this is the footprint's corner, and
		// the bounds centre is offset by half the size.
		myTransform.position = new Vector3(foBuild.x, 0f, foBuild.y);

		// bounds
		float half = foBuild.size / 2f;

		// A size of 0 is derived by CalcSize. The bounds are then set again below in both cases,
		// so the first assignment only matters for the size it uses.
		if (foBuild.size != 0)
		{
			_bounds.center = new Vector3(foBuild.x + half, 0f, foBuild.y + half);
			_bounds.size = new Vector3(foBuild.size, 0f, foBuild.size);
		}
		else
		{
			foBuild.CalcSize();
		}

		//---------------------------------------
		half = foBuild.size / 2f;

		// For example x=10, y=20, size=3 gives centre (11.5, 0, 21.5) and size (3, 0, 3).
		_bounds.center = new Vector3(foBuild.x + half, 0f, foBuild.y + half);
		_bounds.size = new Vector3(foBuild.size, 0f, foBuild.size);

		//---------------------------------------
		// Signal to Field Map Information
		var fMap = FieldMapManager.Get(foBuild.fieldType).fMap;

		// Marks the footprint on the map; ClearFieldMapInfo undoes it when the object goes back to
		// the pool.
		fMap.SetOccupancy(foBuild.x, foBuild.y, foBuild.cell.occupancy, foBuild.size, true);
		Attach3DIconToMonster();
		AttachProgressToMonster();
		Attach3DIconToResource();
		gameObject.SetActive(true);

		// Calls OnCreateFromRecycler on every component of this object and its children that
		// defines it; DontRequireReceiver means it is no error if none do.
		BroadcastMessage("OnCreateFromRecycler", this, SendMessageOptions.DontRequireReceiver);

		// Random.Range with int bounds gives 0 to 9, so the first view check comes 0 to 0.18 s
		// later and the first monster check 0 to 0.9 s later. This spreads the checks of objects
		// created in the same frame.
		int randomNumber = UnityEngine.Random.Range(0, 10);
		nextUpdateTimeViewFrustum = Time.time + randomNumber * 0.02f;
		nextUpdateTimeMonster = Time.time + randomNumber * 0.1f;
		// Taken only at creation; an occupancy change through UpdateState does not change it.
		isMonster = (foBuild.cell.occupancy == GameLogic.Field.Field.Occupancy.MONSTER);
	}

	float nextUpdateTimeMonster = 0;
	float nextUpdateTimeViewFrustum = 0;
	bool isMonster;

	private void Update()
	{
		// The schedule grows by fixed steps from its last value rather than from Time.time, so
		// after a long stall a check runs on consecutive frames until the schedule catches up.
		if (isMonster && Time.time > nextUpdateTimeMonster)
		{
			nextUpdateTimeMonster += 1f;
			_CheckMonsterWithdraw();
		}
		if (Time.time > nextUpdateTimeViewFrustum)
		{
			nextUpdateTimeViewFrustum += 0.2f;
			_UpdateViewFrustum();
		}
	}

	//.........................................................................
	void _CheckMonsterWithdraw()
	{
		// leftUTCDueDay gives the time left until withdrawtime, and zero or less means the monster
		// has expired.
		long leftTime = PublicMethod.leftUTCDueDay(foBuild.withdrawtime);
		if (leftTime <= 0L)
		{
			// A level 1 monster that expires during a kill-monster tutorial also shows the expiry
			// alarm, ends the guide by force and closes the select dialog.
			if (foBuild.level == 1)
			{
				TutorialGuide tutorialGuide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;

				if (tutorialGuide != null)
				{
					if (tutorialGuide.Kind == (int)GameDefine.eTUTORIAL_TYPE.KILL_MONSTER)
					{
						PopUpAlarmDlg alarmDlg = null;

						alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
						alarmDlg.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_TUTORIAL_EXPIRED"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);

						NrTSingleton<TutorialManager>.Instance.ClearCurrentGuideByForce();
						UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
					}
				}
			}

			FieldMapMono fMapMono = null;
			Vector3 pos = new Vector3();
			int x = 0;
			int y = 0;
			FieldObject fieldObject = null;

			fMapMono = FieldMapManager.Get(foBuild.fieldType);

			pos = myTransform.position;

			// Truncating the world position gives back the cell coordinates set in
			// CreateFromRecycler.
			x = (int)pos.x;
			y = (int)pos.z;

			// After the map is asked to delete the instance at this cell, any FieldObject still
			// returned for the cell is deactivated so its Update stops.
			fMapMono.DeleteFieldObjectInstance(x, y);

			fieldObject = fMapMono.fManager.GetFieldObject(x, y);

			if (fieldObject != null)
			{
				fieldObject.gameObject.SetActive(false);
			}
		}
	}

	//.........................................................................
	void _UpdateViewFrustum()
	{
		FieldMapMono fMapMono = null;
		Vector3 pos = new Vector3();
		int x = 0;
		int y = 0;
		FieldObject fieldObject = null;

		fMapMono = FieldMapManager.Get(foBuild.fieldType);

		pos = myTransform.position;

		Vector3 curPos = GameCameraController.Instance.CamGroundPosition;

		// Distance is measured from the point the camera looks at on the ground.
		float dx = pos.x - curPos.x;
		float dy = pos.y - curPos.y;
		float dz = pos.z - curPos.z;

		float sqrDistance = (dx * dx) + (dy * dy) + (dz * dz);

		// Compares squared distances to avoid a square root; with BLOCK_CELL_SIZE 10 the radius is
		// 23 and the limit 529, so an object 25 units away (625) is removed.
		if (sqrDistance >= (fMapMono.fMap.BLOCK_CELL_SIZE * 2.3f) * (fMapMono.fMap.BLOCK_CELL_SIZE * 2.3f))
		{
			x = (int)pos.x;
			y = (int)pos.z;

			fMapMono.DeleteFieldObjectInstance(x, y);

			fieldObject = fMapMono.fManager.GetFieldObject(x, y);

			if (fieldObject != null)
			{
				fieldObject.gameObject.SetActive(false);
			}
		}
		else
		{
			// In range but outside the frustum only returns the model; the shell stays and keeps
			// polling, so the model comes back once the view reaches it again.
			bool visible = GameCameraController.Instance.IsInGameCameraViewFrustum(ref _bounds);
			if (visible)
			{
				if (_realGo == null)
				{
					_AcquireFromPoolRealGo();
				}
			}
			else
			{
				_ReleaseToPoolRealGo();
			}

			// A pending refresh runs only while the object is in range.
			if (updateComposit)
			{
				UpdateState();
				updateComposit = false;
			}

			dbgLevel = foBuild.level;
		}
	}

	//.........................................................................
	void OnClick()
	{
		// 섬 이동 처리 중인 경우 예외처리 한다.
		if (BuildingMove.MyselfAssultIsleMove || BuildingMove.MyselfIsleMove)
		{
			return;
		}

		if (!isActiveAndEnabled || isDisableOnClick)
		{
			return;
		}

		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.FIELDOBJECTGUILDE);

		// 가이드 화살표 떼어내기
		// 필드오브젝트가 가이드 화살표를 품고 있는 것을 알고 있으면 떼어내고, 모르면 directly 떼어낸다.			
		if (NrTSingleton<TutorialManager>.Instance.CurrentGuide == null)
		{
			NrTSingleton<TutorialManager>.Instance.DetachGuideArrowFromObject();
		}

		// Read before the quest helper is cleared, so the select dialog can still show the quest
		// effect for a guided object.
		bool isQuestGuideObj = fxGuideRing.IsActive;

		if (_questHelper != null)
		{
			_questHelper.OnClear();
			_questHelper = null;
		}

		// Hides the previous rampart selection's "Visible" child before this object becomes
		// current.
		if ((CurFieldObject != null)
		&& (CurFieldObject.foBuild.ndtKind == GameDefine.WORLD.NDT_RAMPART))
		{
			CurFieldObject.ShowVisible(false);
		}

		CurFieldObject = this;

		// Clears any fleet command, then opens the select dialog only if it allows it, anchored to
		// this object. The camera follows except on the Lobby field, and the cannon guide is shown
		// in either case.
		System.Action _OpenSelectDlg = () =>
		{
			GameCameraController.Instance.SetFieldFleetCommand(null);

			MainFieldSelectDlg selectDlg = UIFormManager.Instance.GetUIForm<MainFieldSelectDlg>();
			if (selectDlg.AllowOpenDlg)
			{
				#region
				selectDlg.SetParent(gameObject, fieldMenuLocalPos, occupancy == GameLogic.Field.Field.Occupancy.RESOURCE ? fieldMenuLocalScale * 1.7f : fieldMenuLocalScale);
				selectDlg.Open();
				selectDlg.SetPos((short)myTransform.localPosition.x, (short)myTransform.localPosition.z); // 길드 비관측 소속 요새의 길드 로고 표시를 위한 강수
				#endregion

				if (isQuestGuideObj)
				{
					selectDlg.GetFieldSelector<MainFieldSelectDlg.MainFieldSelector>().AttachQuestEffect();
				}

				if (NrTSingleton<User>.Instance.Field_Type != GameLogic.Field.FieldType.Lobby)
				{
					GameCameraController.Instance.SetTargetPos(myTransform.position, true);
				}
			}

			// 대포 타워 가이드 라인을 활성화
			VisibleCannonTowerGuide(true);
		};

		// NONE closes the dialog and recentres the camera; any occupancy not listed only changes
		// CurFieldObject.
		switch (occupancy)
		{
			case GameLogic.Field.Field.Occupancy.ISLE_FRIEND:
			case GameLogic.Field.Field.Occupancy.CARRIER:
				_OpenSelectDlg();
				break;

			case GameLogic.Field.Field.Occupancy.MONSTER:
				{
					Vector3 pos = myTransform.position;

					_OpenSelectDlg();
				}
				break;

			case GameLogic.Field.Field.Occupancy.RESOURCE:
				_OpenSelectDlg();
				break;
			case GameLogic.Field.Field.Occupancy.NONE:
				UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
				GameCameraController.Instance.SetTargetPos(myTransform.position, true, true);
				break;

			case GameLogic.Field.Field.Occupancy.MINE:
			case GameLogic.Field.Field.Occupancy.RADAR_MINE:
			case GameLogic.Field.Field.Occupancy.RADAR_OTHER:
			case GameLogic.Field.Field.Occupancy.FENCE:
			case GameLogic.Field.Field.Occupancy.ISLE_BASE:
			case GameLogic.Field.Field.Occupancy.MINE_MINE:
			case GameLogic.Field.Field.Occupancy.ISLE_OTHER:
				_OpenSelectDlg();
				break;
		}

		// Own radar objects also show their "Visible" child, which a later selection hides if it
		// is a rampart.
		if (occupancy == GameLogic.Field.Field.Occupancy.RADAR_MINE)
		{
			ShowVisible(true);
		}
	}

	//.........................................................................
	public void SelectObject()
	{
		// Selects from code rather than from a click: there are no move or enable guards, the
		// camera always retargets, no quest effect is attached, and CARRIER opens no dialog.
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.FIELDOBJECTGUILDE);

		// 가이드 화살표 떼어내기
		// 필드오브젝트가 가이드 화살표를 품고 있는 것을 알고 있으면 떼어내고, 모르면 directly 떼어낸다.			
		if (NrTSingleton<TutorialManager>.Instance.CurrentGuide == null)
		{
			NrTSingleton<TutorialManager>.Instance.DetachGuideArrowFromObject();
		}

		if (_questHelper != null)
		{
			_questHelper.OnClear();
			_questHelper = null;
		}

		if ((CurFieldObject != null)
		   && (CurFieldObject.foBuild.ndtKind == GameDefine.WORLD.NDT_RAMPART))
		{
			CurFieldObject.ShowVisible(false);
		}

		CurFieldObject = this;

		System.Action _OpenSelectDlg = () =>
		{
			GameCameraController.Instance.SetFieldFleetCommand(null);

			MainFieldSelectDlg selectDlg = UIFormManager.Instance.GetUIForm<MainFieldSelectDlg>();
			if (selectDlg.AllowOpenDlg)
			{
				#region
				selectDlg.SetParent(gameObject, fieldMenuLocalPos, occupancy == GameLogic.Field.Field.Occupancy.RESOURCE ? fieldMenuLocalScale * 1.7f : fieldMenuLocalScale);
				selectDlg.Open();
				selectDlg.SetPos((short)myTransform.localPosition.x, (short)myTransform.localPosition.z); // 길드 비관측 소속 요새의 길드 로고 표시를 위한 강수
				#endregion

				GameCameraController.Instance.SetTargetPos(myTransform.position, true, true);
			}

			// 대포 타워 가이드 라인을 활성화
			VisibleCannonTowerGuide(true);
		};

		switch (occupancy)
		{
			case GameLogic.Field.Field.Occupancy.ISLE_FRIEND:
				_OpenSelectDlg();
				break;
			case GameLogic.Field.Field.Occupancy.MONSTER:
				// Monsters get one more camera retarget after the dialog.
				_OpenSelectDlg();
				GameCameraController.Instance.SetTargetPos(myTransform.position, true, true);
				break;
			case GameLogic.Field.Field.Occupancy.RESOURCE:
				_OpenSelectDlg();
				break;
			case GameLogic.Field.Field.Occupancy.NONE:
				UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
				GameCameraController.Instance.SetTargetPos(myTransform.position, true, true);
				break;
			case GameLogic.Field.Field.Occupancy.MINE:
			case GameLogic.Field.Field.Occupancy.RADAR_MINE:
			case GameLogic.Field.Field.Occupancy.RADAR_OTHER:
			case GameLogic.Field.Field.Occupancy.FENCE:
			case GameLogic.Field.Field.Occupancy.ISLE_BASE:
			case GameLogic.Field.Field.Occupancy.MINE_MINE:
			case GameLogic.Field.Field.Occupancy.ISLE_OTHER:
				_OpenSelectDlg();
				break;
		}

		if (occupancy == GameLogic.Field.Field.Occupancy.RADAR_MINE)
		{
			ShowVisible(true);
		}
	}

	//.........................................................................
	public void ShowVisible(bool show)
	{
		// Looks only under the model, so it does nothing while no model is attached.
		if (_realGOTransform == null)
			return;

		var childTrans = _realGOTransform.FindChildRecursive("Visible");
		if (childTrans == null)
			return;

		childTrans.gameObject.SetActive(show);
	}

	//.........................................................................
	public void _AcquireFromPoolRealGo()
	{
		// realKind is recomputed before the pool lookup because for ramparts it is the skin's pool
		// key; the crack state is taken at the same moment.
		foBuild.realKind = getRampartKind();
		objectCracked = getRampartCracked();

		_realGo = RecycleManager.Instance.AcquireInstance(foBuild.realKind);
		// When the pool has nothing, this object serves as its own model and the method returns
		// before any refresh; the release code skips it because it equals gameObject.
		if (_realGo == null)
		{
			_realGo = gameObject; // self-build
			_realGOTransform = _realGo.transform;

			WDebug.FLogErrorFormat("Can't find from RecycleManager kind:{0}", foBuild.realKind);

			return;
		}

		_realGOTransform = _realGo.transform;

		// relationship between object(from recycler) and tween
		_realGOTransform.parent = myTransform;
		_realGOTransform.localPosition = Vector3.zero;
		_realGOTransform.localRotation = Quaternion.identity;

		// These refreshers need a model, which is why a state change made while culled takes
		// effect here.
		_UpdateIsleState(false);

		_UpdateMonsterState();

		// 자원 상태 체크
		_UpdateResourceState();

		// 대포타워에 붙어있는 가이드 라인을 숨긴다.
		VisibleCannonTowerGuide(false);

		// 항모상태 체크
		_UpdateCarrierState();
		_UpdateResouceSupport();

		_realGo.SetActive(true);

		// Level 0 means under construction.
		if (foBuild.level == 0)
		{
			ShowIcon_GuildBuildingConstruction();
		}
		else
		{
			VisibleBuildForm(false);

			// 길드건물이면 HP정보 체크
			{
				// Guild building data is looked up by cell; non-guild objects get null and skip
				// this block.
				PROTOCOL.COMMON.FIELD_GUILD_INFO fieldGuildInfo = NrTSingleton<GuildManager>.Instance.GetLocationBuildInfoFromCell(foBuild.x, foBuild.y);

				if (fieldGuildInfo != null)
				{
					Datas.GuildBuildingInfoData gBInfo = Datas.GuildBuildingInfo.Find(fieldGuildInfo.Kind, fieldGuildInfo.Level);
					if (gBInfo != null)
					{
						// 수리버튼이 표시될 경우 3D 아이콘 위치 보정을 위한 값 결정
						if (fieldGuildInfo.HP < gBInfo.Durability && foBuild.ndtKind != 1411
						   && foBuild.ndtKind != 1421)
						{
							ShowIcon_GuildBuildingRepair(gBInfo.RepairCount);
						}

						// Two kinds get a cooldown panel from Value[0] and Value[1], taken as
						// start and complete times; for the second kind it may follow the repair
						// icon created just above.
						switch (foBuild.ndtKind)
						{
							case 1421:
								ShowIcon_CoolTime(fieldGuildInfo.Value[0], fieldGuildInfo.Value[1], N3DWorkInfoDlg.WorkInfoFlag.GuildCannonTimer);
								break;

							case 1601:
								ShowIcon_CoolTime(fieldGuildInfo.Value[0], fieldGuildInfo.Value[1], N3DWorkInfoDlg.WorkInfoFlag.GuildMineTimer);
								break;
						}
					}
				}
			}
		}

		// The crack effect is attached to the model's DM_FX_Bottom dummy and only when none is
		// held.
		if (objectCracked)
		{
			if (null == _effectCracked)
			{
				_effectCracked = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_FIELD_RAMPART_BREAK, _realGOTransform.FindChildRecursive("DM_FX_Bottom").gameObject);
			}
		}

		// The rampart's Center renderer blends fully to the cracked look (1) or to the intact one
		// (0).
		if (foBuild.ndtKind == GameDefine.WORLD.NDT_RAMPART)
		{
			Transform trans = NkUtil.GetChild(_realGOTransform, "Center");

			if (null != trans)
			{
				FieldRampartRendererController mc = trans.GetComponent<FieldRampartRendererController>();

				if (mc != null)
				{
					if (objectCracked)
						mc.SetBlend(1.0f);
					else
						mc.SetBlend(0f);
				}
			}
		}

		if (foBuild.cell.occupancy == GameLogic.Field.Field.Occupancy.MONSTER)
		{
			SetMonsterBlend(variation);
		}
		else if (foBuild.cell.occupancy == GameLogic.Field.Field.Occupancy.ISLE_OTHER)
		{
			// When the guild has the BETRAYAL buff, other isles get a battle timer from the buff;
			// for example start 1000 and complete 1600 give a total of 600 seconds.
			Buff buff = NrTSingleton<GuildManager>.Instance.GetGuild().GetBuff((int)PROTOCOL.GuildRadarSkillKind.BETRAYAL);
			if (buff != null)
			{
				// The timer goes to whatever object the World map holds at this cell, which can be
				// this object.
				FieldObject radarEtcObj = FieldMapManager.Get(GameLogic.Field.FieldType.World).fManager.GetFieldObject(foBuild.x, foBuild.y);
				if (radarEtcObj != null)
				{
					TimeInfo timeInfo = new TimeInfo();
					timeInfo.timeType = TimeInfo.TimeType.BATTLE;
					timeInfo.progressCompleateTime = buff.m_lCompleteTime;
					timeInfo.progressTotalSecond = (buff.m_lCompleteTime - buff.m_lStartTime);
					radarEtcObj.SetTimeInfo(timeInfo);
				}
			}
		}

		_UpdateLevel();
		_UpdateInfo();
		_UpdateStatusFlag();

		// The refresh above is complete, so a pending deferred refresh is dropped.
		updateComposit = false;
	}

	//.........................................................................
	void _ReleaseToPoolRealGo()
	{
		// Only a pooled model is returned; a null or self-built model skips the effect cleanup,
		// apart from the buff skill effect at the end.
		if (_realGo != null && _realGo != gameObject)
		{
			// The kind stored on the model is used so it returns to the pool it came from.
			int kind = _realGo.GetComponent<RecycleProp>().kind;

			RecycleManager.Instance.ReleaseInstance(kind, _realGo);
			_realGo = null;

			// The loop sound stops before the effect is returned.
			if (_goFxSmoke != null)
			{
				// 소리제거
				PublicSoundMethod.loopPlay3DSound_CastleBurn(false, _goFxSmoke);

				FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_ATTACHED_ASSAULT_FIRE, _goFxSmoke);
				FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_ATTACHED_ASSAULT_FIRE_CASTLEINFO, _goFxSmoke);
			}
			if (_goFxShield != null)
			{
				FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_FIELD_SHIELD_BUFF, _goFxShield);
			}
			if (_goFxShieldSystem != null)
			{
				FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_SHIELD_SYSTEM_BUFF, _goFxShieldSystem);
			}
			ReleaseFireWorksEffect();
			for (int i = 0; i < 3; i++)
			{
				if (_FxCarrierFire[i] != null)
				{
					FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_CARRIER_OBJECT_FIRE, _FxCarrierFire[i]);
					_FxCarrierFire[i] = null;
				}
				if (_FxCarrierSmoke[i] != null)
				{
					FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_ATTACHED_ASSAULT_FIRE_CASTLEINFO, _FxCarrierSmoke[i]);
					_FxCarrierSmoke[i] = null;
				}
			}

			_goFxSmoke = null;
			_goFxShield = null;
			_goFxShieldSystem = null;

			DettachGuideRingEffect();

			// The build form is hidden before return so a model reused later does not show it.
			if (foBuild.level == 0)
			{
				VisibleBuildForm(false);
			}

			if (null != _effectConstruction)
			{
				FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_CASTLE_CONSTRUCTION, _effectConstruction);
				_effectConstruction = null;
			}

			if (_N3DWorkInfoDlg != null)
			{
				Destroy(_N3DWorkInfoDlg.gameObject);
				_N3DWorkInfoDlg = null;
			}

			if (_fleetStateDlg != null)
			{
				Destroy(_fleetStateDlg.gameObject);
				_fleetStateDlg = null;
			}

			if (_resourceSupportHeadup != null)
			{
				Destroy(_resourceSupportHeadup.gameObject);
				_resourceSupportHeadup = null;
			}

			if (null != _effectCracked)
			{
				FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_FIELD_RAMPART_BREAK, _effectCracked);
				_effectCracked = null;
			}

			_DisableStatusFlag();
		}

		// Released whether or not a pooled model was attached.
		if (null != _effectFieldBuffSkill)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_FIELD_BUFF_SKILL, _effectFieldBuffSkill);
			_effectFieldBuffSkill = null;
		}

		updateComposit = false;
	}

	//.........................................................................
	public void _AttachMonsterDefeatEffect()
	{
		if (_realGo)
		{
			// If DM_FX already holds the explosion child, its lifetime is extended to 15 seconds
			// instead of adding a second effect.
			Transform dummy = _realGOTransform.FindChildRecursive("DM_FX");
			if (null != dummy)
			{
				Transform child = dummy.FindChildRecursive("FX_Field_Armada_Explosion");
				if (null != child)
				{
					FXManager.Instance.FxTimeExtension(child.gameObject, 15.0f);
				}
				else
				{
					FXManager.Instance.AcquireInstanceManaged(Recycler.KIND_OBJ.FX_FIELD_MONSTER_DEFEAT, dummy.gameObject, 15.0f);
				}
			}
		}
	}

	//.........................................................................
	public void _AttachMonsterDieEffect()
	{
		if (_realGo)
		{
			Transform dummy = _realGOTransform.FindChildRecursive("DM_FX");
			if (null != dummy)
			{
				// Existing children of DM_FX, such as a defeat effect, are destroyed before the
				// death effect is attached.
				NGUITools.DestroyChildren(dummy);

				FXManager.Instance.AcquireInstanceManaged(Recycler.KIND_OBJ.FX_FIELD_MONSTER_DIE, dummy.gameObject, 15.0f);
			}

			Animator anim = _realGo.GetComponentInChildren<Animator>();

			if (anim)
			{
				anim.Play("F_Monster_Die"); // AI에서 변경한다.
			}
		}
	}

	//.........................................................................
	public void _AttachMonsterDieEffect3D()
	{
		if (_realGo != null)
		{
			GameObject fx = null;

			// The effect is created with no parent and moved to DM_FX's world position; if the
			// dummy is missing it stays where FXManager put it.
			fx = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_FIELD_MONSTER_DIE_3D, null, Vector3.zero, null, null, 0, true, 0f, -1, true);
			if (fx)
			{
				Transform dummy = _realGOTransform.FindChildRecursive("DM_FX");

				if (null != dummy)
				{
					fx.transform.position = dummy.position;
				}
			}
		}
	}

	//.........................................................................
	public void _GuildRampartDieEffect()
	{
		if (_realGo != null)
		{
			GameObject fx = null;

			// Same pattern as the 3D monster death: a free effect moved to the DM_FX_Bottom dummy
			// when there is one.
			fx = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_FIELD_RAMPART_DIE, null, true, 3.0f);
			if (fx)
			{
				Transform dummy = _realGOTransform.FindChildRecursive("DM_FX_Bottom");

				if (null != dummy)
				{
					fx.transform.position = dummy.position;
				}
			}
		}
	}

	/// <summary>
	/// 사용 중인 가속 아이템이 있을 경우 이펙트 및 사운드 출력한다.
	/// </summary>
	public void _AttachItemPeriodUsingEffect()
	{
		if (null == _realGo)
			return;

		Transform dummy = _realGOTransform.FindChildRecursive("DM_FX");
		if (null == dummy)
			return;

		FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_ATTACHED_ACCELERATION_ITEM, dummy.gameObject, true);

		// OVERLAP lets this sound play on top of one already playing.
		AudioManager.Instance.PlaySFX(dummy.gameObject, "event_Acceleration", AudioManager.ePlayType.OVERLAP);
	}

	//.........................................................................
	void _UpdateGuildRampart()
	{
		if (foBuild.ndtKind == GameDefine.WORLD.NDT_RAMPART)
		{
			// 길드 영토인 경우 길드 랭킹과 연동되어 있는 스킨을 사용한다.			
			foBuild.realKind = getRampartKind();

			// If the skin kind or the crack state differs from the attached model, the model is
			// swapped; with no model nothing is swapped, and the next acquisition uses both
			// values.
			bool crack = getRampartCracked();

			if (_realGo != null)
			{
				int kind = _realGo.GetComponent<RecycleProp>().kind;

				if (foBuild.realKind != kind || crack != objectCracked)
				{
					// 실제 프리팹과의 바인딩에 속한 정보가 변경된 경우이니 교체한다.
					_ReleaseToPoolRealGo();
					_AcquireFromPoolRealGo();
				}
			}
		}
	}

	//.........................................................................
	void _UpdateIsleState(bool isLooseBattle)
	{
		bool OCC_MY_ISLE = (foBuild.cell.occupancy == GameLogic.Field.Field.Occupancy.ISLE_FRIEND);

		if (GameMain.Instance.mainStage.Equals("IntroStage"))
		{
			OCC_MY_ISLE = true; // 케이온 와치타워처럼 자신이 파괴되었을 때 파괴된 상태를 나타내는 식별자
		}

		// Returns unless this is an isle the local user owns and a model is attached.
		if (false == OCC_MY_ISLE || _realGo == null)
		{
			return;
		}

		Transform dummy = null;

		// 일시적인 점령시 화염 및 폭음
		if (isLooseBattle)
		{
			// The one-off burn effect and explosion sound sit on DM_FX_Buff; without that dummy
			// nothing plays.
			dummy = myTransform.FindChildRecursive("DM_FX_Buff");

			if (dummy != null)
			{
				// 폭음
				GameObject burnFx = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_FIELD_INSTANTBURNING, null, true);
				if (burnFx != null)
				{
					burnFx.transform.position = dummy.position;
					burnFx.transform.localScale = dummy.localScale;
				}

				AudioManager.Instance.Play3DSound(burnFx, "battle_explosion_rampart", false, 1, 16, 1f, 0f);
			}
		}

		Vector3 pos = myTransform.position;

		// Fireworks are attached only when none exist and Territory marks this position as a
		// fireworks isle.
		if (_goFxFireWorks == null && NrTSingleton<Territory>.Instance.IsFireWorksIsle(new Vector2(pos.x, pos.z)))
		{
			AcquireFireWorksEffect();
		}

		dummy = myTransform.FindChildRecursive("DM_FX");

		// OCC_MY_ISLE is true past the early return, so burning is shown when the cell is on fire
		// and not under assault.
		if (foBuild.cell.fire && !(foBuild.cell.assault && OCC_MY_ISLE))
		{
			if (_goFxSmoke == null)
			{
				// The smoke flag chooses the castle-info variant of the fire effect.
				if (!foBuild.cell.smoke)
				{
					_goFxSmoke = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_ATTACHED_ASSAULT_FIRE,
						dummy != null ? dummy.gameObject : gameObject);
				}
				else
				{
					_goFxSmoke = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_ATTACHED_ASSAULT_FIRE_CASTLEINFO,
						dummy != null ? dummy.gameObject : gameObject);
				}

				PublicSoundMethod.loopPlay3DSound_CastleBurn(true, _goFxSmoke);
			}
		}
		else
		{
			if (_goFxSmoke != null)
			{
				// 소리제거
				PublicSoundMethod.loopPlay3DSound_CastleBurn(false, _goFxSmoke);

				FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_ATTACHED_ASSAULT_FIRE, _goFxSmoke);
				FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_ATTACHED_ASSAULT_FIRE_CASTLEINFO, _goFxSmoke);
				_goFxSmoke = null;
			}
		}

		//--------------------------------
		// 실드 : 쉴드 시스템 스킬 상태 체크
		if (foBuild.IsShieldSystem && foBuild.cell.shield && !(foBuild.cell.assault && OCC_MY_ISLE))
		{
			if (_goFxShieldSystem == null)
			{
				// 보호막 파티클 on
				dummy = myTransform.FindChildRecursive("DM_FX_Buff");

				_goFxShieldSystem = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_SHIELD_SYSTEM_BUFF,
					dummy != null ? dummy.gameObject : gameObject);

				if (_goFxShield != null)
				{
					FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_FIELD_SHIELD_BUFF, _goFxShield);
					_goFxShield = null;
				}
			}
		}
		//--------------------------------
		// 실드 : 위의 상태를 벗어날 경우의 처리
		else if (foBuild.cell.shield && !(foBuild.cell.assault && OCC_MY_ISLE))
		{
			// 보호막 : 주둔 병력 기반
			if (_goFxShield == null)
			{
				// 보호막 파티클 on
				dummy = myTransform.FindChildRecursive("DM_FX_Buff");

				_goFxShield = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_FIELD_SHIELD_BUFF,
					dummy != null ? dummy.gameObject : gameObject);

				if (_goFxShieldSystem != null)
				{
					FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_SHIELD_SYSTEM_BUFF, _goFxShieldSystem);
					_goFxShieldSystem = null;
				}
			}
		}
		else
		{
			// OFF
			if (_goFxShield != null)
			{
				FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_FIELD_SHIELD_BUFF, _goFxShield);
				_goFxShield = null;
			}

			if (_goFxShieldSystem != null)
			{
				FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_SHIELD_SYSTEM_BUFF, _goFxShieldSystem);
				_goFxShieldSystem = null;
			}
		}
	}

	//.........................................................................
	void _UpdateMonsterState()
	{
		// Attached before the checks, so the reward icon appears even while no model is attached.
		Attach3DIconToMonster();

		if (foBuild.cell.occupancy != GameLogic.Field.Field.Occupancy.MONSTER || _realGo == null)
		{
			return;
		}

		Transform dummy = null;

		dummy = _realGOTransform.FindChildRecursive("DM_FX");
		if (dummy != null)
		{
			// DM_FX is moved 1.5 units along x and z from the model's origin.
			dummy.position = new Vector3(_realGOTransform.position.x + 1.5f
				, _realGOTransform.position.y
				, _realGOTransform.position.z + 1.5f);
		}

		Transform ship_root = _realGOTransform.FindChildRecursive("Ship_Root");
		if (ship_root != null)
		{
			// Centres Ship_Root in the footprint; size 3 gives local (1.5, 0, 1.5).
			ship_root.localPosition = new Vector3(foBuild.size / 2f,
												  0f,
												  foBuild.size / 2f);
		}
	}

	//.........................................................................
	void _UpdateResourceState()
	{
		Attach3DIconToResource();

		if (foBuild.cell.occupancy != GameLogic.Field.Field.Occupancy.RESOURCE
		   || _realGo == null)
		{
			return;
		}
	}

	//.........................................................................
	void _UpdateCarrierState()
	{
		if (foBuild.cell.occupancy != GameLogic.Field.Field.Occupancy.CARRIER
		   || _realGo == null)
		{
			return;
		}

		// 항모 파괴시 이펙트 갱신
		UpdateCarrierEffect();

		// 회전값 초기화
		_realGOTransform.localPosition = Vector3.zero;
		_realGOTransform.localRotation = Quaternion.Euler(0, 0, 0);

		Transform centerTrans = _realGOTransform.FindChildRecursive("Center");

		// Facing is applied only when both coordinates of the other position are non-zero.
		if (centerTrans != null && foBuild.otherPos_x != 0 && foBuild.otherPos_y != 0)
		{
			// 회전값 초기화
			centerTrans.localPosition = new Vector3(1, 0, 1);
			centerTrans.localRotation = Quaternion.Euler(0, 0, 0);

			// 로컬 좌표계로 변환한 소속족 요새의 위치
			Vector3 fromPos = Vector3.zero;
			fromPos.x = foBuild.otherPos_x;
			fromPos.z = foBuild.otherPos_y;

			// 로컬 좌표계 기준으로 비행체가 요새을 바라보는 방향
			Vector3 targetPos = Vector3.zero;
			targetPos.x = foBuild.x;
			targetPos.z = foBuild.y;

			Vector3 forward = Vector3.zero;
			// Direction from the other position to this carrier on the ground plane; for example
			// other (100, 50) and carrier (110, 50) give (10, 0, 0), facing +x.
			forward = targetPos - fromPos;

			centerTrans.transform.forward = forward;
			CarrierDyeController cdc = _realGo.GetComponent<CarrierDyeController>();

			if (cdc != null)
			{
				cdc.SetPattern(ref foBuild.carrierPainting);
				cdc.ShowCarrierOnAircraft(foBuild.carrierID);
			}

			// The model is moved to the C2 layer and its DM_CastleInfo child to C4.
			_realGOTransform.SetLayersRecursively("C2");

			if (_realGOTransform.FindChildRecursive("DM_CastleInfo") != null)
			{
				_realGOTransform.FindChildRecursive("DM_CastleInfo").SetLayersRecursively("C4");
			}
		}
	}

	public void UpdateCarrierExplosionEffect(GameLogic.Field.FieldObjBuilder cInfo)
	{
		if (_realGo == null || cInfo.cell.occupancy != GameLogic.Field.Field.Occupancy.CARRIER)
			return;

		// Replaces foBuild directly without the rest of UpdateState, so only the carrier effects
		// reflect the new record here.
		foBuild = cInfo;

		if (foBuild.cell.fire || foBuild.cell.smoke)
		{
			Transform trans = _realGOTransform.FindChildRecursive("Center");
			if (null != trans)
			{
				FXManager.Instance.AcquireInstanceManaged(Recycler.KIND_OBJ.FX_FIELD_CARRIER_DIE, trans.gameObject, 2f);
			}

			_realGo.SetActive(true);

			Animator anim = _realGo.GetComponentInChildren<Animator>();

			if (anim)
			{
				// The Exit trigger, Rebind and Play restart the hit animation from its first
				// frame.
				anim.SetTrigger("Exit");
				anim.Rebind();
				anim.Play("F_Carrier_Animaion_Hit");
			}
		}

		// 항모 파괴시 이펙트 갱신
		UpdateCarrierEffect();
	}

	void UpdateCarrierEffect()
	{
		Recycler.KIND_OBJ kind = 0;
		Transform[] dmFx = new Transform[3];

		for (int i = 0; i < 3; i++)
		{
			// A missing dummy skips its slot. Fire wins over smoke, and turning one on releases
			// the other in the same slot.
			dmFx[i] = _realGOTransform.FindChildRecursive("DM_FX_Fire0" + (1 + i));

			if (dmFx[i] == null)
			{
				continue;
			}

			if (foBuild.cell.fire)
			{
				kind = Recycler.KIND_OBJ.FX_CARRIER_OBJECT_FIRE;

				if (_FxCarrierFire[i] == null)
				{
					_FxCarrierFire[i] = FXManager.Instance.AcquireInstance(kind, dmFx[i].gameObject);

					// 화염 파티클 on
					PublicSoundMethod.loopPlay3DSound_CastleBurn(true, _FxCarrierFire[i]);
				}

				// 연기 파티클 off
				if (_FxCarrierSmoke[i] != null)
				{
					FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_ATTACHED_ASSAULT_FIRE_CASTLEINFO, _FxCarrierSmoke[i]);
					PublicSoundMethod.loopPlay3DSound_CastleBurn(false, _FxCarrierSmoke[i]);
					_FxCarrierSmoke[i] = null;
				}
			}
			else if (foBuild.cell.smoke)
			{
				kind = Recycler.KIND_OBJ.FX_ATTACHED_ASSAULT_FIRE_CASTLEINFO;

				if (_FxCarrierSmoke[i] == null)
				{
					_FxCarrierSmoke[i] = FXManager.Instance.AcquireInstance(kind, dmFx[i].gameObject);

					// 연기 파티클 on
					PublicSoundMethod.loopPlay3DSound_CastleBurn(true, _FxCarrierSmoke[i]);
				}

				// 불꽃 파티클 off
				if (_FxCarrierFire[i] != null)
				{
					FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_CARRIER_OBJECT_FIRE, _FxCarrierFire[i]);
					PublicSoundMethod.loopPlay3DSound_CastleBurn(false, _FxCarrierFire[i]);
					_FxCarrierFire[i] = null;
				}
			}
			else
			{
				// 불꽃 파티클 off
				if (_FxCarrierFire[i] != null)
				{
					PublicSoundMethod.loopPlay3DSound_CastleBurn(false, _FxCarrierFire[i]);
					FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_CARRIER_OBJECT_FIRE, _FxCarrierFire[i]);
					_FxCarrierFire[i] = null;
				}

				// 연기 파티클 off
				if (_FxCarrierSmoke[i] != null)
				{
					PublicSoundMethod.loopPlay3DSound_CastleBurn(false, _FxCarrierSmoke[i]);
					FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_ATTACHED_ASSAULT_FIRE_CASTLEINFO, _FxCarrierSmoke[i]);
					_FxCarrierSmoke[i] = null;
				}
			}
		}
	}

	//.........................................................................
	void _UpdateLevel()
	{
		if (_realGo == null)
		{
			return;
		}

		if (_realGo.GetComponent<RecycleProp>().LevelObject == null)
		{
			return;
		}

		TileUVSelector levelObj = _realGo.GetComponent<RecycleProp>().LevelObject.GetComponent<TileUVSelector>();

		if (levelObj == null)
		{
			return;
		}

		// Fixed scale and alignment with the C2 camera's forward keep the level sprite facing the
		// camera.
		levelObj.transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);
		levelObj.transform.forward = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C2).transform.forward;

		// 0 = not exist
		levelObj.SetTileIndex(foBuild.level - 1);
	}

	//.........................................................................
	public void _UpdateInfo()
	{
		if (_realGo == null)
		{
			return;
		}

		if (foBuild.cell.occupancy == GameLogic.Field.Field.Occupancy.ISLE_FRIEND)
		{
			if (foBuild.cell.assault && foBuild.cell.occupancy == GameLogic.Field.Field.Occupancy.ISLE_FRIEND)
			{
				// An isle under assault is drawn at half alpha, otherwise fully opaque.
				BuildingMove.ChangeIsleColor(gameObject, "Center", new Color(1f, 1f, 1f, 0.5f));
			}
			else
			{
				BuildingMove.ChangeIsleColor(gameObject, "Center", new Color(1f, 1f, 1f, 1f));
			}
		}

		RecycleProp rclProp = _realGo.GetComponent<RecycleProp>();

		if (null == rclProp)
			return;

		if (null == rclProp.CastleInfoDlg)
		{
			return;
		}

		// The listed occupancies show the info dialog; any other hides it.
		if (occupancy == GameLogic.Field.Field.Occupancy.ISLE_FRIEND
			|| occupancy == GameLogic.Field.Field.Occupancy.RESOURCE
			|| occupancy == GameLogic.Field.Field.Occupancy.MONSTER
			|| occupancy == GameLogic.Field.Field.Occupancy.ISLE_BASE
			|| occupancy == GameLogic.Field.Field.Occupancy.MINE_MINE
			|| occupancy == GameLogic.Field.Field.Occupancy.RADAR_MINE
			|| occupancy == GameLogic.Field.Field.Occupancy.MINE
			|| occupancy == GameLogic.Field.Field.Occupancy.RADAR_OTHER
			|| occupancy == GameLogic.Field.Field.Occupancy.FENCE
			|| occupancy == GameLogic.Field.Field.Occupancy.ISLE_OTHER
			|| occupancy == GameLogic.Field.Field.Occupancy.CARRIER
			)
		{
			rclProp.CastleInfoDlg.SetActive(true);

			CastleInfoDlg dlg = rclProp.CastleInfoDlg.GetComponent<CastleInfoDlg>();

			// The CastleInfoDlg component is added once and then stays on the pooled model's
			// object, so binding and Init run only on its first use.
			if (dlg == null)
			{
				dlg = rclProp.CastleInfoDlg.AddComponent<CastleInfoDlg>();
				dlg.Owner = UIFormManager.Instance;
				dlg.BindUIControls();
				dlg.BindUIEvents();

				dlg.Init();
				dlg.SetControl();
			}

			dlg.Open();

			dlg.SetField(foBuild);

			dlg.SetTimeInfo(_timeInfo);

			if (occupancy == GameLogic.Field.Field.Occupancy.ISLE_OTHER)
			{
				// The radar countdown is the time left until _timeInfo's completion time.
				if ((rclProp.GetComponentInChildren<RadarController>() != null) && (null != _timeInfo))
				{
					long progressRemainTime = PublicMethod.leftUTCDueDay(_timeInfo.progressCompleateTime);

					rclProp.GetComponentInChildren<RadarController>().SetVisible(true, progressRemainTime);
				}
			}
		}
		else
		{
			rclProp.CastleInfoDlg.SetActive(false);
		}
	}

	//.........................................................................
	void _UpdateStatusFlag()
	{
		if (statusFlag == null)
		{
			// no action needed
			return;
		}

		// A hidden flag lets the resource bonus icon return.
		if (_displayFlag == false)
		{
			statusFlag.SetActive(false);
			Attach3DIconToResource();

			return;
		}

		int flagIndex = -1;

		// Only MY_ALLEIGENCE can give a flag; every other status leaves -1 and hides it.
		switch (foBuild.fieldObjStatus)
		{
			case GameDefine.eFIELD_OBJECT_STATUS.MY_ALLEIGENCE:

				// 자원의 경우 추가 처리(본인의 수집정보, 길드원 수집정보, 기타 수집정보)
				GameLogic.Field.FieldResource rsData = FieldMapManager.Get(foBuild.fieldType).fManager.GetFieldResourceData(foBuild.x, foBuild.y);

				// Priority order: the local user's collection (0), then a guild member's (1), then
				// any other lord's (2).
				if (rsData.IsMyCollect())
				{
					// 수집중인 자원에 본인의 수집정보가 없을 수는 없다 이 경우는 비정상 처리된 경우임
					if (rsData.GetFieldFleetBuilderByUserID(NrTSingleton<User>.Instance.UID).fleetIId == 0)
					{
						statusFlag.SetActive(false);
						Attach3DIconToResource();
						return;
					}

					flagIndex = 0;
				}
				else if (rsData.HasGuildMemberCollect(NrTSingleton<User>.Instance.UID))
				{
					flagIndex = 1;
				}
				else if (rsData.GetCollectLordCount() > 0)
				{
					flagIndex = 2;
				}
				break;
		}

		selectFlagIndex = flagIndex;

		if (selectFlagIndex == -1)
		{
			statusFlag.SetActive(false);
			Attach3DIconToResource();
			return;
		}

		statusFlag.SetActive(true);

		// While the flag shows, the bonus icon and the support icon are removed.
		Dettach3DIconToResource();
		DettachResourceSupportIcon();

		MeshRenderer mr = statusFlagMat.GetComponent<MeshRenderer>();
		Material mat = mr.materials[0];

		switch (selectFlagIndex)
		{
			case 0:
				mat.SetColor("_Color", new Color32(0, 149, 255, 255)); // Mine
				break;

			case 1:
				mat.SetColor("_Color", new Color32(60, 234, 61, 255)); // Guild
				break;

			default:
				mat.SetColor("_Color", new Color32(255, 73, 73, 255)); // etc
				break;
		}
	}

	//.........................................................................
	void _DisableStatusFlag()
	{
		if (statusFlag != null)
		{
			statusFlag.SetActive(false);
		}
	}

	//.........................................................................
	public void UpdateStatus(DEFINE.GameDefine.eFIELD_OBJECT_STATUS pStatus)
	{
		// Stores the status and re-evaluates the flag at once.
		foBuild.fieldObjStatus = pStatus;

		_UpdateStatusFlag();
	}

	//.........................................................................
	public void UpdateFlag()
	{
		_UpdateStatusFlag();
	}

	//.........................................................................
	public void SetTimeInfo(TimeInfo info)
	{
		// The timer is stored even while culled; _UpdateInfo applies it only when a model is
		// attached.
		_timeInfo = info;

		_UpdateInfo();
	}

	//.........................................................................
	public void VisibleBuildForm(bool value)
	{
		if (_realGo == null)
		{
			return;
		}

		// Looks only under the model, so with no model the call does nothing.
		Transform buildForm = _realGOTransform.FindChildRecursive("T_BuildForm_Lv");
		if (buildForm != null)
		{
			buildForm.gameObject.SetActive(value);
		}
	}

	//.........................................................................
	public void UpdateLanguage()
	{
		if (null != _realGo)
		{
			RecycleProp rclProp = _realGo.GetComponent<RecycleProp>();

			if (null != rclProp && null != rclProp.CastleInfoDlg)
			{
				CastleInfoDlg dlg = rclProp.CastleInfoDlg.GetComponent<CastleInfoDlg>();

				if (null != dlg)
				{
					dlg.OnLanguageChange();
				}
			}
		}

		// The title is fetched again only when a text key is set.
		if (foBuild.titleTextKey != null && foBuild.titleTextKey.CompareTo(string.Empty) != 0)
		{
			foBuild.title = ValtaNix.NTextManager.Instance.GetText(foBuild.titleTextKey);
		}
	}

	//.........................................................................
	void ShowIcon_GuildBuildingConstruction()
	{
		VisibleBuildForm(true);

		// For another guild's building only the construction effect is shown. For the local user's
		// own guild, the erection panel is also created, placed at the cell with a height offset
		// that depends on the occupancy.
		if (foBuild.uid != NrTSingleton<User>.Instance.GUILDID)    //내꺼를 짓는게 아니면
		{
			if (null == _effectConstruction)
			{
				_effectConstruction = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_CASTLE_CONSTRUCTION, _realGOTransform.FindChildRecursive("DM_FX_Bottom").gameObject);
			}
		}
		else
		{
			if (NrTSingleton<User>.Instance.GUILDID != 0)            //내껀데 길드가 있으면
			{
				if (null == _effectConstruction)
				{
					_effectConstruction = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_CASTLE_CONSTRUCTION, _realGOTransform.FindChildRecursive("DM_FX_Bottom").gameObject);
				}
				//건설중인 영토별, 해당 dummy 기준 Y값 어느정도 보정.
				Transform child = _realGOTransform.FindChildRecursive("DM_FX_Bottom");
				if (null == child)
				{
					child = myTransform;
				}

				float correctValue = 0;
				if (occupancy == GameLogic.Field.Field.Occupancy.FENCE)
				{
					correctValue = -0.3f;
				}
				else if (occupancy == GameLogic.Field.Field.Occupancy.MINE ||
				occupancy == GameLogic.Field.Field.Occupancy.MINE_MINE || occupancy == GameLogic.Field.Field.Occupancy.ISLE_OTHER)
				{
					correctValue = 0.1f;
				}
				else if (occupancy == GameLogic.Field.Field.Occupancy.ISLE_BASE)
				{
					correctValue = 0.35f;
				}
				else if (occupancy == GameLogic.Field.Field.Occupancy.RADAR_MINE || occupancy == GameLogic.Field.Field.Occupancy.RADAR_OTHER)
				{
					correctValue = -1.3f;
				}

				N3DWorkInfo info = new N3DWorkInfo(N3DWorkInfoDlg.WorkInfoFlag.GuildErection);

				_N3DWorkInfoDlg = UIFormManager.Instance.InstantiateUIForm3DPosition<N3DWorkInfoDlg>("N3DWorkInfoDlg",
					FieldMapManager.Get(foBuild.fieldType).gameObject,
					new Vector3(foBuild.x, correctValue, foBuild.y),
					"UI Root");

				_N3DWorkInfoDlg.SetWorkInfo(info);
				_N3DWorkInfoDlg.SetCoord(foBuild.x, foBuild.y);
				// The fixed scale sizes the panel for world space.
				_N3DWorkInfoDlg.gameObject.transform.localScale = new Vector3(0.0085f, 0.0085f, 0.0085f);

				// Outside guild territory the support button is hidden for occupancies other than
				// FENCE and ISLE_BASE. For those two it is hidden once durability reaches the
				// table value, and if that lookup fails the button is left as it is.
				if (foBuild.IsGuildRegion == 0)
				{
					Datas.GuildBuildingInfoData gbInfo = Datas.GuildBuildingInfo.Find(1431, 1);

					if (gbInfo == null)
					{
						return;
					}

					if (occupancy != GameLogic.Field.Field.Occupancy.FENCE && occupancy != GameLogic.Field.Field.Occupancy.ISLE_BASE)
					{
						_N3DWorkInfoDlg.ShowGuildSupportButton(false);
					}
					else
					{
						if (foBuild.durability >= gbInfo.Durability)
						{
							_N3DWorkInfoDlg.ShowGuildSupportButton(false);
						}
					}
				}
			}
		}
	}

	//.........................................................................
	void ShowIcon_CoolTime(long startTime, long CompleteTime, N3DWorkInfoDlg.WorkInfoFlag flag)
	{
		N3DWorkInfo info = new N3DWorkInfo(flag);

		// Start and complete times come from the guild info's Value array.
		info.GuildCannonLaunchStartTime = startTime;
		info.GuildCannonLaunchCompleteTime = CompleteTime;

		Vector3 position = new Vector3(foBuild.x, 0f, foBuild.y);

		// A repair icon shown just before (kind 1601) stays when the timer panel would destroy
		// itself for want of a launch window; otherwise the timer panel replaces it and takes
		// over its repair button.
		bool repairIcon = _N3DWorkInfoDlg != null;
		if (repairIcon)
		{
			if (CompleteTime - startTime <= 0)
				return;
			Destroy(_N3DWorkInfoDlg.gameObject);
			_N3DWorkInfoDlg = null;
		}

		_N3DWorkInfoDlg = UIFormManager.Instance.InstantiateUIForm3DPosition<N3DWorkInfoDlg>("N3DWorkInfoDlg",
			FieldMapManager.Get(foBuild.fieldType).gameObject,
			position,
			"UI Root");

		_N3DWorkInfoDlg.SetWorkInfo(info);
		_N3DWorkInfoDlg.SetCoord(foBuild.x, foBuild.y);
		// The repair button it takes over shows only inside guild territory.
		if (repairIcon)
			_N3DWorkInfoDlg.ShowGuildRepairButton(foBuild.IsGuildRegion != 0);
	}

	//.........................................................................
	void OffEffect()
	{

	}

	//.........................................................................
	void ShowIcon_GuildBuildingRepair(int RepairCount)
	{
		// Only the local user's own guild buildings get a repair panel, and only when the user is
		// in a guild.
		if (NrTSingleton<User>.Instance.GUILDID != 0 &&
		   foBuild.uid == NrTSingleton<User>.Instance.GUILDID) // 내 길드 건물
		{
			//건설중인 영토별, 해당 dummy 기준 Y값 어느정도 보정.
			Transform child = _realGOTransform.FindChildRecursive("DM_FX_Bottom");
			if (null == child)
			{
				child = myTransform;
			}

			float correctValue = 0;
			if (occupancy == GameLogic.Field.Field.Occupancy.FENCE)
			{
				correctValue = -0.3f;
			}
			else if (occupancy == GameLogic.Field.Field.Occupancy.MINE ||
			occupancy == GameLogic.Field.Field.Occupancy.MINE_MINE || occupancy == GameLogic.Field.Field.Occupancy.ISLE_OTHER)
			{
				correctValue = 0.1f;
			}
			else if (occupancy == GameLogic.Field.Field.Occupancy.ISLE_BASE)
			{
				correctValue = 0.35f;
			}
			else if (occupancy == GameLogic.Field.Field.Occupancy.RADAR_MINE || occupancy == GameLogic.Field.Field.Occupancy.RADAR_OTHER)
			{
				correctValue = -1.3f;
			}

			N3DWorkInfo info = new N3DWorkInfo(N3DWorkInfoDlg.WorkInfoFlag.GuildRepair);

			_N3DWorkInfoDlg = UIFormManager.Instance.InstantiateUIForm3DPosition<N3DWorkInfoDlg>("N3DWorkInfoDlg",
				FieldMapManager.Get(foBuild.fieldType).gameObject,
				new Vector3(foBuild.x, correctValue, foBuild.y),
				"UI Root");

			_N3DWorkInfoDlg.SetWorkInfo(info);
			_N3DWorkInfoDlg.SetCoord(foBuild.x, foBuild.y);
			// The price shown comes from the table's RepairCount.
			_N3DWorkInfoDlg.SetRepairPrice(RepairCount);
			_N3DWorkInfoDlg.gameObject.transform.localScale = new Vector3(0.0085f, 0.0085f, 0.0085f);

			Datas.GuildBuildingInfoData gbInfo = Datas.GuildBuildingInfo.Find(foBuild.ndtKind, foBuild.level);

			if (gbInfo == null)
			{
				return;
			}

			// Outside guild territory the repair button is hidden. Inside, it is shown when
			// durability is below the table value, except for two kinds excluded by id.
			if (foBuild.IsGuildRegion == 0)
			{
				_N3DWorkInfoDlg.ShowGuildRepairButton(false);
			}
			else
			{
				// 수리버튼이 표시될 경우 3D 아이콘 위치 보정을 위한 값 결정
				if (foBuild.ndtKind != 1411 &&
					foBuild.ndtKind != 1421 &&
				   foBuild.durability < gbInfo.Durability)
				{
					_N3DWorkInfoDlg.ShowGuildRepairButton(true);
				}
			}
		}
	}

	//.........................................................................
	public void SetActive_N3DWorkInfoDlg(bool bActive)
	{
		if (null == _N3DWorkInfoDlg)
			return;

		_N3DWorkInfoDlg.gameObject.SetActive(bActive);
	}

	//.........................................................................
	public void AttachGuideRingEffect()
	{
		// 활성 체크
		if (fxGuideRing.IsActive)
		{
			return;
		}

		Transform dmHeadup = null;
		if (occupancy == GameLogic.Field.Field.Occupancy.RESOURCE)
		{
			dmHeadup = myTransform.FindChildRecursive("DM_Headup");
		}
		else
		{
			dmHeadup = myTransform.FindChildRecursive("DM_FX");
		}

		// The ring goes on DM_Headup for resources and on DM_FX otherwise, falling back to this
		// object when the dummy is missing.
		GameObject ringAnchor = (dmHeadup != null) ? dmHeadup.gameObject : gameObject;

		fxGuideRing.AttachGuideRingEffect(ringAnchor);

		// 리스트에 등록한다.
		NrTSingleton<TutorialManager>.Instance._tutorialGuideFieldObject.Add(this);
	}

	//.........................................................................
	public void DettachGuideRingEffect(bool removeList = true)
	{
		if (fxGuideRing.IsActive)
		{
			fxGuideRing.DettachGuideRingEffect();
		}

		// With removeList false the ring is detached but this object stays in the tutorial list.
		if (removeList)
		{
			// 리스트에서 삭제한다.
			NrTSingleton<TutorialManager>.Instance._tutorialGuideFieldObject.Remove(this);
		}
	}

	//.........................................................................
	void ReleaseEffects()
	{
		if (_effectConstruction != null)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_CASTLE_CONSTRUCTION, _effectConstruction);
			_effectConstruction = null;
		}
	}

	//.........................................................................
	void Attach3DIconToMonster()
	{
		if (foBuild.cell.occupancy == GameLogic.Field.Field.Occupancy.MONSTER)
		{
			// 시나리오상 획득 아이템이 없다면
			if (foBuild.UnconditionalGiveItemKind <= 0)
			{
				// no action needed
				return;
			}
			Datas.ItemInfoData itemData = Datas.ItemInfo.Find(foBuild.UnconditionalGiveItemKind);
			if (itemData != null)
			{
				// Created once, raised 1 unit above its default local position, showing the reward
				// item.
				if (_fleetStateDlg == null)
				{
					_fleetStateDlg = UIFormManager.Instance.InstantiateUIForm3D<FleetStateDlg>("FleetStateDlg", gameObject, null, string.Empty, "UI Root");

					Vector3 dummyPos = _fleetStateDlg.transform.localPosition;
					dummyPos.y += 1f;

					_fleetStateDlg.transform.localPosition = dummyPos;
					_fleetStateDlg.SetMonsterIcon(itemData);
					_fleetStateDlg.Open();
				}
			}
		}
	}

	//.........................................................................
	void AttachProgressToMonster()
	{
		// The emperor's work timer from Territory becomes this object's battle timer; for example
		// start 1000 and complete 4600 give 3600 seconds total.
		if (foBuild.IsEmperor())
		{
			var fieldWork = NrTSingleton<Territory>.Instance.GetEmperorFieldWork();

			if (null != fieldWork)
			{
				_timeInfo = new TimeInfo();
				_timeInfo.progressCompleateTime = fieldWork.compleateTime;
				_timeInfo.progressTotalSecond = fieldWork.compleateTime - fieldWork.startTime;
				_timeInfo.timeType = TimeInfo.TimeType.BATTLE;
			}
		}
	}

	//.........................................................................
	void Attach3DIconToResource()
	{
		// The bonus icon is shown only for resources with a positive bonus ratio whose status is
		// NONE or MY_GIVE.
		if (foBuild.cell.occupancy == GameLogic.Field.Field.Occupancy.RESOURCE
		   && foBuild.ResourceBonusRatio > 0)
		{
			if (foBuild.fieldObjStatus == GameDefine.eFIELD_OBJECT_STATUS.NONE
				|| foBuild.fieldObjStatus == GameDefine.eFIELD_OBJECT_STATUS.MY_GIVE)
			{
				if (_fleetStateDlg == null)
				{
					_fleetStateDlg = UIFormManager.Instance.InstantiateUIForm3D<FleetStateDlg>("FleetStateDlg", gameObject, null, string.Empty, "UI Root");

					Vector3 dummyPos = _fleetStateDlg.transform.localPosition;
					dummyPos.y += 1f;

					_fleetStateDlg.transform.localPosition = dummyPos;
					_fleetStateDlg.SetMResourceIcon(foBuild.ResourceBonusRatio);
					_fleetStateDlg.Open();
				}
			}
		}
	}

	//.........................................................................
	void Dettach3DIconToResource()
	{
		Dettach3DIcon();
	}

	//.........................................................................
	void Dettach3DIcon()
	{
		if (_fleetStateDlg != null)
		{
			// The GameObject is destroyed, not the component, and the reference is cleared either
			// way.
			if (_fleetStateDlg.gameObject != null)
			{
				Destroy(_fleetStateDlg.gameObject);
			}

			_fleetStateDlg = null;
		}
	}

	//.........................................................................
	void DettachResourceSupportIcon()
	{
		if (_resourceSupportHeadup != null)
		{
			if (_resourceSupportHeadup.gameObject != null)
			{
				Destroy(_resourceSupportHeadup.gameObject);
			}

			_resourceSupportHeadup = null;
		}
	}

	//.........................................................................
	void Attach3DResouceSupport(Transform parent)
	{
		// The local user's own isle never gets a support icon.
		if (NrTSingleton<User>.Instance.UID == foBuild.uid)
			return;

		if (foBuild.cell.occupancy == GameLogic.Field.Field.Occupancy.ISLE_FRIEND
			&& _resourceSupportHeadup == null)
		{
			Transform dm_Headup = parent.FindChildRecursive("DM_Headup");

			if (null == dm_Headup)
			{
				return;
			}

			_resourceSupportHeadup = UIFormManager.Instance.InstantiateUIForm3D<N3DLordImageDlg>("N3DLordImageDlg", dm_Headup.gameObject, "UI Root");

			Vector3 localPos = _resourceSupportHeadup.transform.localPosition;
			_resourceSupportHeadup.transform.localPosition = localPos;
			_resourceSupportHeadup.transform.localScale = Vector3.one;

			_resourceSupportHeadup.SetSprite("icon_SupportResources", "Atlas_Common");
			_resourceSupportHeadup.SetControl();

			_resourceSupportHeadup.Open();
		}
	}

	//.........................................................................
	void _UpdateResouceSupport()
	{
		if (foBuild.cell.occupancy != GameLogic.Field.Field.Occupancy.ISLE_FRIEND
		   || _realGo == null)
		{
			return;
		}

		// Shown only on another member's isle in the local user's own guild, and only when both
		// are in a guild.
		if (NrTSingleton<User>.Instance.UID == foBuild.uid)
			return;

		// 길드가입 상태
		if (NrTSingleton<User>.Instance.GUILDID == 0
			|| foBuild.guildID == 0
			|| foBuild.guildID != NrTSingleton<User>.Instance.GUILDID)
			return;

		List<GuildBattleReport> waitLists = NrTSingleton<GuildManager>.Instance.GetGuild().GetUserRallyWaitList(foBuild.uid);

		// 지원 요청 중인 상태 or 최고레벨 상태 or 집결 요청 중인 상태
		if(waitLists.Count <= 0 && foBuild.resSupport.IsCanRequestResourceSupport)
		{
			Transform dm_Headup = _realGOTransform.FindChildRecursive("DM_Headup");

			if (null == dm_Headup)
			{
				return;
			}

			if (_resourceSupportHeadup != null)
			{
				return;
			}

			_resourceSupportHeadup = UIFormManager.Instance.InstantiateUIForm3D<N3DLordImageDlg>("N3DLordImageDlg", dm_Headup.gameObject, "UI Root");

			_resourceSupportHeadup.transform.localScale = Vector3.one;
			_resourceSupportHeadup.SetControl();

			_resourceSupportHeadup.SetSprite("icon_SupportResources", "Atlas_Common");

			// 클릭이벤트
			_resourceSupportHeadup.OnClickEvent = delegate ()
			{
				PopupGuildResourceSupport resDlg = UIFormManager.Instance.OpenUIForm<PopupGuildResourceSupport>("Popup_Guild_Supply", "UI Root");

				if (resDlg)
				{
					// Value1 of the support record is sent as the resource type, narrowed to
					// short.
					long ResType = foBuild.resSupport.Value1;

					resDlg.SetPopupTypeSend(foBuild.x, foBuild.y, (short)ResType);
				}
			};
		}
		else
		{
			if (_resourceSupportHeadup == null)
			{
				return;
			}

			DettachResourceSupportIcon();
		}
	}

	public void SetMonsterBlend(float blendValue)
	{
		// The true argument includes inactive children, so meshes hidden now still get the blend.
		// Reading .material gives each renderer its own material instance.
		SkinnedMeshRenderer[] smr = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
		for (int i = 0; i < smr.Length; i++)
		{
			if (smr[i] == null)
			{
				continue;
			}
			if (smr[i].material != null)
			{
				smr[i].material.SetFloat("_Blend", blendValue);
			}
		}
	}

	public void UpdatePlunderEquipItemIcon(bool forceHide = false)
	{
		if (foBuild.cell.occupancy != GameLogic.Field.Field.Occupancy.ISLE_FRIEND)
		{
			return;
		}

		if (_realGo == null)
		{
			return;
		}

		RecycleProp rclProp = _realGo.GetComponent<RecycleProp>();

		if (null == rclProp)
		{
			return;
		}

		// The plunder item icon is toggled by the dialog itself unless forceHide hides it
		// outright.
		CastleInfoDlg dlg = rclProp.CastleInfoDlg.GetComponent<CastleInfoDlg>();
		if (dlg != null)
		{
			if (forceHide)
			{
				dlg.ShowAndHidePlunderEquipItemIcon(false);
			}
			else
			{
				dlg.ShowAndHidePlunderEquipItemIcon();
			}
		}
	}

	public void Set_GuildBuildingRepairBtn(PROTOCOL.COMMON.FIELD_GUILD_INFO fieldGuildInfo)
	{
		if (fieldGuildInfo == null)
		{
			return;
		}

		if (fieldGuildInfo.Level == 0)
		{
			return;
		}

		Datas.GuildBuildingInfoData gbInfo = Datas.GuildBuildingInfo.Find(fieldGuildInfo.Kind, fieldGuildInfo.Level);

		if (gbInfo == null)
		{
			return;
		}

		// With no work panel the model is reacquired, which re-runs the guild info check in
		// _AcquireFromPoolRealGo and may create the repair panel used below; this happens even
		// when the object is out of view.
		if (null == WorkInfoDlg)
		{
			if (_realGo != null)
			{
				_ReleaseToPoolRealGo();
			}
			_AcquireFromPoolRealGo();
		}

		if (null != WorkInfoDlg)
		{
			// HP at or above the table durability hides the button; otherwise it is shown, except
			// for the two kinds excluded by id.
			if (gbInfo.Durability <= fieldGuildInfo.HP)
			{
				WorkInfoDlg.ShowGuildRepairButton(false);
			}
			else
			{
				if (fieldGuildInfo.Kind != 1411 &&
					fieldGuildInfo.Kind != 1421)
				{
					WorkInfoDlg.ShowGuildRepairButton(true);
				}
			}
		}
	}

	//.........................................................................
	public void ShowShipCaveIcon()
	{
		if (_realGo == null)
		{
			return;
		}

		RecycleProp rclProp = _realGo.GetComponent<RecycleProp>();

		if (null == rclProp)
		{
			return;
		}

		if (null == rclProp.CastleInfoDlg)
		{
			return;
		}

		rclProp.CastleInfoDlg.SetActive(true);

		CastleInfoDlg dlg = rclProp.CastleInfoDlg.GetComponent<CastleInfoDlg>();

		if (null == dlg)
		{
			return;
		}

		dlg.ShowShipCaveIcon();
	}

	public void ShowCarrierHeadupIcon(bool active, short posX, short posY)
	{
		if (_realGo == null)
		{
			return;
		}

		RecycleProp rclProp = _realGo.GetComponent<RecycleProp>();

		if (null == rclProp)
		{
			return;
		}

		if (null == rclProp.CastleInfoDlg)
		{
			return;
		}

		rclProp.CastleInfoDlg.SetActive(true);

		CastleInfoDlg dlg = rclProp.CastleInfoDlg.GetComponent<CastleInfoDlg>();

		if (null == dlg)
		{
			return;
		}

		// 활성화 상태가 아니라면
		if (!active)
		{
			// 숨겨준다
			dlg.HideCarrierRepairIcon();
			dlg.HideAssembleIcon();
			dlg.HideCarrierUpgradedIcon();
		}
		else
		{
			// Priority: the upgrade icon first, then the assemble icon, and the repair icon only
			// when neither could be shown.
			bool bRet = false;

			// 병합 체크
			bRet = dlg.ShowCarrierUpgradedIcon(posX, posY);
			
			if (false == bRet)
			{
				bRet = dlg.ShowAssembleIcon(foBuild.uid, posX, posY);

				// 모두 노출시키지 못한 경우만 수리 아이템 체크
				if (false == bRet)
				{
					dlg.ShowCarrierRepairIcon(posX, posY);
				}
			}
		}
	}

	//.........................................................................
	public void HideCarrierUpgradeIcon()
	{
		if (_realGo == null)
		{
			return;
		}

		RecycleProp rclProp = _realGo.GetComponent<RecycleProp>();

		if (null == rclProp)
		{
			return;
		}

		if (null == rclProp.CastleInfoDlg)
		{
			return;
		}

		CastleInfoDlg dlg = rclProp.CastleInfoDlg.GetComponent<CastleInfoDlg>();

		if (null == dlg)
		{
			return;
		}

		dlg.HideCarrierUpgradedIcon();
	}

	//.........................................................................
	public void UpdataIsleHeadupIcon(bool active, short posX, short posY)
	{
		if (_realGo == null)
		{
			return;
		}

		RecycleProp rclProp = _realGo.GetComponent<RecycleProp>();

		if (null == rclProp || null == rclProp.CastleInfoDlg)
		{
			return;
		}

		rclProp.CastleInfoDlg.SetActive(true);

		CastleInfoDlg dlg = rclProp.CastleInfoDlg.GetComponent<CastleInfoDlg>();

		if (null == dlg)
		{
			return;
		}

		// 활성화 상태가 아니라면
		if (!active)
		{
			// 숨겨준다
			dlg.HideIsleRepairIcon();
			dlg.HideAssembleIcon();
		}
		else
		{
			// Priority: the assemble icon first, then the repair icon only if assembly could not
			// be shown.
			bool bRet = false;

			// 병합 체크
			bRet = dlg.ShowAssembleIcon(foBuild.uid, posX, posY);

			// 모두 노출시키지 못한 경우만 수리 아이템 체크
			if (false == bRet)
			{
				dlg.UpdataIsleRepairIcon(posX, posY);
			}
		}
	}

	public static Transform GetFieldTargetTransform(FieldObject fo)
	{
		// Picks the anchor child by occupancy: DM_FX_Buff for own isles and carriers, Center for
		// resources, DM_FX otherwise. It returns null when that child is missing.
		if (fo.foBuild.cell.occupancy == GameLogic.Field.Field.Occupancy.ISLE_FRIEND ||
		   fo.foBuild.cell.occupancy == GameLogic.Field.Field.Occupancy.CARRIER)
		{
			return fo.myTransform.FindChildRecursive("DM_FX_Buff");
		}
		else if (fo.foBuild.cell.occupancy == GameLogic.Field.Field.Occupancy.MONSTER)
		{
			return fo.myTransform.FindChildRecursive("DM_FX");
		}
		else if (fo.foBuild.cell.occupancy == GameLogic.Field.Field.Occupancy.RESOURCE)
		{
			return fo.myTransform.FindChildRecursive("Center");
		}
		else
		{
			return fo.myTransform.FindChildRecursive("DM_FX");
		}
	}

	/// <summary>
	/// 대상 요새에 남은 항모 공습 -시도- 횟수를 반환한다
	/// </summary>
	/// <returns></returns>
	public int GetPossibleAirStrikeCount()
	{
		// 방어측 공습 실패 시간으로부터 ConstInfo.AirstrikeAttackLimitResetTime이 지났으면 카운트 리셋을 시킨다
		long time = foBuild.airStrikeDefenceFailTime + Datas.ConstInfo.AirstrikeAttackLimitResetTime;
		// The window runs from the last failed defence time plus the reset time; once it has
		// passed, the full limit is available again.
		long leftTime = PublicMethod.leftUTCDueDay(time);
		// 공습 실패 후 시간이 경과한 경우 
		if (leftTime <= 0L)
		{
			return Datas.ConstInfo.AirstrikeAttackLimitCount;
		}

		// 당일 남은 시도 횟수
		int leftCount = Datas.ConstInfo.AirstrikeAttackLimitCount - foBuild.airStrikeDefenceFailCount;
		// Clamped to the range 0 to the limit: with a limit of 3, one failure leaves 2 and five
		// failures leave 0.
		if (leftCount < 0)
		{
			leftCount = 0;
		}

		if (leftCount > Datas.ConstInfo.AirstrikeAttackLimitCount)
		{
			leftCount = Datas.ConstInfo.AirstrikeAttackLimitCount;
		}

		return leftCount;
	}

	/// <summary>
	/// 대상 요새에 공습 -시도- 횟수가 남아있지 않다면 true를 반환한다	
	/// </summary>
	/// <returns></returns>

	public bool IsFullAirStrikeLimitCount()
	{
		int possibleAirStrikeCount = GetPossibleAirStrikeCount();

		// True when the available count equals the limit.
		if (possibleAirStrikeCount == Datas.ConstInfo.AirstrikeAttackLimitCount)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// 대상 요새의 공습 시도횟수가 리셋되는  시간을 반환한다
	/// </summary>
	/// <returns>문자열 형태의 시간</returns>
	public string GetResetAirStrikeLimitTime()
	{
		// The time shown is the same reset moment computed in GetPossibleAirStrikeCount.
		return PublicMethod.leftGameTimeToUTCString(foBuild.airStrikeDefenceFailTime + Datas.ConstInfo.AirstrikeAttackLimitResetTime);
	}
}
