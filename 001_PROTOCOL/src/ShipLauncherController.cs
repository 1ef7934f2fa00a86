/*
 * Plays a ship launch sequence and returns the ship to its dock slot afterwards. ShipLauncherStart
 * creates a launcher prefab, parents the ship under it, sets the launcher animator's parameters
 * for the slot, and starts effects, sounds and a name label. FixedUpdate watches the launcher
 * animator. Once it leaves the launching and idle states, it attaches a move effect and starts
 * StartShipLauncherEnd, which waits out the current state and calls ShipLauncherEnd to re-parent
 * the ship, restore the work-info dialogs, clear the launching flags and destroy the launcher. A
 * first-launch path switches to the territory's launch camera with NPC and rampart effects;
 * EndFirstShipLauncher tears that down and plays a first dock state. Pooled effects are kept in
 * fields, released with the same kind they were acquired with, and nulled so release is not
 * repeated.
 */
using UnityEngine;
using System.Collections;
using Recycler;

public class ShipLauncherController : MonoBehaviour
{
    /// <summary>
    /// Launcher prefab instance made in ShipLauncherStart; the ship rides under it during the
    /// launch, and it is destroyed in ShipLauncherEnd, OnDisable or OnDestroy.
    /// </summary>
    private GameObject ShipLauncherObject = null;
    /// <summary>
    /// Parent the ship is put back under when the launch ends; taken from territorryObject, and
    /// cleared for the cave slot.
    /// </summary>
    private GameObject OriParentObject = null;
    /// <summary>
    /// The ship object passed to ShipLauncherStart; it is re-parented under the launcher and then
    /// back out.
    /// </summary>
    private GameObject RecyclerObject = null;
    /// <summary>
    /// Slot transform whose x/z position and local Euler angles the ship takes in ShipLauncherEnd.
    /// </summary>
    private GameObject ShipPositionObject = null;

    Animator shipLauncherAniMator = null;
    Animator shipAniMator = null;

    /// <summary>
    /// Raw PosIndex of the slot dummy, -1 until a launch starts; the animator gets PosIndex - 1
    /// instead, while EndFirstShipLauncher and StartFirstShipDock use this raw value.
    /// </summary>
    private int positionIndex = -1;
    /// <summary>
    /// True from ShipLauncherStart until FixedUpdate sees the launch states end or ShipLauncherEnd
    /// runs; it gates FixedUpdate and both Is*Animation queries.
    /// </summary>
    private bool bStartLauncher = false;
    private GameObject shipLaunchingEffect = null;
    private GameObject shipMoveEffect = null;
    private long ShipID = 0;
    private GameObject n3DWorkInfo = null;

    private GameObject firstShipLauncherCamObject = null;
    private Camera firstShipLauncherCamera = null;
    private Animator firstShipLauncherAnimator = null;

    private int ShipKind = -1;

    private GameObject firstNpcEffect01 = null;
    private GameObject firstNpcEffect02 = null;
    private GameObject effectShipPeople = null;

    private GameObject rampartEffect = null;
    private GameObject shdowObject = null;
    N3DBuildingNameDlg _N3DBuildingName = null;
    /// <summary>
    /// Unit scale used as the base of the head-up scale formula in ShipLauncherStart.
    /// </summary>
    private Vector3 BASIC_SCALE = new Vector3(1f, 1f, 1f);

