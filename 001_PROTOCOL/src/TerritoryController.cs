using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Datas;
using NDream;
using PROTOCOL;
using PROTOCOL.COMMON;
using PROTOCOL.GAME.ID;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;
using WORK_INFO = PROTOCOL.COMMON.WORK_INFO;
using BUILD_INFO = PROTOCOL.COMMON.BUILD_INFO;
using WORK_REWARD_STANDBY = PROTOCOL.COMMON.WORK_REWARD_STANDBY;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// 해안기지 데이타를 로딩해서 생성하는 Controller
/// </summary>
public class TerritoryController : MonoBehaviour {
	/// <summary>
	/// 해안기지위치 표시용 Empty Game Object Max Count
	/// </summary>
	private const int MAX_TERRITORY_EMPTY_DUMMY = 60;

    /// <summary>
    /// Retry limit: once a work's REQUEST_COMPLETE_COUNT reaches this value (3) while its
    /// completion is still pending, NotCompleteWorkProcess flags it IS_REQUEST_COMPLETE_FAILED and
    /// sends GS_WORK_USER_COMPLETE_FAIL_SET_REQ instead of scheduling another retry.
    /// </summary>
    private const int WORK_COMPELTE_TIME_OUT_COUNT = 3;
    /// <summary>
    /// Offset handed to PublicMethod.GetUTCDueDay to set NEXT_REQUEST_COMPLETE_TIME, both when
    /// CheckWorkComplete first sees an overdue work and each time NotCompleteWorkProcess
    /// reschedules one.
    /// </summary>
    private const int WORK_COMPELTE_TIME_OUT_TIME = 10;
	/// <summary>
	/// 유닛을 관리하는 오브젝트
	/// </summary>
	public Transform territoryUnitRoot;

	public GameObject		territoryShipLaunchCam; //전함 출격


	// 로딩중 여부
	public bool				isLoading;

	#region [프로퍼티]
	/// <summary>
	/// Singleton Instance
	/// </summary>
	public static TerritoryController	Instance { get; private set; }

	int _reqBuildPosIndex;					//call 패킷 보낸 빌드 위치 저장용 - 정보갱신시 건물 오픈용
	//건물들을 넣어 준다.
	Dictionary<int, TerritoryEmptyDummy> _dicEmptyDummy = new Dictionary<int, TerritoryEmptyDummy>();
	/// <summary>
	/// Ship plates keyed by the number in their Ship_Plate_NN child names (1 to 10); entries exist
	/// only for children found in Awake. Each dummy's shipID and setPosition record which ship sits
	/// on it.
	/// </summary>
	Dictionary<int, TerritoryShipEmptyDummy> _disShipEmptyDummy = new Dictionary<int, TerritoryShipEmptyDummy>();
	/// <summary>
	/// Every building controller created by CreateBuilding; CreateBuilding and SetBuilding use the
	/// plate key to tell a new building from one already placed.
	/// </summary>
	Dictionary<int, TerritoryBuildingController> _dicBuildingController = new Dictionary<int, TerritoryBuildingController>();		//posindex, plateObject pair
    /// <summary>
    /// Forest controllers are keyed by forestId rather than by plate, since one forest can cover
    /// several plates (see VisibleForestChildSlot).
    /// </summary>
    Dictionary<int, TerritoryForestController> _dicForestController = new Dictionary<int, TerritoryForestController>();
	/// <summary>
	/// Ship controllers keyed by the keyID given to AddTerritoryObjectController; GetShipController
	/// scans ObjectData.shipID instead of using this key.
	/// </summary>
	Dictionary<long, TerritoryObjectController> _dicShipController = new Dictionary<long, TerritoryObjectController>();
	/// <summary>
	/// Carrier controllers keyed by carrier id; MakeTerritoryCarrier checks this map first so the
	/// same carrier is not moored twice.
	/// </summary>
	Dictionary<long, TerritoryCarrierController> _dicCarrierController = new Dictionary<long, TerritoryCarrierController>();

	/// <summary>
	/// Carrier plates 1 to 6, taken from the Carrier_Plate_NN children in Awake.
	/// </summary>
	Dictionary<int, TerritoryCarrierEmptyDummy> _dicCarrierEmptyDummy = new Dictionary<int, TerritoryCarrierEmptyDummy>();
	/// <summary>
	/// Vehicle plates 1 to 3, taken from the Vehicle_Plate_NN children in Awake.
	/// </summary>
	Dictionary<int, TerritoryVehicleEmptyDummy> _disVehicleEmptyDummy = new Dictionary<int, TerritoryVehicleEmptyDummy>();
	/// <summary>
	/// Squadron plates 1 to 6 keyed by SquadronPlate.m_iPos; Clear releases their aircraft objects
	/// but keeps the plates, which are scene children indexed once in Awake.
	/// </summary>
	Dictionary<int, SquadronPlate> _dicSquadronEmptyDummy = new Dictionary<int, SquadronPlate>();

	/// <summary>
	/// Vehicle controllers keyed by vehicle kind, so there is one controller per kind.
	/// </summary>
	Dictionary<int, TerritoryVehicleController> _dicVehicleController = new Dictionary<int, TerritoryVehicleController>();

	/// <summary>
	/// Group objects Vehicle_Plate and Squadron_Plate; Awake switches off the Animator found under
	/// each so it does not play from scene load.
	/// </summary>
	GameObject _vehiclePlate;
	GameObject _squadronPlate;


	/// <summary>
	/// Set by InitHarvestCenter on first use and reset to null by Clear, so each load builds its
	/// head-up dialog again.
	/// </summary>
	TerritoryHarvestCenter _harvestCenter;

	/// <summary>
	/// Added to the T_Ani_Plate child in Awake; Clear calls its Clear but leaves the component in
	/// place.
	/// </summary>
	TerritoryObjectAnimContoroller _territoryObjectAnimController;
	TerritoryResourceSupport _resourceSupport;

	/// <summary>
	/// Three gift-box models acquired once by CreateGuildGiftBox; ShowGuildGiftBox shows at most
	/// one of them, chosen by the waiting present count.
	/// </summary>
	GameObject gameobject_giftbox1 = null;
	GameObject gameobject_giftbox2 = null;
	GameObject gameobject_giftbox3 = null;

	/// <summary>
	/// Castle fire effect slots; slot i is anchored to the castle model child DM_FX_Fire0(i+1),
	/// e.g. slot 0 to DM_FX_Fire01, and CheckCastleDurability_ForShowFire fills the first 1, 3 or 5
	/// of them.
	/// </summary>
	GameObject[] _effCastleFire = new GameObject[5];
	#endregion

	/// <summary>
	/// 건물 인덱스 (데이터 - 건물 idx값)
	/// </summary>
	public int ReqBuildPosIndex
	{
		set { _reqBuildPosIndex = value; }
		get { return _reqBuildPosIndex; }
	}


    /// <summary>
    /// Taken from the Territory_SpawnPoints child in Awake; stays null when that child does not
    /// exist.
    /// </summary>
    TerritorySpawnPoints spawnPoints;
    public TerritorySpawnPoints SpawnPoints
    {
		get
		{
			return spawnPoints;
		}
    }

	#region [MONO]
	/// <summary>
	/// Registers the singleton and indexes all plates and slots before any load runs, because the
	/// load coroutines and every lookup method read these dictionaries. Troops and war items are
	/// set up once here and again as coroutines near the end of each load.
	/// </summary>
	void Awake()
	{
		// Singleton 설정
		Instance = this;

		isLoading = false;
		InitEmptyDummyInfo();
		InitShipEmptyDummyInfo();
		InitCarrierDummyInfo();
		InitSquadronDummyInfo();
		InitVehicleDummyInfo();
        InitPathInfo();
		InitTroopsInfo();
		InitWarItemInfo();
		InitSpawnPoints();
	}



    private float nextUpdateTooltipTime = 0f;
	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// Final step of both load coroutines: requests the guild support list, completed works and
	/// resource support data, marks loading done, and restarts the completion poll. CancelInvoke
	/// before InvokeRepeating keeps a repeated load from stacking two polls; the poll starts
	/// immediately and then repeats every 0.5 seconds.
	/// </summary>
	void OnLoadBuilding()
	{
		NrTSingleton<User>.Instance.SendGS_GUILD_WORK_SUPPORT_LIST_REQ(false);
		NrTSingleton<User>.Instance.SendGS_WORK_USER_COMPLETE_GET_REQ();
		ResourceSupportManager.Instance.ReqInitData();
		isLoading = true;

        CancelInvoke("CheckWorkComplete");
        InvokeRepeating("CheckWorkComplete", 0, 0.5f);
	}
	
	// Update is called once per frame
	void Update () {
        if (nextUpdateTooltipTime <= Time.time)
        {
            nextUpdateTooltipTime = Time.time + 1.0f;
        }

	}
	#endregion

	/// <summary>
	/// Tears down a loaded base. Coroutines stop first so a load still in progress cannot add
	/// controllers to the maps being emptied. Buildings, forests, ships and vehicles go back to
	/// their pools and their maps are cleared, while squadron plates only release their aircraft
	/// objects.
	/// </summary>
	public void Clear()
	{
        StopAllCoroutines();

		foreach (var dummy in _dicBuildingController) 
		{
			dummy.Value.ReleaseToPool();
		}
		_dicBuildingController.Clear();
        foreach (var dummy in _dicForestController)
        {
            dummy.Value.ReleaseToPool();
        }
        _dicForestController.Clear();
		foreach (var dummy in _dicShipController)
		{
			dummy.Value.ReleaseToPool();
		}
		_dicShipController.Clear();

		foreach (var dummy in _dicVehicleController)
		{
			dummy.Value.ReleaseToPool();
		}
		_dicVehicleController.Clear();

		foreach (var dummy in _dicSquadronEmptyDummy)
		{
			SquadronPlate squadronPlate = dummy.Value;
			if (squadronPlate != null)
			{
				squadronPlate.ReleaseObject();
			}
		}

        // Stops the completion poll started by OnLoadBuilding; without it the poll would keep
        // checking works for a base that is no longer shown.
        CancelInvoke("CheckWorkComplete");
		if (_harvestCenter != null)
		{
			_harvestCenter.ReleaseToPool();
		}
        // Nulling the reference lets InitHarvestCenter build the harvest center again on the next
        // load.
        _harvestCenter = null;

		if (_territoryObjectAnimController != null)
		{
			_territoryObjectAnimController.Clear();
		}
	}

    /// <summary>
    /// Lighter reset: stops coroutines and the completion poll but leaves every controller and
    /// pooled object in place.
    /// </summary>
    public void EventClear()
    {
        StopAllCoroutines();
        CancelInvoke("CheckWorkComplete");
    }

	//기본 위치를 넣어 준다.
	private void InitEmptyDummyInfo()
	{
		string name = string.Empty;
		Transform trans = null;
		TerritoryEmptyDummy dummy = null;
		// Looks up Plate_01 to Plate_60 under this transform; the d2 format pads to two digits,
		// e.g. i = 7 gives Plate_07. Missing children are skipped, so the map can have gaps, and a
		// TerritoryEmptyDummy is added to a child that lacks one.
		for (int i = 1; i <= MAX_TERRITORY_EMPTY_DUMMY; i++)
		{
			name = "Plate_" + i.ToString("d2");
			trans = NkUtil.GetChild(this.transform, name);
			if (trans == null) continue;
			dummy = trans.GetComponent<TerritoryEmptyDummy>();
			if (dummy == null)
			{
				dummy = trans.gameObject.AddComponent<TerritoryEmptyDummy>();
			}
			
			// The plate number comes from the loop counter, not from anything stored on the
			// component, so the order of children in the scene does not matter.
			dummy.PosIndex = i;

			if (_dicEmptyDummy.ContainsKey(dummy.PosIndex))
			{
				WDebug.FLogError("emptyDummy.posIndex is aready exist key");
				continue;
			}
			_dicEmptyDummy.Add(dummy.PosIndex, dummy);
		}
	}

	/// <summary>
	/// Returns null for an index with no plate, such as 0, anything above 60, or a plate missing
	/// from the scene.
	/// </summary>
	public TerritoryEmptyDummy GetEmptyDummy(int posIndex)
	{
		if (_dicEmptyDummy.ContainsKey(posIndex))
		{
			return _dicEmptyDummy[posIndex];
		}
		return null;

	}
	//건물 지을 때 터치 못하게 Collider 조작
	public void EnableEmptyDummy( int posIndex  , bool enable  )
	{
		// Toggles only the plate's BoxCollider; unknown indices and plates without a BoxCollider
		// are left alone.
		TerritoryEmptyDummy dummy = GetEmptyDummy(posIndex);
		if (dummy != null)
		{
			BoxCollider collider = dummy.GetComponent<BoxCollider>();
			if (collider != null)
			{
				dummy.GetComponent<BoxCollider>().enabled = enable;
			}

		}
	}

	/// <summary>
	/// With an id of 0 or more, frees each ship plate that holds that ship; with the default -1, or
	/// any negative id, frees all ship plates. A freed plate gets setPosition false and shipID -1.
	/// </summary>
	public void InitShipEmptyDummyPosition(long shipID = -1)
	{
		if (shipID >= 0)
		{
			foreach (var dummy in _disShipEmptyDummy)
			{
				if (dummy.Value.shipID == shipID)
				{
					dummy.Value.setPosition = false;
					dummy.Value.shipID = -1;
				}
			}
		}
		else
		{
			foreach (var dummy in _disShipEmptyDummy)
			{
				dummy.Value.setPosition = false;
				dummy.Value.shipID = -1;
			}
		}
	}

	/// <summary>
	/// Returns the live dictionary, not a copy, so callers see later changes and can alter the
	/// controller map.
	/// </summary>
	public Dictionary<int, TerritoryBuildingController> getAllBuliding()
	{
		return _dicBuildingController;
	}

    /// <summary>
    /// Returns the first building, in dictionary order, whose next level passes IsEnableUpgrade. At
    /// max level BuildingInfo.Find gives null for Level + 1 and IsEnableResource turns that into
    /// false, so such buildings are skipped.
    /// </summary>
    public TerritoryBuildingController FindUpgradableBuilding()
    {
        foreach (var element in _dicBuildingController)
        {
            BuildingInfoData buildingData = Datas.BuildingInfo.Find(element.Value.BuildingData.kind, element.Value.BuildingData.Level + 1);
			if (IsEnableUpgrade(buildingData))
			{
				return element.Value;
			}
        }
        return null;
    }

	//기본 위치를 넣어 준다.
	private void InitShipEmptyDummyInfo()
	{
		string name = string.Empty;
		Transform trans = null;
		TerritoryShipEmptyDummy dummy = null;
		// Ship plates are Ship_Plate_01 to Ship_Plate_10, and every plate found starts free with
		// setPosition false.
		for (int i = 1; i <= 10; i++)
		{
			name = "Ship_Plate_" + i.ToString("d2");
			trans = NkUtil.GetChild(this.transform, name);
			if (trans == null) continue;
			dummy = trans.GetComponent<TerritoryShipEmptyDummy>();
			if (dummy == null)
			{
				dummy = trans.gameObject.AddComponent<TerritoryShipEmptyDummy>();
			}
			dummy.PosIndex = i;
			dummy.setPosition = false;
			if (_disShipEmptyDummy.ContainsKey(dummy.PosIndex))
			{
				WDebug.FLogError("Ship EmptyDummy.posIndex is aready exist key");
				continue;
			}
			_disShipEmptyDummy.Add(dummy.PosIndex, dummy);
		}
	}

