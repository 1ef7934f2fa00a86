using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Framework.CFSM;

using DEFINE;
using Recycler;

public class TerritoryBuildingController : MonoBehaviour
{
	/// <summary>
	/// Shared by every instance: Focus and ShowUpgradeDlg copy CurBuildingController here before
	/// another building becomes current, so the previous selection stays reachable.
	/// </summary>
	public static TerritoryBuildingController prevBuildingController = null;
    /// <summary>
    /// The building most recently made current. OnFocusComplete, OnFocusProcess, FocusEffect and
    /// the camera-controller helpers act on it rather than on this, so a stale value sends their
    /// work to another building.
    /// </summary>
    public static TerritoryBuildingController CurBuildingController = null;

	/// <summary>
	/// Record of one pooled effect spawned by AttachEffect; _recycleKind is kept because
	/// FXManager.ReleaseInstance is called with the same kind the instance was acquired with.
	/// </summary>
	public class _TerritoryEffect
	{
		public GameObject _effect;
		public KIND_OBJ _recycleKind;
		/// <summary>
		/// Loop effects are acquired without auto-release and survive OnDisable; non-loop ones are
		/// released there.
		/// </summary>
		public bool isLoopEffect;
	}

	/// <summary>
	/// A work update waiting to be applied by CoUpdateState, keyed in _updatestocks by the work
	/// IDX; _state holds the type name of the state the update is meant for.
	/// </summary>
	private struct UpdateStock
	{
		public PROTOCOL.COMMON.WORK_INFO _workinfo;
		public string _state;

		public UpdateStock(PROTOCOL.COMMON.WORK_INFO i_info, string i_state)
		{
			_workinfo = i_info;
			_state = i_state;
		}

		/// <summary>
		/// Packs a reward-standby record into a WORK_INFO so both kinds share one dictionary;
		/// OnDisable unpacks it again when _state names the reward-standby state.
		/// </summary>
		public UpdateStock(PROTOCOL.COMMON.WORK_REWARD_STANDBY i_info, string i_state)
		{
			_workinfo = new PROTOCOL.COMMON.WORK_INFO();
			_workinfo.IDX = i_info.IDX;
			_workinfo.UID = i_info.UID;
			_workinfo.TARGET_IDX = i_info.TARGET_IDX;
			_workinfo.SHIP_ID = i_info.SHIP_ID;
			_workinfo.KIND = i_info.KIND;
			_workinfo.COUNT = i_info.COUNT;
			_workinfo.Value[0] = i_info.Value[0];
			_workinfo.Value[1] = i_info.Value[1];
			_state = i_state;
		}
	}
	
	/// <summary>
	/// Cached in Awake; CreateFromRecycler fills it again if it runs first.
	/// </summary>
	private Transform myTransform;
	
	public delegate void LevelChangeCallback( int curLevel );
	/// <summary>
	/// Multicast: RegistCallbackBuildingLevelChange adds to it, so registering the same handler
	/// twice makes it run twice.
	/// </summary>
	public LevelChangeCallback _LevelChangeCallback;

	/// <summary>
	/// True while the FocusEffect colour flash is running; OnFocusProcess skips its work during the
	/// flash unless isDontPlayFocusEffect is set.
	/// </summary>
	private bool isFocusEffect = false;
	/// <summary>
	/// Set from Focus's refreshUI argument; when true, OnFocusProcess runs even while a flash is in
	/// progress.
	/// </summary>
	private bool isDontPlayFocusEffect;

	public GameObject _goBuilding;  // 현재 성에 있는 건물

	/// <summary>
	/// The RecycleManager kind the model was acquired with; ReleaseToPool hands _goBuilding back
	/// under the same kind.
	/// </summary>
	private int _realGoKind = 0;	// Recycler로 사용중일때의 Kind valeu
	
	private TerritoryBuilding _buildingData = null;

	/// <summary>
	/// Seconds accumulated between CheckResourceBuildingState calls in Update.
	/// </summary>
	private float reourceCheckTimer = 0;

	/// <summary>
	/// Local position of a _Lock child under Center, recorded at setup and written back to every
	/// _Lock child in ReleaseToPool so a reused model starts from its original pose. With several
	/// _Lock children the last one found is kept.
	/// </summary>
	private Vector3 _initLockBuildingPosition;

	private BuildingStateDeco _deco;

	/// <summary>
	/// Set once TempCheckBuildingLock has sent an unlock request; nothing in this class clears it,
	/// so that path sends the request at most once per controller.
	/// </summary>
	private bool _sendServerUnlockPkt;
	/// <summary>
	/// Time.time of the last TempCheckBuildingLock evaluation, used to hold it to one check per 0.4
	/// seconds.
	/// </summary>
	private float _tempDeltaTime;

	/// <summary>
	/// Viewport-space bands used by Update: while the building's viewport position stays inside
	/// min..max on both axes its model is shown. The bands reach past 0..1, so models near the
	/// screen edge stay visible, and the large band is the widest.
	/// </summary>
	private static Vector2 m_BoundMinBasic = new Vector2(-0.4f, -0.4f);
	private static Vector2 m_BoundMaxBasic = new Vector2(1.8f, 1.8f);

	private static Vector2 m_BoundMinLarge = new Vector2(-0.8f, -0.8f);
	private static Vector2 m_BoundMaxLarge = new Vector2(2.0f, 2.0f);

	private static Vector2 m_BoundMinSmall = new Vector2(-0.4f, -0.4f);
	private static Vector2 m_BoundMaxSmall = new Vector2(1.5f, 1.5f);

	/// <summary>
	/// Band in use for this building, chosen by the BuildingData setter.
	/// </summary>
	private Vector2 m_CurBoundMin = new Vector2(-0.4f, -0.4f);
	private Vector2 m_CurBoundMax = new Vector2(1.8f, 1.8f);

	public TerritoryBuilding BuildingData
	{
		get { return _buildingData; }
		set
		{
			_buildingData = value;

			// Reset to the basic band first, so assigning a different kind, or null, never keeps
			// the previous building's band.
			m_CurBoundMin = m_BoundMinBasic;
			m_CurBoundMax = m_BoundMaxBasic;

			if (_buildingData != null)
			{
				// Example: kind 7 gets min (-0.8, -0.8) and max (2.0, 2.0), kind 10 gets min
				// (-0.4, -0.4) and max (1.5, 1.5), and any other kind keeps the basic -0.4..1.8.
				if (_buildingData.kind == 16 ||
					_buildingData.kind == 1 ||
					_buildingData.kind == 7)
				{
					m_CurBoundMin = m_BoundMinLarge;
					m_CurBoundMax = m_BoundMaxLarge;
				}
				else if (_buildingData.kind == 10 ||
						 _buildingData.kind == 6 ||
						 _buildingData.kind == 14)
				{
					m_CurBoundMin = m_BoundMinSmall;
					m_CurBoundMax = m_BoundMaxSmall;
				}
			}
		}
	}

	/// <summary>
	/// Write-only: true forces the name tween with the value 2, false hides the name through its
	/// tween; nothing happens before the name widget exists.
	/// </summary>
	public bool BuildingNameVisible
	{
		set
		{
			if (null != _N3DBuildingName)
			{
				if (value)
				{
					_N3DBuildingName.ShowNameTweenForced(2f);
				}
				else
				{
					_N3DBuildingName.ShowNameTween(false);
				}
			}
		}
	}

	public N3DWorkInfoDlg _N3DWorkInfoDlg;

	public N3DWorkInfoDlg _N3DLockInfoDlg;

	public N3DHarvestNum _N3DHarvestNum;
	public N3DBuildingNameDlg _N3DBuildingName;
	public N3DWorkInfoDlg _N3DTreasureInfoDlg;
	public N3DWorkInfoDlg _N3DGambleInfoDlg;

	/// <summary>
	/// Scale passed to N3DHarvestNum.ShowResourceCount for the floating resource numbers.
	/// </summary>
	[SerializeField]
	public float _scaleText = 1.5f;

	public GameObject effectShipPeople; // 배의 'People' 오브젝트를 입력해줄것!

	public GameObject launchingShip;	// 건조중인 배
	public GameObject launchingFestival;

    public GameObject shipBuildEffectObject01;	// 건조중인 배중 파티클부분.
    public GameObject shipBuildEffectObject02;

    public GameObject shipBuildEffectObject03;	// Token 이펙트

	public Transform HeadupRoot;

	public Transform LevelRoot;

	// 무료 건설, 개발 가능한 시간을 넘어가면 해당 건물의 Mon 아이콘 비활성화를 위해 사용함.
	public bool bFreeWorking = false;

	/// <summary>
	/// Effects attached through AttachEffect; released by DetachEffect and DetachEffectAll, and by
	/// OnDisable for non-loop entries.
	/// </summary>
	List<_TerritoryEffect>	_effects = new List<_TerritoryEffect>();

	/// <summary>
	/// Unit vector multiplied by the camera's headup and level sizes in Update.
	/// </summary>
	Vector3 BASIC_SCALE = new Vector3(1.0f, 1.0f, 1.0f);

	/// <summary>
	/// Main state machine holding the TerritoryBuildingState for the current work; Update drives
	/// UpdateCoState.
	/// </summary>
	CoFSM _state = new CoFSM(true);

	/// <summary>
	/// Updates queued by the Set* methods while CoUpdateState waits for the matching main state;
	/// OnDisable applies and clears whatever is left.
	/// </summary>
	Dictionary<long, UpdateStock> _updatestocks = new Dictionary<long, UpdateStock>();

	CastleInfoDlg _castleInfoDlg = null;
	public EventDelegate.Callback _unlockEndingCallback = null;

	[SerializeField]
	Color _focusColor = new Color(180.0f / 255.0f, 180.0f / 255.0f, 180.0f / 255.0f, 1.0f);