    /// <summary>
    /// Returns false whenever no launch is running, without touching the animator; otherwise it
    /// tries dock state names with suffixes 00 to 09, e.g. i = 3 gives "Base Layer.T_
    /// ShipLaunching_dock_03". A dock state numbered 10 or above is not detected.
    /// </summary>
    public bool IsLaunchingAnimation()
    {
        if (!bStartLauncher)
        {
            return false;
        }

        string stateName = string.Empty;
        for (int i=0; i<10; ++i)
        {
            stateName = string.Format("Base Layer.T_ ShipLaunching_dock_{0:D2}", i);
            if (shipLauncherAniMator.GetCurrentAnimatorStateInfo(0).IsName(stateName))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Same search as IsLaunchingAnimation but for the "_first" dock states that StartFirstShipDock
    /// plays, e.g. "Base Layer.T_ ShipLaunching_dock_07_first".
    /// </summary>
    public bool IsFirstDockAnimation()
    {
        if (!bStartLauncher)
        {
            return false;
        }

        string stateName = string.Empty;
        for (int i = 0; i < 10; ++i)
        {
            stateName = string.Format("Base Layer.T_ ShipLaunching_dock_{0:D2}_first", i);
            if (shipLauncherAniMator.GetCurrentAnimatorStateInfo(0).IsName(stateName))
            {
                return true;
            }
        }
        
        return false;
    }

    public bool IsFirstShipLauncher()
    {
        return false;
    }

    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// Physics-step watcher for the launch; does nothing until ShipLauncherStart has found the
    /// launcher animator.
    /// </summary>
    void FixedUpdate()
    {
        if (null == shipLauncherAniMator)
            return;

        if (bStartLauncher)
        {
            // Leaving the two launching states and idle means the animator has moved on to a dock
            // or other state. Clearing bStartLauncher in the same step ensures
            // StartShipLauncherEnd is started only once per launch.
            if (!shipLauncherAniMator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.T_ ShipLaunching_Animation01") &&
                !shipLauncherAniMator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.T_ ShipLaunching_Animation02") &&
                !shipLauncherAniMator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.T_ ShipLaunching_Idle"))
            {
                // The move effect is attached to the ship's DM_FX_Move child only when that child
                // exists; the child is searched for a second time to get the attach point.
                if (null != RecyclerObject.transform.FindChildRecursive("DM_FX_Move"))
                {
                    shipMoveEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FXTURORIAL_SHIP_MOVE, RecyclerObject.transform.FindChildRecursive("DM_FX_Move").gameObject);
                }
                StartCoroutine(StartShipLauncherEnd());
                bStartLauncher = false;
            }

            // While the launch camera's animator is held, leaving its FX_ShipLaunching_Cam state
            // ends the first-launch view. This check still runs in the step that cleared
            // bStartLauncher.
            if (firstShipLauncherAnimator) 
            {
                if (!firstShipLauncherAnimator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.FX_ShipLaunching_Cam"))
                {
                    EndFirstShipLauncher();
                }
            }

            // Keeps the move effect at identity rotation relative to its attach point in each step
            // while the launch runs.
            if (shipMoveEffect) 
            {
                shipMoveEffect.transform.localRotation = Quaternion.identity;
            }
        }
    }

    /// <summary>
    /// Releases every held pooled effect with the kind it was acquired with and nulls the field, so
    /// calling this again does nothing. effectShipPeople is only nulled and never released.
    /// </summary>
    private void ReleaseShipLauncherEffect()
    {
        if (null != shipLaunchingEffect) 
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FXTERRITORI_SHIPLAUNCHING_SMOKE, shipLaunchingEffect);
            shipLaunchingEffect = null;
        }

        if (null != shipMoveEffect) 
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FXTURORIAL_SHIP_MOVE, shipMoveEffect);
            shipMoveEffect = null;
        }

        if (null != firstNpcEffect01) 
        {
            RecycleManager.Instance.ReleaseInstance(Recycler.KindId.GetKindValue(Recycler.RecycleType.TRUIT_PARTICEL, 310), firstNpcEffect01);
            firstNpcEffect01 = null;
        }

        if (null != firstNpcEffect02) 
        {
            RecycleManager.Instance.ReleaseInstance(Recycler.KindId.GetKindValue(Recycler.RecycleType.TRUIT_PARTICEL, 310), firstNpcEffect02);
            firstNpcEffect02 = null;
        }