	private void InitCarrierDummyInfo()
	{
		string name = string.Empty;
		Transform trans = null;
		TerritoryCarrierEmptyDummy dummy = null;
		// Carrier plates Carrier_Plate_01 to Carrier_Plate_06, each starting free.
		for (int i = 1; i <= 6; i++)
		{
			name = "Carrier_Plate_" + i.ToString("d2");
			trans = NkUtil.GetChild(this.transform, name);
			if (trans == null) continue;
			dummy = trans.GetComponent<TerritoryCarrierEmptyDummy>();
			if (dummy == null)
			{
				dummy = trans.gameObject.AddComponent<TerritoryCarrierEmptyDummy>();
			}
			dummy.PosIndex = i;
			dummy.setPosition = false;
			if (_dicCarrierEmptyDummy.ContainsKey(dummy.PosIndex))
			{
				WDebug.FLogError("Ship EmptyDummy.posIndex is aready exist key");
				continue;
			}
			_dicCarrierEmptyDummy.Add(dummy.PosIndex, dummy);
		}
	}

	private void InitSquadronDummyInfo()
	{
		string name = string.Empty;
		Transform trans = null;
		SquadronPlate dummy = null;
		// Squadron plates Squadron_Plate_01 to Squadron_Plate_06, each starting with no aircraft
		// object.
		for (int i = 1; i <= 6; i++)
		{
			name = "Squadron_Plate_" + i.ToString("d2");
			trans = NkUtil.GetChild(this.transform, name);
			if (trans == null) continue;
			dummy = trans.GetComponent<SquadronPlate>();
			if (dummy == null)
			{
				dummy = trans.gameObject.AddComponent<SquadronPlate>();
			}
			dummy.m_iPos = i;
			dummy.m_AircraftObject = null;
			if (_dicSquadronEmptyDummy.ContainsKey(dummy.m_iPos))
			{
				WDebug.FLogError("Ship EmptyDummy.posIndex is aready exist key");
				continue;
			}
			_dicSquadronEmptyDummy.Add(dummy.m_iPos, dummy);
		}
		// The Squadron_Plate group itself is not put in the map; only its Animator is switched off
		// here.
		trans = NkUtil.GetChild(this.transform, "Squadron_Plate");
		if (trans != null)
		{
			_squadronPlate = trans.gameObject;
			Animator animator = _squadronPlate.GetComponentInChildren<Animator>();
			if (animator != null)
			{
				animator.enabled = false;
			}
		}
		
		// An optional T_Ani_Plate child gets a new TerritoryObjectAnimContoroller, which gathers
		// its animated objects right away.
		Transform objectAnimTrans = NkUtil.GetChild(this.transform, "T_Ani_Plate");
		if (objectAnimTrans != null)
		{
			_territoryObjectAnimController = objectAnimTrans.gameObject.AddComponent<TerritoryObjectAnimContoroller>();
			_territoryObjectAnimController.InitAnimObjects();
		}
	}

	private void InitVehicleDummyInfo()
	{
		string name = string.Empty;
		Transform trans = null;
		TerritoryVehicleEmptyDummy dummy = null;
		// Vehicle plates Vehicle_Plate_01 to Vehicle_Plate_03, each starting free.
		for (int i = 1; i <= 3; i++)
		{
			name = "Vehicle_Plate_" + i.ToString("d2");
			trans = NkUtil.GetChild(this.transform, name);
			if (trans == null) continue;
			dummy = trans.GetComponent<TerritoryVehicleEmptyDummy>();
			if (dummy == null)
			{
				dummy = trans.gameObject.AddComponent<TerritoryVehicleEmptyDummy>();
			}
			dummy.PosIndex = i;
			dummy.setPosition = false;
			if (_disVehicleEmptyDummy.ContainsKey(dummy.PosIndex))
			{
				WDebug.FLogError("VehicleEmptyDummy's posIndex is aready exist key");
				continue;
			}
			_disVehicleEmptyDummy.Add(dummy.PosIndex, dummy);
		}

		trans = NkUtil.GetChild(this.transform, "Vehicle_Plate");
		if (trans != null)
		{
			_vehiclePlate = trans.gameObject;
			Animator animator = _vehiclePlate.GetComponentInChildren<Animator>();
			if (animator != null)
			{
				animator.enabled = false;
			}
		}
	}

	/// <summary>
	/// The early return makes this a no-op once a harvest center exists, so its head-up dialog is
	/// created once per load. The component is added when the HarvestCenter child lacks it and then
	/// read back.
	/// </summary>
	void InitHarvestCenter()
	{
		if (_harvestCenter != null) return;
		Transform trans = null;
		trans = NkUtil.GetChild(this.transform, "HarvestCenter");
		if (trans != null)
		{
			TerritoryHarvestCenter harvestCenter = trans.gameObject.GetComponent<TerritoryHarvestCenter>();
			if (harvestCenter == null)
			{
				trans.gameObject.AddComponent<TerritoryHarvestCenter>();
			}
			_harvestCenter = trans.gameObject.GetComponent<TerritoryHarvestCenter>();
			_harvestCenter.CreateHeadupDlg();
		}
	}

	public GameObject GetVehiclePlate()
	{
		return _vehiclePlate;
	}

	public GameObject GetSquadronPlate()
	{
		return _squadronPlate;
	}

	public TerritoryHarvestCenter GetTerritoryHarvestCenter()
	{
		return _harvestCenter;
	}

	/// <summary>
	/// Returns the first ship plate, in dictionary order, whose setPosition is false, or null when
	/// every plate is taken.
	/// </summary>
	public TerritoryShipEmptyDummy GetShipEmptyDummy()
	{
		int index = -1;
		foreach (var dummy in _disShipEmptyDummy)
		{
			index++;
			if (dummy.Value.setPosition == true) continue;
			dummy.Value.PosIndex = index;
			return dummy.Value;
		}
		return null;
	}

	/// <summary>
	/// The bunker plate Ship_Plate_10000 lives outside the 1 to 10 map. Each call sets its index
	/// from ConstInfo.CaveShipPositionindex and marks it free again; returns null when the child is
	/// missing.
	/// </summary>
	public TerritoryShipEmptyDummy GetBunkerShipPositionDummy()
	{
		Transform trans = NkUtil.GetChild(this.transform, "Ship_Plate_10000");
		if (trans == null) return null;
		TerritoryShipEmptyDummy dummy = trans.GetComponent<TerritoryShipEmptyDummy>();
		if (dummy == null)
		{
			dummy = trans.gameObject.AddComponent<TerritoryShipEmptyDummy>();
		}
		dummy.PosIndex = Datas.ConstInfo.CaveShipPositionindex;
		dummy.setPosition = false;
		return dummy;
	}

	/// <summary>
	/// Precondition: the index must be 1 to 10, and every plate in that range must have been found
	/// in Awake, since the indexer raises KeyNotFoundException for an absent key.
	/// </summary>
	public TerritoryShipEmptyDummy GetShipPositionDummy(int posIndex)
	{
		if (posIndex <= 0 || posIndex > 10) return null;
		return _disShipEmptyDummy[posIndex];
	}
	/// <summary>
	/// Same rule for carrier plates, with the range 1 to 6.
	/// </summary>
	public TerritoryCarrierEmptyDummy GetCarrierPositionDummy(int posIndex)
	{
		if (posIndex <= 0 || posIndex > 6) return null;
		return _dicCarrierEmptyDummy[posIndex];
	}
	/// <summary>
	/// Same rule for squadron plates, with the range 1 to 6.
	/// </summary>
	public SquadronPlate GetSquadronPositionDummy(int posIndex)
	{
		if (posIndex <= 0 || posIndex > 6) return null;
		return _dicSquadronEmptyDummy[posIndex];
	}
	/// <summary>
	/// Linear scan by m_lSquadronID; null when no plate holds that squadron.
	/// </summary>
	public SquadronPlate GetSquadronDummy(long SquadronID)
	{
		foreach (var dummy in _dicSquadronEmptyDummy)
		{
			if (SquadronID == dummy.Value.m_lSquadronID)
			{
				return dummy.Value;
			}
		}
		return null;
	}

	/// <summary>
	/// Same rule for vehicle plates, with the range 1 to 3.
	/// </summary>
	public TerritoryVehicleEmptyDummy GetVehiclePositionDummy(int posIndex)
	{
		if (posIndex <= 0 || posIndex > 3) return null;
		return _disVehicleEmptyDummy[posIndex];
	}
	/// <summary>
	/// Stops the launcher animation on plates that carry a SquadronLauncherController; plates
	/// without one are skipped.
	/// </summary>
	public void StopSquadronAnimationAll()
	{
		foreach (var dummy in _dicSquadronEmptyDummy)
		{
			SquadronPlate squadron = dummy.Value;
			if (squadron == null) continue;
			SquadronLauncherController launcherController = squadron.gameObject.GetComponent<SquadronLauncherController>();
			if (launcherController == null) continue;
			launcherController.StopAnimating();
		}
	}
	//건물 지을 때 터치 못하게 Collider 조작
	public void EnableShipEmptyDummy(int posIndex, bool enable)
	{
		// An index outside 1 to 10 gives a null dummy, and then nothing changes.
		TerritoryShipEmptyDummy dummy = GetShipPositionDummy(posIndex);
		if (dummy != null)
		{
			dummy.GetComponent<BoxCollider>().enabled = enable;
		}

	}

	//특정 병기 들어가 있을 때는 모든 Collider 끄기
	public void EnableShipEmptyDummyCollider( bool value )
	{
		// Applies to every ship plate at once, unlike EnableShipEmptyDummy, which touches one
		// plate.
		foreach (var dummy in _disShipEmptyDummy.Values)
		{
			if (dummy != null)
			{
				if (dummy.GetComponent<Collider>() != null)
					dummy.GetComponent<Collider>().enabled = value;
			}
		}
	}
	
	public void EnableObjectControllerCollider(bool value)
	{
		// Switches both the controller's own collider and the collider on its ship model
		// (_goShip), since either of them can catch touches.
		foreach (var dummy in _dicShipController.Values)
		{
			if (dummy != null)
			{
				if (dummy.GetComponent<Collider>() != null)
					dummy.GetComponent<Collider>().enabled = value;
			}
			if (dummy != null)
			{
				if (dummy._goShip != null)
				{
					if (dummy._goShip.GetComponent<Collider>() != null)
						dummy._goShip.GetComponent<Collider>().enabled = value;
				}
			}
		}
	}

	/// <summary>
	/// Starts the full load; CompleteFun is called at its very end without a null check, so it must
	/// not be null.
	/// </summary>
	public void CreateBuildingListData_ByServer(Dictionary<int, BUILD_INFO> BuildingDic, Action CompleteFun)
	{
		StartCoroutine(RunCreateBuildingListData_ByServer(BuildingDic, CompleteFun));
	}

	/// <summary>
	/// One-shot hook: either load coroutine runs it after the buildings are placed and then resets
	/// it to null, so each assignment fires once.
	/// </summary>
	public static Action onCompleteBuilding = null;
	public IEnumerator RunCreateBuildingListData_ByServer(Dictionary<int , BUILD_INFO> BuildingDic , Action CompleteFun)
	{
		// Switches the top bar to the territory stage before any building appears; the bottom bar
		// is switched only while it is visible.
		MainTopDlg mainDlg = UIFormManager.Instance.FindUIForm<MainTopDlg>("MainTopDlg");
		
		if (mainDlg)
		{
			mainDlg.SetStage(MainTopDlg.eMAINTOP_STAGE.eMAINTOP_STAGE_TERRITORY);
			mainDlg.UpdateData();
		}

		// Bottom 탭 미션 초기화
		MainBottomDlg bottomDlg = UIFormManager.Instance.FindUIForm<MainBottomDlg>("MainBottomDlg");
		if (bottomDlg && bottomDlg.Visible)
		{
			bottomDlg.SetStage(MainBottomDlg.eMAINBOTTOM_STAGE.eMAINBOTTOM_STAGE_TERRITORY);
		}

		// Existing turrets are destroyed before buildings are placed; CreateTurrets_co rebuilds
		// them later in the load.
		TerritoryUnit_Turret.DestroyAllTurrets();
		// One building per frame: the yield spreads creation over as many frames as there are
		// buildings, e.g. 30 buildings take 30 frames.
		foreach( BUILD_INFO buildInfo in BuildingDic.Values ) 
		{
			CreateBuilding(buildInfo);
			yield return null;
		}

		if (onCompleteBuilding != null)
		{
			onCompleteBuilding();
			onCompleteBuilding = null;
		}
		// Runs after all buildings exist, because it needs the castle controller and model to
		// place fire effects.
		CheckCastleDurability_ForShowFire();
		// First-time requests: each User flag is set when its request goes out, so later loads
		// skip it while the flag stays true.
		if (!NrTSingleton<User>.Instance.bSetShipData)
		{
			NrTSingleton<Territory>.Instance.Send_GS_SHIP_GET_REQ();
			NrTSingleton<User>.Instance.bSetShipData = true;
			NrTSingleton<User>.Instance.Send_GS_UNIT_BUNKER_LIST_REQ();
		}
		if (!NrTSingleton<User>.Instance.bSetSquadronData)
		{
			NrTSingleton<User>.Instance.bSetSquadronData = true;
			NrTSingleton<User>.Instance.Send_GS_SQUADRON_GET_REQ(0);
		}
		if (!NrTSingleton<User>.Instance.bSetCarrierData)
		{
			NrTSingleton<Territory>.Instance.Send_GS_CARRIER_GET_REQ(TerritoryCarrierController.EffectType.NONE);
			NrTSingleton<User>.Instance.bSetCarrierData = true;
		}

		// Needs no building data and does nothing if a harvest center already exists.
		InitHarvestCenter();

		UpdateAllCastleInfo();	//성 정보 갱신

		UpdateData_CaveInfo();	//벙커 갱신

		// Turret look from the missile total: above MissileModelChangeCount gives HIGH, 1 up to
		// that count gives MIDDLE, 0 or less gives NONE. With a change count of 10, 15 missiles
		// give HIGH and 4 give MIDDLE.
		TerritoryUnit_Turret.StateMissile state = TerritoryUnit_Turret.StateMissile.MISSILE_NONE;
		int missileCount = NrTSingleton<Territory>.Instance.TotalMissileCount();
		int changeCount = Datas.ConstInfo.MissileModelChangeCount;

		if (missileCount > changeCount)
		{
			state = TerritoryUnit_Turret.StateMissile.MISSILE_HIGH;
		}
		else if (missileCount > 0)
		{
			state = TerritoryUnit_Turret.StateMissile.MISSILE_MIDDLE;
		}

		// Each following step is awaited, so turrets, forests, troops, war items, reward icons and
		// military support finish strictly in this order.
		yield return StartCoroutine(TerritoryUnit_Turret.CreateTurrets_co(state));		

        // The tutorial starts once turrets exist and before forests are created.
        NrTSingleton<TutorialManager>.Instance.Start();
        yield return StartCoroutine(CreateTerritoryForest_co(NrTSingleton<Territory>.Instance.ForestDic));

		yield return StartCoroutine(InitTroopsInfo_co());
		yield return StartCoroutine(InitWarItemInfo_co());

		yield return StartCoroutine(UpdateWorkRewardStandbyIcon_co());

		yield return StartCoroutine(TerritoryUnit_MilitarySupport.UpdateMilitarySupportRoutine());
		// OnLoadBuilding marks isLoading and starts the completion poll only after every step
		// above has finished.
		OnLoadBuilding();

		CompleteFun();

    }

	/// <summary>
	/// Refresh path for a base that is already built: it updates existing controllers instead of
	/// creating them.
	/// </summary>
	public void SetBuildingListData_ByServer(Dictionary<int, BUILD_INFO> BuildingDic)
	{
		StartCoroutine(RunSetBuildingListData_ByServer(BuildingDic));
	}

