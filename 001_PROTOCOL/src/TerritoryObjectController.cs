/*
 * Drives one ship placed in the territory view: it builds the pooled ship model under this object,
 * sizes a touch collider to the ship's heading, attaches pooled 3D name and work-progress UI, and
 * returns them to their pools on disable or release. Each frame, Update hides the first child when
 * the object sits outside a widened viewport box, ticks the coroutine state machine, and rescales
 * the headup and level UI from the camera zoom. Server work data arrives through SetUpgrade and
 * SetRepair, which write it into the ship data and switch the state machine between Normal and
 * Upgrade. Static helpers find a controller by ship ID and forward crew operations to it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Framework.CFSM;
using PROTOCOL;
using PROTOCOL.COMMON;
using Datas;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;


public class TerritoryObjectController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake from the static counter, so each controller created in this session gets a
    /// distinct, increasing number.
    /// </summary>
    public int testid;
    /// <summary>
    /// Mirrors ObjectData.shipID and is reset to 0 each Update when no ship data is attached.
    /// </summary>
    public long testshipid;
    /// <summary>
    /// Shared by all controllers and incremented after each read in Awake, so the first controller
    /// gets 1 and the next gets 2.
    /// </summary>
    public static int autoIncTestID = 1;
    /// <summary>
    /// OnClick reads ObjectData from this instance, so it has to hold a controller before any click
    /// is handled.
    /// </summary>
    public static TerritoryObjectController CurTerritoryObjectController;

    public Transform firstParentTransform;

    /// <summary>
    /// Coroutine state machine holding one main state. Awake sets Normal, Update ticks it each
    /// frame, and SetUpgrade or ChangeStateNormal replace it.
    /// </summary>
    private CoFSM _state = new CoFSM(true);

    /// <summary>
    /// Can be null until it is assigned from outside. Update, ChangeStateNormal and ShowHeadupDlg
    /// check for null, while SetUpgrade, SetRepair, GetState and CreateFreeWorking expect it to be
    /// set.
    /// </summary>
    public TerritoryShip _ObjectData;                                               // 이값을 보고 이 배의 정보를 알 수 있음..                       

    /// <summary>
    /// Pool kind returned through ref by MakeShipRecycleModel. ReleaseToPool hands _goShip back
    /// under this kind, so it must stay paired with the model that was acquired.
    /// </summary>
    private int _realGoKind;
    /// <summary>
    /// Holds the pooled ship model parented under this object, or this object itself when no model
    /// could be made.
    /// </summary>
    public GameObject _goShip;

    /// <summary>
    /// Free-work dialog created by CreateFreeWorking and returned to the UI3D pool in OnDisable.
    /// </summary>
    private N3DWorkInfoDlg _N3DWorkInfoDlg;
    /// <summary>
    /// Name dialog created once per build in CreateFromRecyclerTerritoryShip and returned to the
    /// UI3D pool in OnDisable.
    /// </summary>
    private N3DBuildingNameDlg _N3DBuildingName;
    public HeadupDlg headupDlg;                                       // headup
    /// <summary>
    /// Set when the free-work dialog is shown, so CheckFreeWorkingState does not create it again.
    /// DeleteFreeWorking clears it.
    /// </summary>
    public bool bFreeWorking;

    /// <summary>
    /// Effect acquired by RunShipActionEffect. It is released after five seconds, on disable, on
    /// pool release, or before a new one is acquired.
    /// </summary>
    private GameObject shipActionEffect;

    [HideInInspector]
    public bool enableCameraCulling = true;                                                 // Frustum culling permit flag

    [SerializeField] 
    private Color _baseColor = new Color(150f/255f, 150f / 255f, 150f / 255f, 1f);  // 150 150 150 
    /// <summary>
    /// This is the colour at the peak of the focus flash, darker than the base colour.
    /// </summary>
    private Color _focusColor = new Color(100f / 255f, 100f / 255f, 100f / 255f, 1f); // 100 100 100
    /// <summary>
    /// FocusEffect reuses this one block for every mesh and every step, so no block is allocated
    /// per step.
    /// </summary>
    private MaterialPropertyBlock focusMaterialPropertyBolck;                       // 선택시 하이라이트 표현  
    private CamController_TerritoryShip camController;

    private Animator targetShipAnimator;                                            // 배 모델의 Animator

    private bool isSailOn = true;
    public bool IsSailOn { get { return isSailOn; } }


    // 머리 위에 표시되는 배 이름과 레벨
    public Transform HeadupRoot;
    public Transform LevelRoot;
    /// <summary>
    /// Unit vector that Update multiplies by camera-derived factors for the headup and level roots.
    /// </summary>
    private Vector3 BASIC_SCALE = new Vector3(1f, 1f, 1f);

    public TerritoryShip ObjectData
    {
        get { return _ObjectData; }
        set { _ObjectData = value; }
    }

    /// <summary>
    /// Write-only. True shows the name with a forced 2-second tween and false hides it with a
    /// tween. It does nothing before the name dialog exists.
    /// </summary>
    public bool BuildingNameVisible
    {
        set
        {
            if (_N3DBuildingName != null)
            {
                if (value)
                    _N3DBuildingName.ShowNameTweenForced(2f);
                else
                    _N3DBuildingName.ShowNameTween(false);
            }
        }
    }

    /// <summary>
    /// Puts the state machine in Normal and creates the property block before the first Update.
    /// </summary>
    public void Awake()
    {
        testid = autoIncTestID++;

        _state.ChangeMainState(new TerritoryObjectState_Normal(this));

        focusMaterialPropertyBolck = new MaterialPropertyBlock();

    }
    
    /// <summary>
    /// Subscribes to the camera drag event. OnDisable removes the same handler, so a disabled
    /// controller is not called back.
    /// </summary>
    void OnEnable()
    {
        GameCameraController.OnDragProcEvent += OnDrag;
        if (_N3DBuildingName != null) _N3DBuildingName.ShowNameTweenForced(2f);

    }
    
    /// <summary>
    /// Returns both pooled dialogs and the effect to their pools and nulls the fields, so the next
    /// build creates fresh ones.
    /// </summary>
    void OnDisable()
    {
        GameCameraController.OnDragProcEvent -= OnDrag;

        if (_N3DWorkInfoDlg != null) { RecycleManager.Instance.ReleaseInstance(Recycler.KindId.GetKindValue(Recycler.RecycleType.UI3D, (int)UIFormManager.UI3DFormKIND.N3DWorkInfoDlg), _N3DWorkInfoDlg.gameObject);  _N3DWorkInfoDlg = null; }
        
        if (shipActionEffect)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.MAYA_EFFECT, shipActionEffect);
            shipActionEffect = null;
        }

        if(_N3DBuildingName != null){ RecycleManager.Instance.ReleaseInstance(Recycler.KindId.GetKindValue(Recycler.RecycleType.UI3D, (int)UIFormManager.UI3DFormKIND.N3DBuildingNameDlg), _N3DBuildingName.gameObject);   _N3DBuildingName = null; }
    }

  
    void Start()
    {
    }
   
    
    public void Update()
    {
        

        // Reset before the check, so a controller whose data was removed shows 0.
        testshipid = 0;
        if (_ObjectData != null)
        {
            testshipid = _ObjectData.shipID;
        }
        


        // OutSide sight "breack 
        if (transform.childCount > 0 && enableCameraCulling)
        {
            // Viewport coordinates run from 0 to 1 across the screen. The box -0.2..1.2
            // horizontally and -0.6..1.2 vertically leaves a margin that is larger below the
            // screen. For example, a ship at x = 1.1 stays visible and one at x = 1.3 is hidden.
            Vector3 vTempPos = GameCameraController.Instance.GetCurrentCamera().WorldToViewportPoint(transform.position);

            if (-0.2f > vTempPos.x || 1.2f < vTempPos.x || -0.6f > vTempPos.y || 1.2f < vTempPos.y)
            {
                if (null != transform.GetChild(0))
                    transform.GetChild(0).gameObject.SetActive(false);
                // Returning here also skips the state tick and the UI scaling while the ship is
                // outside the box.
                return;
            }
            else
            {
                if (null != transform.GetChild(0))
                    transform.GetChild(0).gameObject.SetActive(true);
            }
        }

        // This is reached when the object has no children, when culling is off, or when the object
        // is inside the viewport box.
        _state.UpdateCoState();

        



        // 머리위에 표시되는 UI 사이즈 조정
        if (HeadupRoot != null)
        {
            // The scale is base * (1 - zoom * reduction). For example, base 1, zoom 0.5 and
            // reduction 0.4 give 1 - 0.2 = 0.8, so with a positive reduction range the UI shrinks
            // as the relative zoom grows.
            HeadupRoot.localScale = BASIC_SCALE *
                GameCameraController.Instance.GetHeadupBasicSize() -
                BASIC_SCALE * GameCameraController.Instance.GetHeadupBasicSize() * GameCameraController.Instance.GetRelativeZoomSize() * GameCameraController.Instance.GetHeadupZoomRedutionRange();
        }

        if (LevelRoot != null)
        {
            // Uses the same formula with the level-specific base size and reduction range.
            LevelRoot.localScale = BASIC_SCALE * GameCameraController.Instance.GetLevelBasicSize() -
                BASIC_SCALE * GameCameraController.Instance.GetLevelBasicSize() * GameCameraController.Instance.GetRelativeZoomSize() * GameCameraController.Instance.GetLevelZoomRedutionRange();
        }
    }


        
        
        /// <summary>
        /// Builds the ship model for a ship kind from the pool and wires it under this object with
        /// a collider, layers, a name dialog and an idle wave. When the pool returns nothing,
        /// _goShip points at this object and none of that setup runs. ShipID selects the user's
        /// ship whose dye and name are used.
        /// </summary>
        public void CreateFromRecyclerTerritoryShip(int shipkind, Vector3 rotation, 
            int posindex = -1, 
            long ShipID = 0)
    {

        // _realGoKind receives the pool kind the model came from, which ReleaseToPool uses later.
        _goShip = ShipInfoDataExtensions.MakeShipRecycleModel(Recycler.KIND_OBJ.MESH_SHIP, shipkind, ref _realGoKind);

        if (_goShip == null)
        {
            _goShip = gameObject;
            return;
        }

        ShipDyeController shipDyeController = _goShip.GetComponent<ShipDyeController>();
        Ship shipTerritory = NrTSingleton<User>.Instance.GetShipInfo(ShipID);
        if (shipTerritory != null && shipDyeController != null)
        {
            // A sail painting is applied only for a positive ship ID that has one. Otherwise the
            // dye is reset with index 0. With no user ship or no dye controller, neither happens.
            if (ShipID > 0 && shipTerritory.GetShipSailPaintingInfo() != null)
            {
                SHIP_SAIL_PAINTING shipSailPainting = shipTerritory.GetShipSailPaintingInfo();
                shipDyeController.SetShipPattern(ref shipSailPainting);
            }
            else
            {
                shipDyeController.InitShipDye(0);
            }
        }


        _goShip.transform.localRotation = Quaternion.Euler(rotation.x, rotation.y, rotation.z);    // 배머리 방향 설정.
        _goShip.transform.parent = transform;
        // Local position and scale are reset after parenting, because assigning transform.parent
        // keeps the world transform.
        _goShip.transform.localPosition = Vector3.zero;
        _goShip.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        // The model's hierarchy and, below, this object are both put on layer C1.
        _goShip.transform.SetLayersRecursively("C1");

        _goShip.SetActive(true);

        BoxCollider col = gameObject.GetComponent<BoxCollider>();                                       // 터치 콜라이더(박스)                                                 
        // The collider is added only once. Later builds on the same object reuse and resize it.
        if (col == null)
            col = gameObject.AddComponent<BoxCollider>();

        // Headings between 45 and 135 or between 235 and 315 degrees get a box long on X (15 x 7 x
        // 5). Any other heading gets a box long on Z (5 x 7 x 15). For example, rotation.y 90
        // gives 15 wide and 180 gives 15 deep.
        if (col)
            col.size = ((((((rotation.y > 45.0f) && (rotation.y < 135.0f))) || ((rotation.y > 235.0f) && (rotation.y < 315.0f)))) ? (new Vector3(15.0f, 7.0f, 5.0f)) : (new Vector3(5.0f, 7.0f, 15.0f)));    // 배 방향에 따라 콜라이더 크기 설정               

        transform.gameObject.layer = LayerMask.NameToLayer("C1");

        camController = TerritoryController.Instance.GetComponent<CamController_TerritoryShip>();
        targetShipAnimator = _goShip.GetComponentInChildren<Animator>();

        // Created only when missing. OnDisable releases and nulls it, so the next build after a
        // disable makes a new one.
        if (_N3DBuildingName == null)
        {
            _N3DBuildingName = UIFormManager.Instance.InstantiateUIForm3D_from_recycler<N3DBuildingNameDlg>(
                Recycler.KindId.GetKindValue(Recycler.RecycleType.UI3D, (int)UIFormManager.UI3DFormKIND.N3DBuildingNameDlg), gameObject, "UI Root");  
            if (shipTerritory != null)
                _N3DBuildingName.SetInitShipName(shipTerritory.ShipUID);
        }
        // Layer C4 is applied on every build, also when the dialog already existed.
        _N3DBuildingName.transform.SetLayersRecursively("C4");                                          



        // Find kid name Head Id Level Ship
        HeadupRoot = gameObject.transform.FindChildRecursive("DM_Headup");
        // Looked up after the model and name dialog are parented, so their children are searched
        // too. Update skips scaling when either lookup returns null.
        LevelRoot = gameObject.transform.FindChildRecursive("DM_LV");

        ShipAniController anicon = _goShip.GetComponent<ShipAniController>();
       
        // Only models carrying a ShipAniController get the territory idle wave.
        if (anicon != null)
            anicon.MakeShipWaveObject(ShipAniController.eShipWaveType.e_WAVE_TYPE_TERRITORY_IDLE);

    }


    /// <summary>
    /// Undoes a build. It clears the crew and resets the ship data to NORMAL with no work info
    /// first, then returns the model under _realGoKind and this object under the ISLAND pool kind.
    /// Finally it drops the effect and closes the headup dialog.
    /// </summary>
    public void ReleaseToPool()
    {
        DestroyCrew();
        ChangeStateNormal();
        // Restores layer C1 before the object goes back to the pool.
        transform.gameObject.layer = LayerMask.NameToLayer("C1");

        RecycleManager.Instance.ReleaseInstance(_realGoKind, _goShip);


        int island_kind = Recycler.KindId.GetKindValue(Recycler.RecycleType.ISLAND, 1);


        RecycleManager.Instance.ReleaseInstance(island_kind, gameObject);

        if (shipActionEffect)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.MAYA_EFFECT, shipActionEffect);
            shipActionEffect = null;
        }

        if (headupDlg != null)
        {
            headupDlg.Close();
        }

    }



    /// <summary>
    /// Selects this ship. It registers the ship as current, moves the territory camera to it, opens
    /// the build selection dialog at the DM_Headup anchor, plays the select sound, turns the name
    /// on and runs the focus flash. OnStopCam and CoSetFocusShipRepair reuse it.
    /// </summary>
    public void OnClick()
    {
        Territory.SetCurTerritoryController(this);
        GameCameraController.Instance.SetTargetPos
        (
            GameCameraController.CamComponentType.Territory,
            transform.position, 
            true,
            false
        );

        // UI 꺼내오기
        UIFormManager.Instance.OpenUIForm3D<MainBuildSelectDlg>("MainBuildSelectDlg"
                                                                , gameObject
                                                                , "DM_Headup" 
                                                                , "UI Root");
      
        string tSoundID;

        if (CurTerritoryObjectController.ObjectData == null)
        {
            tSoundID = "select_T_Ship";
        }
        else if (CurTerritoryObjectController.ObjectData.shipKind > 4)
        {
            tSoundID = "select_T_Ship";
        }
        else
        {
            tSoundID = "select_T_Ship";
        }


        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject
                                                , tSoundID
                                                , AudioManager.ePlayType.FORCE
                                                , 0f
                                                , 0f
                                                , 1.0f);


        if (_N3DBuildingName) _N3DBuildingName.TurnOn();

        // Each call starts its own flash coroutine.
        StartCoroutine(FocusEffect());
    }

    bool OnDrag(Vector2 delta)
    {
        return false;
    }
    

    /// <summary>
    /// Flashes every child MeshRenderer from the base colour to the focus colour and back, in 5
    /// steps each way. Each step comes 0.15 / 5 = 0.03 seconds after the last, about 0.3 seconds in
    /// total. The lerp factor iter / 4 runs 0, 0.25, 0.5, 0.75, 1, so each half ends exactly on its
    /// target and the last step leaves the base colour applied.
    /// </summary>
    private IEnumerator FocusEffect()
    {
        MeshRenderer[] meshRender = GetComponentsInChildren<MeshRenderer>();      // 배에서 하이라이트 해야될 ship mesh 모두 가져옴.
       
        // A zero-second wait still defers the first colour step to a later frame. The renderer
        // list is taken before that wait.
        yield return YieldInstructionCache.WaitForSeconds(0.0f);

        float durationTotal = 0.15f;
        int frameCount = 5;

        float durationFrame = durationTotal / frameCount;

        //Bright =========== base color 에서 focus 색으로 바뀜
        for (int iter = 0; iter < frameCount; ++iter)
        {
            yield return YieldInstructionCache.WaitForSeconds(durationFrame);

            for (int imesh = 0; imesh < meshRender.Length; ++imesh)
            {
                focusMaterialPropertyBolck.SetColor("_Color", Color.Lerp(_baseColor, _focusColor, iter / (float)(frameCount - 1)));
                meshRender[imesh].SetPropertyBlock(focusMaterialPropertyBolck);
            }
        }
        //===================bright


        //Gray ================= focus_color의 상태에서 다시 base_color로 돌아감.
        for (int iter = 0; iter < frameCount; ++iter)
        {
            yield return YieldInstructionCache.WaitForSeconds(durationFrame);

            for (int imesh = 0; imesh < meshRender.Length; ++imesh)
            {
                focusMaterialPropertyBolck.SetColor("_Color", Color.Lerp(_focusColor, _baseColor, iter / (float)(frameCount - 1)));
                meshRender[imesh].SetPropertyBlock(focusMaterialPropertyBolck);
            }
        }
        //==========================Gray

    }

    /// <summary>
    /// Waits one frame, then resolves the state class from its name with Type.GetType. If the
    /// machine holds a state of that type, it hands that state the new work info. The string must
    /// be a name Type.GetType can resolve; the state classes here are declared outside any
    /// namespace.
    /// </summary>
    IEnumerator CoUpdateState(WORK_INFO workInfo, string typeString)
    {
        yield return null;

        CoState state = _state.FindeState(System.Type.GetType(typeString));

        if (state != null)
        {
            TerritoryObjectState tempstate = (TerritoryObjectState)state;
            tempstate.UpdateData(workInfo);
        }
    }

    public void SetUpgrade(WORK_INFO workInfo)
    {
        // A work item whose start equals its completion time is treated as finished. The ship
        // returns to Normal and the work info is not stored.
        if (workInfo.STARTTIME == workInfo.COMPLETETIME)
        {
            ChangeStateNormal();
            return;
        }

        _ObjectData.SetWorkInfo(workInfo);

        // If the ship is already upgrading, the running Upgrade state is kept and only refreshed
        // one frame later. Otherwise the status is set and a new Upgrade state replaces the
        // current one.
        if (_ObjectData.GetStatus() == global::TerritoryObject.Status.UPGRADING)
        {
            StartCoroutine(CoUpdateState(workInfo, "TerritoryObjectState_Upgrade"));
        }
        else
        {
            _ObjectData.SetState(global::TerritoryObject.Status.UPGRADING);
            _state.ChangeMainState(new TerritoryObjectState_Upgrade(this, workInfo));
        }
    }

    /// <summary>
    /// Updates only the ship data. Unlike SetUpgrade, it never changes the state machine.
    /// </summary>
    public void SetRepair(WORK_INFO workInfo)
    {
        // Zero-length work removes this work item and sets the status to NORMAL without storing
        // anything.
        if (workInfo.STARTTIME == workInfo.COMPLETETIME)
        {
            _ObjectData.DeleteWorkInfo(workInfo);
            _ObjectData.SetState(global::TerritoryObject.Status.NORMAL);
            return;
        }

        _ObjectData.SetWorkInfo(workInfo);

        // Only command type 49 moves the status to REPAIRING. Other types just store the work
        // info.
        if (workInfo.COMMANDTYPE == 49)
        {
            if (_ObjectData.GetStatus() != global::TerritoryObject.Status.REPAIRING)
            {
                _ObjectData.SetState(global::TerritoryObject.Status.REPAIRING);
            }
        }
    }

    /// <summary>
    /// Reads the status directly, so _ObjectData must be set.
    /// </summary>
    public TerritoryObject.Status GetState()
    {
        return _ObjectData.status; 
    }

    /// <summary>
    /// Returns false without touching the state machine when no ship data is attached. Otherwise it
    /// sets NORMAL, drops the work info and returns ChangeMainState's result.
    /// </summary>
    public bool ChangeStateNormal()
    {
        if (_ObjectData == null)
        {
            return false;
        }

        _ObjectData.SetState(global::TerritoryObject.Status.NORMAL);
        _ObjectData.SetWorkInfo(null);

        return _state.ChangeMainState(new TerritoryObjectState_Normal(this));
    }

    //==========================================================

    public void AttachEffect(Recycler.KIND_OBJ kind)
    {
    }

    //Territory에서 대기하다가.
    //작업정보가 들어오는 순간 출력.
    public void CreateFreeWorking() {

        // Only the first work item is used. An empty list or an IDX of 0 or less creates nothing.
        if (_ObjectData.workInfo.Count <= 0)
            return;

        long temp_idx = _ObjectData.workInfo[0].IDX;
        if (temp_idx <= 0)
            return;

        N3DWorkInfo work_info = new N3DWorkInfo(N3DWorkInfoDlg.WorkInfoFlag.FreeWorking, temp_idx);
        _N3DWorkInfoDlg = UIFormManager.Instance.InstantiateUIForm3D_from_recycler<N3DWorkInfoDlg>(Recycler.KindId.GetKindValue(Recycler.RecycleType.UI3D, (int)UIFormManager.UI3DFormKIND.N3DWorkInfoDlg), gameObject, "UI Root");
        _N3DWorkInfoDlg.SetWorkInfo(work_info);

        
    }

    /// <summary>
    /// Only hides the free-work button; the dialog stays attached until OnDisable releases it. The
    /// flag is cleared only when a dialog exists.
    /// </summary>
    public void DeleteFreeWorking()
    {
        if (_N3DWorkInfoDlg)
        {
            _N3DWorkInfoDlg.HideFreeWorkButton();
            bFreeWorking = false;
        }
    }
    // HeadUpDlg
    void CreateHeadupDlg()
    {
        // Built by name through UIFormManager rather than from the recycler, unlike the other
        // dialogs here. ReleaseToPool closes it.
        headupDlg = UIFormManager.Instance.InstantiateUIForm3D<ShipHeadupDlg>("HeadupDlg"
                                                                , gameObject
                                                                , "UI Root");

        if (headupDlg != null)
        {
            headupDlg.territoryObjectController = this;
            headupDlg.SetControl();
        }
    }
    /// <summary>
    /// Refreshes an existing headup dialog, or creates one when ship data exists. It returns false
    /// only when there is neither a dialog nor data.
    /// </summary>
    public bool ShowHeadupDlg()
    {
        if (headupDlg != null)
        {
            headupDlg.SetControl();
            return true;
        }

        if (_ObjectData == null)
            return false;

        CreateHeadupDlg();
        return true;
    }

    /// <summary>
    /// Searches inactive children too. It releases only work dialogs flagged as time-progress
    /// gauges, the kind Create3DUI attaches, and leaves free-work dialogs in place.
    /// </summary>
    public void DeleteShipUpgrade()
    {
        N3DWorkInfoDlg[] childs = GetComponentsInChildren<N3DWorkInfoDlg>(true);
        for (int i = 0; i < childs.Length; i++)
        {
            if (childs[i] && childs[i].GetWork().Flag == N3DWorkInfoDlg.WorkInfoFlag.ShipWork_TimeProgress)
            {
                childs[i].HideShipUpgradeGauge();
                RecycleManager.Instance.ReleaseInstance(Recycler.KindId.GetKindValue(Recycler.RecycleType.UI3D, (int)UIFormManager.UI3DFormKIND.N3DWorkInfoDlg), childs[i].gameObject);
            }
        }
    }

    /// <summary>
    /// The animation and action effect run only when a ShipAniController is found under the object.
    /// </summary>
    public void RunUpgradeAni()
    {
        ShipAniController anicon = GetComponentInChildren<ShipAniController>();
        if (anicon)
        {
            anicon.RunAnimation("T_ShipUpgrade_Animation");
            RunShipActionEffect();
        }
    }
    
    /// <summary>
    /// Shows the free-work dialog once the time left on the first work item drops to the user's
    /// free build time or below. It returns early when the territory, ship data or work list is
    /// missing, when the dialog is already shown, or when the work has no positive duration. For
    /// example, with a free time of 300, a remaining 250 shows the dialog and a remaining 400 does
    /// nothing.
    /// </summary>
    void CheckFreeWorkingState()
    {
        if (NrTSingleton<Territory>.Instance == null)
            return;

        if (bFreeWorking)
            return;

        if (_ObjectData == null)
            return;

        if (_ObjectData.workInfo == null)
            return;

        if (_ObjectData.workInfo.Count <= 0)
            return;

        long temp_idx = _ObjectData.workInfo[0].IDX;
        if (temp_idx <= 0)
            return;
        
        // The work item is fetched again from the territory by IDX instead of being read from the
        // ship data list.
        WORK_INFO workInfo = NrTSingleton<Territory>.Instance.GetWorkInfo(temp_idx);
        if (workInfo == null)
            return;

        if (workInfo.COMPLETETIME <= workInfo.STARTTIME)
            return;

        long freebuildTime = User.GetFreeBuildTime();
        if (PublicMethod.leftUTCDueDay(workInfo.COMPLETETIME) <= freebuildTime)
        {
            bFreeWorking = true;
            CreateFreeWorking();
        }
    }

    #region -------------- 카메라 위치 이동 관련 코드,

    // 시점 이동
    public void Focus()
    {
        GameCameraController.Instance.SetTargetPos(
            GameCameraController.CamComponentType.Territory,
            transform.position,
            true,
            true
            );
    }

    // 시점 이동 + 지정 콜백 호출
    public void Focus(float duration, System.Action callBack = null)
    {
        GameCameraController.Instance.SetTargetPos(
            GameCameraController.CamComponentType.Territory,
            transform.position,
            duration,
            true,
            callBack,
            true,
            true
            );
    }

    /// <summary>
    /// Selects the ship exactly as a click does.
    /// </summary>
    private void OnStopCam()
    {
        OnClick();
    }

    #endregion



    // 선박 업그레이드(함선 이펙트)
    public void RunShipActionEffect()
    {
        // An earlier effect is released before a new one is acquired.
        if (shipActionEffect)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.MAYA_EFFECT, shipActionEffect);
            shipActionEffect = null;
        }

        ShipAniController anicon = GetComponentInChildren<ShipAniController>();
        if (anicon)
        {
            shipActionEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.MAYA_EFFECT, anicon.gameObject, false, -1);
            shipActionEffect.GetComponent<Transform>().rotation = new Quaternion(0f, 0f, 0f, 0f);
            StartCoroutine(StartRunShipActionEffect());
        }
    }

    /// <summary>
    /// Releases the effect after five seconds unless it was already released.
    /// </summary>
    IEnumerator StartRunShipActionEffect()
    {
        yield return YieldInstructionCache.WaitForSeconds(5.0f);

        if (shipActionEffect)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.MAYA_EFFECT, shipActionEffect);
            shipActionEffect = null;
        }
    }





    public void SailOn() 
    {

    }

    public void SailOff()
    {

    }

    #region Ship Crew
    /// <summary>
    /// Crew units on this ship. DestroyCrew empties the list, and GetAnyCrew, WakeUpCrew and
    /// RewardedCrew search it.
    /// </summary>
    List<TerritoryUnit_ShipCrew> crewList = new List<TerritoryUnit_ShipCrew>();
    /// <summary>
    /// Reset to 0 by DestroyCrew.
    /// </summary>
    int crewRewardCount = 0;
    public static int autoIncreaseShipCrewID = 1;
    public int CrewRewardCount { get { return crewRewardCount; } }
    public int CrewCount { get { return crewList.Count; } }

    /// <summary>
    /// Also runnable from the inspector context menu. It returns early on an empty list, so the
    /// reward count and SailOn are touched only when crew existed.
    /// </summary>
    [ContextMenu("DestroyCrew")]
    public void DestroyCrew()
    {
        if (crewList.Count == 0)

            return;



        foreach (TerritoryUnit_ShipCrew crew in crewList)
            crew.DestroyUnit();

        crewList.Clear();
        crewRewardCount = 0;

        SailOn();

    }

    /// <summary>
    /// ID 0 is ignored, and only the first crew member with a matching ID is woken.
    /// </summary>
    public void WakeUpCrew(int shipCrewID)
    {
        if (shipCrewID == 0)

            return;



        foreach (TerritoryUnit_ShipCrew crew in crewList)
        {
            if (crew.shipCrewID == shipCrewID)
            {
                crew.DoWakeUp();

                break;
            }
        }
    }

    /// <summary>
    /// ID 0 is ignored, and only the first crew member with a matching ID gets the flag.
    /// </summary>
    public void RewardedCrew(int shipCrewID, bool value)
    {
        if (shipCrewID == 0)

            return;



        foreach (TerritoryUnit_ShipCrew crew in crewList)
        {
            if (crew.shipCrewID == shipCrewID)
            {
                crew.hasRewarded = value;

                break;
            }
        }
    }

    /// <summary>
    /// Returns the first crew member in rest mode, or null when none is resting.
    /// </summary>
    public TerritoryUnit_ShipCrew GetAnyCrew()
    {
        foreach (TerritoryUnit_ShipCrew crew in crewList)
        {
            if (crew.RestMode)

                return crew;
        }

        return null;
    }

    public static TerritoryObjectController BeginCrew(long shipID, int rewardCount)
    {

        return null;
    }

    /// <summary>
    /// These static helpers resolve the controller through TerritoryController by ship ID and do
    /// nothing when no controller is found.
    /// </summary>
    public static void DestroyCrew(long shipID)
    {
        TerritoryObjectController shipPoint = TerritoryController.Instance.GetShipController(shipID);

        if (shipPoint != null)
            shipPoint.DestroyCrew();
    }

    /// <summary>
    /// Null entries in the controller array are skipped.
    /// </summary>
    public static void DestroyAllCrew()
    {
        TerritoryObjectController[] tempShipPoint = TerritoryController.Instance.GetShipControllerArray();

        foreach (TerritoryObjectController point in tempShipPoint)
        {
            if (point != null)
                point.DestroyCrew();
        }
    }

    public static void WakeUpCrew(long shipID, int shipCrewID)
    {
        TerritoryObjectController shipPoint = TerritoryController.Instance.GetShipController(shipID);

        if (shipPoint != null)
            shipPoint.WakeUpCrew(shipCrewID);
    }

    public static void RewardedCrew(long shipID, int shipCrewID, bool value)
    {
        TerritoryObjectController shipPoint = TerritoryController.Instance.GetShipController(shipID);

        if (shipPoint != null)
            shipPoint.RewardedCrew(shipCrewID, value);
    }
    #endregion

    public void SetFocusShipRepair()
    {
        StartCoroutine(CoSetFocusShipRepair());
    }

    /// <summary>
    /// Focuses the camera on the ship, then selects it half a second later. Both steps happen only
    /// when the user's ship has a position index of 0 or more and is not launching. The check is
    /// repeated after the wait, so a ship that started launching meanwhile is not selected.
    /// ObjectData must be set.
    /// </summary>
    private IEnumerator CoSetFocusShipRepair()
    {
        Ship ship = NrTSingleton<User>.Instance.GetShipInfo(ObjectData.shipID);
        if (ship != null && ship.m_posIndex >= 0 && !ship.m_launching)
            Focus();
        yield return YieldInstructionCache.WaitForSeconds(0.5f);
        if (ship != null && ship.m_posIndex >= 0 && !ship.m_launching)
            OnClick();
    }
}