        effectShipPeople = null;
    }

    /// <summary>
    /// Clears the ship's m_launching flag, releases effects and destroys the launcher if the
    /// component is disabled mid-launch. OnDestroy repeats this; by then the nulled fields make the
    /// second pass release nothing.
    /// </summary>
    void OnDisable()
    {
        Ship ship = NrTSingleton<User>.Instance.GetShipInfo(ShipID);
        if (null != ship)
        {
            ship.m_launching = false;
        }

        ReleaseShipLauncherEffect();

        if (ShipLauncherObject != null)
        {
            Destroy(ShipLauncherObject);
            ShipLauncherObject = null;
        }
    }

    void OnDestroy()
    {
        Ship ship = NrTSingleton<User>.Instance.GetShipInfo(ShipID);
        if (null != ship)
        {
            ship.m_launching = false;
        }

        ReleaseShipLauncherEffect();

        if (ShipLauncherObject != null)
        {
            Destroy(ShipLauncherObject);
            ShipLauncherObject = null;
        }
    }

    /// <summary>
    /// First-launch camera sequence. Does nothing if the territory has no launch camera. The ship
    /// shadow is hidden 0.1 s before the camera is enabled. Any rampart and NPC effects left from a
    /// previous run are released before new ones are acquired, so the pool does not have two of
    /// each held at once.
    /// </summary>
    IEnumerator StartFirstShipLauncher()
    {
        firstShipLauncherCamObject = TerritoryController.Instance.territoryShipLaunchCam;
        if (firstShipLauncherCamObject)
        {
            if (shdowObject != null)
            {
                shdowObject.SetActive(false);
            }

            yield return YieldInstructionCache.WaitForSeconds(0.1f);

            firstShipLauncherCamObject.SetActive(true);

            if (rampartEffect != null)
            {
                RecycleManager.Instance.ReleaseInstance(
                    Recycler.KindId.GetKindValue(Recycler.RecycleType.TRUIT_PARTICEL, 65), rampartEffect);
                rampartEffect = null;
            }

            if (firstNpcEffect01 != null)
            {
                RecycleManager.Instance.ReleaseInstance(Recycler.KindId.GetKindValue(Recycler.RecycleType.TRUIT_PARTICEL, 310), firstNpcEffect01);
                firstNpcEffect01 = null;
            }

            if (firstNpcEffect02 != null)
            {
                RecycleManager.Instance.ReleaseInstance(Recycler.KindId.GetKindValue(Recycler.RecycleType.TRUIT_PARTICEL, 310), firstNpcEffect02);
                firstNpcEffect02 = null;   
            }

            effectShipPeople = null;

            // Building level flags stay hidden until EndFirstShipLauncher turns them back on.
            TerritoryController.Instance.SetActive_BuildingLevelFlags(false);
            TerritoryBuildingController shipYardController = TerritoryController.Instance.GetBuildingController_ByKind(7);

            // The rampart effect is parented to the launch camera object at a fixed local offset
            // and angle.
            rampartEffect = RecycleManager.Instance.AcquireInstance(
                Recycler.KindId.GetKindValue(Recycler.RecycleType.TRUIT_PARTICEL, 65));
            if (rampartEffect)
            {
                rampartEffect.transform.parent = firstShipLauncherCamObject.transform;
                rampartEffect.transform.localPosition = new Vector3(-34.54f, 6.36f, -3.06f);
                rampartEffect.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
                rampartEffect.SetActive(true);
            }

            // Each NPC effect is placed at zero offset on its NPC_Plate child and starts in its
            // Rest00 state; a plate that is absent gets no effect.
            if (null != firstShipLauncherCamObject.transform.FindChildRecursive("NPC_Plate01"))
            {
                firstNpcEffect01 = RecycleManager.Instance.AcquireInstance(Recycler.KindId.GetKindValue(Recycler.RecycleType.TRUIT_PARTICEL, 310));
                if (firstNpcEffect01)
                {
                    firstNpcEffect01.transform.parent = firstShipLauncherCamObject.transform.FindChildRecursive("NPC_Plate01").transform;
                    firstNpcEffect01.transform.localPosition = new Vector3(0f, 0f, 0f);
                    firstNpcEffect01.transform.localRotation = Quaternion.identity;
                    firstNpcEffect01.SetActive(true);

                    Animator targetAniamtor = firstNpcEffect01.GetComponentInChildren<Animator>();
                    if (targetAniamtor)
                    {
                        targetAniamtor.Play("Rest00");
                    }
                }
            }

            if (null != firstShipLauncherCamObject.transform.FindChildRecursive("NPC_Plate02"))
            {
                firstNpcEffect02 = RecycleManager.Instance.AcquireInstance(Recycler.KindId.GetKindValue(Recycler.RecycleType.TRUIT_PARTICEL, 310));
                if (firstNpcEffect02 != null)
                {
                    firstNpcEffect02.transform.parent = firstShipLauncherCamObject.transform.FindChildRecursive("NPC_Plate02").transform;
                    firstNpcEffect02.transform.localPosition = new Vector3(0f, 0f, 0f);
                    firstNpcEffect02.transform.localRotation = Quaternion.identity;
                    firstNpcEffect02.SetActive(true);

                    Animator targetAniamtor = firstNpcEffect02.GetComponentInChildren<Animator>();
                    if (targetAniamtor)
                    {
                        targetAniamtor.Play("Rest00");
                    }
                }
            }
            // FixedUpdate uses this animator to detect the end of the camera state; depth 10 then
            // draws this camera after cameras with lower depth.
            firstShipLauncherAnimator = firstShipLauncherCamObject.GetComponentInChildren<Animator>();
            firstShipLauncherCamera = firstShipLauncherCamObject.GetComponentInChildren<Camera>();

            if (firstShipLauncherCamera)
            {

                GameObject FireWork = FXManager.Instance.AcquireInstanceManaged(Recycler.KIND_OBJ.FIREWORK_NEW,
                firstShipLauncherCamera.gameObject, 6f);
                AudioManager.Instance.PlaySFX(FireWork, "Event_Fireworks", AudioManager.ePlayType.OVERLAP, 0f, 1f, true);

                firstShipLauncherCamera.depth = 10f;
            }
        }
    }

    /// <summary>
    /// Ends the first-launch view; it is a no-op unless the launch camera is held, and nulling it
    /// below makes repeated calls from FixedUpdate harmless.
    /// </summary>
    public void EndFirstShipLauncher()
    {
        if (null != firstShipLauncherCamObject)
        {
            if (null != shdowObject)
            {
                shdowObject.SetActive(true);
            }



            // Uses the raw slot index, not the decremented animator index; e.g. dummy PosIndex 5
            // gives the second camera position here, while the animator got 4 and forward = true.
            if (this.positionIndex <= 4)
            {
                GameCameraController.Instance.transform.position = new Vector3(-1031.635f, 0.0f, -15.13621f);
            }
            else
            {
                GameCameraController.Instance.transform.position = new Vector3(-1019.005f, 0.0f, -24.91795f);
            }
            GameCameraController.Instance.StopMoveForce();

            if (firstShipLauncherCamera)
            {
                // Restores depth 0 before deactivating so the camera does not keep drawing above
                // the others if it is re-enabled.
                firstShipLauncherCamera.depth = 0f;
            }
            firstShipLauncherCamObject.SetActive(false);
            firstShipLauncherCamObject = null;
            firstShipLauncherCamera = null;
            firstShipLauncherAnimator = null;

            if (rampartEffect != null)
            {
                RecycleManager.Instance.ReleaseInstance(
                    Recycler.KindId.GetKindValue(Recycler.RecycleType.TRUIT_PARTICEL, 65), rampartEffect);
                rampartEffect = null;
            }

            if (firstNpcEffect01 != null)
            {
                RecycleManager.Instance.ReleaseInstance(Recycler.KindId.GetKindValue(Recycler.RecycleType.TRUIT_PARTICEL, 310), firstNpcEffect01);
                firstNpcEffect01 = null;
            }

            if (firstNpcEffect02 != null) 
            {
                RecycleManager.Instance.ReleaseInstance(Recycler.KindId.GetKindValue(Recycler.RecycleType.TRUIT_PARTICEL, 310), firstNpcEffect02);
                firstNpcEffect02 = null;
            }
            effectShipPeople = null;

            // Releases the launch smoke early; StartShipLauncherEffect skips its own release when
            // the field is already null.
            if (shipLaunchingEffect) 
            {
                FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FXTERRITORI_SHIPLAUNCHING_SMOKE, shipLaunchingEffect);
                shipLaunchingEffect = null;
            }

            TerritoryController.Instance.SetActive_BuildingLevelFlags(true);

            // Waits one frame and then plays the first dock state for this slot.
            StartCoroutine(StartFirstShipDock());
        }
    }

    /// <summary>
    /// Builds the name from the raw positionIndex, e.g. 3 gives "T_ ShipLaunching_dock_03_first",
    /// which IsFirstDockAnimation recognises through its "Base Layer." prefix.
    /// </summary>
    IEnumerator StartFirstShipDock()
    {
        yield return null;


        if (shipLauncherAniMator)
        {
            string stateName = string.Format("T_ ShipLaunching_dock_{0:D2}_first", positionIndex);

            shipLauncherAniMator.Play(stateName);
        }
    }

    /// <summary>
    /// Camera and NPC setup like StartFirstShipLauncher, but without hiding the shadow, the rampart
    /// effect, the building flags or the fireworks.
    /// </summary>
    IEnumerator StartFirstShipLauncherDock()
    {
        firstShipLauncherCamObject = TerritoryController.Instance.territoryShipLaunchCam;
        if (firstShipLauncherCamObject)
        {
            yield return YieldInstructionCache.WaitForSeconds(0.1f);

            firstShipLauncherCamObject.SetActive(true);

            if (firstNpcEffect01 != null)
            {
                RecycleManager.Instance.ReleaseInstance(Recycler.KindId.GetKindValue(Recycler.RecycleType.TRUIT_PARTICEL, 310), firstNpcEffect01);
                firstNpcEffect01 = null;
            }

            if (firstNpcEffect02 != null)
            {
                RecycleManager.Instance.ReleaseInstance(Recycler.KindId.GetKindValue(Recycler.RecycleType.TRUIT_PARTICEL, 310), firstNpcEffect02);
                firstNpcEffect02 = null;
            }

            if (null != firstShipLauncherCamObject.transform.FindChildRecursive("NPC_Plate01"))
            {
                firstNpcEffect01 = RecycleManager.Instance.AcquireInstance(Recycler.KindId.GetKindValue(Recycler.RecycleType.TRUIT_PARTICEL, 310));
                firstNpcEffect01.transform.parent = firstShipLauncherCamObject.transform.FindChildRecursive("NPC_Plate01").transform;
                firstNpcEffect01.transform.localPosition = new Vector3(0f, 0f, 0f);
                firstNpcEffect01.SetActive(true);

                Animator targetAniamtor = firstNpcEffect01.GetComponentInChildren<Animator>();
                if (targetAniamtor)
                {
                    targetAniamtor.Play("Rest00");
                }
            }

            if (null != firstShipLauncherCamObject.transform.FindChildRecursive("NPC_Plate02"))
            {
                firstNpcEffect02 = RecycleManager.Instance.AcquireInstance(Recycler.KindId.GetKindValue(Recycler.RecycleType.TRUIT_PARTICEL, 310));
                firstNpcEffect02.transform.parent = firstShipLauncherCamObject.transform.FindChildRecursive("NPC_Plate02").transform;
                firstNpcEffect02.transform.localPosition = new Vector3(0f, 0f, 0f);
                firstNpcEffect02.transform.localRotation = Quaternion.identity;
                firstNpcEffect02.SetActive(true);

                Animator targetAniamtor = firstNpcEffect02.GetComponentInChildren<Animator>();
                if (targetAniamtor)
                {
                    targetAniamtor.Play("Rest00");
                }
            }
            firstShipLauncherAnimator = firstShipLauncherCamObject.GetComponentInChildren<Animator>();
            firstShipLauncherCamera = firstShipLauncherCamObject.GetComponentInChildren<Camera>();

            if (firstShipLauncherCamera)
            {
                firstShipLauncherCamera.depth = 10f;
            }
        }
    }

    /// <summary>
    /// Returns false when recyclerObject is null, the prefab fails to instantiate, or it has no
    /// Animator. Work done before that return stays in place: ShipID is set, the ship is activated
    /// and audio is changed. A launcher created before a false return is destroyed later by
    /// OnDisable or OnDestroy.
    /// </summary>
    public bool ShipLauncherStart(GameObject recyclerObject, GameObject shipPositionObject, long shipid, int shipKind, GameObject territorryObject)
    {
        if (recyclerObject == null)
            return false;

        ShipID = shipid;
        ShipKind = shipKind;

        recyclerObject.SetActive(true);

        // Mutes ambient and BGM, plays the launch sound on the UI camera, and ramps the BGM back
        // up in a coroutine hosted by GameMain rather than by this component.
        AudioManager.Instance.SetVolume_AMB_BGM(0f);
        AudioManager.Instance.PlaySFX(UICamera.mainCamera.gameObject, "event_shiplaunching_1", AudioManager.ePlayType.OVERLAP, 0f, 1f, true);

        GameMain.Instance.StartCoroutine(AudioManager.Instance.Increasing_VolumBGM(1f));

        ShipLauncherObject = Instantiate(Assets.Bundles.Load<GameObject>("Assets/Bundles/Char/Ship/Ani/T_Ship/Ship_Launching.prefab"));

        if (ShipLauncherObject == null)
            return false;

        AudioManager.Instance.Play3DSound(ShipLauncherObject, "event_shiplaunching_2", false, 3, 60, 1f, 0f);

        shipLauncherAniMator = ShipLauncherObject.GetComponentInChildren<Animator>();



        if (shipLauncherAniMator == null)
            return false;

        RecyclerObject = recyclerObject;
        shipAniMator = RecyclerObject.GetComponentInChildren<Animator>();

        shipLauncherAniMator.enabled = true;
        shipAniMator.enabled = true;

        // Parented with an identity local transform so the launcher animation moves the ship; the
        // ship's layers are set to C1 for the launch.
        RecyclerObject.transform.parent = ShipLauncherObject.transform;
        RecyclerObject.transform.localPosition = new Vector3(0f, 0f, 0f);
        RecyclerObject.transform.localRotation = Quaternion.identity;
        RecyclerObject.transform.localScale = new Vector3(1f, 1f, 1f);
        RecyclerObject.transform.SetLayersRecursively("C1");

        shdowObject = NkUtil.GetChild(RecyclerObject, "T_Ship_Shadow");

        // From here, FixedUpdate starts watching the launcher animator.
        bStartLauncher = true;

        OriParentObject = territorryObject;

        TerritoryShipEmptyDummy dummyObject = shipPositionObject.GetComponent<TerritoryShipEmptyDummy>();
        ShipPositionObject = shipPositionObject;

        // Zero-based index for the animator. For example, dummy PosIndex 3 gives 2 and forward =
        // true; PosIndex 7 gives 6 and forward = false.
        int PosIndex = dummyObject.PosIndex - 1;

        positionIndex = dummyObject.PosIndex;
        // The cave slot replaces the animator index with 20 and clears OriParentObject.
        // ShipLauncherEnd then only takes the ship out of the launcher and places it by world
        // position.
        if (positionIndex == Datas.ConstInfo.CaveShipPositionindex)
        {
            OriParentObject = null;
            PosIndex = 20;
        }

        // Animator indices 0 to 4, and the cave value 20, launch forward; every other index
        // launches with forward = false.
        if (PosIndex <= 4 || PosIndex == 20)
        {
            shipLauncherAniMator.SetBool("forward", true);
        }
        else
        {
            shipLauncherAniMator.SetBool("forward", false);
        }

        shipLauncherAniMator.SetBool("Start", true);

        // Launch smoke is attached to the ship's DM_FX_Bottom child at zero offset when that child
        // exists; StartShipLauncherEffect releases it later.
        Transform launchingObj = recyclerObject.transform.FindChildRecursive("DM_FX_Bottom");
        if (null != launchingObj)
        {
            shipLaunchingEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FXTERRITORI_SHIPLAUNCHING_SMOKE, launchingObj.gameObject);
            if (shipLaunchingEffect) 
            {
                shipLaunchingEffect.transform.localPosition = new Vector3(0f, 0f, 0f);
                shipLaunchingEffect.transform.localRotation = Quaternion.identity;
            }
        }

        // The first-launch path starts the camera coroutine instead of setting PositionIndex;
        // otherwise the animator gets the zero-based index or 20.
        if (IsFirstShipLauncher())
        {
            StartCoroutine(StartFirstShipLauncher());
        }
        else
        {
            shipLauncherAniMator.SetInteger("PositionIndex", PosIndex);
        }

        StartCoroutine(StartShipLauncherEffect());



        // Without the includeInactive argument, only active dialogs are found and hidden.
        // ShipLauncherEnd passes true so it can find and show these same dialogs again;
        // n3DWorkInfo ends up holding the last one found.
        N3DWorkInfoDlg[] childObjs = gameObject.GetComponentsInChildren<N3DWorkInfoDlg>();
        for (int i = 0; i < childObjs.Length; ++i)
        {
            if (null != childObjs[i])
            {
                n3DWorkInfo = childObjs[i].transform.gameObject;
                if (n3DWorkInfo)
                {
                    n3DWorkInfo.SetActive(false);
                }
            }
        }

        // Pooled name label under this object's "UI Root", showing the ship's name, turned toward
        // the territory C3 camera around the up axis with reverseFace set, and drawn on layer C4.
        _N3DBuildingName = UIFormManager.Instance.InstantiateUIForm3D_from_recycler<N3DBuildingNameDlg>(Recycler.KindId.GetKindValue(Recycler.RecycleType.UI_PARTICLE, 2404),
                gameObject, "UI Root");

        if (_N3DBuildingName != null)
        {
            _N3DBuildingName.SetInitShipName(ShipID);

            CameraFacing cFace = _N3DBuildingName.gameObject.AddComponent<CameraFacing>();
            cFace.referenceCamera = GameCameraController.Instance.GetCamera(GameCameraController.CamComponentType.Territory,
                GameCameraController.CameraLayerType.C3);
            cFace.reverseFace = true;
            cFace.axis = CameraFacing.Axis.up;

            _N3DBuildingName.transform.SetLayersRecursively("C4");
        }

        Transform child = transform.FindChildRecursive("DM_Headup");
        if (null != child)
        {
            // Equals BASIC_SCALE times basic size times (1 - zoom times reduction range); e.g.
            // size 1, zoom 0.5 and range 0.4 give 0.8 on every axis.
            child.localScale = BASIC_SCALE * GameCameraController.Instance.GetHeadupBasicSize() - BASIC_SCALE * GameCameraController.Instance.GetHeadupBasicSize() * GameCameraController.Instance.GetRelativeZoomSize() * GameCameraController.Instance.GetHeadupZoomRedutionRange();
        }

        GameObject work = FXManager.Instance.AcquireInstanceManaged(Recycler.KIND_OBJ.FIREWORK_NEW,
            UICamera.mainCamera.gameObject, 6f);
        AudioManager.Instance.PlaySFX(work, "Event_Fireworks", AudioManager.ePlayType.OVERLAP, 0f, 1f, true);
        AudioManager.Instance.Recovery_AMB_BGM();

        // User-wide launching flag; ShipLauncherEnd sets it back to false.
        NrTSingleton<User>.Instance.SetShipLaunching(true);

		// Switches the ship's wave effect to the launching type; ShipLauncherEnd switches it back
		// to the idle type.
		ShipAniController aniController = RecyclerObject.GetComponent<ShipAniController>();

		if ( null != aniController )
			aniController.MakeShipWaveObject( ShipAniController.eShipWaveType.e_WAVE_TYPE_TERRITORY_LAUNCHING );

        return true;
    }

    /// <summary>
    /// After 0.2 s, it removes the shipyard's launching ship; about 12 s after the start, it
    /// releases the smoke if nothing else has released it first.
    /// </summary>
    IEnumerator StartShipLauncherEffect()
    {
        yield return YieldInstructionCache.WaitForSeconds(0.2f);

        TerritoryBuildingController shipYardBuildingController = TerritoryController.Instance.GetBuildingController_ByKind(7);
        if (shipYardBuildingController)
        {
            shipYardBuildingController.DeleteLaunchingShip();
        }

        yield return new WaitForSeconds(11.8f);

        if (null != shipLaunchingEffect)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FXTERRITORI_SHIPLAUNCHING_SMOKE, shipLaunchingEffect);
            shipLaunchingEffect = null;
        }
    }

    /// <summary>
    /// The state info is read right away, in the FixedUpdate step that started this coroutine, so
    /// the wait is the length of the state just entered plus 0.5 s; e.g. a 4 s state gives 4.5 s.
    /// </summary>
    IEnumerator StartShipLauncherEnd()
    {
        AnimatorStateInfo ainfo = shipLauncherAniMator.GetCurrentAnimatorStateInfo(0);
        yield return new WaitForSeconds(ainfo.length + 0.5f);

        ShipLauncherEnd();
    }

    /// <summary>
    /// Puts the ship back in its slot and clears the launch state; it runs after
    /// StartShipLauncherEnd's wait and can also be called directly.
    /// </summary>
    public void ShipLauncherEnd()
    {
        if (shipLauncherAniMator)
        {
            shipLauncherAniMator.enabled = true;
        }

        if (shipAniMator)
        {
            shipAniMator.enabled = true;
            shipAniMator.applyRootMotion = true;
        }

        // Non-cave slot: re-activates the original parent, moves it to the slot's x/z at height 0,
        // and puts the ship at its origin. Cave slot: only detaches the ship from the launcher,
        // and only if it is still under it.
        if (OriParentObject != null)
        {
            OriParentObject.SetActive(true);

            RecyclerObject.transform.SetParent(OriParentObject.transform);
            OriParentObject.transform.position = new Vector3(ShipPositionObject.transform.position.x, 0f, ShipPositionObject.transform.position.z);
            RecyclerObject.transform.localPosition = new Vector3(0f, 0f, 0f);
        }
        else if (RecyclerObject != null && ShipLauncherObject != null && RecyclerObject.transform.IsChildOf(ShipLauncherObject.transform))
        {
            RecyclerObject.transform.SetParent(null);
        }

        // The slot's local Euler angles are copied into the ship's local rotation, which is then
        // relative to whichever parent was chosen above.
        if (ShipPositionObject)
        {
            RecyclerObject.transform.position = new Vector3(ShipPositionObject.gameObject.transform.position.x, 0f, ShipPositionObject.gameObject.transform.position.z);
            RecyclerObject.transform.localRotation = Quaternion.Euler(ShipPositionObject.transform.localEulerAngles.x, ShipPositionObject.transform.localEulerAngles.y, ShipPositionObject.transform.localEulerAngles.z);

        }

        // Stops the FixedUpdate checks and makes both Is*Animation queries return false.
        bStartLauncher = false;

        RecyclerObject.transform.localScale = new Vector3(1f, 1f, 1f);

        Ship ship = NrTSingleton<User>.Instance.GetShipInfo(ShipID);
        if (null != ship)
        {
            ship.m_launching = false;
        }

        // includeInactive is true so the dialogs hidden in ShipLauncherStart are found and shown
        // again.
        N3DWorkInfoDlg[] childObjs = gameObject.GetComponentsInChildren<N3DWorkInfoDlg>(true);
        for (int i = 0; i < childObjs.Length; ++i)
        {
            if (null != childObjs[i])
            {
                n3DWorkInfo = childObjs[i].transform.gameObject;
                if (n3DWorkInfo)
                {
                    n3DWorkInfo.SetActive(true);
                }
            }
        }

        // Releases the move effect here because ReleaseShipLauncherEffect runs only on disable or
        // destroy.
        if (null != shipMoveEffect) 
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FXTURORIAL_SHIP_MOVE, shipMoveEffect);
            shipMoveEffect = null;
        }

        NrTSingleton<User>.Instance.SetShipLaunching(false);

        // The ship leaves the launcher's hierarchy above, under OriParentObject when it is set.
        // Whatever is still under the launcher is destroyed with it.
        Destroy(ShipLauncherObject);
        ShipLauncherObject = null;

        // Forces tutorial 21 complete each time a launch ends.
        NrTSingleton<TutorialManager>.Instance.CompleteTutorialForce(21);

        // Starts the crew sequence only when the user has a positive reward count; it uses the
        // user's stored crew ship id, not ShipID.
        if (NrTSingleton<User>.Instance.shipCrew_RewardCount > 0)
            TerritoryObjectController.BeginCrew(NrTSingleton<User>.Instance.shipCrew_ShipID, NrTSingleton<User>.Instance.shipCrew_RewardCount);

		if ( null != RecyclerObject )
		{
			ShipAniController aniController = RecyclerObject.GetComponent<ShipAniController>();

			if ( null != aniController )
				aniController.MakeShipWaveObject( ShipAniController.eShipWaveType.e_WAVE_TYPE_TERRITORY_IDLE );
		}
    }

    /// <summary>
    /// Wraps the launcher's current controller in a new override that maps the clip named aniName
    /// to aniClip. It needs shipLauncherAniMator, which ShipLauncherStart sets. Each call takes the
    /// previous override as its base, so earlier replacements stay in effect.
    /// </summary>
    public void ChangeAnimation(string aniName, AnimationClip aniClip)
    {
        RuntimeAnimatorController ac = shipLauncherAniMator.runtimeAnimatorController;
        AnimatorOverrideController newAniC = new AnimatorOverrideController();
        newAniC.runtimeAnimatorController = ac;
        newAniC[aniName] = aniClip;
        shipLauncherAniMator.runtimeAnimatorController = newAniC;
    }
}