	public IEnumerator RunSetBuildingListData_ByServer(Dictionary<int, BUILD_INFO> BuildingDic)
	{
		TerritoryUnit_Turret.DestroyAllTurrets();
		// SetBuilding only updates plates that already have a controller; an entry for a new plate
		// returns false and nothing is created for it here.
		foreach( BUILD_INFO buildInfo in BuildingDic.Values ) 
		{
			// Copies the server record field by field into a new TerritoryBuilding, so the
			// controller holds its own data object rather than the BUILD_INFO.
			TerritoryBuilding territoryBuilding = new TerritoryBuilding();
			territoryBuilding.idx = buildInfo.i64IDX;
			territoryBuilding.posIndex = buildInfo.i16PosIndex;
			territoryBuilding.kind = buildInfo.i32BuildKind;
			territoryBuilding.Level = buildInfo.i32Level;
			territoryBuilding.status = (TerritoryBuilding.Status)buildInfo.i8Status;
			territoryBuilding.Durability = buildInfo.durability;

			SetBuilding(territoryBuilding);
			yield return null;
		}

		if (onCompleteBuilding != null)
		{
			onCompleteBuilding();
			onCompleteBuilding = null;
		}
		CheckCastleDurability_ForShowFire();
		if (!NrTSingleton<User>.Instance.bSetShipData)
		{
			NrTSingleton<Territory>.Instance.Send_GS_SHIP_GET_REQ();
			NrTSingleton<User>.Instance.bSetShipData = true;
			NrTSingleton<User>.Instance.Send_GS_UNIT_BUNKER_LIST_REQ();
		}
		if (!NrTSingleton<User>.Instance.bSetSquadronData)
		{
			NrTSingleton<User>.Instance.bSetSquadronData = true;
			NrTSingleton<User>.Instance.Send_GS_SQUADRON_GET_REQ(0);
		}
		if (!NrTSingleton<User>.Instance.bSetCarrierData)
		{
			NrTSingleton<Territory>.Instance.Send_GS_CARRIER_GET_REQ(TerritoryCarrierController.EffectType.NONE);
			NrTSingleton<User>.Instance.bSetCarrierData = true;
		}
		InitHarvestCenter();
		UpdateAllCastleInfo();	//성 정보 갱신
		UpdateData_CaveInfo();	//벙커 갱신
		TerritoryUnit_Turret.StateMissile state = TerritoryUnit_Turret.StateMissile.MISSILE_NONE;
		int missileCount = NrTSingleton<Territory>.Instance.TotalMissileCount();
		int changeCount = Datas.ConstInfo.MissileModelChangeCount;

		if (missileCount > changeCount)
		{
			state = TerritoryUnit_Turret.StateMissile.MISSILE_HIGH;
		}
		else if (missileCount > 0)
		{
			state = TerritoryUnit_Turret.StateMissile.MISSILE_MIDDLE;
		}

		yield return StartCoroutine(TerritoryUnit_Turret.CreateTurrets_co(state));
		// Unlike the create path, this refresh also spawns the drop-box airplane and calls no
		// completion callback.
		TerritoryUnit_DropBox.DropBoxAirPlaneCreate();
		NrTSingleton<TutorialManager>.Instance.Start();

		yield return StartCoroutine(CreateTerritoryForest_co(NrTSingleton<Territory>.Instance.ForestDic));

		yield return StartCoroutine(InitTroopsInfo_co());
		yield return StartCoroutine(InitWarItemInfo_co());

		yield return StartCoroutine(UpdateWorkRewardStandbyIcon_co());

		yield return StartCoroutine(TerritoryUnit_MilitarySupport.UpdateMilitarySupportRoutine());
		OnLoadBuilding();

	}

	/// <summary>
	/// Brings controllers in line with Territory.WorkDic and WorkRewardStandbyDic. It is called
	/// after each building is created or set, so it runs once per building during a load.
	/// </summary>
	public void SetWorkData_ByServer()
	{
		List<long> workIdxList = new List<long>();
		foreach (WORK_INFO workInfo in NrTSingleton<Territory>.Instance.WorkDic.Values)
		{
			int posIndex = NrTSingleton<Territory>.Instance.GetPosIndex_FromIdx(workInfo.TARGET_IDX);
			// Building-side works are matched to a building controller found by TARGET_IDX; unit
			// repair, upgrade and heal works are matched to a ship controller by the same field.
			if (workInfo.COMMANDTYPE != (int)DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_UNIT_REPAIR && workInfo.COMMANDTYPE != (int)DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_UNIT_UPGRADE && workInfo.COMMANDTYPE != (int)DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_UNIT_HEAL)
			{
				TerritoryBuildingController territoryBuildingController = GetBuildingController_ByIdx(workInfo.TARGET_IDX);
				if (territoryBuildingController == null) continue;
				WORK_INFO tempWorkInfo = territoryBuildingController.BuildingData.workInfo;
				// Skipping a work the building already holds lets repeated calls pass over it:
				// only works new to the controller are applied.
				if (tempWorkInfo != null && tempWorkInfo.IDX == workInfo.IDX)
				{
					continue;
				}
			}
			else
			{
				TerritoryObjectController territoryShipController = GetShipController(workInfo.TARGET_IDX);
				if (territoryShipController == null) continue;
				List<WORK_INFO> tempWorkInfo = territoryShipController.ObjectData.GetWorkInfo();
				bool isExistWork = false;
				// Same duplicate check for ships, against every work in the ship's work list.
				for (int i = 0; i < tempWorkInfo.Count; i++)
				{
					if (tempWorkInfo[i].IDX == workInfo.IDX)
					{
						isExistWork = true;
						break;
					}
				}
				if (isExistWork)
				{
					continue;
				}
			}

			// Dispatch uses the posIndex from Territory for building lookups, except hospital and
			// POW works, which go to the highest-level building of that kind, and ship works,
			// which use TARGET_IDX. Heal works are matched but trigger no call.
			switch ((DEFINE.GameDefine.eCOMMAND_TYPE)workInfo.COMMANDTYPE)
			{
				case DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_UNIT_MAKE:				CreateWork_HirePirtes(posIndex, workInfo); break;
				case DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_SHIP_MAKE:				CreateWork_ShipMake(posIndex, workInfo); break;
				case DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_BUILDING_BUILD:
				{
					CreateWork_Upgrade(workInfo.KIND, posIndex, workInfo);
				}
				break;
				case DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_BUILDING_REMOVE:		    CreateWork_Remove(workInfo, posIndex); break;
				case DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_RESOURCE_BUILD_MAKE:		CreateWork_Forge(posIndex, workInfo); break;
				case DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_RESOURCE_BUILD_CANNON:	CreateWork_Cannon(posIndex, workInfo); break;
				case DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_RESOURCE_BUILD_VEHICLE:	CreateWork_Workshop(posIndex, workInfo); break;
				case DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_RESOURCE_BUILD_ENG:		CreateWork_Workshop(posIndex, workInfo); break;
				case DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_RESOURCE_SQUAD_MAKE:		CreateWork_Workshop(posIndex, workInfo); break;
				case DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_RESOURCE_BUILD_HELO:		CreateWork_HospitalCure(workInfo); break;
				case DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_RESOURCE_BUILD_POW:		CreateWork_PowCampCoax(workInfo); break;
				case DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_UNIT_REPAIR:             CreateWork_ShipRepair(workInfo); break;
				case DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_UNIT_UPGRADE:		    CreateWork_ShipUpgrade(workInfo); break;
				case DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_UNIT_HEAL:				break;
			}
			workIdxList.Add(workInfo.IDX);
		}


		// Reward-standby entries have no duplicate check; each call hands every entry again to the
		// highest-level building of its kind.
		foreach (WORK_REWARD_STANDBY workInfo in NrTSingleton<Territory>.Instance.WorkRewardStandbyDic.Values)
		{
			switch ((DEFINE.GameDefine.eCOMMAND_TYPE)workInfo.COMMANDTYPE)
			{
				case DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_UNIT_MAKE:				CreateWorkRewardStandby_HirePirtes(workInfo); break;
				case DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_RESOURCE_BUILD_MAKE:		CreateWorkRewardStandby_Forge(workInfo); break;
				case DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_RESOURCE_BUILD_CANNON:	CreateWorkRewardStandby_Cannon(workInfo); break;
				case DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_RESOURCE_BUILD_HELO:		CreateWorkRewardStandby_HospitalCure(workInfo); break;
				case DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_RESOURCE_BUILD_POW:		CreateWorkRewardStandby_PowCampCoax(workInfo); break;
			}
		}
	}
	/// <summary>
	/// Scans plates 46 down to 27 and returns the plate for the first index Territory allows a
	/// resource building on, so higher indices win. Returns null when none qualifies or when that
	/// plate is absent from the map.
	/// </summary>
	public TerritoryEmptyDummy FindEmptyResourcePlate()
	{
		for (int i = 46; i >= 27; i--)
		{
			if (NrTSingleton<Territory>.Instance.CanBuildResourcePlate(i))
			{
				TerritoryEmptyDummy dummy = GetEmptyDummy(i);
				return dummy;
			}
		}
		return null;
	}

	/// <summary>
	/// Applies the upgrade work only when building data exists for this kind at the controller's
	/// current level; the kind comes from the work, the level from the building.
	/// </summary>
	void CreateWork_Upgrade(int kind, int posIndex, WORK_INFO workInfo)
	{
		TerritoryBuildingController territoryBuildingController = GetBuildingController(posIndex);
		if (territoryBuildingController == null) return;
		BuildingInfoData buildingInfoData = BuildingInfo.Find(kind, territoryBuildingController.BuildingData.Level);
		if (buildingInfoData == null) return;
		territoryBuildingController.SetUpgrade(workInfo);
	}

	void CreateWork_Remove(WORK_INFO workInfo, int posIndex)
	{
		TerritoryBuildingController territoryBuildingController = GetBuildingController(posIndex);
		if (territoryBuildingController == null) return;
		territoryBuildingController.SetRemove(workInfo);
	}
	void CreateWork_HirePirtes(int posIndex , WORK_INFO workInfo)
	{
		TerritoryBuildingController territoryBuildingController = GetBuildingController(posIndex);
		if (territoryBuildingController == null) return;
		territoryBuildingController.SetWorking(workInfo);
	}

	void CreateWork_Building( int posIndex, WORK_INFO workInfo  )
	{
		TerritoryBuildingController territoryBuildingController = GetBuildingController(posIndex);
		if (territoryBuildingController == null) return;
		territoryBuildingController.SetWorking(workInfo);
	}
	
	void CreateWork_ShipMake(int posIndex , WORK_INFO workInfo)
	{
		TerritoryBuildingController territoryBuildingController = GetBuildingController(posIndex);
		if (territoryBuildingController == null) return;
		territoryBuildingController.SetWorking(workInfo);
	}

	void CreateWork_Forge(int posIndex, WORK_INFO workInfo)
	{
		TerritoryBuildingController territoryBuildingController = GetBuildingController(posIndex);
		if (territoryBuildingController == null) return;
		territoryBuildingController.SetWorking(workInfo);
	}
	void CreateWork_Cannon(int posIndex, WORK_INFO workInfo)
	{
		TerritoryBuildingController territoryBuildingController = GetBuildingController(posIndex);
		if (territoryBuildingController == null) return;
		territoryBuildingController.SetWorking(workInfo);
	}
	void CreateWork_Workshop(int posIndex, WORK_INFO workInfo)
	{
		TerritoryBuildingController territoryBuildingController = GetBuildingController(posIndex);
		if (territoryBuildingController == null) return;
		territoryBuildingController.SetWorking(workInfo);
	}
	/// <summary>
	/// Hospital works do no plate lookup; they go to the highest-level hospital.
	/// </summary>
	void CreateWork_HospitalCure(WORK_INFO workInfo)
	{
        TerritoryBuildingController territoryBuildingController = GetBuildingController_ByKind((int)DEFINE.GameDefine.eBUILDING_KIND.HOSPITAL);
		if (territoryBuildingController == null) return;
		territoryBuildingController.SetWorking(workInfo);
	}


	void CreateWork_PowCampCoax(WORK_INFO workinfo)
	{
        TerritoryBuildingController territoryBuildingController = GetBuildingController_ByKind((int)DEFINE.GameDefine.eBUILDING_KIND.POW_CAMP);
		if (territoryBuildingController == null) return;
		territoryBuildingController.SetWorking(workinfo);
	}
	void CreateWork_ShipUpgrade(WORK_INFO workInfo)
	{
		TerritoryObjectController territoryObjectController = GetShipController(workInfo.TARGET_IDX);
		if (territoryObjectController == null) return;
		territoryObjectController.SetUpgrade(workInfo);
	}

	void CreateWork_ShipRepair(WORK_INFO workInfo)
	{
		TerritoryObjectController territoryObjectController = GetShipController(workInfo.TARGET_IDX);
		if (territoryObjectController == null) return;
		territoryObjectController.SetRepair(workInfo);
	}

	#region [기다리는 보상 관련]
	/// <summary>
	/// Each standby helper binds the pending reward to the highest-level building of one fixed
	/// kind; nothing happens while that building is not built.
	/// </summary>
	void CreateWorkRewardStandby_HirePirtes(WORK_REWARD_STANDBY workInfo)
	{
        TerritoryBuildingController territoryBuildingController = GetBuildingController_ByKind((int)DEFINE.GameDefine.eBUILDING_KIND.NDNF);
		if (territoryBuildingController == null) return;
		territoryBuildingController.SetWorkRewardStandby(workInfo);
	}

	void CreateWorkRewardStandby_Forge(WORK_REWARD_STANDBY workInfo)
	{
        TerritoryBuildingController territoryBuildingController = GetBuildingController_ByKind((int)DEFINE.GameDefine.eBUILDING_KIND.TITAN_FORGE);
		if (territoryBuildingController == null) return;
		territoryBuildingController.SetWorkRewardStandby(workInfo);
	}

	void CreateWorkRewardStandby_Cannon(WORK_REWARD_STANDBY workInfo)
	{
        TerritoryBuildingController territoryBuildingController = GetBuildingController_ByKind((int)DEFINE.GameDefine.eBUILDING_KIND.PLASMA_CANON);
		if (territoryBuildingController == null) return;
		territoryBuildingController.SetWorkRewardStandby(workInfo);
	}
	void CreateWorkRewardStandby_HospitalCure(WORK_REWARD_STANDBY workInfo)
	{
        TerritoryBuildingController territoryBuildingController = GetBuildingController_ByKind((int)DEFINE.GameDefine.eBUILDING_KIND.HOSPITAL);
		if (territoryBuildingController == null) return;
		territoryBuildingController.SetWorkRewardStandby(workInfo);
	}


	void CreateWorkRewardStandby_PowCampCoax(WORK_REWARD_STANDBY workinfo)
	{
        TerritoryBuildingController territoryBuildingController = GetBuildingController_ByKind((int)DEFINE.GameDefine.eBUILDING_KIND.POW_CAMP);
		if (territoryBuildingController == null) return;
		territoryBuildingController.SetWorkRewardStandby(workinfo);
	}
	#endregion

