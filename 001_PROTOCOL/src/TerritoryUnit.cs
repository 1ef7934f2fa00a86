/*
 * Base MonoBehaviour for territory map objects that switches their child objects on and off and
 * manages the 3D UI dialogs attached under a "DM_Headup" anchor. Subclasses supply Show, Hide and
 * BindComponents. UpdateModel tests the unit's position against the current camera's viewport and
 * passes the result to VisibleModel, which caches the state in isVisibleModel. Each dialog is
 * created lazily and cached in a field, and the matching destroy method clears that field so a
 * later create call builds a new one. OnEnable and OnDisable keep the unit subscribed to
 * MainBuildSelectDlg.onEnable, and Update rescales HeadupRoot every frame from the camera zoom.
 */
using System;
using Framework.CFSM;
using UnityEngine;

public abstract class TerritoryUnit : MonoBehaviour
{
  [HideInInspector]
  public int recycleKind;
  public static TerritoryUnit CurrentTerritoryUnit = null;
  private Vector3 territoryScale = new Vector3(0.063f, 0.063f, 0.063f);
  /// <summary>
  /// Base per-axis scale that Update multiplies by the camera's headup size and zoom factors.
  /// </summary>
  public Vector3 BASIC_SCALE = new Vector3(1f, 1f, 1f);
  private N3DWorkInfoDlg n3dWorkDlg;
  protected N3DBuildingNameDlg n3dNameDlg;
  private CastleInfoDlg castleInfoDlg;
  private LordToolTipDlg lordToolTipDlg;
  /// <summary>
  /// Last value received from MainBuildSelectDlg.onEnable; while true, UpdateHeadupIcon keeps the
  /// work dialog hidden.
  /// </summary>
  private bool enableMainBuildSelectDlg;
  /// <summary>
  /// Caches the state last applied by VisibleModel so repeated calls with the same value skip the
  /// SetActive loop.
  /// </summary>
  private bool isVisibleModel;
  public Transform HeadupRoot;
  public HeadupDlg Headupdlg;

  protected abstract void BindComponents();

  public abstract void Show();

  public abstract void Hide();

  public virtual bool IsMoving
  {
    get
    {
      return false;
    }
  }

  public bool IsVisibleModel
  {
    get
    {
      return this.isVisibleModel;
    }
  }

  public N3DWorkInfoDlg N3DWorkDlg
  {
    get
    {
      return this.n3dWorkDlg;
    }
  }

  public CastleInfoDlg CastleInfoDlg
  {
    get
    {
      return this.castleInfoDlg;
    }
  }

  public LordToolTipDlg LordToolTipDlg
  {
    get
    {
      return this.lordToolTipDlg;
    }
  }

  public virtual void TakeDamage(int amount)
  {
  }

  /// <summary>
  /// Viewport coordinates run from 0 to 1, and range widens that box on every side. With the
  /// default 0.4, x and y are accepted from -0.4 to 1.4, so a point at x = 1.3 still counts as in
  /// view. Abs makes a negative range behave like a positive one. Only x and y are compared.
  /// </summary>
  public virtual bool UpdateModel(float range = 0.4f)
  {
    range = Mathf.Abs(range);
    Vector2 min = new Vector2(-range, -range);
    Vector2 max = new Vector2(1f + range, 1f + range);
    Vector3 viewportPoint = GameCameraController.Instance.GetCurrentCamera().WorldToViewportPoint(this.transform.position);
    bool isInView = false;
    if (min.x <= viewportPoint.x && viewportPoint.x <= max.x && (min.y <= viewportPoint.y && viewportPoint.y <= max.y))
      isInView = true;
    this.VisibleModel(isInView);
    return isInView;
  }

  protected virtual void OnEnable()
  {
    // After this reset, the next VisibleModel(true) always activates the children, but
    // VisibleModel(false) returns early even if the children are still active.
    this.isVisibleModel = false;
    MainBuildSelectDlg.onEnable += new Action<bool>(this.MainBuildSelectDlg_onEnable);
  }

