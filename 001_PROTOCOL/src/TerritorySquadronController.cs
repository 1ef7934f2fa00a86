/*
 * Drives one squadron's 3D object in the territory view. CreateFromRecycler takes a model from
 * RecycleManager and parents it under this object, and ReleaseToPool returns both to their pools.
 * Each frame Update hides the model when it is far outside the camera viewport; otherwise it
 * advances a CoFSM that Awake starts in the Normal state. SetUpgrade and ChangeStateNormal switch
 * that machine between the Normal and Upgrade states from server work info. Both require
 * ObjectData to have been assigned first, as do MakebuildingName and GetState. OnClick centers the
 * camera, opens the selection dialog and pulses the meshes darker and back.
 */
using Framework.CFSM;
using PROTOCOL;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TerritorySquadronController : MonoBehaviour
{
    public int iControllerID;

    public static TerritorySquadronController CurTerritorySquadronController;

    public Transform firstParentTransform;

    public GameObject _goSquadron;

    [SerializeField]
    private Color _baseColor = new Color(0.5882353f, 0.5882353f, 0.5882353f, 1f);

    private Color _focusColor = new Color(0.39215687f, 0.39215687f, 0.39215687f, 1f);

    [HideInInspector]
    public bool enableCameraCulling = true;

    private TerritorySquadron _ObjectData;

    private int _realGoKind;

    private CoFSM _state = new CoFSM(true);

    private N3DWorkInfoDlg _N3DWorkInfoDlg;

    [SerializeField]
    private N3DBuildingNameDlg _N3DBuildingName;

    public SquadronHeadupDlg m_SquadronHeadupDlg;

    private bool isSailOn = true;

    public bool bFreeWorking;

    private GameObject m_SquadronActionEffect;

    private MaterialPropertyBlock focusMaterialPropertyBolck;

    private CamController_TerritoryShip camController;

    private Animator targetSquadronAnimator;

    public static int autoIncTestID = 1;

    public TerritorySquadron ObjectData
    {
        get
        {
            return this._ObjectData;
        }
        set
        {
            this._ObjectData = value;
        }
    }

    public bool IsSailOn
    {
        get
        {
            return this.isSailOn;
        }
    }

    public bool BuildingNameVisible
    {
        set
        {
            if (this._N3DBuildingName != null)
            {
                if (value)
                {
                    this._N3DBuildingName.ShowNameTweenForced(2f);
                }
                else
                {
                    this._N3DBuildingName.ShowNameTween(false);
                }
            }
        }
    }

    public void Awake()
    {
        // Each Awake takes the current static counter and then increments it, so controllers get
        // IDs 1, 2, 3 and so on in the order they wake.
        this.iControllerID = TerritorySquadronController.autoIncTestID++;
        this._state.ChangeMainState(new TerritorySquadronState_Normal(this));
        this.focusMaterialPropertyBolck = new MaterialPropertyBlock();
    }

    private void OnEnable()
    {
        // A newly built delegate for the same instance and method compares equal, so the matching
        // -= in OnDisable removes this subscription.
        GameCameraController.OnDragProcEvent += new Predicate<Vector2>(this.OnDrag);
        if (this._N3DBuildingName != null)
        {
            this._N3DBuildingName.ShowNameTweenForced(1f);
        }
    }

    private void OnDisable()
    {
        GameCameraController.OnDragProcEvent -= new Predicate<Vector2>(this.OnDrag);
        // Returns the work-info dialog to its UI recycle pool and clears the reference, so
        // disabling twice does not release it twice.
        if (this._N3DWorkInfoDlg != null)
        {
            RecycleManager.Instance.ReleaseInstance(Recycler.KindId.GetKindValue(Recycler.RecycleType.UI, 2401), this._N3DWorkInfoDlg.gameObject);
            this._N3DWorkInfoDlg = null;
        }
        if (this.m_SquadronActionEffect)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.OBJ_EFFECT_3D_2124, this.m_SquadronActionEffect);
            this.m_SquadronActionEffect = null;
        }
    }

    private void Start()
    {
    }

    public void Update()
    {
        if (this.enableCameraCulling)
        {
            Vector3 viewportPos = GameCameraController.Instance.GetCurrentCamera().WorldToViewportPoint(base.transform.position);
            // The visible window is wider than the screen: x from -0.2 to 1.2 and y from -0.6 to
            // 1.2 in viewport units. For example, viewport x 1.3 hides the model.
            if (-0.2f > viewportPos.x || 1.2f < viewportPos.x || -0.6f > viewportPos.y || 1.2f < viewportPos.y)
            {
                if (null != base.transform.GetChild(0))
                {
                    base.transform.GetChild(0).gameObject.SetActive(false);
                }
                // The early return also skips UpdateCoState, so the state machine does not advance
                // while the squadron is culled.
                return;
            }
            if (null != base.transform.GetChild(0))
            {
                base.transform.GetChild(0).gameObject.SetActive(true);
            }
        }
        this._state.UpdateCoState();
    }

    /// <summary>
    /// Remembers kind so that ReleaseToPool returns the model to the same pool. When the pool
    /// yields nothing, this object stands in as the model, and the setup below, including the
    /// collider, camera controller and animator lookup, is skipped.
    /// </summary>
    public void CreateFromRecycler(int kind, Vector3 rotation, int posindex = -1, long lSquadronID = 0L)
    {
        this._realGoKind = kind;
        this._goSquadron = RecycleManager.Instance.AcquireInstance(kind);
        if (this._goSquadron == null)
        {
            this._goSquadron = base.gameObject;
        }
        else
        {
            this._goSquadron.transform.localRotation = Quaternion.Euler(rotation.x, rotation.y, rotation.z);
            this._goSquadron.transform.parent = base.transform;
            this._goSquadron.transform.localPosition = Vector3.zero;
            this._goSquadron.transform.localScale = new Vector3(1f, 1f, 1f);
            this._goSquadron.transform.SetLayersRecursively("C1");
            this._goSquadron.SetActive(true);
            // An existing BoxCollider is reused rather than duplicated; either way it is sized to
            // 4 by 7 by 4.
            BoxCollider collider = base.gameObject.GetComponent<BoxCollider>();
            if (collider == null)
            {
                collider = base.gameObject.AddComponent<BoxCollider>();
            }
            if (collider)
            {
                collider.size = new Vector3(4f, 7f, 4f);
            }
            base.transform.gameObject.layer = LayerMask.NameToLayer("C1");
            this.camController = TerritoryController.Instance.GetComponent<CamController_TerritoryShip>();
            this.targetSquadronAnimator = this._goSquadron.GetComponentInChildren<Animator>();
        }
    }

    /// <summary>
    /// Creates the name label only once. It reads ObjectData's aircraft kind, so ObjectData must be
    /// set before this is called.
    /// </summary>
    public void MakebuildingName()
    {
        if (this._N3DBuildingName != null)
        {
            return;
        }
        this._N3DBuildingName = UIFormManager.Instance.InstantiateUIForm3D<N3DBuildingNameDlg>("N3DBuildingNameDlg", base.gameObject, "UI Root");
        if (this._N3DBuildingName != null)
        {
            this._N3DBuildingName.SetInitSquadronName(this.ObjectData.m_SquadronData.m_iAircraftKind);
            this._N3DBuildingName.transform.localScale = this._N3DBuildingName.transform.localScale * 1.35f;
        }
    }

    public void ReleaseToPool()
    {
        // Resets to Normal first, which clears the stored work info, before the model and this
        // object go back to their pools; the effect and both dialogs are then released or closed.
        this.ChangeStateNormal();
        base.transform.gameObject.layer = LayerMask.NameToLayer("C1");
        RecycleManager.Instance.ReleaseInstance(this._realGoKind, this._goSquadron);
        int kindValue = Recycler.KindId.GetKindValue((Recycler.RecycleType)3, 1);
        RecycleManager.Instance.ReleaseInstance(kindValue, base.gameObject);
        if (this.m_SquadronActionEffect)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.OBJ_EFFECT_3D_2124, this.m_SquadronActionEffect);
            this.m_SquadronActionEffect = null;
        }
        if (this.m_SquadronHeadupDlg != null)
        {
            this.m_SquadronHeadupDlg.Close();
        }
        if (this._N3DBuildingName != null)
        {
            this._N3DBuildingName.Close();
        }
    }

    public void OnClick()
    {
        GameCameraController.Instance.SetTargetPos(GameCameraController.CamComponentType.Territory, base.transform.position, true, false);
        UIFormManager.Instance.OpenUIForm3D<MainBuildSelectDlg>("MainBuildSelectDlg", base.gameObject, "DM_Headup", "UI Root");
        string name = "select_T_Squadron";
        if (this._N3DBuildingName != null)
        {
            this._N3DBuildingName.TurnOn();
        }
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, name, AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
        base.StartCoroutine(this.FocusEffect());
    }

    private bool OnDrag(Vector2 delta)
    {
        return false;
    }

    /// <summary>
    /// Renderers are gathered once at the start, so meshes added later are not tinted. Each half
    /// takes five steps of 0.15 / 5 = 0.03 seconds. The lerp factor i / 4 goes 0, 0.25, 0.5, 0.75,
    /// 1 toward the focus color, then the same steps back to the base color. A single property
    /// block is shared and reapplied to every renderer.
    /// </summary>
    private IEnumerator FocusEffect()
    {
        MeshRenderer[] meshRender = this.GetComponentsInChildren<MeshRenderer>();
        yield return YieldInstructionCache.WaitForSeconds(0f);
        float durationTotal = 0.15f;
        int frameCount = 5;
        float durationFrame = durationTotal / frameCount;
        for (int i = 0; i < frameCount; i++)
        {
            yield return YieldInstructionCache.WaitForSeconds(durationFrame);
            for (int m = 0; m < meshRender.Length; m++)
            {
                this.focusMaterialPropertyBolck.SetColor("_Color", Color.Lerp(this._baseColor, this._focusColor, i / (float)(frameCount - 1)));
                meshRender[m].SetPropertyBlock(this.focusMaterialPropertyBolck);
            }
        }
        for (int j = 0; j < frameCount; j++)
        {
            yield return YieldInstructionCache.WaitForSeconds(durationFrame);
            for (int n = 0; n < meshRender.Length; n++)
            {
                this.focusMaterialPropertyBolck.SetColor("_Color", Color.Lerp(this._focusColor, this._baseColor, j / (float)(frameCount - 1)));
                meshRender[n].SetPropertyBlock(this.focusMaterialPropertyBolck);
            }
        }
        yield break;
    }

    /// <summary>
    /// Runs one frame after it is started. It resolves the state by its type name and, if the
    /// machine holds such a state, passes the work info to that state's UpdateData.
    /// </summary>
    private IEnumerator CoUpdateState(PROTOCOL.COMMON.WORK_INFO workInfo, string typeString)
    {
        yield return null;
        CoState state = this._state.FindeState(Type.GetType(typeString));
        if (state != null)
        {
            TerritorySquadronState stateCommand = (TerritorySquadronState)state;
            stateCommand.UpdateData(workInfo);
        }
        yield break;
    }

    public void SetWorking(PROTOCOL.COMMON.WORK_INFO workInfo)
    {
    }

    public void SetUpgrade(PROTOCOL.COMMON.WORK_INFO workInfo)
    {
        // Equal start and complete times are treated as no pending work, and the squadron returns
        // to Normal.
        if (workInfo.STARTTIME == workInfo.COMPLETETIME)
        {
            this.ChangeStateNormal();
            return;
        }
        this._ObjectData.SetWorkInfo(workInfo);
        // If the squadron is already upgrading, the existing Upgrade state is refreshed instead of
        // replaced. Unity cannot start a coroutine on an inactive object, so that refresh is
        // skipped while the object is inactive, although the work info is still stored above.
        if (this._ObjectData.GetStatus() == TerritoryObject.Status.UPGRADING)
        {
            if (base.gameObject.activeInHierarchy)
            {
                base.StartCoroutine(this.CoUpdateState(workInfo, "TerritorySquadronState_Upgrade"));
            }
        }
        else
        {
            // The status is set before the state change so the new Upgrade state sees UPGRADING.
            this._ObjectData.SetState(TerritoryObject.Status.UPGRADING);
            this._state.ChangeMainState(new TerritorySquadronState_Upgrade(this, workInfo));
        }
    }

    public TerritoryObject.Status GetState()
    {
        return this._ObjectData.status;
    }

    /// <summary>
    /// Returns false without touching the state machine when no ObjectData is assigned; otherwise
    /// it returns what ChangeMainState reports.
    /// </summary>
    public bool ChangeStateNormal()
    {
        if (this._ObjectData == null)
        {
            return false;
        }
        this._ObjectData.SetState(TerritoryObject.Status.NORMAL);
        this._ObjectData.SetWorkInfo(null);
        return this._state.ChangeMainState(new TerritorySquadronState_Normal(this));
    }

    public void RunUpgradeAni()
    {
    }

    public void Focus()
    {
        GameCameraController.Instance.SetTargetPos(GameCameraController.CamComponentType.Territory, base.transform.position, true, true);
    }

    /// <summary>
    /// Same as Focus() but with a move duration and an optional callback passed through to the
    /// camera controller.
    /// </summary>
    public void Focus(float duration, Action callBack = null)
    {
        GameCameraController.Instance.SetTargetPos(GameCameraController.CamComponentType.Territory, base.transform.position, duration, true, callBack, true, true);
    }

    private void OnStopCam()
    {
        this.OnClick();
    }

    public Squadron GetSquadronInfo()
    {
        if (this.ObjectData == null)
        {
            return null;
        }
        return this.ObjectData.m_SquadronData;
    }

    public void RunSquadronActionEffect()
    {
    }

    public void Init()
    {
        base.gameObject.SetActive(true);
    }
}