	/// <summary>
	/// Places a building on its plate. Returns false when the plate already has a controller, the
	/// pool returns nothing, or the plate index is unknown.
	/// </summary>
	public bool CreateBuilding(TerritoryBuilding territoryBuilding)
	{
		//이미 링크된 posIndex 면 return
		if (_dicBuildingController.ContainsKey(territoryBuilding.posIndex )) return false;

		// Every building uses the same Castle shell from the pool (kind 0); the kind-specific
		// model is attached later by CreateFromRecycler with the CastleInfo pool.
		GameObject buildingObject	= RecycleManager.Instance.AcquireInstance ((Recycler.KindId.GetKindValue(Recycler.RecycleType.Castle, 0)));
		if (buildingObject == null)
		{
			WDebug.FLogError("TerritoryRecycler.Singletance.AcquireInstance Fail! Kind : " + territoryBuilding.kind.ToString());
			return false;
		}

		buildingObject.SetActive(true);
		TerritoryEmptyDummy targetDummy = null;

		// targetDummy를 찾을 수 없는 경우는 index 값이 DB에 저장 되어 있기 때문 정보 갱신시 index 값이 안맞아서 발생된텐데
		// 정보 갱신시 FX와 CreateBuilding이 동시에 실행이 되서난 문제로 추정됨
		if(!_dicEmptyDummy.TryGetValue(territoryBuilding.posIndex, out targetDummy))
		{
			WDebug.FLogError("_dicEmptyDummy.TryGetValue() Fail()");
			return false;
		}
		if (targetDummy == null)
		{
			return false;
		}

		// Parented to the plate at zero local offset so the building sits exactly on it.
		buildingObject.transform.parent = targetDummy.transform;
		buildingObject.transform.localPosition = Vector3.zero;
		// The plate's own collider is turned off once a building stands on it, leaving touches to
		// the building.
		BoxCollider collider = targetDummy.GetComponent<BoxCollider>();
		if (collider != null)
		{
			targetDummy.GetComponent<BoxCollider>().enabled = false;
		}

		//건물 데이터를 생성 후
		BUILD_INFO buildInfo = new BUILD_INFO();
		// Builds a BUILD_INFO copy of the data; posIndex is narrowed to short and status to byte
		// to fit its fields.
		buildInfo.i64IDX = territoryBuilding.idx;
		buildInfo.i32BuildKind = territoryBuilding.kind;
		buildInfo.i16PosIndex = (short)territoryBuilding.posIndex;
		buildInfo.i32Level = territoryBuilding.Level;
		buildInfo.i8Status = (byte)territoryBuilding.status;
		buildInfo.durability = territoryBuilding.Durability;

		// Registers the building with Territory only when the plate is not recorded there yet; the
		// buff for kind and level is added in the same branch, so a building Territory already
		// knows does not add its buff again.
		if (!NrTSingleton<Territory>.Instance.BuildingDic.ContainsKey(buildInfo.i16PosIndex))
		{
			NrTSingleton<Territory>.Instance.BuildingDic.Add(buildInfo.i16PosIndex, buildInfo);
			NrTSingleton<Territory>.Instance.AddBuildingBuff(territoryBuilding.kind, territoryBuilding.Level);
		}

		//Controller에 건물 데이터와 컨트롤러를 생성해서 넣어준다.
		TerritoryBuildingController buildingController = buildingObject.GetComponent<TerritoryBuildingController>();
		// The data is set before CreateFromRecycler, which loads the model for this building's
		// kind.
		buildingController.BuildingData = territoryBuilding;
		buildingController.CreateFromRecycler(Recycler.KindId.GetKindValue(Recycler.RecycleType.CastleInfo, territoryBuilding.kind));
		_dicBuildingController.Add(buildingController.BuildingData.posIndex, buildingController);
		

		// Re-syncs all works so a work that targets the new building is attached to it at once.
		SetWorkData_ByServer();

		if (buildingController != null)
		{
			buildingController.ShowHeadupDlg(false);
		}


		return true;
	}


	/// <summary>
	/// Refresh counterpart of CreateBuilding: replaces the data of the controller on that plate and
	/// calls its SetBuilding. Returns false when the plate has no controller.
	/// </summary>
	public bool SetBuilding(TerritoryBuilding territoryBuilding)
	{
		//이미 링크된 posIndex 면 return
		if (_dicBuildingController.ContainsKey(territoryBuilding.posIndex) == false) return false;

		//Controller에 건물 데이터와 컨트롤러를 생성해서 넣어준다.
		TerritoryBuildingController buildingController = _dicBuildingController[territoryBuilding.posIndex];
		buildingController.BuildingData = territoryBuilding;
		buildingController.SetBuilding();

		SetWorkData_ByServer();
		if (buildingController != null)
		{
			buildingController.ShowHeadupDlg(false);
		}
		return true;
	}


	// 길드 보상 상자 생성
	public bool CreateGuildGiftBox()
	{		
		TerritoryEmptyDummy targetDummy = null;

		// Gift boxes always go on plate 52; without that plate nothing is created and false is
		// returned.
		if(!_dicEmptyDummy.TryGetValue(52, out targetDummy))
		{
			WDebug.FLogError("_dicEmptyDummy.TryGetValue() Fail()");
			return false;
		}


		// Each box model is acquired from the CastleInfo pool (kinds 60, 61 and 62) only while its
		// field is null, so repeated calls reuse the same three objects.
		if(gameobject_giftbox1==null)
			gameobject_giftbox1 = RecycleManager.Instance.AcquireInstance ((Recycler.KindId.GetKindValue(Recycler.RecycleType.CastleInfo, 60)));

		if(gameobject_giftbox2==null)
			gameobject_giftbox2 = RecycleManager.Instance.AcquireInstance ((Recycler.KindId.GetKindValue(Recycler.RecycleType.CastleInfo, 61)));

		if(gameobject_giftbox3==null)
			gameobject_giftbox3 = RecycleManager.Instance.AcquireInstance ((Recycler.KindId.GetKindValue(Recycler.RecycleType.CastleInfo, 62)));

		// Each box is activated, parented to plate 52 at zero offset and deactivated again;
		// ShowGuildGiftBox then turns on at most one of them.
		gameobject_giftbox1.SetActive(true);
		gameobject_giftbox2.SetActive(true);
		gameobject_giftbox3.SetActive(true);

		gameobject_giftbox1.transform.SetParent(targetDummy.gameObject.transform);
		gameobject_giftbox2.transform.SetParent(targetDummy.gameObject.transform);
		gameobject_giftbox3.transform.SetParent(targetDummy.gameObject.transform);
		gameobject_giftbox1.transform.localPosition = Vector3.zero;
		gameobject_giftbox2.transform.localPosition = Vector3.zero;
		gameobject_giftbox3.transform.localPosition = Vector3.zero;

		gameobject_giftbox1.SetActive(false);
		gameobject_giftbox2.SetActive(false);
		gameobject_giftbox3.SetActive(false);

		ShowGuildGiftBox();		
		TerritoryBuildingController.ShowHeadupDlg(54);

		return true;
	}

	/// <summary>
	/// Hides whichever boxes have been acquired; null ones are skipped.
	/// </summary>
	public void HideGuildGiftBox()
	{
		if (gameobject_giftbox1) gameobject_giftbox1.SetActive(false);
		if (gameobject_giftbox2) gameobject_giftbox2.SetActive(false);
		if (gameobject_giftbox3) gameobject_giftbox3.SetActive(false);

	}



	/// <summary>
	/// First ship, in dictionary order, that has a model and at least one crew member; null
	/// otherwise.
	/// </summary>
	public TerritoryObjectController FindManagableShip()
	{
		foreach( TerritoryObjectController controller in _dicShipController.Values )
		{
			if( controller._goShip == null )
				continue;

			if( controller.CrewCount > 0 )
				return controller;
		}

		return null;
	}

    /// <summary>
    /// 수리가 필요한 함선을 리턴한다. 수리가 필요한 함선이 없으면 null을 리턴한다.
    /// </summary>
    /// <returns></returns>
	public TerritoryObjectController FindRepairShip()
	{
        // Compares the ship's current durability from Territory with the spec durability of its
        // kind. Ships missing from either table are skipped, and the first damaged ship is
        // returned.
        foreach (TerritoryObjectController controller in _dicShipController.Values)
        {
			PROTOCOL.COMMON.SHIP_INFO shipInfo = NrTSingleton<Territory>.Instance.GetShipInfo(controller.ObjectData.shipID);
            if (shipInfo == null)
                continue;

			ShipInfoData data = ShipInfo.Find(shipInfo.ShipKind);
            if (data == null)
				continue;

			if (shipInfo.ShipDuarbility < data.SpecDurability)
                return controller;

		}

		return null;

	}

	/// <summary>
	/// Picks the box from the waiting count, which falls back to TotalCount when GetItemCount is 0.
	/// A count from 1 to 10 shows box 1, 11 to 100 box 2, above 100 box 3, and 0 shows none; e.g.
	/// 42 shows box 2.
	/// </summary>
	public void ShowGuildGiftBox()
	{
		int watingcount = 0;

		if (NrTSingleton<GuildPresent>.Instance.GetItemCount() == 0)		watingcount = NrTSingleton<GuildPresent>.Instance.TotalCount;
		else											watingcount = NrTSingleton<GuildPresent>.Instance.GetItemCount();

		// Before CreateGuildGiftBox has run the boxes are null, so nothing is shown.
		if (gameobject_giftbox1 == null || gameobject_giftbox2 == null || gameobject_giftbox3 == null)
			return;

		gameobject_giftbox1.SetActive(false);
		gameobject_giftbox2.SetActive(false);
		gameobject_giftbox3.SetActive(false);

		if (watingcount != 0)
		{
			if (watingcount <= 10)
			{
				gameobject_giftbox1.SetActive(true);
			}
			else if (watingcount <= 100)
			{
				gameobject_giftbox2.SetActive(true);
			}
			else
			{
				gameobject_giftbox3.SetActive(true);
			}
		}

        TerritoryBuildingController.ShowHeadupDlg(54);
    }

	public void HideGuildGiftBox(int showboxcount)
	{
		gameobject_giftbox1.SetActive(false);
		gameobject_giftbox2.SetActive(false);
		gameobject_giftbox3.SetActive(false);
	}

	/// <summary>
	/// Converts a server BUILD_INFO to a TerritoryBuilding and hands it to the main CreateBuilding;
	/// the plate check here skips the conversion when the plate is taken.
	/// </summary>
	public bool CreateBuilding(BUILD_INFO buildInfo)
	{
		//이미 링크된 posIndex 면 return
		if (_dicBuildingController.ContainsKey(buildInfo.i16PosIndex)) return false;
		TerritoryBuilding territoryBuilding = new TerritoryBuilding();
		territoryBuilding.idx = buildInfo.i64IDX;
		territoryBuilding.posIndex = buildInfo.i16PosIndex;
		territoryBuilding.kind = buildInfo.i32BuildKind;
		territoryBuilding.Level = buildInfo.i32Level;
		territoryBuilding.status = (TerritoryBuilding.Status)buildInfo.i8Status;
		territoryBuilding.Durability = buildInfo.durability;
		return CreateBuilding(territoryBuilding);
	}

	/// <summary>
	/// Creates a new level-1 building for the given idx, kind and plate, with default status and
	/// durability.
	/// </summary>
	public bool CreateBuilding(long idx, int kind, int posIndex)
	{
		if (_dicBuildingController.ContainsKey(posIndex)) return false;

		TerritoryBuilding territoryBuilding = new TerritoryBuilding();
		territoryBuilding.idx = idx;
		territoryBuilding.posIndex = posIndex;
		territoryBuilding.kind = kind;
		territoryBuilding.Level = 1;
		
		return CreateBuilding(territoryBuilding);
	}

	/// <summary>
	/// Forgets the building: drops it from Territory.BuildingDic and from the controller map. The
	/// pooled object is not returned here; RemoveBuilding does that.
	/// </summary>
	public void DeleteBuilding(int posIndex)
	{
		if (NrTSingleton<Territory>.Instance.BuildingDic.ContainsKey(posIndex))
		{
			NrTSingleton<Territory>.Instance.BuildingDic.Remove(posIndex);

		}
		_dicBuildingController.Remove(posIndex);
	}

	/// <summary>
	/// Returns the building object to the Castle pool (kind 0); the controller map entry stays, and
	/// DeleteBuilding is the method that removes it.
	/// </summary>
	public bool RemoveBuilding(int posIndex)
	{
		if ( _dicBuildingController.ContainsKey(posIndex) )
		{
			TerritoryBuildingController build = _dicBuildingController[posIndex];
			int kind = Recycler.KindId.GetKindValue(Recycler.RecycleType.Castle, 0);
			RecycleManager.Instance.ReleaseInstance(kind, build.gameObject);
			return true;
		}

		return false;
	}

	/// <summary>
	/// Linear scan by the data's posIndex rather than a lookup by key.
	/// </summary>
	public TerritoryBuildingController GetBuildingController(int posIndex)
	{
		foreach (TerritoryBuildingController controller in _dicBuildingController.Values)
		{
			if (controller.BuildingData.posIndex == posIndex)
				return controller;
		}
		return null;
	}

	/// <summary>
	/// Counts buildings of one kind; two plates holding that kind give 2.
	/// </summary>
	public int GetBuildingCount( int kind )
	{
		int count = 0;
		foreach( var element in _dicBuildingController )
		{
			if (element.Value.BuildingData.kind == kind)
				count++;
		}
		return count;
	}

	//인덱스는 해안기지 건물의 고유 값이다.
	public TerritoryBuildingController GetBuildingController_ByIdx(long idx)
	{
		// idx identifies one building, so the first match is returned.
		foreach (TerritoryBuildingController controller in _dicBuildingController.Values)
		{
			if (controller.BuildingData == null)
				continue;
			if (controller.BuildingData.idx == idx)
				return controller;
		}
		return null;
	}

	/// <summary>
	/// Several buildings can share a kind; this returns the one with the highest level, and on
	/// equal levels the first in dictionary order. CreateWork_HospitalCure, the reward-standby
	/// helpers, GetBuildLevelFromKind and the castle fire check all pick their building this way.
	/// </summary>
	public TerritoryBuildingController GetBuildingController_ByKind(int kind)
	{
		TerritoryBuildingController tbController = null;
		foreach (TerritoryBuildingController controller in _dicBuildingController.Values)
		{
			if (controller.BuildingData == null)
				continue;

			if (controller.BuildingData.kind != kind)
				continue;

			if (null == tbController)
			{
				tbController = controller;
			}
			else if (tbController.BuildingData.Level < controller.BuildingData.Level)
            {
				tbController = controller;
            }
		}

		return tbController;
	}

	/// <summary>
	/// Both kind and idx must match; the last match in dictionary order is kept.
	/// </summary>
	public TerritoryBuildingController GetBuildingController_ByKindAndIndex(int kind, long idx)
	{
		TerritoryBuildingController tbController = null;
		foreach (TerritoryBuildingController controller in _dicBuildingController.Values)
		{
			if (controller.BuildingData == null)
				continue;

			if (controller.BuildingData.kind != kind || controller.BuildingData.idx != idx)
				continue;
			
			tbController = controller;
		}

		return tbController;
	}

	/// <summary>
	/// Bounds.Expand grows the size, so each side moves out by half the amount: 0.5 on x and z and
	/// 1.5 on y. Returns the first building whose widened box holds the point.
	/// </summary>
	public TerritoryBuildingController GetBuildingController_ByPosition(Vector3 position)
	{
        Dictionary<int, TerritoryBuildingController> buildings = Instance.getAllBuliding();
		foreach (TerritoryBuildingController controller in buildings.Values)
		{
			if (controller != null)
			{
				BoxCollider boxCollider = controller.GetComponent<BoxCollider>();
				if (boxCollider != null)
				{
					Bounds boundsForCollider = boxCollider.bounds;
                    boundsForCollider.Expand(new Vector3(1f, 3f, 1f));
					if (boundsForCollider.Contains(position))
					{
						return controller;
					}
				}
			}
		}
		return null;
	}

	/// <summary>
	/// 0 when no building of that kind exists; otherwise the highest level among buildings of that
	/// kind.
	/// </summary>
	public int GetBuildLevelFromKind(int kind)
	{
		TerritoryBuildingController tbController = GetBuildingController_ByKind(kind);
		if (tbController != null && tbController.BuildingData != null)
        {
			return tbController.BuildingData.Level;
        }

		return 0;
	}
	/// <summary>
	/// Linear scan by ObjectData.shipID, which is the ship id rather than the map key.
	/// </summary>
	public TerritoryObjectController GetShipController(long shipID)
	{
		foreach (TerritoryObjectController controller in _dicShipController.Values)
		{
			if (controller.ObjectData.shipID == shipID)
				return controller;
		}
		return null;
	}