	Color _baseColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);

	/// <summary>
	/// One property block, reused for every renderer that FocusEffect tints.
	/// </summary>
	MaterialPropertyBlock focusMaterialPropertyBolck;

	MariGold _marigold = null;

	public ShipCreateAniController shipCreateAnimation;

	public MariGold MarigoldInstance
	{
		get { return _marigold; }
	}

	/// <summary>
	/// Recycle kind of launchingShip, filled by MakeShipRecycleModel through ref; -1 until a ship
	/// is made.
	/// </summary>
	public int launchingShipRecyclerKind = -1;

	N3DLevelFlag _levelFlagDlg = null;	// 건물 위 레벨 깃발

	public N3DLevelFlag LevelFlagDlg
	{
		get { return _levelFlagDlg; }
	}

	public HeadupDlg headupDlg;

	/// <summary>
	/// Caches the transform and creates the property block FocusEffect needs.
	/// </summary>
	public void Awake()
	{
		myTransform = transform;
		focusMaterialPropertyBolck = new MaterialPropertyBlock();
	}


	/// <summary>
	/// Recycler 사용, 현재는 GameObject [BuildingList] 확인해서 확인.
	/// </summary>
	public void CreateFromRecycler(int kind)
	{
		// Covers the case where this runs before Awake has cached the transform.
		if (null == myTransform)
		{
			myTransform = transform;
		}

		// Kept so ReleaseToPool can return the model to the pool it came from.
		_realGoKind = kind;

		_goBuilding = RecycleManager.Instance.AcquireInstance(kind);
			
		// With no pooled instance nothing else is set up, including the event subscription and the
		// headup.
		if (null == _goBuilding)
		{
			return;
		}
		
		_goBuilding.transform.parent = myTransform;
		_goBuilding.transform.localPosition = Vector3.zero;
		_goBuilding.SetActive(true);
		
		Transform buildingModel = _goBuilding.transform.FindChildRecursive("Center");
		// Shifts the model so its Center child sits on this object's origin: a Center at local (1,
		// 0, 2) puts the model at (-1, 0, -2).
		if( buildingModel ) _goBuilding.transform.localPosition -= buildingModel.localPosition;
        
        // Building Collider를 설정해준다.
		BoxCollider boxCollider = _goBuilding.GetComponent<BoxCollider>();
		// The model's collider is copied onto this object, moved by the same Center offset and
		// then disabled, so clicks land on this controller's collider rather than the model's. The
		// offset step uses the Center child found above and expects it to exist.
		if (null != boxCollider)
		{
			BoxCollider selfBoxCollider = gameObject.GetComponent<BoxCollider>();
			if (null == selfBoxCollider)
			{
				selfBoxCollider = gameObject.AddComponent<BoxCollider>();
			}
			
			selfBoxCollider.center = boxCollider.center;
			selfBoxCollider.size = boxCollider.size;
            
            selfBoxCollider.center -= buildingModel.localPosition;

			boxCollider.enabled = false;
		}
		
		// Records where the _Lock child starts, so ReleaseToPool can put it back after unlock
		// animations have moved it.
		for (int i = 0; i < myTransform.FindChildRecursive("Center").childCount; ++i)
		{
			Transform tTransform = myTransform.FindChildRecursive("Center").GetChild(i);
			if(tTransform.name.Contains("_Lock"))
			{
				_initLockBuildingPosition = tTransform.gameObject.transform.localPosition;
			}
		}

		// Hides the renderer on this object's parent once a building stands on it.
		if(null != myTransform.parent)
		{
			MeshRenderer render = myTransform.parent.GetComponent<MeshRenderer>();
			if(null != render)
			{
				render.enabled = false;
			}
		}
		
		// The widget and state setup below reads _buildingData and returns early when it is null,
		// so BuildingData must be assigned before this call.
		CreateLevelFlagDlg();	// 레벨 표시 필요하면 복원
		UpdateLevelFlag();
        UpdateLevel();
        ShowHeadupDlg(false);


		// Static event; every call here adds one more subscription of this handler.
		TerritoryController.onCompleteBuilding += OnCompleteBuilding;
		
		// deco
		_deco = gameObject.GetComponentInChildren<BuildingStateDeco>();

		// 업그레이드나 기타 상황이 있는지 체크
		CheckBuildingLock(); // 건물 잠금 체크. 잠금 상태임도 체크.

		// Starts the state machine from the work recorded for this building; see
		// SetWorkingState_AtLogin.
		SetWorkingState_AtLogin();

		CheckNeedRepair();

		// CreateResourceHarvest also creates this kind's headup dialog through ShowHeadupDlg.
		CreateResourceHarvest();
		CreateBuildingName();
		CreateMealpace();		// 식량창고에서 하였으므로 식량 부족때문으로 또 돌릴필요는 없다.
		SetMarigold();
		SetChallengeGate();

		// Assigned last; Update rescales these anchors only once they are found.
		HeadupRoot = _goBuilding.transform.FindChildRecursive("DM_Headup");
		LevelRoot = _goBuilding.transform.FindChildRecursive("DM_LV");
	}
	
	/// <summary>
	/// Same setup as CreateFromRecycler for a model already in _goBuilding, but it acquires nothing
	/// from the pool, does not subscribe to onCompleteBuilding, does not set the challenge gate and
	/// does not look up the headup and level anchors.
	/// </summary>
	public void SetBuilding()
	{
		if (null == _goBuilding)
		{
			return;
		}
		
		_goBuilding.transform.parent = myTransform;
		_goBuilding.transform.localPosition = Vector3.zero;
		_goBuilding.SetActive(true);
		
		Transform buildingModel = _goBuilding.transform.FindChildRecursive("Center");
		if( buildingModel ) _goBuilding.transform.localPosition -= buildingModel.localPosition;
        
        // Building Collider를 설정해준다.
		BoxCollider boxCollider = _goBuilding.GetComponent<BoxCollider>();
		if (null != boxCollider)
		{
			BoxCollider selfBoxCollider = gameObject.GetComponent<BoxCollider>();
			if (null == selfBoxCollider)
			{
				selfBoxCollider = gameObject.AddComponent<BoxCollider>();
			}
			
			selfBoxCollider.center = boxCollider.center;
			selfBoxCollider.size = boxCollider.size;
            
            selfBoxCollider.center -= buildingModel.localPosition;

			boxCollider.enabled = false;
		}
		
		for (int i = 0; i < myTransform.FindChildRecursive("Center").childCount; ++i)
		{
			Transform tTransform = myTransform.FindChildRecursive("Center").GetChild(i);
			if(tTransform.name.Contains("_Lock"))
			{
				_initLockBuildingPosition = tTransform.gameObject.transform.localPosition;
			}
		}

		if(null != myTransform.parent)
		{
			MeshRenderer render = myTransform.parent.GetComponent<MeshRenderer>();
			if(null != render)
			{
				render.enabled = false;
			}
		}
		
		CreateLevelFlagDlg();	// 레벨 표시 필요하면 복원
		UpdateLevelFlag();
        UpdateLevel();
        ShowHeadupDlg(false);

		// deco
		_deco = gameObject.GetComponentInChildren<BuildingStateDeco>();

		// 업그레이드나 기타 상황이 있는지 체크
		CheckBuildingLock(); // 건물 잠금 체크. 잠금 상태임도 체크.
		SetWorkingState_AtLogin();
		CheckNeedRepair();
		CreateResourceHarvest();
		CreateBuildingName();
		CreateMealpace();		// 식량창고에서 하였으므로 식량 부족때문으로 또 돌릴필요는 없다.
		SetMarigold();
	}

	public void RegistCallbackBuildingLevelChange(LevelChangeCallback callback)
	{
		_LevelChangeCallback += callback;
	}

	/// <summary>
	/// Kind 72 only: shows the FX_ChallengeGate child unless the building is still locked;
	/// coUnlockEffect calls it again after the unlock.
	/// </summary>
	void SetChallengeGate()
	{
		if (null == _buildingData)
		{
			return;
		}

		if (_buildingData.kind != 72)
		{
			return;
		}

		Transform t = myTransform.FindChildRecursive("FX_ChallengeGate");
		if (null != t)
		{
			if (_buildingData.GetStatus() == TerritoryBuilding.Status.LOCK)
			{
				t.gameObject.SetActive(false);
			}
			else
			{
				t.gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Tears down in reverse of setup: frees the building slot, ship models, state machine and
	/// effects, destroys the floating widgets, restores the _Lock pose and returns the model. This
	/// object itself goes back to the pool last, under kind BUNDLE_GAMEOBJECT_MAIN with value 0.
	/// </summary>
	public void ReleaseToPool()
	{
		HeadupRoot = null;
		LevelRoot = null;

		if (null != _buildingData)
		{
			// Runs before _buildingData is cleared because posIndex comes from it.
			TerritoryController.Instance.EnableEmptyDummy(_buildingData.posIndex, true);
			_buildingData = null;
		}

		DeleteShipLaunchingCeremony();
		DeleteLaunchingShip();

		_state.CleanUpCoState();
		DetachEffectAll();
		
		if (null != _N3DWorkInfoDlg)
		{
			Destroy(_N3DWorkInfoDlg.gameObject);
			_N3DWorkInfoDlg = null;
		}

		if (null != _N3DLockInfoDlg)
		{
			Destroy(_N3DLockInfoDlg.gameObject);
			_N3DLockInfoDlg = null;
		}

		if (null != _N3DHarvestNum)
		{
			Destroy(_N3DHarvestNum.gameObject);
			_N3DHarvestNum = null;
		}

		if (null != _N3DBuildingName)
		{
			Destroy(_N3DBuildingName.gameObject);
			_N3DBuildingName = null;
		}

		if (null != _N3DTreasureInfoDlg)
		{
			Destroy(_N3DTreasureInfoDlg.gameObject);
			_N3DTreasureInfoDlg = null;
		}

		if (null != _N3DGambleInfoDlg)
		{
            Destroy(_N3DGambleInfoDlg.gameObject);
			_N3DGambleInfoDlg = null;
		}

		// Must happen before the ReleaseInstance call below, while the model and its Center child
		// are still under this object.
		Transform centerTransform = myTransform.FindChildRecursive("Center");
		if (null != centerTransform)
		{
			if (0 < centerTransform.childCount)
			{
				for (int i = 0; i < centerTransform.childCount; ++i)
				{
					Transform tTransform = myTransform.FindChildRecursive("Center").GetChild(i);

					if (null != tTransform)
					{
						if (tTransform.name.Contains("_Lock"))
						{
							tTransform.gameObject.transform.localPosition = _initLockBuildingPosition;
						}
					}
				}
			}
		}

		isFocusEffect = false;

		// Uses _realGoKind, the kind the model was acquired with.
		RecycleManager.Instance.ReleaseInstance(_realGoKind, _goBuilding);

		if (null != _castleInfoDlg)
		{
			NGUITools.Destroy(_castleInfoDlg.gameObject);
			_castleInfoDlg = null;
		}

		if (null != _levelFlagDlg)
		{
			_levelFlagDlg.Close();
			NGUITools.Destroy(_levelFlagDlg.gameObject);
			_levelFlagDlg = null;
		}

		if (null != headupDlg)
		{
            headupDlg.Close();
            headupDlg = null;
		}

		// Everything attached to this object has been released by now, so the object is handed
		// back only after its children are gone.
		int key = KindId.GetKindValue(RecycleType.BUNDLE_GAMEOBJECT_MAIN, 0);
		RecycleManager.Instance.ReleaseInstance(key, gameObject);
	}

	/// <summary>
	/// Returns false without moving the camera while the building is locked (kind 20 excepted), and
	/// true once the camera move has been requested. fDuration 0 means the territory camera's
	/// normal smooth time. onlymove moves the camera without the completion callback, refreshUI
	/// lets OnFocusProcess run even during a flash, and center is passed on to SetTargetPos.
	/// </summary>
	public bool Focus( float fDuration=0.0f, bool onlymove=false, bool refreshUI=false, bool center =true)
	{
		if (20 != _buildingData.kind && IsBuildingLock() == true)
		{
			// When the unlock conditions already hold, a click sends the unlock request instead of
			// focusing.
			if (true == CheckLockCondition())
			{
				NrTSingleton<Territory>.Instance.Send_GS_BUILDING_UNLOCK_REQ(_buildingData.kind, _buildingData.posIndex);
				return false;
			}
			else
			{
				Datas.BuildingInfoData buildingInfo = Datas.BuildingInfo.Find(_buildingData.kind, _buildingData.Level);
				int reqBuildingKind = 0;
				int reqBuildingLevel = 0;
				// After the loop the two locals hold the last requirement pair, and only that pair
				// names the building and level in the message.
				for(int i=0;i<buildingInfo.ReqKindLevelLength ; i++)
				{
					Datas.IntPair pair = buildingInfo.GetReqKindLevel(i);
					reqBuildingKind = pair.Key;
					reqBuildingLevel = pair.Value;
				}

				PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
				// Kind 64 gets the mission message. For other kinds, if the required building's
				// info is missing, the generic locked message is shown.
				if (_buildingData.kind != 64)
				{
					Datas.BuildingInfoData data = Datas.BuildingInfo.Find(reqBuildingKind, reqBuildingLevel);
					if (null != data)
					{
						PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
						alarmDlg.Set(string.Format(ValtaNix.NTextManager.Instance.GetText("ERROR_REQUIRE_MORE_LEVEL"),
							ValtaNix.NTextManager.Instance.GetText(data.Name), reqBuildingLevel), "Round_Alarm");
					}
					else
					{
						alarmDlg.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_BUILDING_LOCKED"), "Round_Alarm");
					}
				}
				else
				{
                    // 전설 건설 구역은 퀘스트가 해금 조건이므로 별도로 처리한다.
                    PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
					alarmDlg.Set(string.Format(ValtaNix.NTextManager.Instance.GetText("ERROR_REQUIRE_COMPLETE_EPIC_MISSION")), "Round_Alarm");
				}
				return false;
            }
        }

		// Captures the outgoing current building before Territory.SetCurTerritoryController runs.
		prevBuildingController = CurBuildingController;
		
		Territory.SetCurTerritoryController(this);
		TerritoryController.Instance.SetAllBuildingName(false, CurBuildingController);

		// Example: Focus(0) uses the territory cam component's _moveSmoothTime_Normal; with no
		// component the move keeps duration 0.
		if(0.0f == fDuration)
		{
			DCamComponent comp = GameCameraController.Instance.GetCamComponent(GameCameraController.CamComponentType.Territory);
			if(null != comp)
			{
				fDuration = comp.ControllStock._moveSmoothTime_Normal;
			}
		}

		if (onlymove == true)
		{
			// No callback here, so OnFocusProcess and its menus do not run.
			GameCameraController.Instance.SetTargetPos(GameCameraController.CamComponentType.Territory, myTransform.position + GetCamYOffset(), fDuration, true, null, true);
		}
		else
		{
			isDontPlayFocusEffect = refreshUI;
			// OnFocusComplete is called when the camera reaches the target.
			GameCameraController.Instance.SetTargetPos(GameCameraController.CamComponentType.Territory, myTransform.position + GetCamYOffset(), fDuration, true, OnFocusComplete, true, center);
		}
		return true;
	}

	void OnCompleteBuilding()
	{
		if (_N3DBuildingName)
		{
			_N3DBuildingName.ShowNameTweenForced(2f);
		}
	}

	/// <summary>
	/// Works on CurBuildingController rather than this; if that building's model is not active yet,
	/// CoFocusProcess waits until it is.
	/// </summary>
	void OnFocusComplete()
	{
		if (null==CurBuildingController)
		{
			return;
		}
		if( CurBuildingController._goBuilding.activeInHierarchy == false )
		{
			StartCoroutine( CoFocusProcess() );
		}
		else
		{
			OnFocusProcess();
		}
	}
	
	/// <summary>
	/// Polls once per frame on this object, so disabling this object stops the wait and the menu
	/// never opens.
	/// </summary>
	IEnumerator CoFocusProcess()
	{
		while (CurBuildingController._goBuilding.activeInHierarchy == false)
		{
			yield return null;
		}

		OnFocusProcess();

        yield return null;
    }

	
	/// <summary>
	/// Opens the menu that fits the focused building's kind. Kinds 23, 53 and 20 always open
	/// MainBuildSelectDlg, 72 opens ChallengeDoorDlg, and 54 and 56 open nothing. Every other kind
	/// first checks for a waiting work reward and shows its icon instead of the menu.
	/// </summary>
	void OnFocusProcess()
	{
		// Skips while a flash is running unless the call came through a refreshUI focus.
		if (this.isFocusEffect && this.isDontPlayFocusEffect == false)
		{
			return;
		}

		if(null == _buildingData)
		{
			return;
		}

		if (null == CurBuildingController)
		{
			return;
		}

		if (_buildingData.kind == 23)
		{
			UIFormManager.Instance.OpenUIForm3D<MainBuildSelectDlg>("MainBuildSelectDlg", gameObject, "DM_Headup", "UI Root");
		}
		else if (_buildingData.kind == 54)
		{
		}
		else if (_buildingData.kind == 53)
        {
            UIFormManager.Instance.OpenUIForm3D<MainBuildSelectDlg>("MainBuildSelectDlg", gameObject, "DM_Headup", "UI Root");
        }
		else if (_buildingData.kind == 56)
		{
		}
        else if(_buildingData.kind == 72)
        {
            UIFormManager.Instance.OpenUIForm<ChallengeDoorDlg>("ChallengeDoorDlg");
        }
        else if(_buildingData.kind == 20)
        {
            UIFormManager.Instance.OpenUIForm3D<MainBuildSelectDlg>("MainBuildSelectDlg", gameObject, "DM_Headup", "UI Root");
        }
        else
        {
            // Maps the building kind to the command type whose reward may be waiting: 6 gives 5,
            // 21 and 22 give 11, 24 gives 12, 19 gives 23 and 18 gives 27; any other kind stays at
            // 0.
            int ewKind = 0;
            if (_buildingData.kind == 6 ) ewKind = 5;
            else if (_buildingData.kind == 22 ) ewKind = 11;
            else if (_buildingData.kind == 21 ) ewKind = 11;
            else if (_buildingData.kind == 24 ) ewKind = 12;
            else if (_buildingData.kind == 19 ) ewKind = 23;
            else if (_buildingData.kind == 18 ) ewKind = 27;

            // With a waiting reward the icon takes the click and the build menu is closed; without
            // one the menu opens.
            PROTOCOL.COMMON.WORK_REWARD_STANDBY work = NrTSingleton<Territory>.Instance.GetWorkRewardStandbyByCommandType(ewKind);
            if (null != work)
            {
                TerritoryController.Instance.UpdateWorkRewardStandbyIcon((GameDefine.eCOMMAND_TYPE)work.COMMANDTYPE, work.IDX);
                UIFormManager.Instance.CloseUIForm<MainBuildSelectDlg>("MainBuildSelectDlg");
            }
            else
            {
                UIFormManager.Instance.OpenUIForm3D<MainBuildSelectDlg>("MainBuildSelectDlg", gameObject, "DM_Headup", "UI Root");
            }
        }

		if(_N3DBuildingName)
			_N3DBuildingName.TurnOn();

		// Reports the building kind as a string, such as "6", to the tutorial step for building
		// menus.
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.BUILDINGMENU, string.Format("{0}", CurBuildingController.BuildingData.kind));
    }

	/// <summary>
	/// Offset added to the building position for camera targets, growing with the building's
	/// height. y = 2 gives (0, 0, 0), y = 7.5 gives t = 0.5 and (2.5, 0, 2.5), and y = 13 or higher
	/// gives (5, 0, 5). Mathf.Lerp clamps t, so heights below 2 give zero.
	/// </summary>
	Vector3 GetCamYOffset()
	{
		float offz = Mathf.Lerp(0.0f, 5.0f, (myTransform.position.y - 2.0f) / 11.0f);
		Vector3 cio = new Vector3(offz, 0.0f, offz);
		return cio;
	}

	/// <summary>
	/// Tints every renderer under CurBuildingController towards _focusColor and back. It runs two
	/// passes of five steps 0.03 seconds apart, with lerp factor i/4 = 0, 0.25, 0.5, 0.75, 1, about
	/// 0.3 seconds in all. Renderers under a ShipSilhouetteController are left untouched.
	/// </summary>
	IEnumerator FocusEffect()
	{
		MeshRenderer[] meshRender = CurBuildingController.GetComponentsInChildren<MeshRenderer>();

		if(meshRender == null || meshRender.Length == 0)
		{
			yield break;
		}

		// Starting colours are read from each material's _Color; renderers without a material fall
		// back to white.
		Color[] baseColor = new Color[meshRender.Length];
		for( int i = 0; i < meshRender.Length; ++i )
		{
			if( null == meshRender[i] )
				continue;

			if(meshRender[i].material != null )
			{
				if(meshRender[i].material.HasProperty("_Color") == true)
				{
					baseColor[i] = meshRender[i].material.color;
				}
			}
			else
			{
				baseColor[i] = _baseColor;
			}
		}

		// Set before the first yield, so OnFocusProcess already sees the flash as running.
		isFocusEffect = true;

		yield return YieldInstructionCache.WaitForSeconds(0);

		const float durationTotal = 0.15f;
		const int frameCount = 5;
		float durationFrame =  durationTotal / frameCount;

		for(int i = 0; i < frameCount; ++i)
		{
			yield return YieldInstructionCache.WaitForSeconds(durationFrame);

			for( int mI = 0; mI < meshRender.Length; ++mI )
			{
				if( null == meshRender[mI] ) continue;

				ShipSilhouetteController ShipSilhouetteController = meshRender[mI].GetComponentInParent<ShipSilhouetteController>();
				if(null == ShipSilhouetteController)
				{
					focusMaterialPropertyBolck.SetColor("_Color", Color.Lerp(baseColor[mI], _focusColor, i / (float)(frameCount - 1)));
					meshRender[mI].SetPropertyBlock(focusMaterialPropertyBolck);
				}
			}
		}

		for ( int i = 0; i < frameCount; ++i )
		{
			yield return YieldInstructionCache.WaitForSeconds(durationFrame);

			for ( int mI = 0; mI < meshRender.Length; ++mI )
			{
				if ( null == meshRender[mI] ) continue;

				ShipSilhouetteController ShipSilhouetteController = meshRender[mI].GetComponentInParent<ShipSilhouetteController>();
				if ( null == ShipSilhouetteController )
				{
					focusMaterialPropertyBolck.SetColor("_Color", Color.Lerp(_focusColor, baseColor[mI], i / (float)(frameCount - 1)));
					meshRender[mI].SetPropertyBlock(focusMaterialPropertyBolck);
				}
			}
		}

		isFocusEffect = false;
	}

	public void OnClick()
	{
		OnClick(false);
	}

	/// <summary>
	/// Order of precedence: while quest 551 is in progress only kind 16 reacts. After that come
	/// free completion on the work dialog, then a pending harvest, then free completion through the
	/// headup; otherwise the building is focused.
	/// </summary>
	public void OnClick(bool isCenterFocus)
	{
		IQuest quest = NrTSingleton<QuestManager>.Instance.NormalQuestList.Get(QuestList.QuestCompleteType.PROCESSING, 551);
		if (quest != null)
		{
			if (_buildingData.kind != 16)
			{
				PublicUIMethod.SetPopUpAlarmMsg(ValtaNix.NTextManager.Instance.GetText("ERROR_REPAIR_RAMPART_FIRST"));
				return;
			}
		}

		// CheckFreeWorkingState sets bFreeWorking when the remaining time fits within the free
		// build time.
		if (true == this.bFreeWorking)
		{
			if (null != _N3DWorkInfoDlg)
			{
				_N3DWorkInfoDlg.OnClick_FreeComplete();
			}
			return;
		}

		// 리소스 수확은 프리 작업, 식량 부족 상황보다 우선 순위가 낮다.
		if ((null != headupDlg) && (headupDlg.IsResourceFieldHeadUpDlg()) && (headupDlg.IsShowHarvestIcon()))
		{
			headupDlg.HarvestResource(false, false);
			return;
		}

		// 무료 건설은 식량 부족 상황보다 우선 순위가 높다.
		if (true == IsFreeWorkingState() && null != headupDlg)
		{
			headupDlg.OnClick_FreeComplete(null);
			return;
		}

		if (_N3DBuildingName)
			_N3DBuildingName.TurnOn();

		// The result is ignored; a locked building has already shown its message or sent its
		// unlock request inside Focus.
		if (false == Focus( 0.0f, false, false, isCenterFocus) )
		{
			
		}
	}

	// 현재 수확 가능 여부 (튜토리얼에서 사용)
	public bool CanHarvest()
	{
		// True only when the headup is a resource-field dialog showing its harvest icon, the same
		// test OnClick and Harvest use.
		if ( ( null != headupDlg ) && ( headupDlg.IsResourceFieldHeadUpDlg() ) && ( headupDlg.IsShowHarvestIcon() ) )
		{
			return true;
		}

		return false;
	}

	// 현재 건물 건설 가속 가능 여부 (튜토리얼에서 사용)
	public bool CanAcceleration()
	{
        // A positive COMPLETETIME on the building's work counts as acceleratable; the time is not
        // compared with now.
        if (BuildingData != null && BuildingData.workInfo != null && BuildingData.workInfo.COMPLETETIME > 0)
        {
            return true;
        }

        return false;
    }

    // 수확 (튜토리얼에서 사용)
    public void Harvest()
    {
        if( (null != headupDlg) && (headupDlg.IsResourceFieldHeadUpDlg()) && (headupDlg.IsShowHarvestIcon()) )
        {
            headupDlg.HarvestResource(false, false);
        }
    }
	/// <summary>
	/// Passes a member slot and UID on to HarvestResource, under the same harvest-icon condition.
	/// </summary>
	public void Harvest(int memberSlotIndex, long memberUID)
	{
		if ((null != headupDlg) && (headupDlg.IsResourceFieldHeadUpDlg()) && (headupDlg.IsShowHarvestIcon()))
		{
			headupDlg.HarvestResource(memberSlotIndex, memberUID);
		}		
	}

	/// <summary>
	/// Makes this the current building directly, without the lock check Focus does. It clears the
	/// current object and unit selections, points the camera at the building and opens
	/// MainUpgradeDlg; the building's CamController_Object is set once the model is active and
	/// reset when the dialog closes.
	/// </summary>
	public void ShowUpgradeDlg(bool bSkipTween = false)
	{
		TerritoryObjectController.CurTerritoryObjectController = null;
		TerritoryUnit.CurrentTerritoryUnit = null;


		prevBuildingController = CurBuildingController;

		CurBuildingController = this;

		TerritoryController.Instance.SetAllBuildingName(false, CurBuildingController);

		GameCameraController.Instance.SetTargetPos( (myTransform.position + GetCamYOffset()), true, true);
		// The tween flag is set on the form before OpenUIForm, so the opening itself skips the
		// tween.
		if (true == bSkipTween)
		{
			MainUpgradeDlg uiUpgradeDlg = UIFormManager.Instance.GetUIForm<MainUpgradeDlg>("MainUpgradeDlg", "UI Root");
			uiUpgradeDlg.IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
		}
		MainUpgradeDlg tempDlg = UIFormManager.Instance.OpenUIForm<MainUpgradeDlg>("MainUpgradeDlg", "UI Root", true);

		if (CurBuildingController._goBuilding.activeInHierarchy == false)
		{
			StartCoroutine(CoSetCamController(tempDlg));
		}
		else
		{
			SetCamController(tempDlg);
		}
	}
	
	IEnumerator CoSetCamController(MainUpgradeDlg dlg)
	{
		while (CurBuildingController._goBuilding.activeInHierarchy == false)
		{
			yield return null;
		}

		SetCamController(dlg);

		yield return null;
	}

	/// <summary>
	/// Links the camera controller to the dialog's close so the view is restored when it closes,
	/// and logs an error naming the parent when no controller exists.
	/// </summary>
	void SetCamController(MainUpgradeDlg dlg)
	{
		CamController_Object _camController = CurBuildingController.gameObject.GetComponentInChildren<CamController_Object>();
		if (_camController == null)
		{
			NDream.WDebug.FLogError("CamController_Object is null. parent name is " + CurBuildingController.gameObject.transform.parent.name);
		}
		else
		{
			_camController.Set();
			dlg._closeFunc = _camController.Reset;
		}
	}

	/// <summary>
	/// Focuses with centring, then opens MainDetailDlg and binds the camera controller of
	/// CurBuildingController. Unlike ShowUpgradeDlg, it does not wait for the model to become
	/// active.
	/// </summary>
	public void ShowDetailDlg(bool bSkipTween = false)
	{
		Focus( 0.0f, false, false, true);

		if (true == bSkipTween)
		{
			MainDetailDlg detailDlg = UIFormManager.Instance.GetUIForm<MainDetailDlg>("MainDetailDlg", "UI Root");
			detailDlg.IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
		}
		MainDetailDlg tempDlg = UIFormManager.Instance.OpenUIForm<MainDetailDlg>("MainDetailDlg", "UI Root", true);
		CamController_Object _camController = CurBuildingController.gameObject.GetComponentInChildren<CamController_Object>();
		if (_camController == null)
		{
			NDream.WDebug.FLogError("CamController_Object is null. parent name is " + CurBuildingController.gameObject.transform.parent.name);
		}
		else
		{
			_camController.Set();
			tempDlg._closeFunc = _camController.Reset;
		}
	}



	/// <summary>
	/// Per frame: culls by viewport band, then ticks the state machine, the lock and free-work
	/// polls, the resource deco check and the anchor scaling. While the building is outside its
	/// band the method returns right after hiding, so none of the later steps run until it is back
	/// in view.
	/// </summary>
	public void Update ()
	{
		Camera cam = GameCameraController.Instance.GetCurrentCamera();
		if (null != cam)
		{
			// Example with the basic band: a viewport point (1.9, 0.5) exceeds max x 1.8, so child
			// 0 is deactivated; (1.2, 0.5) is inside and reactivates it.
			Vector3 pos = cam.WorldToViewportPoint(myTransform.position);
			if( (m_CurBoundMin.x > pos.x) || (m_CurBoundMax.x < pos.x) || 
					(m_CurBoundMin.y > pos.y) || (m_CurBoundMax.y < pos.y))
			{
				if(0 < myTransform.childCount)
				{
					if(null != myTransform.GetChild(0))
					{
						if(true == myTransform.GetChild(0).gameObject.activeInHierarchy)
						{
							myTransform.GetChild(0).gameObject.SetActive(false);
						}
					}
				}
				return;
			}
			else
			{
				if(0 < myTransform.childCount)
				{
					if(null != myTransform.GetChild(0))
					{
						if(false == myTransform.GetChild(0).gameObject.activeInHierarchy)
						{
							myTransform.GetChild(0).gameObject.SetActive(true);
						}
					}
				}
			}
		}

		// Advances the current TerritoryBuildingState.
		_state.UpdateCoState();

		TempCheckBuildingLock();

		CheckFreeWorkingState();

		// 리소스 건물 상태
		if ((null != _buildingData) && (null != _buildingData.workInfo))
		{
		}
		else
		{
		// Only runs while there is no work in progress. It adds Time.fixedDeltaTime once per
		// Update call, so with a fixed step of 0.02 the resource check runs on the 51st call after
		// each reset.
		reourceCheckTimer += Time.fixedDeltaTime;
		
			if (1.0f < reourceCheckTimer)
			{
			reourceCheckTimer = 0f;
				CheckResourceBuildingState();
			}
		}

		// Scale = size × (1 − zoom × range): with size 1, relative zoom 0.5 and range 0.6, the
		// anchor becomes 0.7.
		if (null != HeadupRoot)
		{
			HeadupRoot.localScale = BASIC_SCALE * GameCameraController.Instance.GetHeadupBasicSize() - 
											BASIC_SCALE*GameCameraController.Instance.GetHeadupBasicSize() * GameCameraController.Instance.GetRelativeZoomSize() * GameCameraController.Instance.GetHeadupZoomRedutionRange();
		}

		if( null != LevelRoot )
		{
			LevelRoot.localScale = BASIC_SCALE * GameCameraController.Instance.GetLevelBasicSize() - 
											BASIC_SCALE*GameCameraController.Instance.GetLevelBasicSize() * GameCameraController.Instance.GetRelativeZoomSize() * GameCameraController.Instance.GetLevelZoomRedutionRange();
		}
	}

	/// <summary>
	/// Re-arms what OnDisable tears down: restarts a working state for command type 6, schedules
	/// the 0.9-second data poll, replays the name tween and subscribes to the Territory work
	/// events.
	/// </summary>
	void OnEnable()
	{
		var state = _state.curMainState;
		if (_buildingData != null && _buildingData.GetStatus() == TerritoryBuilding.Status.WORKING )
		{
			if (_buildingData.workInfo != null && _buildingData.workInfo.COMMANDTYPE == 6) // 기존 resource 작업 불균형 버그.
			{
				var buildingState = (TerritoryBuildingState)state;
				if (buildingState != null)
				{
					buildingState.OnReStart();
				}
			}
		}

		// The IsInvoking guard keeps repeated enables from scheduling the poll twice; the first
		// run is immediate, then it repeats every 0.9 seconds.
		if( !IsInvoking("InvokeUpdateTerritoryBuildingData")) InvokeRepeating("InvokeUpdateTerritoryBuildingData", 0, 0.9f);

		if (null != _N3DBuildingName)
		{
			_N3DBuildingName.ShowNameTweenForced(2.0f);
		}

		Territory.onAddWork += Territory_onAddWork;
		Territory.onRemoveWork += Territory_onRemoveWork;

        Territory.onAddWorkRewardStandby += Territory_onAddWorkRewardStandby;
        Territory.onRemoveWorkRewardStandby += Territory_onRemoveWorkRewardStandby;
    }

	/// <summary>
	/// Releases non-loop effects, flushes queued work updates straight into their states, cancels
	/// the poll and unsubscribes; loop effects stay attached for the next enable.
	/// </summary>
	void OnDisable()
	{
		// Walks backwards because DetachEffect removes by index; going forwards would skip the
		// entry that slides into the freed slot.
		for(int i = _effects.Count - 1; i >= 0; i--)
		{
			if(!_effects[i].isLoopEffect)
			{
				DetachEffect(i);
			}
		}

		if (0 < _updatestocks.Count)
		{
			// Stops the CoUpdateState waits that own these entries, then applies each update
			// directly through UpdateState so none is lost. Entries whose target state is not
			// registered in the FSM are dropped.
			StopAllCoroutines();
			IEnumerator enumerator = _updatestocks.Values.GetEnumerator();
			while (enumerator.MoveNext())
			{
				if (null != enumerator.Current)
				{
					UpdateStock stock = (UpdateStock)enumerator.Current;
                    if (stock._state != "TerritoryBuildingState_WorkRewardStandby") // 보물상자와 몬스터헌팅은 Work로 관리되니 Data가 맞는다.
                    {
                        UpdateState(stock._workinfo, stock._state);
                    }
                    else // 그외는 WorkStandby기준으로 변경해야한다.
                    {
                        // Rebuilds the reward-standby record so that the WORK_REWARD_STANDBY
                        // overload of UpdateState receives it.
                        PROTOCOL.COMMON.WORK_REWARD_STANDBY info = new PROTOCOL.COMMON.WORK_REWARD_STANDBY();
                        info.IDX = stock._workinfo.IDX;
                        info.UID = stock._workinfo.UID;
                        info.TARGET_IDX = stock._workinfo.TARGET_IDX;
                        info.SHIP_ID = stock._workinfo.SHIP_ID;
                        info.KIND = stock._workinfo.KIND;
                        info.COUNT = stock._workinfo.COUNT;
                        info.COMMANDTYPE = stock._workinfo.COMMANDTYPE;
                        info.Value[0] = stock._workinfo.Value[0];
                        info.Value[1] = stock._workinfo.Value[1];

                        UpdateState(info, stock._state);
                    }
				}
			}
			// Emptied so a later enable starts with no pending updates.
			_updatestocks.Clear();
		}

		if (IsInvoking("InvokeUpdateTerritoryBuildingData")) CancelInvoke("InvokeUpdateTerritoryBuildingData");

		isFocusEffect = false;

		Territory.onAddWork -= Territory_onAddWork;
		Territory.onRemoveWork -= Territory_onRemoveWork;

        Territory.onAddWorkRewardStandby -= Territory_onAddWorkRewardStandby;
        Territory.onRemoveWorkRewardStandby -= Territory_onRemoveWorkRewardStandby;

    }

	void UpdateWork()
	{

	}

	void Territory_onAddWork(PROTOCOL.COMMON.WORK_INFO workInfo)
	{
	}

	void Territory_onRemoveWork(PROTOCOL.COMMON.WORK_INFO workInfo)
	{
        Refresh_MainBuildSelectDlg_OnRemoveWork(workInfo);
	}

    public void Territory_onAddWorkRewardStandby(PROTOCOL.COMMON.WORK_REWARD_STANDBY workInfo)
    {
        
    }

    /// <summary>
    /// For kind 6, removing a standby reward with command type 5 (the same pair OnFocusProcess
    /// maps) clears all training units.
    /// </summary>
    void Territory_onRemoveWorkRewardStandby(PROTOCOL.COMMON.WORK_REWARD_STANDBY workInfo)
    {
        if (BuildingData == null)
        {
            return;
        }

        if (workInfo == null)
        {
            return;
        }

        if (BuildingData.kind == 6 && workInfo.COMMANDTYPE == 5)
        {
            TerritoryUnit_TrainingUnit.DestroyAll();
        }
    }


    /// <summary>
    /// Marks the data as BUILDING and moves the FSM to the build state. If ChangeState created a
    /// fresh state, that state was initialised with workInfo and nothing more is needed. Otherwise
    /// the existing state gets the data, through CoUpdateState when this object is active, or at
    /// once when it is inactive, since coroutines cannot start on an inactive object.
    /// </summary>
    public void SetBuild(PROTOCOL.COMMON.WORK_INFO workInfo)
	{
		_buildingData.SetState(TerritoryBuilding.Status.BUILDING);
		if(ChangeState<TerritoryBuildingState_Build>(workInfo, "TerritoryBuildingState_Build"))
		{
			return;
		}
		if( gameObject.activeInHierarchy )
		{
			// Only the first update per work IDX is stored; later ones for the same IDX still
			// start their own coroutine.
			if (!_updatestocks.ContainsKey(workInfo.IDX))
			{
				UpdateStock stock = new UpdateStock(workInfo, "TerritoryBuildingState_Build");
				_updatestocks.Add(workInfo.IDX, stock);
			}
			StartCoroutine(CoUpdateState(workInfo, "TerritoryBuildingState_Build"));
		}
		else
		{
			UpdateState(workInfo, "TerritoryBuildingState_Build");
		}
	}

	/// <summary>
	/// Same flow as SetBuild, for status UPGRADING and TerritoryBuildingState_Upgrade.
	/// </summary>
	public void SetUpgrade(PROTOCOL.COMMON.WORK_INFO workInfo)
	{

		_buildingData.SetState(TerritoryBuilding.Status.UPGRADING);
		if(ChangeState<TerritoryBuildingState_Upgrade>(workInfo, "TerritoryBuildingState_Upgrade"))
		{
			return;
		}
		if( gameObject.activeInHierarchy )
		{
			if (!_updatestocks.ContainsKey(workInfo.IDX))
			{
				UpdateStock stock = new UpdateStock(workInfo, "TerritoryBuildingState_Upgrade");
				_updatestocks.Add(workInfo.IDX, stock);
			}
			StartCoroutine(CoUpdateState(workInfo, "TerritoryBuildingState_Upgrade"));
		}
		else
		{
			UpdateState(workInfo, "TerritoryBuildingState_Upgrade");
		}
	}

	/// <summary>
	/// Same flow as SetBuild, for status WORKING and TerritoryBuildingState_Working.
	/// </summary>
	public void SetWorking(PROTOCOL.COMMON.WORK_INFO workInfo)
	{
		_buildingData.SetState(TerritoryBuilding.Status.WORKING);

		if(ChangeState<TerritoryBuildingState_Working>(workInfo, "TerritoryBuildingState_Working"))
		{
			return;
		}

		if( gameObject.activeInHierarchy )
		{
			if (!_updatestocks.ContainsKey(workInfo.IDX))
			{
				UpdateStock stock = new UpdateStock(workInfo, "TerritoryBuildingState_Working");
				_updatestocks.Add(workInfo.IDX, stock);
			}
			StartCoroutine(CoUpdateState(workInfo, "TerritoryBuildingState_Working"));
		}
		else
		{
			UpdateState(workInfo, "TerritoryBuildingState_Working");
		}
	}

    /// <summary>
    /// Same flow for a reward-standby record, with data status WORKING. It uses the
    /// WORK_REWARD_STANDBY overloads of ChangeState, CoUpdateState and UpdateState, which do not
    /// write the record into the building data.
    /// </summary>
    public void SetWorkRewardStandby(PROTOCOL.COMMON.WORK_REWARD_STANDBY workInfo)
    {
        _buildingData.SetState(TerritoryBuilding.Status.WORKING);

        if (ChangeState<TerritoryBuildingState_WorkRewardStandby>(workInfo, "TerritoryBuildingState_WorkRewardStandby"))
        {
            return;
        }

        if (gameObject.activeInHierarchy)
        {
            if (!_updatestocks.ContainsKey(workInfo.IDX))
            {
                UpdateStock stock = new UpdateStock(workInfo, "TerritoryBuildingState_WorkRewardStandby");
                _updatestocks.Add(workInfo.IDX, stock);
            }
            StartCoroutine(CoUpdateState(workInfo, "TerritoryBuildingState_WorkRewardStandby"));
        }
        else
        {
            UpdateState(workInfo, "TerritoryBuildingState_WorkRewardStandby");
        }
    }

    /// <summary>
    /// Same flow as SetBuild, for status REMOVING and TerritoryBuildingState_Remove.
    /// </summary>
    public void SetRemove(PROTOCOL.COMMON.WORK_INFO workInfo)
	{
		_buildingData.SetState(TerritoryBuilding.Status.REMOVING);

		if(ChangeState<TerritoryBuildingState_Remove>(workInfo, "TerritoryBuildingState_Remove"))
		{
			return;
		}
		if( gameObject.activeInHierarchy )
		{
			if (!_updatestocks.ContainsKey(workInfo.IDX))
			{
				UpdateStock stock = new UpdateStock(workInfo, "TerritoryBuildingState_Remove");
				_updatestocks.Add(workInfo.IDX, stock);
			}
			StartCoroutine(CoUpdateState(workInfo, "TerritoryBuildingState_Remove"));
		}
		else
		{
			UpdateState(workInfo, "TerritoryBuildingState_Remove");
		}
	}

	/// <summary>
	/// Puts the building into INPUT status with the given unit kind and switches to
	/// TerritoryBuildingState_Input with an empty WORK_INFO. If the Input state is already current,
	/// the call ends with only the data updated.
	/// </summary>
	public void SetBuildingFlag(GameDefine.eCOMMON_UNIT_TYPE unitType)
	{
		_buildingData.SetState(TerritoryBuilding.Status.INPUT);
		_buildingData.SetUnitKind(unitType);

		PROTOCOL.COMMON.WORK_INFO workInfo = new PROTOCOL.COMMON.WORK_INFO();
		ChangeState<TerritoryBuildingState_Input>(workInfo, "TerritoryBuildingState_Input");
	}

    /// <summary>
    /// Returns true only when it created and switched to a new T initialised with workInfo; false
    /// tells the caller the existing state must receive the data. With no current state, a new one
    /// is created when none is registered under typeString, and false is returned when one is
    /// registered. A current state with another name is replaced; one with the same name returns
    /// false.
    /// </summary>
    private bool ChangeState<T>(PROTOCOL.COMMON.WORK_INFO workInfo, string typeString)
        where T : TerritoryBuildingState, new()
    {
        // Writes workInfo into the building data on every call, including when the current state
        // is kept and false is returned.
        _buildingData.SetWorkInfo(workInfo);
        var state = _state.curMainState;
		if (state == null)
		{
			// System.Type.GetType with a bare name finds only types in this assembly or the core
			// library, so the state classes must stay top-level types without a namespace.
			state = _state.FindeState(System.Type.GetType(typeString));
			if (state == null)
			{
				var stat = new T();
				stat.Init(this, workInfo);
				_state.ChangeMainState(stat);
				return true;
			}
		}
		else if (state.stateName != typeString)
		{
			var stat = new T();
			stat.Init(this, workInfo);
			_state.ChangeMainState(stat);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Waits frame by frame until the main state carries typeString, hands workInfo to it and drops
	/// the queued entry. If that state never becomes current, the coroutine keeps waiting until
	/// OnDisable stops it and flushes the entry.
	/// </summary>
	IEnumerator CoUpdateState(PROTOCOL.COMMON.WORK_INFO workInfo, string typeString)
	{
		while (_state.mainStateName != typeString)
		{
			yield return null;
		}

		var state = _state.curMainState;
		var buildingState = (TerritoryBuildingState)state;
		buildingState.UpdateData(workInfo);
		if (_updatestocks.ContainsKey(workInfo.IDX))
		{
			_updatestocks.Remove(workInfo.IDX);
		}
	}

	/// <summary>
	/// Immediate path: finds the registered state of that type, current or not, and updates it;
	/// does nothing when no such state exists.
	/// </summary>
	void UpdateState(PROTOCOL.COMMON.WORK_INFO workInfo, string typeString)
	{
		var state = _state.FindeState(System.Type.GetType(typeString));
		if (state == null)
		{
			return;
		}
		var buildingState = (TerritoryBuildingState)state;
		buildingState.UpdateData(workInfo);
	}

    /// <summary>
    /// Reward-standby twin of ChangeState; it does not call SetWorkInfo.
    /// </summary>
    private bool ChangeState<T>(PROTOCOL.COMMON.WORK_REWARD_STANDBY workInfo, string typeString)
        where T : TerritoryBuildingState, new()
    {
        var state = _state.curMainState;
        if (state == null)
        {
            state = _state.FindeState(System.Type.GetType(typeString));
            if (state == null)
            {
                var stat = new T();
                stat.Init(this, workInfo);
                _state.ChangeMainState(stat);
                return true;
            }
        }
        else if (state.stateName != typeString)
        {
            var stat = new T();
            stat.Init(this, workInfo);
            _state.ChangeMainState(stat);
            return true;
        }
        return false;
    }

    IEnumerator CoUpdateState(PROTOCOL.COMMON.WORK_REWARD_STANDBY workInfo, string typeString)
    {
        while (_state.mainStateName != typeString)
        {
            yield return null;
        }

        var state = _state.curMainState;
        var buildingState = (TerritoryBuildingState)state;
        buildingState.UpdateData(workInfo);
        if (_updatestocks.ContainsKey(workInfo.IDX))
        {
            _updatestocks.Remove(workInfo.IDX);
        }
    }

    void UpdateState(PROTOCOL.COMMON.WORK_REWARD_STANDBY workInfo, string typeString)
    {
        var state = _state.FindeState(System.Type.GetType(typeString));
        if (state == null)
        {
            return;
        }
        var buildingState = (TerritoryBuildingState)state;
        buildingState.UpdateData(workInfo);
    }

    public string GetState()
    {
        return _state.mainStateName;
    }

    public CoState GetCoState()
    {
        return _state.curMainState;
    }

	/// <summary>
	/// Clears effects and the data's work and sets NORMAL, then switches to a new Normal state. If
	/// a Normal state is already registered, it returns false without switching.
	/// </summary>
	public bool ChangeStateNormal()
	{
		DetachEffectAll();

		if (null != _buildingData)
		{
			_buildingData.SetState(TerritoryBuilding.Status.NORMAL);
			_buildingData.SetWorkInfo(null);
		}

		if ( _state.IsExist(System.Type.GetType("TerritoryBuildingState_Normal")) )
		{
			return false;
		}

		return _state.ChangeMainState( new TerritoryBuildingState_Normal(this) );
	}

	/// <summary>
	/// Only flips the data status and the name widget; the visual unlock runs in StartUnLockEffect.
	/// </summary>
	public void UnlockBuilding()
	{
		_buildingData.SetState(TerritoryBuilding.Status.NORMAL);

		if (null != _N3DBuildingName)
		{
			_N3DBuildingName.UnLock();
		}
	}

	/// <summary>
	/// Starts the unlock show. It sets the camera smooth time to 0.15, centres the camera and opens
	/// OpenBuildingDlg with a 5000 by 5000 back collider that blocks input until coUnlockEffect
	/// shrinks it to zero. That dialog's layer is passed on for the fireworks.
	/// </summary>
	public void StartUnLockEffect()
	{
		var comp = GameCameraController.Instance.GetCamComponent(GameCameraController.CamComponentType.Territory);
		if (null != comp)
			comp.SetMoveSmoothTime(0.15f);
		GameCameraController.Instance.SetTargetPos(myTransform.position + GetCamYOffset(), true, true);

		OpenBuildingDlg openBuildingDlg = UIFormManager.Instance.OpenUIForm<OpenBuildingDlg>("OpenBuildingDlg", "UI Root", true);
		openBuildingDlg.SetBackCollider( 5000, 5000, 0, 0);
		openBuildingDlg.SetBuildingKind(_buildingData.kind, OpenBuildingDlg.OpenType.LockBuild);

		StartCoroutine(coUnlockEffect(openBuildingDlg.gameObject.layer));
	}

	/// <summary>
	/// Timeline, about six seconds: animator on, 1 s wait, unlocked parts shown and Play triggered
	/// with the _2122 effect, about 0.3 s, camera snap, one frame, first sound, 1.03 s then 0.9 s,
	/// second sound, 0.9 s. Then come the level flag and the open-building event with input
	/// restored, fireworks, 2 s, animator off, the headup and gate refresh, and finally
	/// _unlockEndingCallback.
	/// </summary>
	public IEnumerator coUnlockEffect(int effectLayerID)
	{
		Animator animator = myTransform.FindChildRecursive("Center").GetComponent<Animator>();
		if (null != animator)
		{
			animator.enabled = true;
		}

		yield return YieldInstructionCache.WaitForSeconds(1.0f);

		ActivateUnlockedBuildingComponent();

		if (null != animator)
		{
			animator.enabled = true;
			animator.Rebind();
			animator.SetTrigger("Play");
		}

		Transform dummyObj = myTransform.FindChildRecursive("DM_FX_Bottom");
		// Falls back to this object when the model has no DM_FX_Bottom; only in that case is the
		// effect's scale left as acquired.
		GameObject targetObj = (dummyObj != null) ? dummyObj.gameObject : this.gameObject;
		GameObject buildUnlock = FXManager.Instance.AcquireInstanceManaged(Recycler.KIND_OBJ._2122, targetObj, 4.5f, targetObj.layer);
		if (null != dummyObj)
			buildUnlock.transform.localScale = dummyObj.localScale;
		float fStartTime = Time.time;

		while ((Time.time - fStartTime) <= 0.3f)
		{
			yield return null;
		}

		GameCameraController.Instance.SetPosition(myTransform.position + GetCamYOffset(), false);

		fStartTime = Time.time;

		// Time.time does not change within a frame, so this loop yields at least once before
		// moving on.
		while ((Time.time - fStartTime) <= 0.0f)
		{
			yield return null;
		}

		AudioManager.Instance.PlayUI(buildUnlock, "event_building_unlock1", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

		fStartTime = Time.time;

		while ((Time.time - fStartTime) <= 1.03f)
		{
			yield return null;
		}

		fStartTime = Time.time;

		while ((Time.time - fStartTime) <= 0.9f)
		{
			yield return null;
		}

		AudioManager.Instance.PlaySFX(buildUnlock, "event_building_unlock2", AudioManager.ePlayType.OVERLAP, 0.0f, 1.0f, true);

		fStartTime = Time.time;

		while ((Time.time - fStartTime) <= 0.9f)
		{
			yield return null;
		}

		// CreateLevelFlagDlg needs CheckLockCondition to be true and no flag yet, so a flag
		// appears only if the conditions hold at this point.
		CreateLevelFlagDlg();	// 래밸 표시 필요하면 복원
		UpdateLevelFlag();

		OpenBuildingDlg openBuildingDlg = null;
		openBuildingDlg = UIFormManager.Instance.OpenUIForm<OpenBuildingDlg>("OpenBuildingDlg", "UI Root", true);
		if (null != openBuildingDlg)
		{
			openBuildingDlg.SetBuildingKind(_buildingData.kind, OpenBuildingDlg.OpenType.LockBuild);
			openBuildingDlg.StartOpenBuildingEvent();
			openBuildingDlg.SetBackCollider(0, 0, 0, 0);
		}

		GameObject _goFX = FXManager.Instance.AcquireInstanceManaged( Recycler.KIND_OBJ._2337, UICamera.mainCamera.gameObject, 3.2f, effectLayerID);
		AudioManager.Instance.PlaySFX(_goFX, "Event_Fireworks", AudioManager.ePlayType.OVERLAP, 0.0f, 1.0f, true);

		yield return YieldInstructionCache.WaitForSeconds(2.0f);

		if (null != animator)
		{
			animator.enabled = false;
		}

		// SetChallengeGate shows the gate only when the status is no longer LOCK, so for kind 72
		// UnlockBuilding must have run before this point.
		if (BuildingData.kind == 20 || BuildingData.kind == 72 )
		{
            ShowHeadupDlg(false);
			// 문양 간판 숨겨진 항목 표시
			SetChallengeGate();
		}

		CoState mainCustate = _state.curMainState;
		TerritoryBuildingState curState = mainCustate as TerritoryBuildingState;
		if (null != curState)
		{
			curState.UpdateVisibleSleepBuildingEffect();
		}

		if (null != _unlockEndingCallback)
		{
			_unlockEndingCallback();
		}
	}



	/// <summary>
	/// True while the data status is LOCK; false when there is no data.
	/// </summary>
	public bool IsBuildingLock()
	{
		if (null != _buildingData)
		{
			return (_buildingData.status == TerritoryBuilding.Status.LOCK);
		}
		return false;
	}

	/// <summary>
	/// Asks a different question from IsBuildingLock: whether the level-1 info of this kind lists
	/// any requirement with a positive kind, that is, whether the kind can be locked at all,
	/// regardless of its current status.
	/// </summary>
	public bool IsLockBuilding()
	{
		if (null != _buildingData)
		{
			Datas.BuildingInfoData buildingInfo = Datas.BuildingInfo.Find(_buildingData.kind, 1);
			for (int i = 0; i < buildingInfo.ReqKindLevelLength; i++)
			{
				Datas.IntPair pair = buildingInfo.GetReqKindLevel(i);
				if (pair.Key > 0)
				{
					return true;
				}
			}
		}
		return false;
	}

    
	/// <summary>
	/// True when the unlock requirements are met now. For kind 64 that means epic chapter 1 has
	/// been rewarded; for other kinds, TerritoryController.IsBuildingConditionCheck must accept the
	/// level-1 info.
	/// </summary>
	public bool CheckLockCondition()
    {
        if (null != _buildingData)
        {
			if (64 == _buildingData.kind)
			{
				return NrTSingleton<QuestManager>.Instance.EpicChapter.IsReward(1);
			}
			else
			{
				Datas.BuildingInfoData buildingInfo = Datas.BuildingInfo.Find(_buildingData.kind, 1);
				return TerritoryController.IsBuildingConditionCheck(buildingInfo);
			}
        }
        return false;
    }

	/// <summary>
	/// Builds the locked look for a locked building; otherwise stops the Center animator and shows
	/// the finished model.
	/// </summary>
	void CheckBuildingLock()
	{
		if (IsBuildingLock() == true)
		{
			CreateBuildingLock();
		}
		else
		{
			Animator animator = myTransform.FindChildRecursive("Center").GetComponent<Animator>();
			if (null != animator)
			{
				animator.enabled = false;
			}

			ActivateUnlockedBuildingComponent();
		}
	}

	/// <summary>
	/// Hides every _Lock child of Center, shows all other children and turns the DM_FX children on.
	/// </summary>
	void ActivateUnlockedBuildingComponent()
	{
        for (int i=0; i<myTransform.FindChildRecursive("Center").childCount; i++)
        {
            Transform tTransform = myTransform.FindChildRecursive("Center").GetChild(i);

            if (tTransform.name.Contains("_Lock"))
            {
                tTransform.gameObject.SetActive(false);
            }
            else
            {
                tTransform.gameObject.SetActive(true);
            }
		}

		SetActivateDM_FX(true);
	}

	void SetActivateDM_FX(bool enable)
	{
		GameObject buildingObj = GetBuildingFXDummy();

		if (null != buildingObj)
		{
			for ( int i=0; i < buildingObj.transform.FindChildRecursive( "DM_FX" ).childCount; i++ )
			{
				Transform tTransform = buildingObj.transform.FindChildRecursive( "DM_FX" ).GetChild(i);
				if( tTransform ) tTransform.gameObject.SetActive( enable );
			}
		}
    }

	
	/// <summary>
	/// Compares durability with Value0 of this kind and level's info: Value0 100 with Durability 80
	/// needs repair, 100 with 100 does not. Missing data or info counts as no repair.
	/// </summary>
	bool IsNeedRepair()
	{
		if (null == _buildingData)
		{
			return false;
		}


		Datas.BuildingInfoData data = Datas.BuildingInfo.Find(_buildingData.kind, _buildingData.Level);

		if (null == data)
		{
			return false;
		}

		int MaxDur = (int)data.Value0;
		int CurDur = _buildingData.Durability;

		if (MaxDur > CurDur)
		{
			return true;
		}


		return false;
	}

	// 성벽: 수리가 필요하면 파손 상태로 표시한다.
	public void CheckNeedRepair()
	{
		if (null == _buildingData)
		{
			return;
		}

		// Kind 16 only; SetBuildingWrecked toggles its on and off wall containers.
		if(_buildingData.kind != 16)
		{
			return;
		}

		if (IsNeedRepair() == true)
		{
			SetBuildingWrecked(true);
		}
		else
		{
			SetBuildingWrecked(false);
		}
	}

	
	/// <summary>
	/// Looks up the named dummy inside the model; returns null when there is no model or no such
	/// child. The two getters below work the same way.
	/// </summary>
	public GameObject GetBuildingCenterDummy()
	{
		if (null != _goBuilding)
		{
			Transform centerTransform = _goBuilding.transform.FindChildRecursive("Center");
			if (null != centerTransform)
			{
				return centerTransform.gameObject;
			}
		}
		return null;
	}

	public GameObject GetBuildingFXDummy()
	{
		if (null != _goBuilding)
		{
			Transform dmfx = _goBuilding.transform.FindChildRecursive("DM_FX");
			if (null != dmfx)
			{
				return dmfx.gameObject;
			}
		}
		return null;
	}
	
	public GameObject GetBuildingFXBottomDummy()
	{
		if (null != _goBuilding)
		{
			Transform dmfx = _goBuilding.transform.FindChildRecursive("DM_FX_Bottom");
			if (null != dmfx)
			{
				return dmfx.gameObject;
			}
		}
		return null;
	}

	public void VisibleBuildForm(bool value)
	{
		if (null == _goBuilding)
		{
			return;
		}

		Transform T_BuildForm_Lv = _goBuilding.transform.FindChildRecursive("T_BuildForm_Lv");
		if (null != T_BuildForm_Lv)
		{
			// 높이 표시할 시 true 삽입
			T_BuildForm_Lv.gameObject.SetActive(value);
		}
	}

	/// <summary>
	/// The progress effect is forced off when there is no data, no work, or the work's completion
	/// time has passed; only otherwise does active decide.
	/// </summary>
	public void ActiveUpgradeEffect(bool active)
	{
		Transform T_UpgradeEffect = _goBuilding.transform.FindChildRecursive("FX_Territory_Progress");
		if (null != T_UpgradeEffect)
		{
			if (null == _buildingData)
			{
				T_UpgradeEffect.gameObject.SetActive(false);
				return;
			}
			
			if (null == _buildingData.workInfo)
			{
				T_UpgradeEffect.gameObject.SetActive(false);
				return;
			}

			if (PublicMethod.leftUTCSeconds(_buildingData.workInfo.COMPLETETIME) <= 0)
			{
				T_UpgradeEffect.gameObject.SetActive(false);
				return;
			}

			T_UpgradeEffect.gameObject.SetActive(active);
		}
	}

	public void ActiveUpdradeIcon(bool active)
	{
		if (null != headupDlg)
		{
			Transform FX_UI_UpgradeIcon = headupDlg.transform.FindChildRecursive("FX_UI_UpgradeIcon");
			if (null != FX_UI_UpgradeIcon)
			{
				FX_UI_UpgradeIcon.gameObject.SetActive(active);
			}
		}
	}

	/// <summary>
	/// 건조 등을 할때 이펙트 출력
	/// </summary>
	public void AttachEffect( KIND_OBJ kind, bool ignoreSize = false, bool isLoopEffect = false )
	{
		// Kind _2109 is placed on the DM_FX dummy and every other kind on DM_FX_Bottom. If the
		// dummy is missing, the effect goes on Center and is scaled to the model's collider
		// against a 4-unit effect size: a collider of (8, 2, 4) gives scale (2, 0.5, 1).
		// ignoreSize keeps scale 1.
		_TerritoryEffect effect = new _TerritoryEffect();

		effect._recycleKind = kind;

		//확장 함선 건조
		if (kind == KIND_OBJ._2109)
		{
			Transform DM_FX = _goBuilding.transform.FindChildRecursive("DM_FX");	

			if(null == DM_FX)
			{
				effect._effect = FXManager.Instance.AcquireInstance(kind, GetBuildingCenterDummy());

				BoxCollider boxCollider = _goBuilding.GetComponent<BoxCollider>();
				if (null != boxCollider)
				{
					Vector3 effectSize = new Vector3(4.0f, 4.0f, 4.0f);
					Vector3 buildingSize = boxCollider.size;
					Vector3 theScale = Vector3.one;

					if (false == ignoreSize)
					{
						theScale.x = buildingSize.x / effectSize.x;
						theScale.y = buildingSize.y / effectSize.y;
						theScale.z = buildingSize.z / effectSize.z;
					}

					effect._effect.transform.localScale = theScale;
				}
			}
			else
			{
				effect._effect = FXManager.Instance.AcquireInstance(kind, DM_FX.gameObject);
			}
		}
		else
		{
			Transform DM_FX_Bottom = _goBuilding.transform.FindChildRecursive("DM_FX_Bottom");
			// Non-loop effects are acquired with auto-release; loop effects are not, and they stay
			// in _effects until detached. The _2109 branch does not pass this flag.
			bool autoRelease = !isLoopEffect;

			if (null == DM_FX_Bottom)
			{
				effect._effect = FXManager.Instance.AcquireInstance(kind, GetBuildingCenterDummy(), autoRelease);

				BoxCollider boxCollider = _goBuilding.GetComponent<BoxCollider>();
				if (null != boxCollider)
				{
					Vector3 effectSize = new Vector3(4.0f, 4.0f, 4.0f);
					Vector3 buildingSize = boxCollider.size;
					Vector3 theScale = Vector3.one;

					if (false == ignoreSize)
					{
						theScale.x = buildingSize.x / effectSize.x;
						theScale.y = buildingSize.y / effectSize.y;
						theScale.z = buildingSize.z / effectSize.z;
					}

					effect._effect.transform.localScale = theScale;
				}
			}
			else
			{
				effect._effect = FXManager.Instance.AcquireInstance(kind, DM_FX_Bottom.gameObject, autoRelease);
			}
		}

		effect.isLoopEffect = isLoopEffect;

		// Stored even when the same kind is already attached, so one kind can have several
		// entries.
		_effects.Add(effect);
	}

	/// <summary>
	/// Releases every entry of that kind, then removes them all in one RemoveAll pass.
	/// </summary>
	public void DetachEffect(KIND_OBJ kind)
	{
		for(int i = 0; i < _effects.Count; ++i)
		{
			if(_effects[i]._recycleKind == kind)
			{
				FXManager.Instance.ReleaseInstance(kind, _effects[i]._effect);
			}
		}

		_effects.RemoveAll(delegate(_TerritoryEffect effect)
		                   {
			if(effect._recycleKind == kind)
			{
				return true;
			}
			return false;
			});
	}

	/// <summary>
	/// Out-of-range indices, negatives included, are ignored.
	/// </summary>
	public void DetachEffect(int index)
	{
		if(index < 0)
		{
			return;
		}
		if(index >= _effects.Count)
		{
			return;
		}

		FXManager.Instance.ReleaseInstance(_effects[index]._recycleKind, _effects[index]._effect);
		_effects.RemoveAt(index);
	}

	public void DetachEffectAll()
	{
		int cnt = _effects.Count;
		for(int i = 0; i < cnt; ++i)
		{
			FXManager.Instance.ReleaseInstance(_effects[i]._recycleKind, _effects[i]._effect);
		}

		_effects.Clear();
	}

	/// <summary>
	/// Turns the model's level tile to face along camera C2 and picks tile Level − 1, so level 1
	/// shows tile 0 and level 10 shows tile 9. It stops if the model has no level object or no
	/// TileUVSelector.
	/// </summary>
	public void UpdateLevel()
	{
		if (_buildingData == null || null == _goBuilding )
		{
			return;
		}

		if (null == _goBuilding.GetComponent<RecycleProp>().LevelObject )
		{
			return;
		}
		
		TileUVSelector levelUV = _goBuilding.GetComponent<RecycleProp>().LevelObject.GetComponent<TileUVSelector>();

        if (levelUV == null)
		{
			return;
		}

        levelUV.transform.forward = GameCameraController.Instance.GetCamera( GameCameraController.CameraLayerType.C2 ).transform.forward;

        levelUV.SetTileIndex(_buildingData.Level - 1);
	}

	/// <summary>
	/// Acts only when the flag exists, and CreateLevelFlagDlg creates it only while data is set.
	/// </summary>
	public void UpdateLevelFlag()
	{
        if (_levelFlagDlg == null)
            return;
        
		_levelFlagDlg.SetLevel(_buildingData.Level);
		_levelFlagDlg.CheckUpgradable();
	}

	public void SetActive_LevelFlag(bool bActive)
	{
		if (null != _levelFlagDlg)
		{
			_levelFlagDlg.gameObject.SetActive(bActive);
		}
	}

	/// <summary>
	/// Kind 25 only, and only when no work dialog exists yet. It shows the meal-place dialog
	/// attached to this object at scale 0.033, whereas CreateMealpace attaches it to the model and
	/// also applies the current starving state.
	/// </summary>
	public void CreateNotEnoughFood()
	{
		if(null == _buildingData)
		{
			return;
		}

		if(_buildingData.kind != 25)
		{
			return;
		}

		if(null != _N3DWorkInfoDlg)
		{
			return;
		}

		N3DWorkInfo work = new N3DWorkInfo(N3DWorkInfoDlg.WorkInfoFlag.MealPlace, 0L);
		_N3DWorkInfoDlg = UIFormManager.Instance.InstantiateUIForm3D<N3DWorkInfoDlg>("N3DWorkInfoDlg", gameObject, "UI Root");
		_N3DWorkInfoDlg.SetWorkInfo(work);
		_N3DWorkInfoDlg.transform.localScale = new Vector3(0.033f, 0.033f, 0.033f);
	}

	private void SetMarigold()
	{
		_marigold = gameObject.GetComponentInChildren<MariGold>();
	}

	/// <summary>
	/// Shows the free-completion dialog for the building's current work. It hides the guild support
	/// button on a registered Upgrade state, reuses or creates the work dialog on the model and
	/// blanks the gamble dialog's work and time. It returns early when the building has no work id.
	/// </summary>
	public void CreateFreeWorking()
	{
		CoState mainCustate = _state.FindeState(System.Type.GetType("TerritoryBuildingState_Upgrade"));
		if (null != mainCustate)
		{
			TerritoryBuildingState curState = (TerritoryBuildingState)mainCustate;
			if (null != curState)
			{
				curState.HideGuildSupportButton();
			}
		}
		
		long _workID = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(_buildingData.idx);

		if(_workID <= 0L )
		{
			return;
		}

		N3DWorkInfo work = new N3DWorkInfo(N3DWorkInfoDlg.WorkInfoFlag.FreeWorking, _workID);

		if (null == _N3DWorkInfoDlg)
		{
			_N3DWorkInfoDlg = UIFormManager.Instance.InstantiateUIForm3D<N3DWorkInfoDlg>("N3DWorkInfoDlg", _goBuilding, "UI Root");
		}

		_N3DWorkInfoDlg.SetWorkInfo(work);

		if (false == _N3DWorkInfoDlg.gameObject.activeSelf)
		{
			_N3DWorkInfoDlg.gameObject.SetActive(true);
		}

		if (null != _N3DGambleInfoDlg)
		{
			N3DWorkInfo _work = _N3DGambleInfoDlg.GetWork();

			// If the gamble dialog has no work, it is left as it is.
			if (_work == null) {
				return;
			}
			_work.workID = 0;
			_work.ProgressCompleteTime_UTC = 0;
			_N3DGambleInfoDlg.SetWorkInfo(_work);
		}
	}

	/// <summary>
	/// When a headup dialog exists, ReleaseFreeWorkHeadupDlg refreshes it and returns true, and
	/// bFreeWorking is left unchanged. Otherwise the free button is hidden and the flag cleared, so
	/// CheckFreeWorkingState can set it again.
	/// </summary>
	public void DeleteFreeWorking()
	{
		if (true == ReleaseFreeWorkHeadupDlg())
		{
			return;
		}

		if (null != _N3DWorkInfoDlg)
		{
			_N3DWorkInfoDlg.HideFreeWorkButton();
			this.bFreeWorking = false;
		}
	}

	/// <summary>
	/// Kind 63 only. When the saved bunkerHeadupCheck setting is on and the castle level reaches
	/// CaveIconShowCastleLevel, a kind-63 building in Normal state moves to the Input state with
	/// its current unit kind. The headup is then created or refreshed.
	/// </summary>
	public void CheckShowCaveHeadUpDlg()
	{
		if (_buildingData.kind != 63)
		{
			return;
		}

		if (null == TerritoryController.Instance)
		{
			return;
		}

		SavedConfig.Datas data = SavedConfig.Data;
		if (data != null && data.bunkerHeadupCheck && NrTSingleton<Territory>.Instance.GetCastleLevel() >= Datas.ConstInfo.CaveIconShowCastleLevel)
		{
			TerritoryBuildingController underBunkerContorller = TerritoryController.Instance.GetBuildingController_ByKind(63);

			if (null != underBunkerContorller)
			{
				if (underBunkerContorller.GetState() == "TerritoryBuildingState_Normal") 
					underBunkerContorller.SetBuildingFlag(underBunkerContorller.BuildingData.GetUnitKind());
			}
		}
        ShowHeadupDlg(false);
    }
	
	/// <summary>
	/// Replaces any festival effect with a new _2125 on Center, acquired with the flag AttachEffect
	/// passes as autoRelease set to false. It puts the build animation into FinLoop and builds the
	/// ship model for shipKind.
	/// </summary>
	public void CreateShipLaunchingCeremony(int shipKind)
	{
		if (null != launchingFestival)
		{
			FXManager.Instance.ReleaseInstance(KIND_OBJ._2125, launchingFestival);
			launchingFestival = null;
		}

		effectShipPeople = null;
		launchingFestival = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ._2125, myTransform.FindChildRecursive("Center").gameObject, false);

		if (null == shipCreateAnimation)
		{
			shipCreateAnimation = _goBuilding.GetComponentInChildren<ShipCreateAniController>();
		}

		if (null != shipCreateAnimation)
		{
			shipCreateAnimation.SetAniState(ShipCreateAniController.ShipAniState.FinLoop);
		}

		CreateLaunchingShip(shipKind);
	}
	
	/// <summary>
	/// Ends the ceremony: releases the festival and the build particle objects and switches the
	/// animation to Launching.
	/// </summary>
	public void DeleteShipLaunchingCeremony()
	{
		effectShipPeople = null;

		if (null != launchingFestival)
		{
			FXManager.Instance.ReleaseInstance(KIND_OBJ._2125, launchingFestival);
			launchingFestival = null;
		}
		
		if (null != shipBuildEffectObject01)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ._57, shipBuildEffectObject01);
		}

		if (null != shipBuildEffectObject02)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ._58, shipBuildEffectObject02);
		}

		if (null != shipCreateAnimation)
		{
			shipCreateAnimation.SetAniState(ShipCreateAniController.ShipAniState.Launching);
		}
	}

	/// <summary>
	/// Releases the build particles as the ceremony teardown does, but leaves the festival alone
	/// and sets the animation to None.
	/// </summary>
	public void DeleteShipLaunching()
	{
		if (null != shipBuildEffectObject01)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ._57, shipBuildEffectObject01);
		}

		if (null != shipBuildEffectObject02)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ._58, shipBuildEffectObject02);
		}

		if (null != shipCreateAnimation)
		{
			shipCreateAnimation.SetAniState(ShipCreateAniController.ShipAniState.None);
		}
	}
	
	/// <summary>
	/// For an unlocked kind-21 building, refreshes or creates the headup of the kind-21 building
	/// found through TerritoryController.
	/// </summary>
	public void SetSquadronLaunchingCeremonyN3DIcon()
	{
		if(null == BuildingData)
		{
			return ;
		}

		if(BuildingData.kind != 21)
		{
			return;
		}

		if(IsBuildingLock() == true)
		{
			return;
		}

		ShowHeadupDlg(21);
	}

	public void SetSquadronRepairN3DIcon()
	{
		if ( null == BuildingData)
			return;

		if ( BuildingData.kind != 22 )
			return;

		if ( IsBuildingLock() == true )
			return;

		ShowHeadupDlg( 22 );
	}


	public bool IsResourceBuilding()
	{
		if (null != _buildingData)
		{
			return IsResourceBuilding(_buildingData.kind);
		}
		return false;
	}

	/// <summary>
	/// Kinds 2 to 5; the same four kinds get a ResourceFieldHeadupDlg in ShowHeadupDlg.
	/// </summary>
	public static bool IsResourceBuilding(int kind)
	{
		return kind == 2 || kind == 3 || kind == 4 || kind == 5;
	}

	/// <summary>
	/// Creates the headup first, then a new harvest-number widget on the model on every call.
	/// </summary>
	public void CreateResourceHarvest()
	{
		ShowHeadupDlg(false);
		_N3DHarvestNum = UIFormManager.Instance.InstantiateUIForm3D<N3DHarvestNum>("N3DHarvestNum", _goBuilding, "UI Root");
	}

	/// <summary>
	/// Kinds 26, 20 and 54 get no name widget. The name comes from the kind's info, falling back to
	/// its level-0 entry; when a widget already exists desc stays empty and nothing is created.
	/// </summary>
	public void CreateBuildingName()
	{
		if (null != BuildingData && BuildingData.kind == 26)
		{
			return;
		}

		string desc = string.Empty;

		if (null == _N3DBuildingName && null != BuildingData)
		{
			Datas.BuildingInfoData data = Datas.BuildingInfo.Find(BuildingData.kind);
			if ( null == data)
				desc = Datas.BuildingInfo.Find(BuildingData.kind, 0).Name;
			else
				desc = data.Name;
		}

		if (false == string.IsNullOrEmpty(desc))
		{
			if (BuildingData.kind == 20
				|| BuildingData.kind == 54 )
			{
				return;
			}

			_N3DBuildingName = UIFormManager.Instance.InstantiateUIForm3D<N3DBuildingNameDlg>("N3DBuildingNameDlg", _goBuilding, "UI Root");
			_N3DBuildingName.SetInitBuildingName(BuildingData.kind, desc, this);
		}
	}

	public void CreateMealpace()
	{
		if(null == _buildingData)
		{
			return;
		}

		if(_buildingData.kind != 25)
		{
			return;
		}

		if(null != _N3DWorkInfoDlg)
		{
			return;
		}

		N3DWorkInfo work = new N3DWorkInfo(N3DWorkInfoDlg.WorkInfoFlag.MealPlace, 0L);
		_N3DWorkInfoDlg = UIFormManager.Instance.InstantiateUIForm3D<N3DWorkInfoDlg>("N3DWorkInfoDlg", _goBuilding, "UI Root");
		_N3DWorkInfoDlg.SetWorkInfo(work);

		// A Food value of 0 starts the dialog in its starving look.
		OnStarving(NrTSingleton<User>.Instance.Food == 0);
	}

	public HeadupDlg GetResourceInfoDlg()
	{
		return headupDlg;
	}

	/// <summary>
	/// 건물 위에 3d 재화 생산물 표시
	/// </summary>
	/// <param name="type"></param>
	/// <param name="collect"></param>
	public void ShowResourceCount(GameDefine.eRESOURCE_TYPE type, int collect)
	{
		if (null != _N3DHarvestNum)
		{
			_N3DHarvestNum.ShowResourceCount(type, collect, _scaleText);
		}
	}

	/// <summary>
	/// Destroys the previous lock dialog. For a locked building with an Animator on Center, it then
	/// shows every _Lock child and its direct children, hides the rest and stops the animator.
	/// Every locked building ends with its DM_FX children turned off.
	/// </summary>
	public void CreateBuildingLock()
	{
		if(null != _N3DLockInfoDlg)
		{
			if(null != _N3DLockInfoDlg.gameObject)
			{
				Destroy(_N3DLockInfoDlg.gameObject);
			}
		}

		if (false == IsBuildingLock())
		{
			return;
		}

		Transform centerTransform = myTransform.FindChildRecursive("Center");
		if (null != myTransform.FindChildRecursive("Center").GetComponent<Animator>())
		{
			for (int i = 0; i < myTransform.FindChildRecursive("Center").childCount; ++i)
			{
				Transform tTransform = myTransform.FindChildRecursive("Center").GetChild(i);
				if (tTransform.name.Contains("_Lock"))
				{
					tTransform.gameObject.SetActive(true);

					for (int j = 0; j < tTransform.childCount; j++)
					{
						Transform childTransform = tTransform.GetChild(j);

						childTransform.gameObject.SetActive(true);
					}
				}
				else
				{
					tTransform.gameObject.SetActive(false);
				}
			}

			myTransform.FindChildRecursive("Center").GetComponent<Animator>().enabled = false;
		}

		SetActivateDM_FX(false);
	}

	/// <summary>
	/// The two containers are always set opposite: wrecked true hides T_Wall_01_on and shows
	/// T_Wall_01_off.
	/// </summary>
	public void SetBuildingWrecked(bool wrecked)
	{
		Transform containerTransform = _goBuilding.transform.FindChildRecursive("T_Wall_01_on");
		if(null != containerTransform)
		{
			containerTransform.gameObject.SetActive(!wrecked);
		}

		Transform containerTransformOFF = _goBuilding.transform.FindChildRecursive("T_Wall_01_off");
		if(null != containerTransformOFF)
		{
			containerTransformOFF.gameObject.SetActive(wrecked);
		}
	}

	private void DestoryBuildingLockObj()
	{

	}

	public void CheckBuildingUnlock()
	{
		TempCheckBuildingLock();
	}

	/// <summary>
	/// 잠금 해제 조건을 Update에서 주기적으로 체크한다.
	/// </summary>
	void TempCheckBuildingLock()
	{
		// With the last check at 10.0 s, a frame at 10.3 s is skipped and one at 10.5 s checks
		// again.
		if (IsBuildingLock() == true)
		{
			if (UnityEngine.Time.time - _tempDeltaTime > 0.4f)
			{
				_tempDeltaTime = UnityEngine.Time.time;
				if (this.CheckLockCondition() == true)
				{
					// 먼저 보낸다.
					if (false == _sendServerUnlockPkt)
					{
						_sendServerUnlockPkt = true;
						NrTSingleton<Territory>.Instance.Send_GS_BUILDING_UNLOCK_REQ(_buildingData.kind, _buildingData.posIndex);
					}
				}
			}
		}
	}

	/// <summary>
	/// Used at setup when the data carries no work. With no work id the building goes to a new
	/// Normal state, and kind 17 with command type 13 enters or refreshes Working. Otherwise only
	/// an already-current Upgrade state is refreshed; other work leaves the state machine as it is.
	/// </summary>
	void SetWorkingState_AtLogin()
	{
		if (null == _buildingData)
		{
			return;
		}

		if (null != _buildingData.workInfo)
		{
			return;
		}

		if (null == NrTSingleton<Territory>.Instance)
		{
			return;
		}
		if (null == _buildingData)
		{
			return;
		}
		long _workID = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(_buildingData.idx);
		if (_workID <= 0L)
		{
			// 노말로 변경
			_state.ChangeMainState(new TerritoryBuildingState_Normal(this));
			return;
		}
		PROTOCOL.COMMON.WORK_INFO workInfo = NrTSingleton<Territory>.Instance.GetWorkInfo(_workID);

		if (null == workInfo)
		{
			return;
		}

		if ( _buildingData.kind == 17 && workInfo.COMMANDTYPE == 13)
		{
			if (ChangeState<TerritoryBuildingState_Working>(workInfo, "TerritoryBuildingState_Working"))
			{
				return;
			}
			if (gameObject.activeInHierarchy)
			{
				// Unlike the Set* methods, nothing is queued in _updatestocks here, so OnDisable
				// cannot flush this update.
				StartCoroutine(CoUpdateState(workInfo, "TerritoryBuildingState_Working"));
			}
			else
			{
				UpdateState(workInfo, "TerritoryBuildingState_Working");
			}
			return;
		}

		if (_state.mainStateName == "TerritoryBuildingState_Upgrade")
		{
			if (ChangeState<TerritoryBuildingState_Upgrade>(workInfo, "TerritoryBuildingState_Upgrade"))
			{
				return;
			}
			if (gameObject.activeInHierarchy)
			{
				StartCoroutine(CoUpdateState(workInfo, "TerritoryBuildingState_Upgrade"));
			}
			else
			{
				UpdateState(workInfo, "TerritoryBuildingState_Upgrade");
			}
		}
	}

	/// <summary>
	/// Polled every 0.9 seconds while enabled; see OnEnable.
	/// </summary>
	void InvokeUpdateTerritoryBuildingData()
	{
		CheckGambleDiceData();
		CheckSeasonEventFreeItem();
	}

	/// <summary>
	/// Kind 20, unlocked and with gamble data: asks User to recheck the free dice count only when
	/// none is left.
	/// </summary>
	private void CheckGambleDiceData()
	{
		if (null == BuildingData)
		{
			return;
		}

		if (BuildingData.kind != 20)
		{
			return;
		}

		if (IsBuildingLock() == true)
		{
			return;
		}
		if (null == NrTSingleton<User>.Instance.GambleData)
		{
			return;
		}

		// 무료가 남아 있으면 굳이 체크 할필요가 없다.
		if (NrTSingleton<User>.Instance.GambleData.DiceFreeCount > 0)
		{
			return;
		}

		NrTSingleton<User>.Instance.CheckGamble_FreeDiceCount();
	}

	/// <summary>
	/// Kind 54, unlocked: refreshes or creates its headup on every poll.
	/// </summary>
	private void CheckSeasonEventFreeItem()
	{
		if (null == BuildingData)
		{
			return;
		}

		if (BuildingData.kind != 54)
		{
			return;
		}

		if (IsBuildingLock() == true)
		{
			return;
		}

		ShowHeadupDlg(54);
	}

	/// <summary>
	/// Per-frame poll that turns free completion on. It is skipped for every kind CheckHeadupDlg
	/// lists, when the flag is already on, and without work. The work must be a BUILD or UPGRADE
	/// with COMPLETETIME after STARTTIME. When PublicMethod.leftUTCDueDay of COMPLETETIME is at
	/// most User.GetFreeBuildTime(), bFreeWorking is set and the dialog created; the flag keeps
	/// later frames from rebuilding it.
	/// </summary>
	private void CheckFreeWorkingState()
    {
        if (null == NrTSingleton<Territory>.Instance)
        {
            return;
        }

        if (null == _buildingData)
        {
            return;
        }

		// HeadupDlg가 있다면, N3DWorkInfoDlg를 그리지 않음
		if (CheckHeadupDlg() == true)
		{
			return;
		}

        if (true == bFreeWorking)
        {
            return;
        }

        if (null == _buildingData.workInfo)
        {
            return;
        }

        long _workID = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(_buildingData.idx);

        if (_workID <= 0L)
        {
            return;
        }

        PROTOCOL.COMMON.WORK_INFO workInfo = NrTSingleton<Territory>.Instance.GetWorkInfo(_workID);

        if (null == workInfo)
        {
            return;
        }

        // 건설 또는 업그레이드 작업이 아니면 return
        if ((workInfo.COMMANDTYPE != (int)GameDefine.COMMAND_TYPE_BUILDING.BUILD) &&
            (workInfo.COMMANDTYPE != (int)GameDefine.COMMAND_TYPE_BUILDING.UPGRADE))
        {
            return;
        }

        // 작업 시간에 문제가 발생하여 return
        if (workInfo.COMPLETETIME <= workInfo.STARTTIME)
        {
            return;
        }

        long leftDay = PublicMethod.leftUTCDueDay(workInfo.COMPLETETIME);
        long freeTiem = User.GetFreeBuildTime();
        if (leftDay <= freeTiem)
        {
            bFreeWorking = true;

            CreateFreeWorking();
        }
    }

	public void SetNormalStateDeco()
	{
		if (null != _deco)
		{
			_deco.SetNormalStateDeco();
		}
	}

	public void SetActionStateDeco()
	{
		if (null != _deco)
		{
			_deco.SetActionStateDeco();
		}
	}

	private void CheckResourceBuildingState()
	{
		if (null == _buildingData)
		{
			return;
		}
		if( false == Territory.IsResourceBuilding(_buildingData.kind))
			return;

		// Compared against HarvestMinRatio scaled by 0.0001: a ratio of 5000 needs a produced
		// percent of at least 0.5 for the action deco.
		float val = NrTSingleton<Territory>.Instance.GetProducedResourcePercent(_buildingData);
		if (val >= Datas.ConstInfo.HarvestMinRatio * 0.0001f)
		{
			SetActionStateDeco();
		}
		else
		{
			SetNormalStateDeco();
		}
	}

	public void Recv_SecondBaggage()
	{
	}

	public void SetCastleInfoDlg( CastleInfoDlg dlg )
	{
		_castleInfoDlg = dlg;
	}

	public void ShowName( bool show )
	{
		if (null != _castleInfoDlg)
		{
			_castleInfoDlg.ShowNameTween(show);
		}
	}

	public void ShowNameImmed( bool show )
	{
		if ( null != _castleInfoDlg )
		{
			_castleInfoDlg.ShowNameImmed( show );
		}
	}

	public void CastleInfoDlg_SetTerritoryBuildInfo()
	{
		if (null == _castleInfoDlg)
		{
			return;
		}

		_castleInfoDlg.SetTerritory(this);
	}

	public void OnStarving(bool starve)
	{
		if (null != _N3DWorkInfoDlg)
		{
			_N3DWorkInfoDlg.ShowMealPlace(starve);
		}
	}

	/// <summary>
	/// Kinds 54, 26, 56, 72 and 20 never get a flag. Other kinds get one only once their unlock
	/// conditions hold; it is created at the model's DM_LV anchor and told its kind and slot.
	/// </summary>
	private void CreateLevelFlagDlg()
	{
		if ( null == _buildingData)
		{
			return;
		}

		if (_buildingData.kind == 54 ||
			_buildingData.kind == 26 ||
			_buildingData.kind == 56 ||
			_buildingData.kind == 72 ||
			_buildingData.kind == 20)
		{
			return;
		}

		if (false == this.CheckLockCondition())
		{
			return;
		}

		if (null != _levelFlagDlg)
		{
			return;
		}

		_levelFlagDlg = UIFormManager.Instance.InstantiateUIForm3D<N3DLevelFlag>("N3DLevelFlag", _goBuilding, null, "DM_LV", "UI Root", false);
		_levelFlagDlg.BuildingKind = _buildingData.kind;
		_levelFlagDlg.BuildingPosIdx = _buildingData.posIndex;
	}

	// 다음 레벨 정보가 더 있는지 여부를 Query
	public bool IsEnableUpgrade()
	{
		// Counts levels 1 to 24 that have info for this kind and returns true as soon as a second
		// one is found: info for levels 1 and 2 gives true, info for level 1 only gives false. The
		// current level is not considered.
		int validcounter = 0;
		for (int index = 0; index < 24; index++)
		{
			var nextLevel = index + 1;
			Datas.BuildingInfoData data = Datas.BuildingInfo.Find(_buildingData.kind, nextLevel);
			if (null != data)
			{
				validcounter++;
				if (validcounter > 1)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Clears any previous ship and silhouette, then builds a KIND_OBJ._100 model for shipKind
	/// under Center at a fixed local offset, turned -90 degrees about Y. Its DM_Headup children are
	/// destroyed so the ship shows no headup of its own. A null model leaves no ship.
	/// </summary>
	public void CreateLaunchingShip(int shipKind)
	{
		if (null != launchingShip)
		{
			RecycleManager.Instance.ReleaseInstance(launchingShipRecyclerKind, launchingShip);
		}

		ShipSilhouetteController Silhouette = GetComponentInChildren<ShipSilhouetteController>();
		if (null != Silhouette)
		{
			RecycleProp recycleProp = Silhouette.gameObject.GetComponent<RecycleProp>();
			if ( null != recycleProp)
			{
				// A silhouette goes back under the kind recorded on its own RecycleProp.
				RecycleManager.Instance.ReleaseInstance(recycleProp.kind, Silhouette.gameObject);
			}
		}

		launchingShip = ShipInfoDataExtensions.MakeShipRecycleModel(KIND_OBJ._100, shipKind, ref launchingShipRecyclerKind);

		if (null == launchingShip)
		{
			return;
		}

		PublicMethod.ReyclerShipScriptDefaultSetting(launchingShip);

		launchingShip.transform.parent = _goBuilding.transform.FindChildRecursive("Center").gameObject.transform;
		launchingShip.transform.localPosition = new Vector3(0.3410645f, 1.361563f, -0.9375849f);

		launchingShip.SetActive(true);
		launchingShip.transform.localRotation = Quaternion.Euler(new Vector3(0, -90, 0));

		Transform headupDM = launchingShip.transform.FindChildRecursive("DM_Headup");
		if ( null != headupDM )
		{
			headupDM.gameObject.DestroyChildren();
		}
	}
	
	/// <summary>
	/// Releases every silhouette on the kind-7 building under that building's
	/// launchingShipRecyclerKind, then this controller's own ship.
	/// </summary>
	public void DeleteLaunchingShip()
	{
		TerritoryBuildingController dockController = TerritoryController.Instance.GetBuildingController_ByKind(7);
		if (null != dockController)
		{
			ShipSilhouetteController[] ShipSilhouettes = dockController.GetComponentsInChildren<ShipSilhouetteController>();
			for(int i = 0; i < ShipSilhouettes.Length; i++)
			{
				RecycleManager.Instance.ReleaseInstance(dockController.launchingShipRecyclerKind, ShipSilhouettes[i].gameObject);
			}
		}

		if (null != launchingShip)
		{
			RecycleManager.Instance.ReleaseInstance(launchingShipRecyclerKind, launchingShip);
		}
		launchingShip = null;
	}

	public void OnLevelUp()
	{
	}

	public void N3DIconAllHide()
	{
		if (null != _N3DWorkInfoDlg)
		{
		}
	}

	public void SetMealPlaceDlg(bool enable)
	{
		if (false == enable)
		{
		}
	}

	

	/// <summary>
	/// Asks GuildManager whether the current work can receive support within the free build time.
	/// </summary>
	private bool HasSupportWork()
	{
		if (null == _buildingData)
		{
			return false;
		}
		return NrTSingleton<GuildManager>.Instance.IsPossibleWorkSupport(_buildingData.workInfo, User.GetFreeBuildTime());
	}

    /// <summary>
    /// True for the kinds that have a headup dialog; for these, CheckFreeWorkingState leaves free
    /// completion to that dialog. It reads _buildingData without a null check, so callers check it
    /// first.
    /// </summary>
    private bool CheckHeadupDlg()
    {
		if (_buildingData.kind == 14 ||
			_buildingData.kind == 20 ||
			_buildingData.kind == 19 ||
			_buildingData.kind == 10 ||
			_buildingData.kind == 18 ||
			_buildingData.kind == 24 ||
			_buildingData.kind == 22 ||
			_buildingData.kind == 6 ||
			_buildingData.kind == 23 ||
			_buildingData.kind == 1 ||
			_buildingData.kind == 17 ||
			_buildingData.kind == 54 ||
			_buildingData.kind == 13 ||
			_buildingData.kind == 15 ||
			_buildingData.kind == 7 ||
			_buildingData.kind == 25 ||
			_buildingData.kind == 16 ||
			_buildingData.kind == 53 ||
			_buildingData.kind == 2 ||
			_buildingData.kind == 3 ||
			_buildingData.kind == 4 ||
			_buildingData.kind == 5 ||
			_buildingData.kind == 9 ||
			_buildingData.kind == 63 ||
			_buildingData.kind == 21 ||
			_buildingData.kind == 64)
		{
			return true;
		}
		else
			return false;
    }

	/// <summary>
	/// HeadupDlg를 만들때 
	/// </summary>
	/// <returns></returns>
	public bool ShowHeadupDlg( bool isOnlySetControl = false )
    {
		// An existing headup is refreshed with SetControl and reported as true. With
		// isOnlySetControl and no headup, it returns false without creating one. Otherwise a
		// headup type is chosen by kind; kinds 0, 11, 12, 52, 56 and 26, and any kind not listed,
		// return false.
		bool alreadyCreatedObject = false;
		if (null != headupDlg)
		{
			headupDlg.SetControl();
			alreadyCreatedObject = true;
			return true;
		}

		if (true == isOnlySetControl)
		{
			return alreadyCreatedObject;
		}

		if (null == _buildingData)
			return false;

		switch (_buildingData.kind)
		{
			case 0:
				break;

			case 11:
			case 12:
			case 52:
			case 56:
				break;

			case 1:
				CreateHeadupDlg<CastleHeadupDlg>();
				return true;

			case 2:
				CreateHeadupDlg<ResourceFieldHeadupDlg>();
				return true;

			case 3:
				CreateHeadupDlg<ResourceFieldHeadupDlg>();
				return true;

			case 4:
				CreateHeadupDlg<ResourceFieldHeadupDlg>();
				return true;

			case 5:
				CreateHeadupDlg<ResourceFieldHeadupDlg>();
				return true;

			case 6:
				CreateHeadupDlg<BarrackHeadupDlg>();
				return true;

			case 7:
				CreateHeadupDlg<ShipyardHeadupDlg>();
				return true;

			case 9:
				CreateHeadupDlg<DepotHeadupDlg>();
				return true;

			case 10:
				CreateHeadupDlg<EmbassyHeadupDlg>();
				return true;

			case 13:
				CreateHeadupDlg<WereHouseHeadupDlg>();
				return true;

			case 14:
				CreateHeadupDlg<TreasureHeadupDlg>();
				return true;

			case 15:
				CreateHeadupDlg<WatchTowerHeadupDlg>();
				return true;

			case 16:
				CreateHeadupDlg<RampartHeadupDlg>();
				return true;

			case 1601:
				CreateHeadupDlg<MineHeadupDlg>();
				return true;

			case 17:
				CreateHeadupDlg<RoyalSocietyHeadupDlg>();
				return true;

            case 19:
                CreateHeadupDlg<HospitalHeadupDlg>();
				return true;

			case 23:
				CreateHeadupDlg<WorkshopHeadupDlg>();
				return true;

			case 24:
				CreateHeadupDlg<ForgeCannonHeadupDlg>();
				return true;

			case 25:
				CreateHeadupDlg<SupplyTentHeadupDlg>();
				return true;

			case 26:
				return false;

			case 53:
				CreateHeadupDlg<MarketPlaceHeadupDlg>();
				return true;

			case 54:
				CreateHeadupDlg<NoticeBoardHeadupDlg>();
				return true;

			case 21:
				CreateHeadupDlg<ForgeWeaponHeadupDlg>();
				return true;

			case 22:
				CreateHeadupDlg<SquadronHeadupDlg>();
				return true;

			case 20:
				CreateHeadupDlg<GambleHeadupDlg>();
				return true;

			case 64:
				CreateHeadupDlg<CarriersShipyardHeadupDlg>();
				return true;

			case 63:
				CreateHeadupDlg<UnderBunkerHeadupDlg>();
				return true;
		}

		return false;
    }

	/// <summary>
	/// Only kinds 0, 54 and 63 react. For 0 and 63 the dialog is closed but the field keeps it, so
	/// a later ShowHeadupDlg calls SetControl on it instead of creating a new one; for 54 the
	/// WEBPAGE state is released and the field cleared.
	/// </summary>
	public void HideHeadupDlg()
    {
		if (null == headupDlg)
		{
			return;
		}

		if (null == _buildingData)
			return;

		switch (_buildingData.kind)
		{
			case 0:
				headupDlg.Close();
				break;

			case 54:
				NoticeBoardHeadupDlg noticeboard = headupDlg as NoticeBoardHeadupDlg;
				if (null != noticeboard)
				{
					noticeboard.ReleaseState(NoticeBoardHeadupDlg.State.WEBPAGE);
					headupDlg = null;
				}
				break;

			case 63:
				headupDlg.Close();
				break;
		}
	}

	/// <summary>
	/// Instantiates the dialog on the model, links it back to this controller, then calls OnCreate
	/// before SetControl.
	/// </summary>
	private void CreateHeadupDlg<T>() where T : HeadupDlg, new()
	{
		headupDlg = UIFormManager.Instance.InstantiateUIForm3D<T>("HeadupDlg", _goBuilding, "UI Root");
		if (null != headupDlg)
		{
			headupDlg.territoryBuildingController = this;
		}

		headupDlg.OnCreate();
		headupDlg.SetControl();
	}

	/// <summary>
	/// True when a headup exists, after refreshing it; never creates one.
	/// </summary>
	private bool ReleaseFreeWorkHeadupDlg()
    {
		if (true == ShowHeadupDlg(true))
		{
			return true;
		}
		return false;
    }

	/// <summary>
	/// Building kinds the screens name when they refresh a building's headup (ShowHeadupDlg).
	/// </summary>
	public static class BuildingCode
	{
		/// <summary>
		/// The same kind the instance ShowHeadupDlg maps to TreasureHeadupDlg; passing it to the
		/// static ShowHeadupDlg(int) reaches the building of that kind.
		/// </summary>
		public const int TREASURE_INVENTORY = 14;	// the treasure store: its headup follows every treasure use
	}

	/// <summary>
	/// 잘못만들어진 함수,static은 지양해주세요.
	/// </summary>
	/// <param name="buildingKind"></param>
	public static void ShowHeadupDlg(int buildingKind)
	{
		if (null == TerritoryController.Instance)
		{
			return;
		}

		// Finds the building of that kind through TerritoryController and creates its headup if
		// missing, or refreshes it.
		TerritoryBuildingController buildingController = TerritoryController.Instance.GetBuildingController_ByKind(buildingKind);
		if (null != buildingController)
		{
			buildingController.ShowHeadupDlg();
		}
	}

	/// <summary>
	/// Every enabled controller receives onRemoveWork, and the checks pass only on the controller
	/// that is both current and the work's target. That controller refocuses with refreshUI true,
	/// so the open build menu is rebuilt even during a flash.
	/// </summary>
	private void Refresh_MainBuildSelectDlg_OnRemoveWork(PROTOCOL.COMMON.WORK_INFO workInfo)
    {
       if (null != workInfo
            && null != CurBuildingController
            && null != CurBuildingController.BuildingData
            && null != BuildingData)
        {
            var buildData = CurBuildingController.BuildingData;
			if (workInfo.TARGET_IDX == buildData.idx && buildData.kind == BuildingData.kind && buildData.idx == BuildingData.idx)
            {
                MainBuildSelectDlg mainBuildSelectDlg = UIFormManager.Instance.FindUIForm<MainBuildSelectDlg>();
                if (null != mainBuildSelectDlg && mainBuildSelectDlg.Visible)
                    Focus(0f, false, true);
            }
        }
    }

    /// <summary>
    /// Same test as CheckFreeWorkingState, without the headup-kind and bFreeWorking guards and
    /// without side effects; OnClick uses it to route a click to the headup's free completion.
    /// </summary>
    public bool IsFreeWorkingState()
    {
        if (null == NrTSingleton<Territory>.Instance)
        {
            return false;
        }

        if (null == _buildingData)
        {
            return false;
        }

        if (null == _buildingData.workInfo)
        {
            return false;
        }

        long _workID = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(_buildingData.idx);

        if (_workID <= 0L)
        {
            return false;
        }

        PROTOCOL.COMMON.WORK_INFO workInfo = NrTSingleton<Territory>.Instance.GetWorkInfo(_workID);

        if (null == workInfo)
        {
            return false;
        }

        // 건설 또는 업그레이드 작업이 아니면 false
        if ((workInfo.COMMANDTYPE != (int)GameDefine.COMMAND_TYPE_BUILDING.BUILD) &&
            (workInfo.COMMANDTYPE != (int)GameDefine.COMMAND_TYPE_BUILDING.UPGRADE))
        {
            return false;
        }

        // 작업 시간에 문제가 발생하여 false
        if (workInfo.COMPLETETIME <= workInfo.STARTTIME)
        {
            return false;
        }

        long leftDay = PublicMethod.leftUTCDueDay(workInfo.COMPLETETIME);
        // 무료 개발 가능 시간이 아니니 false
        long freeTiem = User.GetFreeBuildTime();
        if (leftDay <= freeTiem)
        {
            return true;
        }

        return false;
    }
}