  protected virtual void OnDisable()
  {
    // A new delegate for the same instance and method compares equal, so this removes the handler
    // added in OnEnable and the static event stops holding this unit.
    MainBuildSelectDlg.onEnable -= new Action<bool>(this.MainBuildSelectDlg_onEnable);
  }

  protected virtual void GameMain_onChangeScene(CoState state)
  {
    // The comparison is on the exact type, so a subclass of TerritoryStage takes the else branch.
    // isVisibleModel is not updated here, so it can disagree with the children's real state
    // afterwards.
    if (state.GetType() == typeof (TerritoryStage))
    {
      foreach (Transform child in this.transform.GetChildren())
        child.gameObject.SetActive(true);
    }
    else
    {
      foreach (Transform child in this.transform.GetChildren())
        child.gameObject.SetActive(false);
    }
  }

  private void MainBuildSelectDlg_onEnable(bool value)
  {
    this.enableMainBuildSelectDlg = value;
    this.UpdateHeadupIcon();
  }

  public void UpdateHeadupIcon()
  {
    // For example, when the build-select dialog opens (value true), active becomes false and the
    // work dialog is hidden. The method returns early when the dialog is missing or already in the
    // wanted state.
    bool active = !(this.enableMainBuildSelectDlg == true);
    if ((UnityEngine.Object) this.n3dWorkDlg == (UnityEngine.Object) null || this.n3dWorkDlg.gameObject.activeSelf == active)
      return;
    this.n3dWorkDlg.gameObject.SetActive(active);
  }

  public virtual void DestroyUnit()
  {
    // The dialogs are destroyed before the GameObject goes back to the pool, so a reused instance
    // does not carry the old dialogs.
    this.DestroyHeaupIcon();
    this.DestroyCastleInfo();
    RecycleManager.Instance.ReleaseInstance(this.recycleKind, this.gameObject);
  }