	/// <summary>
	/// First vehicle controller whose Kind matches, found by scanning.
	/// </summary>
	public TerritoryVehicleController GetVehicleController(int kind)
	{
		foreach (TerritoryVehicleController controller in _dicVehicleController.Values)
		{
			if (controller.Kind == kind)
				return controller;
		}
		return null;
	}
	/// <summary>
	/// Calls StopAnimating on the shared VehicleLauncherController singleton once for each vehicle
	/// that has a recycled object.
	/// </summary>
	public void StopVehicleAnimation()
	{
		foreach (TerritoryVehicleController vehicleController in _dicVehicleController.Values)
		{
			GameObject vehicleObject = vehicleController.recyclerObject;
			if (vehicleObject == null)
				continue;
			VehicleLauncherController vehicleLauncherController = NrTSingleton<VehicleLauncherController>.Instance;
			vehicleLauncherController.StopAnimating();
		}
	}

	/// <summary>
	/// Linear scan by ObjectData.carrierID; null when no carrier matches.
	/// </summary>
	public TerritoryCarrierController GetCarrierController(long carrierID)
	{
		foreach (TerritoryCarrierController controller in _dicCarrierController.Values)
		{
			if (controller.ObjectData.carrierID == carrierID)
				return controller;
		}
		return null;
	}

	/// <summary>
	/// 가장 약한 전함 컨트롤러를 가져옵니다.
	/// </summary>
	/// <returns>가장 약한 전함 컨트롤러, 없을 시 null</returns>
	public TerritoryObjectController GetWeakestShipController()
	{
		Ship weakestShip = null;
		TerritoryObjectController weakestController = null;
		// Ships User does not know are skipped; the current pick is replaced whenever
		// WeakCompareShip called on it returns true for the candidate.
		foreach (TerritoryObjectController controller in _dicShipController.Values)
		{
			long shipID = controller.ObjectData.shipID;
			Ship ship = NrTSingleton<User>.Instance.GetShipInfo(shipID);
			if (ship == null)
				continue;

			if (weakestShip == null)
			{
				weakestShip = ship;
				weakestController = controller;
			}
			else if (weakestShip.WeakCompareShip(ship))
			{
				weakestShip = ship;
				weakestController = controller;
			}
		}

		return weakestController;
	}

	/// <summary>
	/// Snapshot copy of the ship controllers, so callers can iterate it while the map changes.
	/// </summary>
	public TerritoryObjectController[] GetShipControllerArray()
	{
		TerritoryObjectController[] controllerArray = new TerritoryObjectController[_dicShipController.Count];

		int index = 0;
		foreach (TerritoryObjectController controller in _dicShipController.Values)
		{
			controllerArray[index++] = controller;
		}

		return controllerArray;
	}
	/// <summary>
	/// 해당 건물을 업그레이드 할 수 있는지 확인
	/// </summary>
	/// <param name="buildingData">건물의 정보</param>
	/// <returns></returns>
	public bool IsEnableUpgrade_ExistBuilding(BuildingInfoData buildingData )
	{
		// All prerequisites must hold, and the loop stops at the first missing one. With no
		// prerequisites the result stays true.
		bool buildingCondition = true;
		int reqBuildingKind = 0;
		int reqBuildingLevel = 0;
		for (int index = 0; index < buildingData.ReqKindLevelLength; ++index)
		{
			IntPair reqKindLevel = buildingData.GetReqKindLevel(index);
			reqBuildingKind = reqKindLevel.Key;
			reqBuildingLevel = reqKindLevel.Value;

			buildingCondition = Instance.IsExistBuilding(reqBuildingKind, reqBuildingLevel);
			if (!buildingCondition)
				break;
		}

		return buildingCondition;
	}
	/// <summary>
	/// 해당 건물을 업그레이드하기 위한 자원이 충분한지 검사
	/// </summary>
	/// <param name="buildingData">건물의 정보</param>
	/// <returns></returns>

	public bool IsEnableResource(BuildingInfoData buildingData)
	{
		if (buildingData == null)
			return false;

		// The fifth cost is passed as 0; the buff assistant adjusts the costs in place before User
		// checks the stock.
		BuffAssistant.RequireToProduce reqResource = new BuffAssistant.RequireToProduce(
			buildingData.BuildFood,
			buildingData.BuildIron,
			buildingData.BuildOil,
			buildingData.BuildSilver, 0);
		NrTSingleton<BuffAssistant>.Instance.CalcToUpgradeBuilding(ref reqResource);
		bool buildingResource = NrTSingleton<User>.Instance.IsEnoughResource(reqResource);

		return buildingResource;
	}

	/// <summary>
	/// 해당 건물을 업그레이드 할 수 있는지 확인
	/// </summary>
	/// <param name="buildingData">건물의 정보</param>
	/// <returns></returns>
	public bool IsEnableUpgrade(BuildingInfoData buildingData)
	{
		// Short-circuit order matters: a null buildingData stops at IsEnableResource, which
		// returns false, before the two checks that would read from it.
		return IsEnableResource(buildingData) && IsEnableUpgrade_ExistBuilding(buildingData) && IsEnableUpgrade_ExsitItem(buildingData);
	}

	public bool IsEnableUpgrade(int buildingkind, int posindex)
	{
		// Looks up the level after the one Territory records for that plate, e.g. level 3 on the
		// plate checks level-4 data; no data, as at max level, gives false.
		BuildingInfoData buildingData = BuildingInfo.Find(buildingkind, NrTSingleton<Territory>.Instance.GetBuildLevelByIndex(posindex) + 1);
		if (buildingData != null)
		{
			return IsEnableUpgrade(buildingData);
		}

		return false;
	}
	/// <summary>
	/// 해당레벨의 건물이 존재하는지 검사
	/// 필요조건 건물의 레벨은 이전것을 다 가지고 있을수 있기에 레벨이 높아도 조건을 가지고 있다고 판단한다.
	/// </summary>
	/// <param name="kind">건물의 종류</param>
	/// <param name="level">건물의 레벨</param>
	public bool IsExistBuilding(int kind, int level)
	{
		// Satisfied by any building of that kind at the required level or higher.
		foreach (TerritoryBuildingController build in _dicBuildingController.Values)
		{
			if (build == null || build.BuildingData == null)
				continue;

			if (build.BuildingData.kind == kind && build.BuildingData.Level >= level)
				return true;
		}
		return false;
	}

	/// <summary>
	/// 아이템 개수 검사
	/// </summary>
	/// <param name="buildingData">건물의 정보</param>
	/// <returns></returns>
	public bool IsEnableUpgrade_ExsitItem(BuildingInfoData buildingData)
	{
		// False when the inventory holds fewer of BuildItem than BuildItemCount.
		if (buildingData.BuildItemCount > NrTSingleton<Inventory>.Instance.GetItemKindNum(buildingData.BuildItem))
			return false;
		return true;
	}
	/// <summary>
	/// 포레스트를 만든다 빈공간이 아니더라도 풀이 있을 수 있다.
	/// </summary>
	/// <param name="forest"></param>
	public bool CreateTerritoryForest(TerritoryForest forest)
	{
		// A forestId that is already present returns false and creates nothing.
		if (_dicForestController.ContainsKey(forest.forestId))
			return false;

		TerritoryEmptyDummy targetDummy = null;
		// The forest anchors on the plate of its PosIndex; an unknown plate logs an error and
		// returns false.
		if (!_dicEmptyDummy.TryGetValue(forest.PosIndex, out targetDummy))
		{
			WDebug.FLogError("_dicEmptyDummy.TryGetValue() Fail()");
			return false;
		}

		TerritoryForestController controller = TerritoryForestController.CreateController(forest, targetDummy);
		if (controller != null)
		{
			_dicForestController.Add(forest.forestId, controller);
		}
		return true;
	}

	public void CreateTerritoryForest(Dictionary<int, TerritoryForest> forests)
	{
		foreach (TerritoryForest forest in forests.Values)
		{
			CreateTerritoryForest(forest);
		}
	}

	/// <summary>
	/// Creates one forest per frame, like the building loop in the load coroutines.
	/// </summary>
	public IEnumerator CreateTerritoryForest_co(Dictionary<int, TerritoryForest> forests)
	{
		foreach (TerritoryForest forest in forests.Values)
		{
			CreateTerritoryForest(forest);
            yield return null;
		}		
	}

	/// <summary>
	/// DestroyController receives the controller; the map entry is not removed here.
	/// </summary>
	public void DestroyTerritoryForest(int forestId, bool isPlaySFX = false)
	{
		if (_dicForestController.ContainsKey(forestId))
		{
			TerritoryForestController.DestroyController(_dicForestController[forestId], isPlaySFX);
		}
	}

	public TerritoryForestController GetTerritoryForest(int forestId)
	{
		if (_dicForestController.ContainsKey(forestId))
		{
			return _dicForestController[forestId];
		}
		return null;
	}

	public void VisibleForestChildSlot(TerritoryForest forest, bool value)
	{
		// Shows or hides every plate the forest covers, as reported by HasPosIndex.
		foreach (TerritoryEmptyDummy ted in _dicEmptyDummy.Values)
		{
			if (forest.HasPosIndex(ted.PosIndex))
			{
				ted.Visible(value);
			}
		}
	}

	public void UpdateFroestState()
	{
		foreach (TerritoryForestController controller in _dicForestController.Values)
		{
			if (controller != null)
			{
				controller.UpdateForestState();
			}
		}
	}
	//포레스트 오픈 보내고~!
	public void Send_GS_TERRITORY_FOREST_OPEN_REQ(int forestId)
	{
		// The open request is sent only when the controller's Focus returns true; unknown forest
		// ids do nothing.
		TerritoryForestController controller = GetTerritoryForest(forestId);
		if (controller == null) return;
		if (controller.Focus() == true)
		{
			NrTSingleton<Territory>.Instance.Send_GS_TERRITORY_FOREST_OPEN_REQ(forestId);
		}
	}

	/// <summary>
	/// First forest whose CanUnlock is set, in dictionary order.
	/// </summary>
	public TerritoryForestController GetEmptyForest()
	{
		foreach (TerritoryForestController controller in _dicForestController.Values)
		{
			if (controller == null) continue;
			if (controller.Forest.CanUnlock)
			{
				return controller;
			}
		}
		return null;
	}

	/// <summary>
	/// Preview for the build UI: the same Castle shell and kind model as a real building, placed on
	/// the plate but registered nowhere, so HideBuilding_ForBuildUI has to return it to the pool.
	/// </summary>
	public GameObject ShowBuilding_ForBuildUI(int kind, int dummyPosIndex)
	{
		GameObject buildingObject = RecycleManager.Instance.AcquireInstance((Recycler.KindId.GetKindValue (Recycler.RecycleType.Castle, 0)));

		if (buildingObject == null)
		{
			WDebug.FLogError("TerritoryRecycler.Singletance.AcquireInstance Fail!");
			return null;
		}
		
		//Controller에 건물 데이터와 컨트롤러를 생성해서 넣어준다.
		//kind를 넣어준다.
		TerritoryBuildingController buildingController = buildingObject.GetComponent<TerritoryBuildingController>();
		if (buildingController == null) 
		{
			WDebug.FLogError("TerritoryBuildingController is null");
			return null;
		}

		buildingController.CreateFromRecycler(Recycler.KindId.GetKindValue(Recycler.RecycleType.CastleInfo, kind));

		buildingObject.SetActive(true);

		TerritoryEmptyDummy targetDummy = null;
		if(!_dicEmptyDummy.TryGetValue(dummyPosIndex, out targetDummy))
		{
			WDebug.FLogError("_dicEmptyDummy.TryGetValue() Fail()");
			return null;
		}

		buildingObject.transform.parent = targetDummy.transform;
		buildingObject.transform.localPosition = Vector3.zero;
		
		return buildingObject;

	}
	public void HideBuilding_ForBuildUI(int kind , GameObject buildingObject)
	{
		// Returns the preview object to its pool through its controller.
		TerritoryBuildingController controller = buildingObject.GetComponent<TerritoryBuildingController>();
		controller.ReleaseToPool();
	}

	public void AddTerritoryCarrierController(long keyID, TerritoryCarrierController territoryCarrierController)
	{
		// Ids of 0 or less and null controllers are ignored; an existing entry is overwritten, and
		// the earlier controller is not released here.
		if (keyID <= 0 || territoryCarrierController == null)
			return;
		if (_dicCarrierController.ContainsKey(keyID))
		{
			_dicCarrierController[keyID] = territoryCarrierController;
		}
		else
		{
			_dicCarrierController.Add(keyID, territoryCarrierController);
		}
	}

	/// <summary>
	/// Moors the carrier at the plate of its berth (the leading carrier, position 0, at the first):
	/// its controller (the BUILDINGS 3 pool, where ReleaseToPool returns it) holds the model of its
	/// kind (the Carrier pool).
	/// </summary>
	public void MakeTerritoryCarrier(Carrier carrier)
	{
		// Plate from Position, floored at 1: position 0 or -1 gives plate 1, 4 gives plate 4, and
		// 7 gives no plate, so nothing is built.
		TerritoryCarrierEmptyDummy dummy = GetCarrierPositionDummy(System.Math.Max(1, carrier.Position));
		if (dummy == null || GetCarrierController(carrier.m_iCarrierID) != null)
			return;
		// The controller comes from the BUILDINGS pool, kind 3; a null object or one without the
		// component ends the call.
		GameObject carrierObject = RecycleManager.Instance.AcquireInstance(Recycler.KindId.GetKindValue(Recycler.RecycleType.BUILDINGS, 3));
		TerritoryCarrierController controller = carrierObject != null ? carrierObject.GetComponent<TerritoryCarrierController>() : null;
		if (controller == null)
			return;
		carrierObject.transform.parent = dummy.transform;
		carrierObject.transform.localPosition = Vector3.zero;
		// It lies along the quay, its touch box clear of the ships' berths in front of it.
		carrierObject.transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
		carrierObject.SetActive(true);
		// ObjectData is filled before CreateFromRecycler loads the model for the carrier kind;
		// carrierPosition keeps the raw Position even when the plate was floored to 1.
		controller.ObjectData = new TerritoryCarrier { carrierID = carrier.m_iCarrierID, carrierKind = carrier.m_iCarrierKind, carrierLevel = carrier.m_iCarrierLevel,
			carrierDurability = carrier.m_iCarrierDuability.Value, carrierMaxRepairDurability = carrier.m_iCarrierMaxRepairDuability, carrierPosition = carrier.Position };
		controller.CreateFromRecycler(Recycler.KindId.GetKindValue(Recycler.RecycleType.Carrier, carrier.m_iCarrierKind), Vector3.zero, carrier.Position, carrier.m_iCarrierID);
		// The plate records its carrier, and registration in the map makes a second call for the
		// same carrier return early.
		dummy.carrierID = carrier.m_iCarrierID;
		AddTerritoryCarrierController(carrier.m_iCarrierID, controller);
	}

	public void AddTerritoryVehicleController(int kind, TerritoryVehicleController controller)
	{
		// Same overwrite rule, keyed by vehicle kind; kind 0 or less is ignored.
		if (kind <= 0 || controller == null)
			return;
		if (_dicVehicleController.ContainsKey(kind))
		{
			_dicVehicleController[kind] = controller;
		}
		else
		{
			_dicVehicleController.Add(kind, controller);
		}
	}

	public void AddTerritoryObjectController(long keyID, TerritoryObjectController territoryObjectController)
	{
		// Same overwrite rule, keyed by the ship id passed in; ids of 0 or less are ignored.
		if (keyID <= 0 || territoryObjectController == null)
			return;

		if (_dicShipController.ContainsKey(keyID))
		{
			_dicShipController[keyID] = territoryObjectController;
		}
		else
		{
			_dicShipController.Add(keyID, territoryObjectController);
		}
	}

	public void ReleaseToPoolTerritoryObject(long keyID = -1)
	{
		// -1 releases every ship: first the registered controllers, then any
		// TerritoryObjectController still found under this object, which reaches ones never
		// registered. Any other id releases and unregisters that one ship.
		if (keyID == -1)
		{
			int count = _dicShipController.Count;
			int index = 0;
			foreach (TerritoryObjectController controller in _dicShipController.Values)
			{
				if (index > count)
				{
					break;
				}
				controller.ReleaseToPool();
				index++;
			}
			_dicShipController.Clear();

			TerritoryObjectController[] controllerArray = base.gameObject.GetComponentsInChildren<TerritoryObjectController>();
			for (int i = 0; i < controllerArray.Length; i++)
			{
				if (controllerArray[i] == null)
					continue;
				controllerArray[i].ReleaseToPool();
			}
		}
		else if(_dicShipController.ContainsKey(keyID))
		{
			TerritoryObjectController controller = _dicShipController[keyID];
			controller.ReleaseToPool();
			_dicShipController.Remove(keyID);
		}
	}

	public void ReleaseToPoolTerritoryVehicle(int kind = -1)
	{
		// Same two-stage release for vehicles, keyed by kind.
		if (kind == -1)
		{
			foreach (TerritoryVehicleController controller in _dicVehicleController.Values)
			{
				controller.ReleaseToPool();
			}
			_dicVehicleController.Clear();

			TerritoryVehicleController[] controllerArray = base.gameObject.GetComponentsInChildren<TerritoryVehicleController>();
			for (int i = 0; i < controllerArray.Length; i++)
			{
				controllerArray[i].ReleaseToPool();
			}
		}
		else if (_dicVehicleController.ContainsKey(kind))
		{
			TerritoryVehicleController controller = _dicVehicleController[kind];
			controller.ReleaseToPool();
			_dicVehicleController.Remove(kind);
		}
	}

	public void ReleaseToPoolTerritoryAircraftCarrier(long keyID = -1)
	{
		// Same two-stage release for carriers, keyed by carrier id.
		if (keyID == -1)
		{
			foreach (TerritoryCarrierController controller in _dicCarrierController.Values)
			{
				controller.ReleaseToPool();
			}
			_dicCarrierController.Clear();
			TerritoryCarrierController[] controllerArray = base.gameObject.GetComponentsInChildren<TerritoryCarrierController>();
			for (int i = 0; i < controllerArray.Length; i++)
			{
				if (controllerArray[i] == null)
					continue;
				controllerArray[i].ReleaseToPool();
			}
		}
		else if(_dicCarrierController.ContainsKey(keyID))
		{
			TerritoryCarrierController controller = _dicCarrierController[keyID];
			controller.ReleaseToPool();
			_dicCarrierController.Remove(keyID);
		}
	}

	/// <summary>
	/// Returns the ship data of the controller whose shipID matches; null when none does.
	/// </summary>
	public TerritoryShip GetTerritoryShipInfo(long shipID)
	{
		int count = _dicShipController.Count;
		int index = 0;
		foreach (TerritoryObjectController controller in _dicShipController.Values)
		{
			if (index > count)
			{
				break;
			}
			if (controller.ObjectData.shipID == shipID)
				return controller.ObjectData;
			index++;

		}
		return null;
	}

	public void RearrayTerritoryShipObject()
	{
	}

	/// <summary>
	/// The flag keeps OnDrag from being subscribed twice; EndHarvest unsubscribes under the same
	/// flag.
	/// </summary>
	public void StartHarvest()
	{
		if(!bStartHarvest)
		{
			bStartHarvest = true;
			GameCameraController.OnDragProcEvent += this.OnDrag;
		}
	}

	public void EndHarvest()
	{
		if(bStartHarvest)
		{
			bStartHarvest = false;
			GameCameraController.OnDragProcEvent -= this.OnDrag;
		}
	}

	bool bStartHarvest = false;

	/// <summary>
	/// Harvest mode ends in the first frame with no touch on the screen.
	/// </summary>
	void LateUpdate()
	{
		if (bStartHarvest && Input.touchCount == 0)
		{
			EndHarvest();
		} 
	}


	bool OnDrag(Vector2 delta)
	{
		// Casts from the C4 camera through the input point, up to 2000 units, against the C4 layer
		// only; the hit collider receives OnDrag with the delta, and a receiver is optional.
		// Always returns true.
		Ray CursorRay = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C4).ScreenPointToRay(this._GetInputPoint());
		RaycastHit hit;

		if(Physics.Raycast(CursorRay,out hit , 2000 ,(1 << LayerMask.NameToLayer("C4")) ))
		{
			if( hit.collider.gameObject )
			{
				hit.collider.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
			}
		}