  public void CreateHeaupIcon(int unitKind)
  {
    // Nothing is created when the unit has no "DM_Headup" anchor, or when a "HeadupDlg" child
    // already exists under it; the second check prevents duplicate dialogs.
    Transform child1 = this.transform.FindChildRecursive("DM_Headup");
    if (child1 == null)
      return;
    Transform child2 = child1.FindChildRecursive("HeadupDlg");
    if (!(child2 == null))
      return;
    HeadupDlg dlg = this.CreateHeadupDlg(unitKind, child1.gameObject);
    if (!(dlg != null))
      return;
    CameraFacing cameraFacing = dlg.gameObject.SetComponent<CameraFacing>();
    if (!(cameraFacing != null))
      return;
    // CameraFacing turns the dialog toward the C4 camera. reverseFace flips it so its front is the
    // side seen by that camera.
    cameraFacing.referenceCamera = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C4);
    cameraFacing.reverseFace = true;
  }

  public void DestroyHeaupIcon()
  {
    if ((UnityEngine.Object) this.n3dWorkDlg == (UnityEngine.Object) null)
      return;
    UnityEngine.Object.DestroyImmediate((UnityEngine.Object) this.n3dWorkDlg.gameObject);
    // Clearing the field lets the null checks elsewhere treat the dialog as absent.
    this.n3dWorkDlg = null;
  }

  public void SetHeadupIcon(N3DWorkInfo info)
  {
    if ((UnityEngine.Object) this.n3dWorkDlg == (UnityEngine.Object) null)
      return;
    // This activates the dialog without checking enableMainBuildSelectDlg; the next
    // UpdateHeadupIcon call can hide it again.
    this.n3dWorkDlg.SetWorkInfo(info);
    this.n3dWorkDlg.gameObject.SetActive(true);
  }

  public CastleInfoDlg CreateCastleInfoDlg(string name, bool isTopDlg = false)
  {
    // An existing dialog is returned unchanged, so the name and isTopDlg of later calls are
    // ignored until DestroyCastleInfo runs.
    if ((UnityEngine.Object) this.castleInfoDlg != (UnityEngine.Object) null)
      return this.castleInfoDlg;
    Transform headupAnchor = this.transform.FindChildRecursive("DM_Headup");
    if (headupAnchor == null)
      headupAnchor = this.transform;
    this.castleInfoDlg = UIFormManager.Instance.InstantiateUIForm3D<CastleInfoDlg>("CastleInfoDlg", headupAnchor.gameObject, "UI Root");
    if ((UnityEngine.Object) this.castleInfoDlg != (UnityEngine.Object) null)
    {
      // Controls are bound, then events, then Init runs, before the controller and unit data are
      // attached.
      this.castleInfoDlg.BindUIControls();
      this.castleInfoDlg.BindUIEvents();
      this.castleInfoDlg.Init();
      TerritoryBuildingController buildingController = this.castleInfoDlg.gameObject.AddComponent<TerritoryBuildingController>();
      buildingController.BuildingData = new TerritoryBuilding();
      this.castleInfoDlg.SetTerritoryUnit(this);
      this.castleInfoDlg.SetName(name);
      if (isTopDlg)
      {
        // In top mode the dialog sits one unit above the anchor at scale 0.013. Otherwise it sits
        // one unit below at scale 0.033. Both modes start with the name tween hidden.
        this.castleInfoDlg.transform.localPosition = new Vector3(0.0f, 1f, 0.0f);
        this.castleInfoDlg.transform.localScale = new Vector3(0.013f, 0.013f, 0.013f);
        this.castleInfoDlg.ShowNameTween(false);
      }
      else
      {
        this.castleInfoDlg.transform.localPosition = new Vector3(0.0f, -1f, 0.0f);
        this.castleInfoDlg.transform.localScale = new Vector3(0.033f, 0.033f, 0.033f);
        this.castleInfoDlg.ShowNameTween(false);
      }
      CameraFacing cameraFacing = this.castleInfoDlg.gameObject.SetComponent<CameraFacing>();
      if (cameraFacing != null)
      {
        cameraFacing.referenceCamera = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C4);
        cameraFacing.reverseFace = true;
      }
      return this.castleInfoDlg;
    }
    // Reached only when InstantiateUIForm3D gives no dialog; the field stays null, so a later call
    // tries again.
    return null;
  }

  public void CreateNameDlg(string nameKey)
  {
    Transform headupAnchor = this.transform.FindChildRecursive("DM_Headup");
    if (headupAnchor == null)
      headupAnchor = this.transform;
    // The name dialog is created only once per unit and is parented to the unit's own GameObject.
    if (!((UnityEngine.Object) this.n3dNameDlg == (UnityEngine.Object) null))
      return;
    this.n3dNameDlg = UIFormManager.Instance.InstantiateUIForm3D<N3DBuildingNameDlg>("N3DBuildingNameDlg", this.gameObject, "UI Root");
    this.n3dNameDlg.SetName(nameKey);
  }

  public void DestroyCastleInfo()
  {
    if ((UnityEngine.Object) this.castleInfoDlg == (UnityEngine.Object) null)
      return;
    UnityEngine.Object.DestroyImmediate((UnityEngine.Object) this.castleInfoDlg.gameObject);
    this.castleInfoDlg = null;
  }

  public void UpdateCastleInfo(Transform root, Vector3 offset)
  {
    // Does nothing when root, the castle dialog or its tooltip transform is missing. Otherwise it
    // places the tooltip at root's world position plus offset.
    if ((UnityEngine.Object) root == (UnityEngine.Object) null || !((UnityEngine.Object) this.castleInfoDlg != (UnityEngine.Object) null) || !((UnityEngine.Object) this.castleInfoDlg.TooltipTransform != (UnityEngine.Object) null))
      return;
    this.castleInfoDlg.TooltipTransform.position = root.position + offset;
  }

  public LordToolTipDlg CreateTooltip(string text)
  {
    // Returns the cached tooltip when one exists; otherwise this method returns null.
    if ((UnityEngine.Object) this.lordToolTipDlg != (UnityEngine.Object) null)
      return this.lordToolTipDlg;
    Transform headupAnchor = this.transform.FindChildRecursive("DM_Headup");
    if (headupAnchor == null)
      headupAnchor = this.transform;
    return null;
  }

  public void DestoryTooltip()
  {
    if ((UnityEngine.Object) this.lordToolTipDlg == (UnityEngine.Object) null)
      return;
    UnityEngine.Object.DestroyImmediate((UnityEngine.Object) this.lordToolTipDlg.gameObject);
    this.lordToolTipDlg = null;
  }

  public bool IsVisibleTooltip()
  {
    if ((UnityEngine.Object) this.lordToolTipDlg != (UnityEngine.Object) null)
      return this.lordToolTipDlg.IsVisible();
    return false;
  }

  public void VisibleModel(bool value)
  {
    if (this.isVisibleModel == value)
      return;
    foreach (Transform child in this.transform.GetChildren())
      child.gameObject.SetActive(value);
    this.isVisibleModel = value;
  }

  public void ShowName(bool show)
  {
    if (!((UnityEngine.Object) this.castleInfoDlg != (UnityEngine.Object) null))
      return;
    this.castleInfoDlg.ShowNameTween(show);
  }

  public void Start()
  {
    // Caches the anchor here so Update does not search for it every frame; Update skips scaling
    // while it is null.
    this.HeadupRoot = this.gameObject.transform.FindChildRecursive("DM_Headup");
  }

  public void Update()
  {
    if (!((UnityEngine.Object) this.HeadupRoot != (UnityEngine.Object) null) || !((UnityEngine.Object) GameCameraController.Instance != (UnityEngine.Object) null))
      return;
    // This equals BASIC_SCALE * size * (1 - zoom * reduction). For example, size 2, relative zoom
    // 0.5 and reduction 0.6 give 2 * (1 - 0.3) = 1.4 on each axis, so the headup shrinks as the
    // zoom value rises.
    this.HeadupRoot.localScale = this.BASIC_SCALE * GameCameraController.Instance.GetHeadupBasicSize() - this.BASIC_SCALE * GameCameraController.Instance.GetHeadupBasicSize() * GameCameraController.Instance.GetRelativeZoomSize() * GameCameraController.Instance.GetHeadupZoomRedutionRange();
  }

  public static void DestroyAllTerritoryUnit()
  {
    // Only root-level units, those with no parent, are destroyed. By default FindObjectsOfType
    // does not return inactive objects, so units whose own GameObject is inactive are skipped.
    foreach (TerritoryUnit territoryUnit in UnityEngine.Object.FindObjectsOfType<TerritoryUnit>())
    {
      if (territoryUnit.transform.parent == null)
        territoryUnit.DestroyUnit();
    }
  }

  public static void VisibleAllModel(bool value)
  {
    foreach (TerritoryUnit territoryUnit in UnityEngine.Object.FindObjectsOfType<TerritoryUnit>())
    {
      if (territoryUnit != null)
        territoryUnit.VisibleModel(value);
    }
  }

  public TerritoryUnit.WorkInfo Workinfo { get; private set; }

  public int Kind { get; private set; }

  public HeadupDlg CreateHeadupDlg(int unitKind, GameObject parent)
  {
    // Workinfo and Kind are overwritten before the kind checks, even when no dialog is created.
    this.Workinfo = new TerritoryUnit.WorkInfo(unitKind, 0L);
    this.Kind = unitKind;
    // Together, the two checks let only the DropBox kind through; every other kind returns null.
    if (unitKind <= (int) TerritoryLogic.TerritoryObjectKind.City || unitKind > (int) TerritoryLogic.TerritoryObjectKind.DropBox)
      return null;
    if (unitKind != (int) TerritoryLogic.TerritoryObjectKind.DropBox)
      return null;
    this.Headupdlg = UIFormManager.Instance.InstantiateUIForm3D<DropBoxHeadupDlg>("HeadupDlg", parent, "UI Root");
    this.Headupdlg.SetUnitData(this);
    this.Headupdlg.SetControl();
    return this.Headupdlg;
  }

  public void ShowHeadupDlg()
  {
    if (!((UnityEngine.Object) this.Headupdlg != (UnityEngine.Object) null))
      return;
    this.Headupdlg.SetControl();
  }

  public void HideHeadupDlg()
  {
    // The dialog is closed only when Kind lies between City and DropBox, inclusive.
    if ((UnityEngine.Object) this.Headupdlg == (UnityEngine.Object) null || this.Kind < (int) TerritoryLogic.TerritoryObjectKind.City || this.Kind > (int) TerritoryLogic.TerritoryObjectKind.DropBox)
      return;
    this.Headupdlg.Close();
  }

  /// <summary>
  /// Holds a unit's progress timing, completion callback and guild or drop-box data, which are set
  /// and read through the accessor methods below. Both slot indexes start at -1.
  /// </summary>
  public class WorkInfo
  {
    private string ProgressTitle = string.Empty;
    private string ProgressIcon = string.Empty;
    private TerritoryBuildingState.BuildingStateInfo BuildingStateInfo;
    private long ProgressStartTime_UTC;
    private long ProgressCompleteTime_UTC;
    private TerritoryUnit.WorkInfo.CompletedFunc completedFunc;
    private long workID;
    private int rewardIndex;
    private long guildUID;
    private short guildFlagID;
    private short guildSymbolID;
    private long GuildCannonRotateStartTime;
    private long GuildCannonRotateCompleteTime;
    private long GuildCannonLaunchStartTime;
    private long GuildCannonLaunchCompleteTime;
    private int guildMemberSlotIndex = -1;
    private int dropBoxSlotIndex = -1;

    public WorkInfo(int unitKind, long workid = 0)
    {
      this.Kind = unitKind;
      this.workID = workid;
      this.rewardIndex = 0;
      this.guildUID = 0L;
      this.guildMemberSlotIndex = -1;
      this.dropBoxSlotIndex = -1;
    }

    public int Kind { get; private set; }

    public void SetTitle(string title)
    {
      this.ProgressTitle = title;
    }

    public void SetIconName(string iconName)
    {
      this.ProgressIcon = iconName;
    }

    public void SetStartTime(long startTime_utc)
    {
      this.ProgressStartTime_UTC = startTime_utc;
    }

    public void SetCompleteTime(long completeTime_utc)
    {
      this.ProgressCompleteTime_UTC = completeTime_utc;
    }

    public void SetCallback_Complete(TerritoryUnit.WorkInfo.CompletedFunc func)
    {
      this.completedFunc = func;
    }

    public void SetGuildUID(long uid)
    {
      this.guildUID = uid;
    }

    public void SetGuildFlagID(short id)
    {
      this.guildFlagID = id;
    }

    public void SetGuildSymbolID(short id)
    {
      this.guildSymbolID = id;
    }

    public void SetGuildMemeber_SlotIndex(int index)
    {
      this.guildMemberSlotIndex = index;
    }

    public void SetDropBox_SlotIndex(int index)
    {
      this.dropBoxSlotIndex = index;
    }

    public long GetGuildUID()
    {
      return this.guildUID;
    }

    public short GetGuildFlagID()
    {
      return this.guildFlagID;
    }

    public short GetGuildSymbolID()
    {
      return this.guildSymbolID;
    }

    public int GetGuildMemeber_SlotIndex()
    {
      return this.guildMemberSlotIndex;
    }

    public int GetDropBox_SlotIndex()
    {
      return this.dropBoxSlotIndex;
    }

    public void SetGuildFlagSprite()
    {
      Datas.GuildFlag.Find((int) this.guildFlagID);
      Datas.GuildFlagSymbol.Find((int) this.guildSymbolID);
    }

    /// <summary>
    /// Parameterless callback stored by SetCallback_Complete.
    /// </summary>
    public delegate void CompletedFunc();
  }
}