		return true;
	}

	Vector3 _GetInputPoint()
	{
		// A single touch gives its position; no touch, or more than one, falls back to the mouse
		// position.
		if (Input.touchCount == 1) 
		{
			return Input.GetTouch(0).position;
		}
		return Input.mousePosition;
	}

	/// <summary>   
	/// 건물 해금 조건을 체크한다.
	/// </summary>
	/// <param name="buildingData"></param>
	/// <returns></returns>
    public static bool IsBuildingConditionCheck(BuildingInfoData buildingData)
    {
        // Static form of IsEnableUpgrade_ExistBuilding with a null check; it reads Instance, so
        // the scene controller must exist.
        if (buildingData == null)
            return false;

        int reqBuildingKind = 0;
        int reqBuildingLevel = 0;
        bool buildingCondition = true;
        for (int index = 0; index < buildingData.ReqKindLevelLength; ++index)
        {
            IntPair reqKindLevel = buildingData.GetReqKindLevel(index);
            reqBuildingKind = reqKindLevel.Key;
            reqBuildingLevel = reqKindLevel.Value;

            buildingCondition = Instance.IsExistBuilding(reqBuildingKind, reqBuildingLevel);
            if (!buildingCondition)
            {
                break;
            }
        }
        return buildingCondition;
    }

    // 이탈 한 사람 텔레포트 처리
    public void InitFreeWorkController()
    {
        // Calls DeleteFreeWorking on every building and ship controller that has data.
        foreach (TerritoryBuildingController controller in _dicBuildingController.Values)
        {
            if (controller == null)
                continue;

            if (controller.BuildingData == null)
                continue;

            controller.DeleteFreeWorking();
        }

        foreach (TerritoryObjectController controller in _dicShipController.Values)
        {
            if (controller == null)
                continue;

            if (controller.ObjectData == null)
                continue;

            controller.DeleteFreeWorking();
        }

        return;
    }

	/// <summary>
	/// Compares the argument with the map key, which is the id passed to
	/// AddTerritoryObjectController.
	/// </summary>
	public TerritoryObjectController GetShipByKind(int shipKind)
	{
		foreach (var element in _dicShipController)
		{
			if (element.Key == shipKind)
				return element.Value;
		}
		return null;
	}

    /// <summary>
    /// 출력 가능한 함선이 있으면 리턴, 없으면 NULL 리턴
    /// </summary>
    /// <returns></returns>
    public TerritoryObjectController GetShipAny()
    {
		// Keeps the candidate with the largest shipKind; on equal kinds the first one found stays.
		TerritoryObjectController retShip = null;
        // 출력 가능 함선 정보 획득
        foreach (var element in _dicShipController)
        {
			if(element.Key <= 0)
				continue;
			TerritoryObjectController controller = element.Value;
            // 건물화면에 있어야 함.
			if(controller == null)
				continue;
            // 컨트롤러에 정보가 있어야 출력 가능함
            if(controller.ObjectData == null)
				continue;

			// Both Territory and User must know the ship; it also needs durability above 0, no
			// group, and a plate index of 0 or more.
			SHIP_INFO shipInfo = NrTSingleton<Territory>.Instance.GetShipInfo(controller.ObjectData.shipID);
			Ship ship = NrTSingleton<User>.Instance.GetShipInfoAll(controller.ObjectData.shipID);
            // 유저에게 함선 정보가 있어야 한다.( 유저에게 함선 정보가 있고 함선정보가 있으면 만들어 지는 중인 것 )
			if(shipInfo == null || ship == null || shipInfo.ShipDuarbility <= 0 || 
				shipInfo.ShipGroupID != 0 ||				// 편대에 있으면 제외
				ship.m_posIndex < 0)
           		continue;

			if (retShip == null)
			{
				retShip = controller;
				continue;
			}

			if (controller.ObjectData.shipKind > retShip.ObjectData.shipKind)
            {
				retShip = controller;
            }
          
        }

		return retShip;
    }
    /// <summary>
    /// When hiding with a current building given, that building is skipped and keeps its name; when
    /// showing, every name is shown.
    /// </summary>
    public void SetAllBuildingName(bool bShow, TerritoryBuildingController curBuilding)
    {
        foreach (TerritoryBuildingController controller in _dicBuildingController.Values)
        {
            if (!bShow && curBuilding != null)
            {
                if (curBuilding == controller)
                    continue;
            }
            controller.ShowName(bShow);
        }
    }

	void InitSpawnPoints()
	{
		// Reset to null first, so it stays null when the child is missing.
		spawnPoints = null;
		Transform findedTransform = NkUtil.GetChild(transform,"Territory_SpawnPoints");
		if(findedTransform!= null)
			spawnPoints = findedTransform.gameObject.SetComponent<TerritorySpawnPoints>();
	}
    void InitPathInfo()
    {
        Transform findedTransform = NkUtil.GetChild(transform,"Path");
        if(findedTransform == null)
            return;
		// Only children whose name contains Path_ get a TerritoryPath.
		Transform[] childTransforms = findedTransform.GetChildren();
        foreach (Transform childTransform in childTransforms)
		{
			if (childTransform.name.Contains("Path_"))
			{
				childTransform.gameObject.SetComponent<TerritoryPath>();
			}
		}
    }
	public void InitTroopsInfo()
	{
		Transform troopsMainTrans = NkUtil.GetChild(this.transform, "troops_Main_Soldier");
		if (troopsMainTrans == null) return;

		// Slot groups are named per army class, e.g. class 2 gives Soldier_2_Main; each child
		// under it whose name contains Soldier_ is tagged with that class.
		int[] unitClasses = Datas.ArmyInfo.FindArmyClasses();

		foreach (int unitClass in unitClasses)
		{
			Transform soldierTrans = troopsMainTrans.GetChild(string.Format("Soldier_{0}_Main", unitClass));
			if (soldierTrans != null)
			{
				Transform[] childTransforms = soldierTrans.GetChildren();
				foreach (Transform childTransform in childTransforms)
				{
					if (childTransform.name.Contains("Soldier_"))
					{
						TerritoryTroopsEmptyDummy territoryTroopsEmptyDummy = childTransform.gameObject.SetComponent<TerritoryTroopsEmptyDummy>();
						territoryTroopsEmptyDummy.unitClass = unitClass;
					}
				}

			}
		}

		// Fills the tagged slots once all classes have been tagged.
		TerritoryTroopsEmptyDummy.UpdateTroops();
	}

	/// <summary>
	/// Coroutine form of InitTroopsInfo; the update runs on Util.StaticCoroutine and this coroutine
	/// waits for it.
	/// </summary>
	public IEnumerator InitTroopsInfo_co()
	{
		Transform troopsMainTrans = NkUtil.GetChild(this.transform, "troops_Main_Soldier");
		if (troopsMainTrans == null) yield break;

		int[] unitClasses = Datas.ArmyInfo.FindArmyClasses();

		foreach (int unitClass in unitClasses)
		{
			Transform soldierTrans = troopsMainTrans.GetChild(string.Format("Soldier_{0}_Main", unitClass));
			if (soldierTrans != null)
			{
				Transform[] childTransforms = soldierTrans.GetChildren();
				foreach (Transform childTransform in childTransforms)
				{
					if (childTransform.name.Contains("Soldier_"))
					{
						TerritoryTroopsEmptyDummy territoryTroopsEmptyDummy = childTransform.gameObject.SetComponent<TerritoryTroopsEmptyDummy>();
						territoryTroopsEmptyDummy.unitClass = unitClass;
					}
				}
			}
		}

		yield return Util.StaticCoroutine.instance.Perform(TerritoryTroopsEmptyDummy.UpdateTrrops_co());
	}

	public void InitWarItemInfo()
	{
		Transform warItemMainTrans = NkUtil.GetChild(this.transform, "troops_Main_Warsupplies");
		if (warItemMainTrans == null) return;

		// Four fixed groups, Soldier_1_Main to Soldier_4_Main; every child slot gets itemType 5
		// and an itemUseType of 999 plus the group number, e.g. 1002 for group 3. Each group is
		// found with Find and used without a null check, so all four must exist.
		Transform slotTrans1 = warItemMainTrans.Find("Soldier_1_Main");
		for (int i = 0; i < slotTrans1.childCount; i++)
		{
			TerritoryWarItemEmptyDummy dummy = slotTrans1.GetChild(i).gameObject.SetComponent<TerritoryWarItemEmptyDummy>();
			dummy.itemType = 5;
			dummy.itemUseType = 1000;
		}

		Transform slotTrans2 = warItemMainTrans.Find("Soldier_2_Main");
		for (int i = 0; i < slotTrans2.childCount; i++)
		{
			TerritoryWarItemEmptyDummy dummy = slotTrans2.GetChild(i).gameObject.SetComponent<TerritoryWarItemEmptyDummy>();
			dummy.itemType = 5;
			dummy.itemUseType = 1001;
		}

		Transform slotTrans3 = warItemMainTrans.Find("Soldier_3_Main");
		for (int i = 0; i < slotTrans3.childCount; i++)
		{
			TerritoryWarItemEmptyDummy dummy = slotTrans3.GetChild(i).gameObject.SetComponent<TerritoryWarItemEmptyDummy>();
			dummy.itemType = 5;
			dummy.itemUseType = 1002;
		}

		Transform slotTrans4 = warItemMainTrans.Find("Soldier_4_Main");
		for (int i = 0; i < slotTrans4.childCount; i++)
		{
			TerritoryWarItemEmptyDummy dummy = slotTrans4.GetChild(i).gameObject.SetComponent<TerritoryWarItemEmptyDummy>();
			dummy.itemType = 5;
			dummy.itemUseType = 1003;
		}

		TerritoryWarItemEmptyDummy.UpdateWarItem();
	}

	/// <summary>
	/// Coroutine form of InitWarItemInfo; it waits for UpdateWarItem_co.
	/// </summary>
	public IEnumerator InitWarItemInfo_co()
	{
		Transform warItemMainTrans = NkUtil.GetChild(this.transform, "troops_Main_Warsupplies");
		if (warItemMainTrans == null) yield break;

		Transform slotTrans1 = warItemMainTrans.Find("Soldier_1_Main");
		for (int i = 0; i < slotTrans1.childCount; i++)
		{
			TerritoryWarItemEmptyDummy dummy = slotTrans1.GetChild(i).gameObject.SetComponent<TerritoryWarItemEmptyDummy>();
			dummy.itemType = 5;
			dummy.itemUseType = 1000;
		}

		Transform slotTrans2 = warItemMainTrans.Find("Soldier_2_Main");
		for (int i = 0; i < slotTrans2.childCount; i++)
		{
			TerritoryWarItemEmptyDummy dummy = slotTrans2.GetChild(i).gameObject.SetComponent<TerritoryWarItemEmptyDummy>();
			dummy.itemType = 5;
			dummy.itemUseType = 1001;
		}

		Transform slotTrans3 = warItemMainTrans.Find("Soldier_3_Main");
		for (int i = 0; i < slotTrans3.childCount; i++)
		{
			TerritoryWarItemEmptyDummy dummy = slotTrans3.GetChild(i).gameObject.SetComponent<TerritoryWarItemEmptyDummy>();
			dummy.itemType = 5;
			dummy.itemUseType = 1002;
		}

		Transform slotTrans4 = warItemMainTrans.Find("Soldier_4_Main");
		for (int i = 0; i < slotTrans4.childCount; i++)
		{
			TerritoryWarItemEmptyDummy dummy = slotTrans4.GetChild(i).gameObject.SetComponent<TerritoryWarItemEmptyDummy>();
			dummy.itemType = 5;
			dummy.itemUseType = 1003;
		}

		yield return StartCoroutine(TerritoryWarItemEmptyDummy.UpdateWarItem_co());
	}

	public static void UpdateData_CastleInfoDlg()
	{		
		CastleInfoDlg.UpdateAllData();
	}

	/// <summary>
	/// Static: builds GS_CAVE_UNIT_GET_REQ with the user's UID inside a delegate and hands it to
	/// SendBytes together with the ACK id it expects.
	/// </summary>
	public static void UpdateData_CaveInfo()
	{
		Func<object> clientSendPacket = delegate
		{
			Offset<GS_CAVE_UNIT_GET_REQ> pak = GS_CAVE_UNIT_GET_REQ.CreateGS_CAVE_UNIT_GET_REQ(
				NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.UID);
			return pak;
		};
		NFlatBufferBuilder.SendBytes<GS_CAVE_UNIT_GET_REQ>(ePACKET_ID.GS_CAVE_UNIT_GET_ACK, ePACKET_ID.GS_CAVE_UNIT_GET_REQ, clientSendPacket, false);
	}

	/// <summary>
	/// Refreshes the info dialog of the building on one plate; unknown plates are ignored.
	/// </summary>
	public void Update_RampartCastleinfo(int posindex)
	{
		if (!_dicBuildingController.ContainsKey(posindex))
			return;

		_dicBuildingController[posindex].CastleInfoDlg_SetTerritoryBuildInfo();
	}

	/// <summary>
	/// Refreshes the dialog and level flag only for buildings that have a next level and pass the
	/// resource and prerequisite checks, which are run against their current-level data; buildings
	/// failing any check are left unchanged.
	/// </summary>
	public void UpdateAllCastleInfo()
	{
		if (_dicBuildingController.Count <= 0) return;

		foreach (var element in _dicBuildingController)
		{
			if (element.Value == null) continue;

			BuildingInfoData currBuildingData = BuildingInfo.Find(element.Value.BuildingData.kind, element.Value.BuildingData.Level);
			BuildingInfoData nextBuildingData = BuildingInfo.Find(element.Value.BuildingData.kind, element.Value.BuildingData.Level + 1);

			if (currBuildingData == null) continue;

			if (nextBuildingData == null) continue;

			if(IsEnableResource(currBuildingData) == false)
				continue;
			if(IsEnableUpgrade_ExistBuilding(currBuildingData) == false)
				continue;

            element.Value.CastleInfoDlg_SetTerritoryBuildInfo();
            if (element.Value.LevelFlagDlg != null)
            {
                element.Value.LevelFlagDlg.CheckUpgradable();
            }
		}
	}

    // 작업 성공 요청할 수 있는지.
    // 유닛 업그레이드 건물 건설 / 업그레이드 / 수리 / 치료 / 탐험 / 피격 0 : 완료 요청 불가
    // 전투지원 종료 정보 - 항해 / 함선 수리 / 
    public bool IsPossibleWorkCompleteRequest(WORK_INFO workInfo)
    {
        // Works of the listed command types, and building-build works of kind 1 or 10, never get a
        // client completion request; a work already flagged as failed is excluded too.
        if((workInfo.COMMANDTYPE == (int)DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_BUILDING_BUILD && workInfo.KIND == 1) ||        // 유닛업그레이드
            (workInfo.COMMANDTYPE == (int)DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_BUILDING_BUILD && workInfo.KIND == 10) ||     // 함선업그레이드
            workInfo.COMMANDTYPE == 9 ||
            workInfo.COMMANDTYPE == 26 ||
            workInfo.COMMANDTYPE == 33 ||
            workInfo.COMMANDTYPE == 35 ||
            workInfo.COMMANDTYPE == 36 ||
            workInfo.COMMANDTYPE == (int)DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_UNIT_UPGRADE ||
            workInfo.COMMANDTYPE == (int)DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_UNIT_HEAL ||
            workInfo.COMMANDTYPE == 47 ||
            workInfo.COMMANDTYPE == (int)DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_UNIT_REPAIR ||
            workInfo.COMMANDTYPE == 25 ||
            workInfo.COMMANDTYPE == 32 ||
            workInfo.COMMANDTYPE == 38 ||
            workInfo.COMMANDTYPE == 48 ||
            workInfo.COMMANDTYPE == 34 ||
            workInfo.COMMANDTYPE == 29 ||
            workInfo.COMMANDTYPE == 28 ||
            workInfo.COMMANDTYPE == 46)
        {
            return false;
        }

        if(workInfo.IS_REQUEST_COMPLETE_FAILED == true)
        {
            return false;
        }

        return true;
    }
    
	/// <summary>
	/// Runs every 0.5 seconds after OnLoadBuilding. Each requestable work past its COMPLETETIME
	/// with no retry time yet gets its first retry set WORK_COMPELTE_TIME_OUT_TIME ahead. It then
	/// handles works whose retry time has passed and asks the server for completed works when any
	/// time was set.
	/// </summary>
	public void CheckWorkComplete()
	{
        if (NrTSingleton<Territory>.Instance.WorkDic.Count == 0)
            return;

        Dictionary<long, WORK_INFO>.Enumerator workIter = NrTSingleton<Territory>.Instance.WorkDic.GetEnumerator();
        bool isChanged = false;
        while (workIter.MoveNext())
        {
            WORK_INFO workInfo = workIter.Current.Value;

            if (workInfo == null)
                continue;

            // 완료 요청을 할 수 없는 작업이면
            if(IsPossibleWorkCompleteRequest(workInfo) == false)
                continue;

            // A leftUTCDueDay result of 0 or less means the completion time has passed.
            long statetime = PublicMethod.leftUTCDueDay(workInfo.COMPLETETIME);
            if (statetime <= 0)
            {
                if (workInfo.NEXT_REQUEST_COMPLETE_TIME == 0)
                {
                    workInfo.NEXT_REQUEST_COMPLETE_TIME = PublicMethod.GetUTCDueDay(WORK_COMPELTE_TIME_OUT_TIME);
                    isChanged = true;
                }
            }
        }

        // 요청 불가능한 건물 완료 요청
        isChanged |= NotCompleteWorkProcess();

        // The non-short-circuit |= above runs NotCompleteWorkProcess on every tick, whatever the
        // first loop found.
        if (isChanged)
        {
            NrTSingleton<User>.Instance.SendGS_WORK_USER_COMPLETE_GET_REQ();
        }

	}

    // 완료 시간이 지난 건물 완료 프로세스
    public bool NotCompleteWorkProcess()
    {
        // Takes overdue works whose retry time has passed. A work at the retry limit is flagged
        // failed and reported with its ids, command type, kind and times, without setting
        // isChanged; any other gets a new retry time and triggers a completion fetch. E.g.
        // REQUEST_COMPLETE_COUNT 3 is reported as failed, while 1 is rescheduled.
        Dictionary<long, WORK_INFO> notCompleteWorks = MakeNotCompleteWorkList();

        if (notCompleteWorks.Count <= 0)
            return false;

        bool isChanged = false;
        Dictionary<long, WORK_INFO>.Enumerator workIter = notCompleteWorks.GetEnumerator();
        while (workIter.MoveNext())
        {
            WORK_INFO notCompleteWork = workIter.Current.Value;

            if (notCompleteWork.REQUEST_COMPLETE_COUNT >= WORK_COMPELTE_TIME_OUT_COUNT && notCompleteWork.IS_REQUEST_COMPLETE_FAILED == false)
            {
                notCompleteWork.IS_REQUEST_COMPLETE_FAILED = true;

                // The lambda captures notCompleteWork, a variable declared inside the loop body,
                // so each delegate builds its packet from its own work.
                Func<object> clientSendPacket = delegate
                {
                    Offset<GS_WORK_USER_COMPLETE_FAIL_SET_REQ> pak = GS_WORK_USER_COMPLETE_FAIL_SET_REQ.CreateGS_WORK_USER_COMPLETE_FAIL_SET_REQ(
                        NFlatBufferBuilder.FBB, notCompleteWork.IDX, notCompleteWork.UID, notCompleteWork.TARGET_IDX, (sbyte)notCompleteWork.COMMANDTYPE, notCompleteWork.KIND, notCompleteWork.STARTTIME, notCompleteWork.COMPLETETIME);
                    return pak;
                };
                NFlatBufferBuilder.SendBytes<GS_WORK_USER_COMPLETE_FAIL_SET_REQ>(ePACKET_ID.GS_WORK_USER_COMPLETE_FAIL_SET_ACK, ePACKET_ID.GS_WORK_USER_COMPLETE_FAIL_SET_REQ, clientSendPacket, false);
            }
            else
            {
                notCompleteWork.NEXT_REQUEST_COMPLETE_TIME = PublicMethod.GetUTCDueDay(WORK_COMPELTE_TIME_OUT_TIME);
                isChanged = true;
            }
        }

        return isChanged;
    }

    // 완료 시간이 지난 건물 완료 리스트 만들기
    public Dictionary<long, WORK_INFO> MakeNotCompleteWorkList()
    {
        // Criteria: requestable, past COMPLETETIME, a retry time that is set (above 0) and already
        // passed, and not flagged failed. A work seen for the first time has
        // NEXT_REQUEST_COMPLETE_TIME 0 and waits for CheckWorkComplete to set it.
        Dictionary<long, WORK_INFO> notCompleteWorks = new Dictionary<long, WORK_INFO>();

        Dictionary<long, WORK_INFO>.Enumerator workIter = NrTSingleton<Territory>.Instance.WorkDic.GetEnumerator();

        while (workIter.MoveNext())
        {
            WORK_INFO workInfo = workIter.Current.Value;

            if (workInfo == null)
                continue;

            // 완료 요청을 할 수 없는 작업이면
            if (IsPossibleWorkCompleteRequest(workInfo) == false)
                continue;

            long statetime = PublicMethod.leftUTCDueDay(workInfo.COMPLETETIME);
            if (statetime <= 0)
            {
                if (workInfo.NEXT_REQUEST_COMPLETE_TIME > 0 && workInfo.IS_REQUEST_COMPLETE_FAILED == false)
                {
                    long timeCount = PublicMethod.leftUTCDueDay(workInfo.NEXT_REQUEST_COMPLETE_TIME);
                    if (timeCount <= 0)
                    {
                        notCompleteWorks.Add(workInfo.IDX, workInfo);
                    }
                }
            }
        }

        return notCompleteWorks;
    }

	public static TerritoryController getInstance() {
		if (Instance == null) {
			Instance = new TerritoryController();
		}
		return Instance;
	}

	/// <summary>
	/// First resource building in dictionary order, or null.
	/// </summary>
	public TerritoryBuildingController GetAnyResourceController()
	{
		foreach(TerritoryBuildingController controller in _dicBuildingController.Values)
		{
			if(controller == null || controller.BuildingData == null) continue;
			if(controller.IsResourceBuilding())
			{
				return controller;
			}
		}
		return null;
	}

	/// <summary>
	/// For each resource building, shows the skill's extra amount: the buff quantity for the level
	/// times the building's Value0 over 3600, truncated, so Value0 7200 and quantity 10 give 20.
	/// The building kind is cast to a resource type for the display.
	/// </summary>
	public void ShowSkillEffectHarvest(int skillKind, int level)
	{
		foreach (TerritoryBuildingController controller in _dicBuildingController.Values)
		{
			if (controller == null || controller.BuildingData == null) continue;
			if (controller.IsResourceBuilding())
			{
				TreasureCollectionInfoData skillTreasureCollectionInfoData = TreasureCollectionInfo.FindBySkillKind(skillKind);
				if (skillTreasureCollectionInfoData == null) continue;

				BuffInfoData skillBuffInfoData = BuffInfo.Find(skillTreasureCollectionInfoData.GetBuffUid(0));
				if (skillBuffInfoData == null) continue;

				BuildingInfoData buildingInfoData = BuildingInfo.Find(controller.BuildingData.kind, controller.BuildingData.Level);
				if (buildingInfoData == null) continue;

				double quantity = skillBuffInfoData.MakeQuantity(level, false);
				int upgradeValue = (int)(buildingInfoData.Value0 * (quantity / 3600.0));
				controller.ShowResourceCount((DEFINE.GameDefine.eRESOURCE_TYPE)controller.BuildingData.kind, upgradeValue);
			}
		}
	}
    /// <summary>
    /// True when any current work has that command type; the enum value is narrowed to byte before
    /// comparing.
    /// </summary>
    public bool CheckTerritoryWorkAction(DEFINE.GameDefine.eCOMMAND_TYPE commandType)
    {
        if(NrTSingleton<Territory>.Instance.WorkDic.Count == 0)
        {
            return false;
        }

        Dictionary<long, WORK_INFO>.Enumerator workIter = NrTSingleton<Territory>.Instance.WorkDic.GetEnumerator();

        while (workIter.MoveNext())
        {
            if(workIter.Current.Value.COMMANDTYPE == (byte)commandType)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Same test on the work's KIND, with the kind narrowed to byte.
    /// </summary>
    public bool CheckTerritoryWorkAction(int builngKind)
    {
        if (NrTSingleton<Territory>.Instance.WorkDic.Count == 0)
        {
            return false;
        }

        Dictionary<long, WORK_INFO>.Enumerator workIter = NrTSingleton<Territory>.Instance.WorkDic.GetEnumerator();

        while (workIter.MoveNext())
        {
            if (workIter.Current.Value.KIND == (byte)builngKind)
            {
                return true;
            }
        }
        return false;
    }

    public void ClearWorkRewardStandbyIcon()
    {}
    /// <summary>
    /// Shows the head-up icon for each pending reward in Territory.WorkRewardStandbyDic.
    /// </summary>
    public void UpdateWorkRewardStandbyIcon()
    {
        ClearWorkRewardStandbyIcon();

        foreach (WORK_REWARD_STANDBY workRewardStandby in NrTSingleton<Territory>.Instance.WorkRewardStandbyDic.Values)
        {
            if (workRewardStandby == null)
            {
                continue;
            }
            UpdateWorkRewardStandbyIcon((DEFINE.GameDefine.eCOMMAND_TYPE)workRewardStandby.COMMANDTYPE, workRewardStandby.IDX);
        }
    }
    public IEnumerator UpdateWorkRewardStandbyIcon_co()
    {
        ClearWorkRewardStandbyIcon();

        // Copies the dictionary before the loop: the coroutine yields a frame per entry, and
        // changing a Dictionary while it is being enumerated makes the enumerator throw.
        Dictionary<long, WORK_REWARD_STANDBY> tempWorkRewardStandbyDic = new Dictionary<long, WORK_REWARD_STANDBY>(NrTSingleton<Territory>.Instance.WorkRewardStandbyDic);

        var workRewardStandbyEnum = tempWorkRewardStandbyDic.GetEnumerator();

        while (workRewardStandbyEnum.MoveNext())
        {
            if (workRewardStandbyEnum.Current.Value == null)
            {
                continue;
            }
            UpdateWorkRewardStandbyIcon((DEFINE.GameDefine.eCOMMAND_TYPE)workRewardStandbyEnum.Current.Value.COMMANDTYPE, workRewardStandbyEnum.Current.Value.IDX);
            yield return null;
        }
    }

	/// <summary>
	/// Refreshes the sleep effect of buildings whose coroutine state is a TerritoryBuildingState.
	/// </summary>
	public void UpdateBuldingEffect()
	{
		foreach(TerritoryBuildingController controller in _dicBuildingController.Values)
		{
			if(controller != null)
			{
				if(controller.GetCoState() != null)
				{
					TerritoryBuildingState building = controller.GetCoState() as TerritoryBuildingState;
					if(building != null) building.UpdateVisibleSleepBuildingEffect();
				}
			}
		}
	}

    /// <summary>
    /// Returns false when the reward is no longer pending; otherwise maps the command type to a
    /// building kind and shows its head-up icon. Types other than the five listed return false.
    /// </summary>
    public bool UpdateWorkRewardStandbyIcon(DEFINE.GameDefine.eCOMMAND_TYPE commandType, long workId)
    {
        if (!NrTSingleton<Territory>.Instance.ContainsWorkRewardStandby(workId))
        {
            return false;
        }

        if (commandType == DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_UNIT_MAKE)
        {
            TerritoryBuildingController.ShowHeadupDlg((int)DEFINE.GameDefine.eBUILDING_KIND.NDNF);
            return true;
        }
        else if (commandType == DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_RESOURCE_BUILD_MAKE)
        {
            TerritoryBuildingController.ShowHeadupDlg((int)DEFINE.GameDefine.eBUILDING_KIND.TITAN_FORGE);
            return true;
        }
        else if (commandType == DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_RESOURCE_BUILD_CANNON)
        {
            TerritoryBuildingController.ShowHeadupDlg((int)DEFINE.GameDefine.eBUILDING_KIND.PLASMA_CANON);
            return true;
        }
        else if (commandType == DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_RESOURCE_BUILD_HELO)
        {
            TerritoryBuildingController.ShowHeadupDlg((int)DEFINE.GameDefine.eBUILDING_KIND.HOSPITAL);
            return true;
        }
        else if (commandType == DEFINE.GameDefine.eCOMMAND_TYPE.TERRITORY_RESOURCE_BUILD_POW)
        {
            TerritoryBuildingController.ShowHeadupDlg((int)DEFINE.GameDefine.eBUILDING_KIND.POW_CAMP);
            return true;
        }

         return false;
    }

	/// <summary>
	/// Lets each building controller check its own unlock state.
	/// </summary>
	public void CheckBuildingUnlock()
	{
		if (_dicBuildingController == null)
			return;

		foreach (TerritoryBuildingController controller in _dicBuildingController.Values)
		{
			if (controller == null)
				continue;
			controller.CheckBuildingUnlock();
		}
	}

	public void ShowShipAccelEffect()
	{
		foreach (TerritoryObjectController controller in _dicShipController.Values)
		{
			if (controller == null || controller.ObjectData == null || controller.ObjectData.shipKind <= 0)
				continue;
			GameObject shipObject = controller._goShip;
		}
	}

	/// <summary>
	/// Starts the attack-up camera sequence, which does nothing outside TerritoryStage.
	/// </summary>
	public void ShowAttackUpEffect(bool unit)
	{
		StartCoroutine(CoShowAttackUpEffect(unit));
	}

	public void ShoCamMoveEffect()
	{
		StartCoroutine(CoShowCamMoveEffect());
	}

	IEnumerator CoShowAttackUpEffect(bool unit)
	{
		// Sequence: zoom to 40, hide the C4 layer and the UI, focus ship plate 4, wait 0.5 s, play
		// the ship effects (and troop effects when unit is true), wait 2 s, then restore drawing
		// and set zoom 0.
		if (GameMain.Instance.mainStage.Equals("TerritoryStage"))
		{
			GameCameraController.Instance.Zoom(40f);
			GameCameraController.Instance.HideDrawingByRenderLayer(GameCameraController.CameraLayerType.C4);
			UIFormManager.Instance.HideDrawingByRenderLayer();

			TerritoryShipEmptyDummy plate = GetShipPositionDummy(4);
			if (plate != null)
			{
				plate.Focus();
			}

			yield return YieldInstructionCache.WaitForSeconds(0.5f);

			ShowShipAttackUpEffect();
			if (unit)
			{
				ShowUnitAttackUpEffect();
			}

			yield return YieldInstructionCache.WaitForSeconds(2f);

			GameCameraController.Instance.ShowDrawingByRenderLayer(GameCameraController.CameraLayerType.C4);
			UIFormManager.Instance.ShowDrawingByRenderLayer();
			GameCameraController.Instance.Zoom(0f);
		}
	}

	IEnumerator CoShowCamMoveEffect()
	{
		// Same camera sequence without effects: 2.5 s in total before the view is restored.
		if (GameMain.Instance.mainStage.Equals("TerritoryStage"))
		{
			GameCameraController.Instance.Zoom(40f);
			GameCameraController.Instance.HideDrawingByRenderLayer(GameCameraController.CameraLayerType.C4);
			UIFormManager.Instance.HideDrawingByRenderLayer();

			TerritoryShipEmptyDummy plate = GetShipPositionDummy(4);
			if (plate != null)
			{
				plate.Focus();
			}

			yield return YieldInstructionCache.WaitForSeconds(0.5f);
			yield return YieldInstructionCache.WaitForSeconds(2f);

			GameCameraController.Instance.ShowDrawingByRenderLayer(GameCameraController.CameraLayerType.C4);
			UIFormManager.Instance.ShowDrawingByRenderLayer();
			GameCameraController.Instance.Zoom(0f);
		}
	}

	void ShowShipAttackUpEffect()
	{
		foreach (TerritoryObjectController controller in _dicShipController.Values)
		{
			if (controller == null || controller.ObjectData == null || controller.ObjectData.shipKind <= 0)
				continue;
			if (controller._goShip == null)
				continue;

			// The effect attaches to the DM_FX_Bottom child when the model has one, otherwise to
			// the model root, and the ship then plays its upgrade animation.
			Transform bottomTrans = controller._goShip.transform.FindChildRecursive("DM_FX_Bottom");
			FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_ATTACK_UP, bottomTrans == null ? controller._goShip : bottomTrans.gameObject, true, -1);
			controller.RunUpgradeAni();
		}
	}

	void ShowUnitAttackUpEffect()
	{
		// Troop slots without a spawned troop object are skipped.
		List<TerritoryTroopsEmptyDummy> dummyList = TerritoryTroopsEmptyDummy.GetAllDummyList();
		for (int i = 0; i < dummyList.Count; i++)
		{
			TerritoryTroopsEmptyDummy dummy = dummyList[i];
			if (dummy == null)
				continue;
			GameObject troopObject = dummy.GetTroopObject();
			if (troopObject == null)
				continue;
			FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_ATTACK_UP, troopObject, true, -1);
		}
	}

	/// <summary>
	/// Returns every filled slot to the FX pool and nulls it, so later calls start from empty
	/// slots.
	/// </summary>
	void ReleaseAllFireEffect(ref GameObject[] _effObjs)
	{
		if (_effObjs == null)
			return;

		for (int i = 0; i < _effObjs.Length; i++)
		{
			if (null != _effObjs[i])
			{
				FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_BUILDING_FIRE, _effObjs[i]);
				_effObjs[i] = null;
			}
		}
	}

	/// <summary>
	/// Fills one slot on the building of that kind. A missing building, model or anchor releases
	/// all slots instead. A filled slot is left alone, so repeated checks do not stack effects;
	/// slot 0 anchors to DM_FX_Fire01 and slot 4 to DM_FX_Fire05.
	/// </summary>
	void Set_BuildingFireEff(int iIdx, int buildKind, ref GameObject[] _effObjs)
	{
		if (_effObjs == null)
			return;
		if (iIdx < 0 || _effObjs.Length <= iIdx)
			return;

		TerritoryBuildingController buildingController = Instance.GetBuildingController_ByKind(buildKind);
		if (null == buildingController)
		{
			ReleaseAllFireEffect(ref _effObjs);
			return;
		}

		GameObject buildingObject = buildingController._goBuilding;
		if (null == buildingObject)
		{
			ReleaseAllFireEffect(ref _effObjs);
			return;
		}

		if (null == _effObjs[iIdx])
		{
			Transform fireTrans = buildingObject.transform.GetChild(string.Format("DM_FX_Fire{0:D2}", iIdx + 1));
			if (null == fireTrans)
			{
				ReleaseAllFireEffect(ref _effObjs);
				return;
			}
			_effObjs[iIdx] = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_BUILDING_FIRE, fireTrans.gameObject, false, -1);
		}
	}

	/// <summary>
	/// Releases one slot; out-of-range indices are ignored.
	/// </summary>
	void Release_FireEff(int iIdx, ref GameObject[] _effObjs)
	{
		if (iIdx < 0 || _effObjs.Length <= iIdx)
			return;

		if (null != _effObjs[iIdx])
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_BUILDING_FIRE, _effObjs[iIdx]);
			_effObjs[iIdx] = null;
		}
	}

	/// <summary>
	/// Shows 1, 3 or 5 castle fires based on durability. Every exit without fires releases them and
	/// cancels any Invoke scheduled under this method's name; returns true only when fires were
	/// set.
	/// </summary>
	public bool CheckCastleDurability_ForShowFire()
	{
		if (!GameMain.IsTerritoryStage)
		{
			ReleaseAllFireEffect(ref _effCastleFire);
			CancelInvoke("CheckCastleDurability_ForShowFire");
			return false;
		}

		bool isFireWork = true;
		// A fire-damage work (an id other than -1) lowers the shown durability by the time elapsed
		// since it started.
		long workIdx = NrTSingleton<Territory>.Instance.GetWorkIDX_FireDurabilityType();
		if (workIdx == -1)
		{
			isFireWork = false;
		}

		TerritoryBuildingController castleController = Instance.GetBuildingController_ByKind((int)DEFINE.GameDefine.eBUILDING_KIND.CASTLE);
		if (null == castleController)
		{
			ReleaseAllFireEffect(ref _effCastleFire);
			CancelInvoke("CheckCastleDurability_ForShowFire");
			return false;
		}

		BuildingInfoData buildingInfoData = BuildingInfo.Find(castleController.BuildingData.kind, castleController.BuildingData.Level);
		if (buildingInfoData == null)
		{
			ReleaseAllFireEffect(ref _effCastleFire);
			CancelInvoke("CheckCastleDurability_ForShowFire");
			return false;
		}

		// Max durability is the castle's Value0 at its current level, truncated to int.
		double maxDurability = (int)buildingInfoData.Value0;
		long durability = castleController.BuildingData.Durability;

		if (isFireWork)
		{
			if (!NrTSingleton<Territory>.Instance.WorkDic.ContainsKey(workIdx))
			{
				ReleaseAllFireEffect(ref _effCastleFire);
				CancelInvoke("CheckCastleDurability_ForShowFire");
				return false;
			}

			WORK_INFO workInfo = NrTSingleton<Territory>.Instance.WorkDic[workIdx];
			long leftTime = PublicMethod.leftUTCDueDay(workInfo.COMPLETETIME);
			// Elapsed is the total span minus what is left. KIND bit 8 costs 100 per unit of
			// elapsed time and bit 16 costs 1, checked in that order; start 1000, end 1060 and 20
			// left give 40 elapsed, so bit 8 removes 4000. A work with neither bit clears the
			// fires.
			long totalTime = workInfo.COMPLETETIME - workInfo.STARTTIME;
			long passTime = totalTime - leftTime;

			int damagePerTime = 0;
			if ((workInfo.KIND & 8) != 0)
			{
				damagePerTime = 100;
			}
			else if ((workInfo.KIND & 16) != 0)
			{
				damagePerTime = 1;
			}
			else
			{
				ReleaseAllFireEffect(ref _effCastleFire);
				CancelInvoke("CheckCastleDurability_ForShowFire");
				return false;
			}

			durability -= passTime * damagePerTime;
		}

		// Durability is floored at 0 and max durability at 1 so the ratio stays defined.
		if (durability < 0)
			durability = 0;
		if (maxDurability <= 0)
			maxDurability = 1;

		double durabilityRate = durability / maxDurability;
		// At full durability with no fire work nothing burns; with a fire work, fires show even at
		// full durability.
		if (durabilityRate >= 1 && !isFireWork)
		{
			ReleaseAllFireEffect(ref _effCastleFire);
			CancelInvoke("CheckCastleDurability_ForShowFire");
			return false;
		}

		// A ratio of 0.66 or more gives 1 fire, 0.33 or more gives 3, and below that 5; 500 of
		// 1000 gives 0.5 and 3 fires.
		int fireCount = 0;
		if (durabilityRate >= 0.66)
		{
			fireCount = 1;
		}
		else if (durabilityRate >= 0.33)
		{
			fireCount = 3;
		}
		else
		{
			fireCount = 5;
		}

		// Slots below the count are filled and the rest released, so the number of fires follows
		// the ratio in both directions.
		for (int i = 0; i < _effCastleFire.Length; i++)
		{
			if (i < fireCount)
			{
				Set_BuildingFireEff(i, (int)DEFINE.GameDefine.eBUILDING_KIND.CASTLE, ref _effCastleFire);
			}
			else
			{
				Release_FireEff(i, ref _effCastleFire);
			}
		}
		return true;
	}

	/// <summary>
	/// Shows or hides the level flag on every building.
	/// </summary>
	public void SetActive_BuildingLevelFlags(bool bActive)
	{
		int count = 0;
		foreach (TerritoryBuildingController controller in _dicBuildingController.Values)
		{
			if (null == controller)
				continue;
			controller.SetActive_LevelFlag(bActive);
			count++;
		}
	}

	/// <summary>
	/// Looks up by map key, which is the carrier id.
	/// </summary>
	public TerritoryCarrierController GetCarrierByKind(long carrierID)
	{
		foreach (var element in _dicCarrierController)
		{
			if (element.Key == carrierID)
				return element.Value;
		}
		return null;
	}

	/// <summary>
	/// Looks up by map key, which is the vehicle kind.
	/// </summary>
	public TerritoryVehicleController GetVehicleByKind(int kind)
	{
		foreach (var element in _dicVehicleController)
		{
			if (element.Key == kind)
				return element.Value;
		}
		return null;
	}

	/// <summary>
	/// Rebuilds turrets using the same missile-count rule as the load coroutines.
	/// </summary>
	public void RefreshMissile()
	{
		StartCoroutine(RefreshMissile_co());
	}

	public IEnumerator RefreshMissile_co()
	{
		TerritoryUnit_Turret.StateMissile state = TerritoryUnit_Turret.StateMissile.MISSILE_NONE;
		int missileCount = NrTSingleton<Territory>.Instance.TotalMissileCount();
		int changeCount = Datas.ConstInfo.MissileModelChangeCount;

		if (missileCount > changeCount)
		{
			state = TerritoryUnit_Turret.StateMissile.MISSILE_HIGH;
		}
		else if (missileCount > 0)
		{
			state = TerritoryUnit_Turret.StateMissile.MISSILE_MIDDLE;
		}

		yield return StartCoroutine(TerritoryUnit_Turret.CreateTurrets_co(state));
	}

	/// <summary>
	/// Disables the controller component of carriers whose status counts as deployed and of ships
	/// that are not on the territory; their GameObjects stay active, and nothing in this method
	/// enables them again.
	/// </summary>
	public void CheckDisableTerritoryObject()
	{
		foreach (var element in _dicCarrierController)
		{
			Carrier carrier = NrTSingleton<User>.Instance.GetCarrierInfo(element.Key);
			if (carrier != null && PublicMethod.CarrierDeploedStatus(carrier.m_iCarrierStatus))
			{
				element.Value.enabled = false;
			}
		}

		foreach (var element in _dicShipController)
		{
			Ship ship = NrTSingleton<User>.Instance.GetShipInfo(element.Key);
			if (ship != null && !ship.IsOnTerritoryShip())
			{
				element.Value.enabled = false;
			}
		}
	}
}
