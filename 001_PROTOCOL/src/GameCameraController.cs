using System.Collections;
using UnityEngine;
using GameLogic.Field;
using Datas;
using System.Collections.Generic;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// Start registers this instance as HangarManager's cameraOwner, and StartHangarView and
/// EndHangarView move between the 360 view and territory modes.
/// </summary>
public class GameCameraController : MonoBehaviour, HangarManager.ICameraOwner
{
    /// <summary> 월드맵에서 자원을 선택하면 선택한 자원의 FIELDOBJECTID을 담는다. </summary>
    private long _select_fieldobjectid = 0;
    public long SELECT_FIELDOBJECTID { get { return _select_fieldobjectid; } set { _select_fieldobjectid = value; } }

    /// <summary> 월드맵에서 길드 거점건물 선택시 해당 건물 종류를 담는다 </summary>
    private int _selectguildbuildkind = 0;
    /// <summary>
    /// SELECT_GUILDBUILDKIND also works as a gate: ShowSelectFieldObject does nothing while it is
    /// 0, and SelectGuildClear closes the work info dialog only while it is 0.
    /// </summary>
    public int SELECT_GUILDBUILDKIND { get { return _selectguildbuildkind; } set { _selectguildbuildkind = value; } }
    private int _selectguildbuildlevel = 0;
    public int SELECT_GUILDBUILDLEVEL { get { return _selectguildbuildlevel; } set { _selectguildbuildlevel = value; } }

    /// <summary> 월드맵에서 소행성 멸망 예측을 선택하면 해당 소행성의 ID를 담는다. </summary>
    private int _selectassetindex = 0;
    public int SELECT_ASSET_INDEX { get { return _selectassetindex; } set { _selectassetindex = value; } }

    /// <summary> 월드 맵으로 변경될지를 확인저장하는 곳 </summary>
    private bool _selecttoworld = false;
    /// <summary>
    /// While true, UnSelectFieldObject keeps every selection value, and ShowSelectFieldObject may
    /// open the guild building placement dialog.
    /// </summary>
    public bool SELECT_TO_WORLD { get { return _selecttoworld; } set { _selecttoworld = value; } }

    /// <summary> 퀘스트 진행 중 강제로 확대하도록 설정하는 옵션 </summary>
    private bool _forceZoom = false;
    public bool ForceZoom { get { return _forceZoom; } set { _forceZoom = value; } }

    /// <summary>
    /// Resets every selection value to 0 and then closes the work info dialog through
    /// SelectGuildClear. The whole reset is skipped while SELECT_TO_WORLD is true, so a pending
    /// switch to the world map keeps its selection. It reads and writes through Instance rather
    /// than this, so it acts on the registered rig.
    /// </summary>
    public void UnSelectFieldObject()
    {
        if (!Instance.SELECT_TO_WORLD)
        {
            Instance.SELECT_FIELDOBJECTID = 0;
            Instance.SELECT_GUILDBUILDKIND = 0;
            Instance.SELECT_GUILDBUILDLEVEL = 0;
            Instance.SELECT_ASSET_INDEX = 0;
            // The guild kind was just set to 0, so SelectGuildClear gets past its early return and
            // closes the dialog if one is open.
            SelectGuildClear();
        }
    }

    /// <summary>
    /// Closes N3DWorkInfoDlg only when no guild building kind is selected; with a kind selected, or
    /// when the dialog cannot be found, nothing happens.
    /// </summary>
    public void SelectGuildClear()
    {
        if (Instance.SELECT_GUILDBUILDKIND != 0)
            return;

        N3DWorkInfoDlg workInfoDlg = UIFormManager.Instance.FindUIForm<N3DWorkInfoDlg>("N3DWorkInfoDlg");
        if (null == workInfoDlg)
            return;

        workInfoDlg.OnCloseDlg();
    }

    /// <summary>
    /// Opens the work info dialog at the rig's ground point to place the selected guild building.
    /// It needs SELECT_TO_WORLD true, a non-zero SELECT_GUILDBUILDKIND and building info for that
    /// kind; if any of these is missing it returns without opening anything.
    /// </summary>
    public void ShowSelectFieldObject()
    {
        if (SELECT_TO_WORLD)
        {
            if (SELECT_GUILDBUILDKIND == 0)
                return;

            // The level argument is always 1 here, so the footprint comes from that kind's level 1
            // data whatever SELECT_GUILDBUILDLEVEL holds.
            GuildBuildingInfoData buildingInfo = GuildBuildingInfo.Find(SELECT_GUILDBUILDKIND, 1);
            if (buildingInfo == null)
                return;

            N3DWorkInfo workInfo = new N3DWorkInfo(N3DWorkInfoDlg.WorkInfoFlag.GuildBuilding, 0L);
            GameLogic.Field.FieldType fieldType = NrTSingleton<User>.Instance.Field_Type;
            // The anchor's x and z are cast to short, which drops the fraction toward zero, e.g. a
            // ground point of (12.8, 0, -3.6) anchors the dialog at (12, 0, -3); y is fixed at 0.
            N3DWorkInfoDlg workInfoDlg = UIFormManager.Instance.OpenUIForm3DPosition<N3DWorkInfoDlg>("N3DWorkInfoDlg", FieldMapManager.Get(fieldType).gameObject, new Vector3((short)CamGroundPosition.x, 0f, (short)CamGroundPosition.z), "UI Root");
            workInfoDlg.SetWorkInfo(workInfo);
            // Region half size and the only-in-region flag are derived from the building kind, and
            // the kind is converted to a recycler building id before the dialog receives it with
            // the footprint key.
            int regionHalfSize = PublicMethod.BuildingRegionHalfSize(SELECT_GUILDBUILDKIND);
            bool onlyInRegion = PublicMethod.BuildingOnlyInRegion(SELECT_GUILDBUILDKIND);
            workInfoDlg.SetBuildingInfo(Recycler.KindId.GetKindValue(Recycler.RecycleType.Building, SELECT_GUILDBUILDKIND), buildingInfo.Size.Key, regionHalfSize, onlyInRegion);
        }
    }

    /// <summary>
    /// Active mode behaviour; null until the first SetCurComponent, and many public methods check
    /// for null before using it.
    /// </summary>
    private DCamComponent _curComponent = null;
    private const float _BOUND_CHECK_OFFSET = 10f;

    /// <summary>
    /// The rig's own transform, assigned in Start; its position is the ground point exposed as
    /// CamGroundPosition, and SetPosition and SetFieldFleetCommand always place it at y = 0.
    /// </summary>
    private Transform _camRoot = null;

    /// <summary>
    /// Points at the camera array of whichever mode ChangeCameras last selected;
    /// GetCamera(CameraLayerType) indexes it by layer slot.
    /// </summary>
    private Camera[] _gameCams;                                 // 영토 화면 카메라
    /// <summary>
    /// Roots may be assigned in the inspector; any left null are found by child name in _InitCamera
    /// during Start.
    /// </summary>
    public GameObject _fieldGameCamRoot;                        // 필드 화면 카메라
    public GameObject _territoryGameCamRoot;                     // 영토 화면 카메라
    public GameObject _fieldMapCamRoot;                     // 필드맵 화면 카메라
    public GameObject _storyGameCamRoot;                        // 스토리 화면 카메라
    public GameObject _replayCamRoot;                           // 리플레이 화면 카메라
    public GameObject _replayRadarCamRoot;                      // 리플레이 경보처 화면 카메라
    public GameObject _worldMapCamRoot;                         // 월드맵 화면 카메라
    public GameObject _introCamRoot;                            // 인트로 화면 카메라
    public GameObject _view360CamRoot;                          // 360 화면 카메라
    public GameObject _carrierCamRoot;                          // 항공모함 화면 카메라
    public GameObject _cinemachineCamRoot;                      // 씨네머신 화면 카메라
    
    /// <summary>
    /// Filled in Start by _InitCamera with one slot per CameraLayerType; a slot stays null when no
    /// child camera name maps to it.
    /// </summary>
    private Camera[] _fieldGameCams;
    private Camera[] _territoryGameCams;
    private Camera[] _fieldMapCams;
    private Camera[] _storyGameCams;
    private Camera[] _replayCams;
    private Camera[] _replayRadarCams;
    private Camera[] _worldMapCams;
    private Camera[] _introCams;
    private Camera[] _view360Cams;
    private Camera[] _carrierCams;
    private Camera[] _cinemachineCams;
    /// <summary>
    /// Last zoom value reported through onChangeZoom; _SmoothCameraUpdate compares against it so
    /// the event fires only when the target actually changed.
    /// </summary>
    private float _targetZoomOld = 0f;
    /// <summary>
    /// May sit between _ZOOM_MIN - _zoomMinAdditive and _ZOOM_MAX + _zoomMaxAdditive while a drag
    /// or scroll is active; once _isDragging is false, Update clamps it to _ZOOM_MIN.._ZOOM_MAX.
    /// </summary>
    private float _targetZoom = 0f;                             // 카메라 줌 목표지점
    private bool _lock = false;                                 // 카메라 이동 잠금
    private bool _isMaxZoom = false;                            // 줌아웃이 끝까지 되었는지 여부.
    /// <summary>
    /// Besides reporting the drag, while true it stops _SmoothCameraUpdate from clamping the target
    /// zoom back into the normal range.
    /// </summary>
    private bool _isDragging = false;                           // 사용자가 드래그 중.
    private bool _isShipFocusMode = false;                      // 우주선 근접 시. 줌이 0.1씩 움직이므로 줌 방법을 다르게한다.
    private bool _lockDrag = false;                             // 사용자 화면 조정 잠금 설정.
    private bool _pauseZoom = false;                            // 줌을 진행하지 않음
    /// <summary>
    /// Set in Start to 720 / Screen.width and used to scale pinch distance, e.g. 0.5 on a
    /// 1440-pixel-wide screen, so the same physical pinch zooms alike on different resolutions.
    /// </summary>
    private float _deviceSizeRatio = 0;
    /// <summary>
    /// Finger spacing from the previous pinch frame; 0 means no pinch is running. OnPressProc skips
    /// the release fling while it is non-zero, and OnDragEndProc resets it.
    /// </summary>
    private float _zoomDistance = 0f;
    /// <summary>
    /// Holds Time.time from the press in OnPressProc; MoveByForce then replaces it with the elapsed
    /// drag duration.
    /// </summary>
    private float _dragTime = 0f;
    private float _dragDist = 0f;
    private float _reservedTime = 0f;
    private bool _bScrolling = false;
    /// <summary>
    /// ChangeCameras reassigns this to either the territory listener or the other listener, and
    /// SetActiveCameraObject toggles whichever one it currently holds.
    /// </summary>
    public AudioListener audioListener;
    public AudioListener audioListenerTerritory;
    public AudioListener audioListenerOther;
    public CamInputRectController cur_value = new CamInputRectController();

    /// <summary>
    /// Indexed by CamComponentType: eleven slots, Territory (0) through Cinemachine (10), filled in
    /// Awake.
    /// </summary>
    private DCamComponent[] _camComponents = new DCamComponent[11];

    // 필드 커맨드 이동
    private FleetCommand filedFleetCommand;
    /// <summary>
    /// The selected fleet's uiDummy; SetFieldFleetCommand centres the rig next to it and clears it
    /// when the selection is dropped.
    /// </summary>
    private GameObject filedFleetObject;
    private float fleetCommandStartTime;
    private FleetSelectDlg fleetDlg;
    /// <summary>
    /// Passed by reference to the component's UpdateCamera every frame; the timed SetTargetPos
    /// overloads set it and ClearTargeting drops it without calling it.
    /// </summary>
    private System.Action camMoveCallBack;

    /// <summary>
    /// Supplies the control settings and zoom that SwitchToMonsterDetail swaps in.
    /// </summary>
    public MonsterCam MonsterCam;


    /// <summary>    /// out 쓰레기 방지 캐싱   /// </summary>
    private Vector3 _vPosForCache = new Vector3(0, 0, 0);

    /// <summary>
    /// Assigned in Awake; with DontDestroyOnLoad the same rig lives across scene loads, and a later
    /// Awake on another rig would replace it.
    /// </summary>
    public static GameCameraController Instance { get; set; }
    /// <summary>
    /// Set in Start from a SphereCollider on this object; stays null until then or if there is
    /// none.
    /// </summary>
    public SphereCollider sphereCollider { get; private set; }

    /// <summary>
    /// Recomputed each Update only in field, story, intro, replay and replay radar modes; other
    /// modes keep whatever was computed last, and it is null before the first computation.
    /// </summary>
    private Plane[] _frustumPlanes { get; set; }

    /// <summary>
    /// Raised from _SmoothCameraUpdate with the new target zoom, at most once per frame, rather
    /// than from the setters.
    /// </summary>
    public event System.Action<float> onChangeZoom;

    /// <summary> 화면상에서 확대될 정도를 강제로 설정하려고 할때 사용. </summary>
    public float TARGET_ZOOM
    {
        get { return _targetZoom; }
        // Ignored while _lock is set; otherwise set_target_zoom also clears the component's
        // isZoomEnd so zooming resumes toward the new value.
        set
        {
            if (_lock == true) return;
            set_target_zoom(value);
        }
    }
    /// <summary>
    /// Setting this flips _lock only; unlike SetTargetPos and ClearTargeting it does not touch
    /// PublicUIMethod.BlockInput.
    /// </summary>
    public bool LOCK               // 카메라 이동처리를 Game UI 로 부터 잠근다. (다른 카메라 연출처리에 대한 잠금용)
    {
        get { return _lock; }
        set { _lock = value; }
    }

    /// <summary>
    /// Zoom sets it when the target reaches or passes either normal limit; OnDragEndProc then picks
    /// the slow zoom smoothing.
    /// </summary>
    public bool IsMaxZoom
    {
        get { return _isMaxZoom; }
        set { _isMaxZoom = value; }
    }
    public bool IsDragging { get { return _isDragging; } }
    public bool IsShipFocusMode { get { return _isShipFocusMode; } set { _isShipFocusMode = value; } }
    public bool LockDrag
    {
        get { return _lockDrag; }
        set { _lockDrag = value; }
    }
    /// <summary>
    /// While true, _SmoothCameraUpdate skips UpdateZoom but the component still moves the camera.
    /// </summary>
    public bool PauseZoom { get { return _pauseZoom; } set { _pauseZoom = value; } }

    public FleetCommand FieldFleetCommand { get { return filedFleetCommand; } }
    public GameObject FieldFleetObject { get { return filedFleetObject; } }

    public float FleetCommandStartTime { get { return fleetCommandStartTime; } set { fleetCommandStartTime = value; } }

    private bool _mouseUp = false;
    /// <summary>
    /// Recorded by OnPressProc: false after a press, true after a release; presses with two or more
    /// touches return before it is updated.
    /// </summary>
    public bool MouseUp { get { return _mouseUp; } }

    private CamComponentType curComponentType;
    public CamComponentType CurComponentType { get { return curComponentType; } }
    /// <summary>
    /// World position of the active mode's C0 camera, or the zero vector when no mode is set or it
    /// has no C0 camera.
    /// </summary>
    public Vector3 CamPosition
    {
        get
        {
            if (GetCamera(CameraLayerType.C0) == null)
                return Vector3.zero;

            return GetCamera(CameraLayerType.C0).transform.position;
        }
    }
    /// <summary>
    /// The rig's ground point rather than the camera's position; writing it moves the rig without
    /// the lock check, notifications or fling stop that SetPosition performs.
    /// </summary>
    public Vector3 CamGroundPosition { get { return _camRoot.position; } set { _camRoot.position = value; } }

    private Vector3 _dislocation = Vector3.zero;
    public Vector3 Dislocation { get { return _dislocation; } set { _dislocation = value; } }
    public void ResetDislocation() { _dislocation.y = 0f; _dislocation = Vector3.zero; }

    public bool IsAvailable
    {
        get
        {
            // False until SetCurComponent has run once.
            return _curComponent != null;
        }
    }
    public bool IsForceMove
    {
        get
        {
            // Reflects whether the active component is flinging; false when no mode is set.
            if (_curComponent == null)
                return false;
            return _curComponent.ForceMove;
        }
    }

    public delegate void Callback();
    public delegate void NotifyStopCamPosition(Vector3 pos, bool force);
    public delegate void NotifyCameraCoord(Vector3 pos);
    /// <summary>
    /// Each holds a single callback: the setters replace any previous one, and NotifyCamCoord and
    /// NotifyStopCamCoord invoke them only when set.
    /// </summary>
    private NotifyStopCamPosition _notifyStopFieldCamPosition = null;
    private NotifyCameraCoord _notifyCameraCoord = null;
    public void SetNotifyStopFieldCamPosition(NotifyStopCamPosition callback) { _notifyStopFieldCamPosition = callback; }
    public void SetNotifyCameraCoord(NotifyCameraCoord callback) { _notifyCameraCoord = callback; }
    public void NotifyCamCoord(Vector3 pos)
    {
        if (_notifyCameraCoord != null)
            _notifyCameraCoord(pos);
    }
    public void NotifyStopCamCoord(Vector3 pos, bool force = false)
    {
        if (_notifyStopFieldCamPosition != null)
            _notifyStopFieldCamPosition(pos, force);
    }

    /// <summary>
    /// Follows a field fleet, or drops the selection when passed null. A changed fleet first closes
    /// the acceleration dialog. With a fleet, the rig jumps beside its uiDummy, both callbacks are
    /// informed, a FleetSelectDlg opens above it unless the fleet is doing a field collection
    /// action, and any fling stops. With null, the dialog closes and the current position is
    /// reported again. Drag and scroll handlers call this with null before anything else, so
    /// touching the map ends fleet following.
    /// </summary>
    public void SetFieldFleetCommand(FleetCommand fieldCommand)
    {
        if (null == _curComponent)
            return;
        if (filedFleetCommand != fieldCommand)
        {// 필드 커맨드가 변경되면
            Shipacceleration shipacceleration = UIFormManager.Instance.GetUIForm<Shipacceleration>("Shipacceleration_2");
            // 가속 캡슐이 열려있어도 강제로 닫는다.
            if (shipacceleration != null && shipacceleration.Visible)
                shipacceleration.Close();
        }
        filedFleetCommand = fieldCommand;


        if (fieldCommand != null)
        {
            // The start time and command are stored before the dummy and lock checks, so they stay
            // set even when the camera does not move.
            fleetCommandStartTime = Time.time;
            filedFleetObject = fieldCommand.uiDummy;

            if (filedFleetObject == null) return;
            // Returning here leaves the fleet selected but skips the move, the notifications and
            // the dialog.
            if (_lock) return; // 카메라 포커스 고정 중에는 작동 안하도록

            FieldFleetBuilder _builder = filedFleetCommand.GetFieldFleetBuilder();

            _curComponent.ResetZoomBase();
            // The rig is offset slightly from the fleet on x and z, e.g. a dummy at (100, 0, 50)
            // puts the rig at (98.9093, 0, 48.9394).
            _camRoot.position = new Vector3(
                filedFleetObject.gameObject.transform.position.x - 1.0907f,
                0,
                filedFleetObject.gameObject.transform.position.z - 1.0606f
            );
            // The coordinate callback fires only when the new position differs from the
            // component's current target, while the stop callback fires every time.
            if (_curComponent.TargetPos != _camRoot.position)
            {
                NotifyCamCoord(_camRoot.position);
            }
            NotifyStopCamCoord(_camRoot.position, false);


            if (_builder.state != FleetState.FieldCollectionActionFleet)
            {
                // Recon fleets and strike commands anchor the dialog to uiDummyRecon; every other
                // fleet uses uiDummy.
                if (_builder.fieldCommand == DEFINE.GameDefine.eFIELD_COMMAND_TYPE.RECON || filedFleetCommand.IsStrike())
                {
                    fleetDlg = UIFormManager.Instance.OpenUIForm3D<FleetSelectDlg>("FleetSelectDlg", fieldCommand.uiDummyRecon, "DM_Headup");
                    fleetDlg.SetFleetWorkFieldInfo(_builder.fleetIId);
                    fleetDlg.SetSelectFieldCommand(fieldCommand);
                    fleetDlg.Open();
                }
                else
                {
                    fleetDlg = UIFormManager.Instance.OpenUIForm3D<FleetSelectDlg>("FleetSelectDlg", fieldCommand.uiDummy, "DM_Headup");
                    fleetDlg.SetFleetWorkFieldInfo(_builder.fleetIId);
                    fleetDlg.SetSelectFieldCommand(fieldCommand);
                    fleetDlg.Open();
                }
            }

            // Stops the fling on the component directly, so unlike this class's StopMoveForce it
            // leaves ChangingSceneForTutorial unchanged.
            _curComponent.StopMoveForce(_camRoot);
        }
        else
        {
            // Clearing the selection also forgets the dummy and start time; fleetDlg keeps its
            // reference after being closed.
            filedFleetObject = null;
            fleetCommandStartTime = 0;
            if (fleetDlg != null)
                fleetDlg.Close();
            if (_curComponent.TargetPos != _camRoot.position)
            {
                NotifyCamCoord(_camRoot.position);
            }
            NotifyStopCamCoord(_camRoot.position, false);
        }
    }

    /// <summary>
    /// Jumps the rig to groundPos with y forced to 0, informs both callbacks, stops any fling and
    /// refreshes the bottom bar's coordinates. Does nothing while locked. force only matters to the
    /// stop callback, which receives it unchanged.
    /// </summary>
    public void SetPosition(Vector3 groundPos, bool force = false)
    {
        if (_lock)
            return;

        _curComponent.ResetZoomBase();
        _camRoot.position = new Vector3(groundPos.x, 0, groundPos.z);
        if ((_notifyCameraCoord != null) && (_curComponent.TargetPos != _camRoot.position))
        {
            _notifyCameraCoord(_camRoot.position);
        }

        if (_notifyStopFieldCamPosition != null)
            _notifyStopFieldCamPosition(_camRoot.position, force);

        StopMoveForce();

        // 카메라가 이동했습니다. UI 좌표도 이동합니다.
        MainBottomDlg mainBottomDlg = UIFormManager.Instance.GetUIForm<MainBottomDlg>("MainBottomDlg");

        // The displayed coordinates are read from FieldPosition.current rather than from
        // groundPos.
        mainBottomDlg.ChangeCoordinate(FieldPosition.current.x, FieldPosition.current.y);
    }

    /// <summary> targetPos 지점으로 이동 진행중은 해당 지점을 반환. </summary>
    public Vector3 GetTargetPos() { return _curComponent.TargetPos; }
    /// <summary>
    /// SelectPos holds the point the caller asked for; TargetPos can differ from it when
    /// SetTargetPos ran with center false or YZero true.
    /// </summary>
    public Vector3 GetSelectPos() { return _curComponent.SelectPos; }

    /// <summary>    /// targetPos 지점으로 이동.    /// </summary>
    public void SetTargetPos(Vector3 targetPos, bool YZero = true, bool center = true)
    {
        if (null == _curComponent)
            return;
        // selectPos keeps the requested point before any change, so SelectPos keeps its original y
        // while YZero flattens only the target. With center false, NoneMovePos2 moves the camera
        // just far enough to bring the point into the screen's central rectangle; with center true
        // the point itself becomes the target.
        Vector3 selectPos = targetPos;
        if(!center)
            targetPos = NoneMovePos2(targetPos, _curComponent.TargetPos);

        _curComponent.ResetZoomBase();
        if (YZero) targetPos.y = 0;
        _curComponent.TargetPos = targetPos;
        _curComponent.SelectPos = selectPos;
        // TargetMove with ForceMove off means a targeted glide rather than a fling;
        // _ControlOutOfBound skips territory bound correction while TargetMove is set.
        _curComponent.TargetMove = true;
        _curComponent.ForceMove = false;
    }


    /// <summary>    /// targetPos 지점으로 fSmoothTime 시간에 걸쳐 이동하도록 한다.    /// 지점 도달 중에는 카메라 연출 및 UI 연출 등을 잠근다.    /// </summary>
    public void SetTargetPos(Vector3 targetPos, float fSmoothTime, bool bLock = true, System.Action callBack = null, bool YZero = true)
    {
        // Reuses the first overload with its default center true, then marks the move smooth and
        // applies fSmoothTime to both zoom and movement.
        if (null == _curComponent)
            return;

        SetTargetPos(targetPos, YZero);
        _curComponent.TargetSmooth = true;

        if (bLock)
        {
            // The drag is ended before _lock is set because OnDragEndProc returns early while
            // locked; otherwise a running touch would keep its drag state.
            if (Input.touchCount > 0)
                OnDragEndProc(false);

            // Lock and UI input blocking begin together and stay on until ClearTargeting runs.
            _lock = true;
            PublicUIMethod.BlockInput(_lock);
        }

        _curComponent.SetZoomSmoothTime(fSmoothTime);
        _curComponent.SetMoveSmoothTime(fSmoothTime);
        // Replaces any earlier callback, even with null.
        camMoveCallBack = callBack;
    }

    /// <summary>    /// targetPos 지점으로 이동.    /// </summary>
    public void SetTargetPos(CamComponentType eType, Vector3 targetPos, bool YZero = true, bool centerFocus = true)
    {
        // Like the first overload but aimed at the component for eType, which need not be the
        // active one; it does not record SelectPos. Out-of-range types or empty slots return
        // silently.
        if (_camComponents == null)
            return;
        if (_camComponents.Length <= (int)eType)
            return;

        DCamComponent comp = _camComponents[(int)eType];
        if (null == comp)
            return;

        // The screen calculation in NoneMovePos2 uses the active mode's C1 camera and zoom limits,
        // with comp.TargetPos only as the starting camera position.
        if (!centerFocus)
            targetPos = NoneMovePos2(targetPos, comp.TargetPos);
        comp.ResetZoomBase();
        if (YZero) targetPos.y = 0.0f;
        comp.TargetPos = targetPos;
        comp.TargetMove = true;
        comp.ForceMove = false;
    }

    /// <summary>    /// targetPos 지점으로 fSmoothTime 시간에 걸쳐 이동하도록 한다.    /// 지점 도달 중에는 카메라 연출 및 UI 연출 등을 잠근다.    /// </summary>
    public void SetTargetPos(CamComponentType eType, Vector3 targetPos, float fSmoothTime, bool bLock = true, System.Action callBack = null, bool YZero = true, bool centerFocus = true)
    {
        // Timed form of the eType overload; the bound checks repeat here because comp is needed
        // for the smoothing settings after delegation.
        if (_camComponents == null)
            return;
        if (_camComponents.Length <= (int)eType)
            return;
        DCamComponent comp = _camComponents[(int)eType];
        if (null == comp)
            return;

        SetTargetPos(eType, targetPos, YZero, centerFocus);
        comp.TargetSmooth = true;

        if (bLock)
        {
            if (Input.touchCount > 0)
                OnDragEndProc(false);

            _lock = true;
            PublicUIMethod.BlockInput(_lock);
        }

        comp.SetZoomSmoothTime(fSmoothTime);
        comp.SetMoveSmoothTime(fSmoothTime);
        camMoveCallBack = callBack;
    }

    /// <summary>
    /// Returns how far the camera must move so centerPos appears inside a central rectangle of the
    /// screen, or curCamPos unchanged when it already does. By default the rectangle spans 20% to
    /// 80% of the width and 30% to 90% of the height. Territory widens the side margins by 8% of
    /// the width per building menu button plus a zoom term, and uses 35% to 85% of the height;
    /// field shrinks from 15%..80% by 10%..80% as zoomControl grows.
    /// </summary>
    private Vector3 NoneMovePos2(Vector3 centerPos, Vector3 curCamPos)
    {
        Vector3 newCamPos = curCamPos;

        Camera cam = GetCamera(CameraLayerType.C1);

        Vector3 screenPos = cam.WorldToScreenPoint(centerPos);

        TerritoryBuildingController controller = TerritoryBuildingController.CurBuildingController;

        int iCount = 1;

        if (controller != null)
        {
            int iKind = controller.BuildingData.kind;
            MainBuildSelectDlg buildSelectDlg = UIFormManager.Instance.GetUIForm<MainBuildSelectDlg>();
            MainBuildSelectDlg.MainBuildSelector selector = buildSelectDlg.GetBuildSelector(MainBuildSelectDlg.ConvertBuildKindToSelector(iKind));
            // For three or more buttons this is the button count minus two, e.g. 6 buttons gives 4
            // and 3 gives 1; without a selected building it stays 1.
            iCount = Mathf.Clamp(selector.GetButtonCount(), 1, selector.GetButtonCount() - 2);
        }
        
        float rate = screenPos.y / Screen.height;
        float min = _curComponent.ControllStock._ZOOM_MIN;
        float max = _curComponent.ControllStock._ZOOM_MAX;
        // zoomControl is 1 at the minimum zoom and 0 at the maximum, e.g. min 10, max 50 and
        // target 20 give 1 - 10/40 = 0.75.
        float zoomControl = 1 - (_targetZoom - min) / (max - min);

        float l = Screen.width * 0.2f;
        float l2 = Screen.height * 0.3f;

        float width = Screen.width - l * 2;
        float height = Screen.height * 0.6f;

        if(curComponentType == CamComponentType.Territory)
        {
            l = Screen.width * 0.2f + (Screen.width * 0.08f * iCount) + zoomControl * Screen.width * territoryZoomAddWidth;
            width = Screen.width - l * 2;
            l2 = Screen.height * 0.35f;
            height = Screen.height * 0.5f;
        }
        else if(curComponentType == CamComponentType.Field)
        {
            l = Screen.width * 0.15f + (zoomControl * Screen.width * fieldZoomAddWidth);
            width = Screen.width * 0.65f - (zoomControl * Screen.width * (fieldZoomAddWidth * 2));
            l2 = Screen.height * 0.1f + (zoomControl * Screen.height * fieldZoomAddHeight);
            height = Screen.height * 0.7f - (zoomControl * Screen.height * (fieldZoomAddHeight * 2));
        }
        Rect sc = new Rect(l, l2, width, height);
        Vector3 view = cam.WorldToViewportPoint(centerPos);

        // The viewport point is scaled back to pixels so it can be tested against the pixel
        // rectangle.
        if (!sc.Contains(new Vector2(Screen.width * view.x, Screen.height * view.y)))
        {
            // The screen point is pulled to the nearest spot on the rectangle's edge; the world
            // point behind that spot is where centerPos should end up.
            float x = Mathf.Clamp(screenPos.x, l, l + width);
            float y = Mathf.Clamp(screenPos.y, l2, l2 + height);

            Vector3 dir1 = centerPos - cam.transform.position;
            // The ray's elevation below the horizontal, in radians: 90 degrees minus its angle to
            // straight down.
            float angle1 = (90 - Vector3.Angle(dir1.normalized, Vector3.down)) * Mathf.Deg2Rad;

            // Depth times the sine of that elevation is taken as the height of centerPos below the
            // camera.
            float newDepth1 = screenPos.z * Mathf.Sin(angle1);

            Vector3 newScreenPos1 = cam.ScreenToWorldPoint(new Vector3(x, y, screenPos.z));
            Vector3 dir2 = newScreenPos1 - cam.transform.position;
            float angle2 = (90 - Vector3.Angle( dir2.normalized, Vector3.down)) * Mathf.Deg2Rad;

            // 깊이를 구한다.
            float newDepth = newDepth1 / Mathf.Sin(angle2);

            // A ray above the horizontal has a negative sine; the absolute value keeps the depth
            // in front of the camera.
            newDepth = Mathf.Abs(newDepth);

            Vector3 newScreenPos = cam.ScreenToWorldPoint(new Vector3(x, y, newDepth));

            Vector3 dir = newScreenPos - centerPos;
            // Moving the camera by centerPos minus the clamped world point makes centerPos appear
            // at the clamped screen spot.
            newCamPos -= dir;
        }

        return newCamPos;
    }

    /// <summary>    /// 현재 도달하려는 지점으로의 이동을 취소한다.    /// 취소하면서 카메라 및 UI 연출 잠금을 푼다.    /// </summary>
    public void ClearTargeting()
    {
        // Ends a scripted move: releases the lock and UI input blocking, drops the pending
        // callback without calling it and turns off smoothing on the active component. TargetPos
        // and TargetMove are left as they are.
        _lock = false;
        PublicUIMethod.BlockInput(_lock);
        camMoveCallBack = null;

        if (null != _curComponent)
        {
            _curComponent.TargetSmooth = false;
        }
    }

    /// <summary>    /// 현재 카메라의 타입을 변경한다.    /// 기본 UI 카메라는 CAMTYPE_NGUI이고,    /// 전투및 지상 (영토/필드/필드맵) 카메라는 CAMTYPE_Game 이다.    /// </summary>
    public void SetCurComponent(CamComponentType componentType)
    {
        // Order matters: the old component exits while _gameCams still holds its cameras,
        // ChangeCameras then swaps roots and _gameCams, and only then does the new component enter
        // and reInitCamera restart its zoom. componentType indexes _camComponents directly, so it
        // must be below Count.
        if (_curComponent != null)
            _curComponent.OnExit();

        ChangeCameras(componentType);

        _curComponent = _camComponents[(int)componentType];
        _curComponent.OnEnter();
        reInitCamera();
    }

    public DCamComponent GetCamComponent(CamComponentType componentType)
    {
        // Out-of-range types give null instead of throwing.
        if ((int)componentType >= _camComponents.Length)
            return null;

        return _camComponents[(int)componentType];
    }

    public DCamComponent GetCurComponennt()
    {
        return _curComponent;
    }

    public void reInitCamera()
    {
        // Starts the component's zoom from _stageStartFromZoom, then sets _targetZoom to
        // _stageStartToZoom so Update drives the zoom toward it; requires _curComponent to be set.
        _curComponent.StartZoomEvent(_gameCams, _curComponent.ControllStock._stageStartFromZoom);
        set_target_zoom(_curComponent.ControllStock._stageStartToZoom);
    }

    /// <summary>    /// 목표 줌 값을 설정한다.    /// 설정하려는 값이 들어왔다면 초기화 한다. (보정 해준다.    /// </summary>
    private void set_target_zoom(float tzoom)
    {
        // No range check here; _SmoothCameraUpdate clamps the value to the component's limits
        // whenever no drag is active.
        _targetZoom = tzoom;
        _curComponent.isZoomEnd = false;
    }
    public bool IsInGameCameraViewFrustum(ref Bounds bounds)
    {
        // Tests against the planes stored by the last _UpdateFrustumPlanes, which refreshes them
        // only in field, story, intro, replay and replay radar modes.
        return GeometryUtility.TestPlanesAABB(_frustumPlanes, bounds);
    }

    public void ChangeMainCamera(Camera[] camera)
    {
        // Replaces _gameCams without touching roots or the active component; the next
        // ChangeCameras overwrites it.
        _gameCams = camera;
    }

    public Camera GetCamera( CameraLayerType pType = CameraLayerType.C0 )
    {
        // Null when no mode has been selected or pType is past the array; the slot itself may also
        // be null.
        if (_gameCams == null || _gameCams.Length <= (int)pType)
            return null;
        return _gameCams[(int)pType];
    }

    public Camera GetCamera(CamComponentType camType, CameraLayerType pType)
    {
        // Looks up a camera of any mode, active or not; a type with no case or a missing slot
        // gives null.
        Camera[] cams = null;
        switch(camType)
        {
            case CamComponentType.Field: { cams = _fieldGameCams; }break;
            case CamComponentType.Territory: { cams = _territoryGameCams; } break;
            case CamComponentType.Replay: { cams = _replayCams; } break;
            case CamComponentType.ReplayRadar: { cams = _replayRadarCams; } break;
            case CamComponentType.Story: { cams = _storyGameCams; } break;
            case CamComponentType.FieldMap: { cams = _fieldMapCams; } break;
            case CamComponentType.WorldMap: { cams = _worldMapCams; } break;
            case CamComponentType.Intro: { cams = _introCams; } break;
            case CamComponentType.View360: { cams = _view360Cams; } break;
            case CamComponentType.Carrier: { cams = _carrierCams; } break;
            case CamComponentType.Cinemachine: { cams = _cinemachineCams; } break;
        }


        if (cams == null || cams.Length <= (int)pType)
            return null;
        return cams[(int)pType];
    }

    public void SetCameraState( CameraLayerType pType, bool is_enable = true )
    {
        // Toggles only the Camera component, unlike ChangeCamera, HideCamera and ShowCamera, which
        // toggle the game object; _gameCams must be set and pType must be in range.
        if (_gameCams[(int)pType] == null)
            return;

        _gameCams[(int)pType].enabled = is_enable;
    }

    public void ResetDrawingByRenderLayer()
    {
        // For every layer slot of every mode, adds the bit of the camera's own game object layer
        // back into its culling mask, e.g. a camera on layer 9 gets 1 << 9 = 512 set; other bits
        // stay as they are.
        for (CamComponentType componentType = CamComponentType.Territory; componentType < CamComponentType.Count; ++componentType)
        {
            for (CameraLayerType pType = CameraLayerType.C0; pType <= CameraLayerType.C5; ++pType)
            {
                Camera cam = GetCamera(componentType, pType);
                if (null == cam)
                    continue;

                int mask = 1 << cam.gameObject.layer;
                cam.cullingMask |= mask;
            }
        }
    }
    public void ShowDrawingByRenderLayer(CameraLayerType pType = CameraLayerType.C0)
    {
        // Same bit as ResetDrawingByRenderLayer, but for one layer slot across all modes.
        for(CamComponentType componentType = CamComponentType.Territory; componentType < CamComponentType.Count; ++componentType)
        {
            Camera cam = GetCamera(componentType, pType);
            if (null == cam)
                continue;

            int mask = 1 << cam.gameObject.layer;
            cam.cullingMask |= mask;
        }
    }
    public void HideDrawingByRenderLayer(CameraLayerType pType = CameraLayerType.C0)
    {
        // Clears the camera's own layer bit for one slot across all modes, so it stops drawing
        // objects on that layer while its other layers still render.
        for (CamComponentType componentType = CamComponentType.Territory; componentType < CamComponentType.Count; ++componentType)
        {
            Camera cam = GetCamera(componentType, pType);
            if (null == cam)
                continue;

            int mask = 1 << cam.gameObject.layer;
            cam.cullingMask &= ~mask;
        }
    }

    public void ShowDrawingByRenderLayer(string layerName)
    {
        // Acts on every enabled camera in the scene whose object is on the named layer, not just
        // this rig's. Camera_ShipUpgrade also gets the C1 layer, and Camera_ShipUpgradePart gets
        // NGUI_3D_Up in place of its own layer.
        int layer = LayerMask.NameToLayer(layerName);

        for (int i = 0; i != Camera.allCameras.Length; i++)
            if (Camera.allCameras[i].gameObject.layer == layer)
            {
                if (Camera.allCameras[i].gameObject.name.Equals("Camera_ShipUpgrade"))
                {
                    int mask = 1 << Camera.allCameras[i].gameObject.layer;
                    Camera.allCameras[i].cullingMask |= mask;
                    mask = 1 << LayerMask.NameToLayer("C1");
                    Camera.allCameras[i].cullingMask |= mask;
                }
                else if (Camera.allCameras[i].gameObject.name.Equals("Camera_ShipUpgradePart"))
                {   // 카메라는 레이어만 하나로 쓰므로 조건으로 나누어서 처리
                    int mask = 1 << LayerMask.NameToLayer("NGUI_3D_Up");
                    Camera.allCameras[i].cullingMask |= mask;
                }
                else
                {
                    int mask = 1 << Camera.allCameras[i].gameObject.layer;
                    Camera.allCameras[i].cullingMask |= mask;
                }
            }
    }
    public void HideDrawingByRenderLayer(string layerName)
    {
        // Mirror of the string ShowDrawingByRenderLayer: the same name-based cases, clearing bits
        // instead of setting them.
        int layer = LayerMask.NameToLayer(layerName);

        for (int i = 0; i != Camera.allCameras.Length; i++)
            if (Camera.allCameras[i].gameObject.layer == layer)
            {
                if (Camera.allCameras[i].gameObject.name.Equals("Camera_ShipUpgrade"))
                {
                    int mask = 1 << Camera.allCameras[i].gameObject.layer;
                    Camera.allCameras[i].cullingMask &= ~mask;
                    mask = 1 << LayerMask.NameToLayer("C1");
                    Camera.allCameras[i].cullingMask &= ~mask;
                }
                else if (Camera.allCameras[i].gameObject.name.Equals("Camera_ShipUpgradePart"))
                {   // 카메라는 레이어만 하나로 쓰므로 조건으로 나누어서 처리
                    int mask = 1 << LayerMask.NameToLayer("NGUI_3D_Up");
                    Camera.allCameras[i].cullingMask &= ~mask;
                }
                else
                {
                    int mask = 1 << Camera.allCameras[i].gameObject.layer;
                    Camera.allCameras[i].cullingMask &= ~mask;
                }
            }
    }


    /// <summary>
    /// Swaps the active component's control settings for MonsterCam's and zooms to MonsterCam.Zoom,
    /// saving the old settings and target zoom for UndoSwitchToMonsterDetail. Turns on the field
    /// mode's C3 camera, so the field cameras must exist. The zoom change is ignored while the rig
    /// is locked, because it goes through TARGET_ZOOM.
    /// </summary>
    internal void SwitchToMonsterDetail()
    {
        _fieldGameCams[3].enabled = true;
        backup = _curComponent.ControllStock;
        _curComponent.ControllStock = MonsterCam.ControllStock;
        _curComponent.ResetZoomBase();
        _curComponent.SetZoomSmoothTime(MonsterCam.ControllStock._zoomSmoothTime_Normal);
        zoomBackup = TARGET_ZOOM;
        TARGET_ZOOM = MonsterCam.Zoom;
    }

    /// <summary>
    /// Restores the settings and zoom saved by SwitchToMonsterDetail, turns off the field C3 camera
    /// and lets MonsterCam undo its removals; it relies on that earlier call having filled backup.
    /// </summary>
    internal void UndoSwitchToMonsterDetail()
    {
        _fieldGameCams[3].enabled = false;
        _curComponent.ControllStock = backup;
        _curComponent.ResetZoomBase();
        _curComponent.SetZoomSmoothTime(backup._zoomSmoothTime_Normal);
        TARGET_ZOOM = zoomBackup;
        this.MonsterCam.UndoRemoves();
    }

    /// <summary>
    /// Saved control settings and target zoom for the monster detail view; written only by
    /// SwitchToMonsterDetail.
    /// </summary>
    DCamComponent.CamControllStock backup;
    float zoomBackup;

    /// <summary>
    /// Slot last chosen through ChangeCamera; GetCurrentCamera returns the active mode's camera in
    /// this slot, and replay modes build their frustum planes from it.
    /// </summary>
    CameraLayerType _curCameraType = CameraLayerType.C0;

    /// <summary>
    /// Deactivates every camera object of the active mode, then activates only pType's, making it
    /// the single visible layer.
    /// </summary>
    public void ChangeCamera( CameraLayerType pType )
    {
        if (_gameCams == null)
            return;

        for (int i = 0; i < _gameCams.Length; i++)
        {
            if (GetCamera((CameraLayerType)i) == null)
                continue;

            GetCamera((CameraLayerType)i).gameObject.SetActive(false);
        }

        if (GetCamera( pType ) != null)
            GetCamera( pType ).gameObject.SetActive( true );

        _curCameraType = pType;
    }

    /// <summary>
    /// Same deactivation as ChangeCamera without activating any slot; _gameCams must be set.
    /// </summary>
    public void allHideCamera()
    {
        for (int i = 0; i < _gameCams.Length; i++)
        {
            if (GetCamera((CameraLayerType)i) == null)
                continue;

            GetCamera((CameraLayerType)i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hides one slot's camera object and leaves the other slots as they are.
    /// </summary>
    public void HideCamera( CameraLayerType type )
    {
        if (_gameCams == null)
            return;

        if (GetCamera(type) != null)
            GetCamera(type).gameObject.SetActive(false);
    }

    public void ShowCamera( CameraLayerType type )
    {
        if (_gameCams == null)
            return;

        if (GetCamera(type) != null)
            GetCamera(type).gameObject.SetActive(true);
    }

    public Camera GetCurrentCamera()
    {
        return GetCamera(_curCameraType);
    }

    /// <summary>
    /// Rectangle margins for NoneMovePos2 as fractions of screen size at full zoomControl, e.g.
    /// fieldZoomAddWidth 0.1 at zoomControl 1 moves the field rectangle's left edge from 15% to 25%
    /// of the width.
    /// </summary>
    public float fieldZoomAddWidth = 0.1f;
    public float fieldZoomAddHeight = 0.1f;
    public float territoryZoomAddWidth = 0.1f;
    public float territoryZoomAddHeight = 0.1f;

    private Animator m_CameraAnimator;

    /// <summary>
    /// Registers the singleton, keeps the rig across scene loads and caches each mode's component
    /// from this object into _camComponents, where the index equals the CamComponentType value.
    /// Awake must run before Start because _InitMultiCamera uses these slots.
    /// </summary>
    void Awake() {
        DontDestroyOnLoad(gameObject);

        Instance = this;

        _camComponents[(int)CamComponentType.Territory] = gameObject.GetComponent<DCamComponent_Territory>();
        _camComponents[(int)CamComponentType.Field] = gameObject.GetComponent<CamComponent_Field>();
        _camComponents[(int)CamComponentType.FieldMap] = gameObject.GetComponent<CamComponent_FieldMap>();
        _camComponents[(int)CamComponentType.Replay] = gameObject.GetComponent<CamComponent_Replay>();
        _camComponents[(int)CamComponentType.ReplayRadar] = gameObject.GetComponent<CamComponent_ReplayRadar>();
        _camComponents[(int)CamComponentType.Story] = gameObject.GetComponent<CamComponent_Story>();
        _camComponents[(int)CamComponentType.WorldMap] = gameObject.GetComponent<CamComponent_WorldMap>();
        _camComponents[(int)CamComponentType.Intro] = gameObject.GetComponent<CamComponent_Intro>();
        _camComponents[(int)CamComponentType.View360] = gameObject.GetComponent<CamComponent_View360>();
        _camComponents[(int)CamComponentType.Carrier] = gameObject.GetComponent<CamComponent_Carrier>();
        _camComponents[(int)CamComponentType.Cinemachine] = gameObject.GetComponent<CamComponent_Cinemachine>();
        m_CameraAnimator = GetComponent<Animator>();
    }

    /// <summary>
    /// Runs as a coroutine: makes this object UICamera's fall-through target, builds the per-mode
    /// camera arrays, sets _camRoot and registers with HangarManager, then waits one frame before
    /// enabling a Camera on this object if one exists.
    /// </summary>
    IEnumerator Start() {
        UICamera.fallThrough = gameObject;

        _InitMultiCamera();

        _deviceSizeRatio = 720f / Screen.width;

        // Update does nothing until this is set, because it checks _camRoot first.
        _camRoot = transform;

        sphereCollider = GetComponent<SphereCollider>();
        enableZoom = true;
        enableMove = true;
        HangarManager.Instance.cameraOwner = this;

        yield return null;
        
        Camera camera = GetComponent<Camera>();
        if (camera != null)
        {
            camera.enabled = true;
        }
    }

    /// <summary>
    /// ChangeCameras resets both to true, so a mode switch undoes EnableCameraZoom(false) and
    /// EnableCameraMove(false).
    /// </summary>
    bool enableZoom = true;
    bool enableMove = true;
    public void EnableCameraZoom(bool enable)
    {
        enableZoom = enable;
    }
    public void EnableCameraMove(bool enable)
    {
        enableMove = enable;
    }

    /// <summary>
    /// When enabling, activates only the root of curComponentType; when disabling, deactivates
    /// every root and the rig itself. The current audio listener follows the same flag.
    /// </summary>
    public void SetActiveCameraObject(bool enable)
    {
        GetComponent<Camera>().enabled = enable;
        audioListener.gameObject.SetActive(enable);

        if (enable)
        {
            _territoryGameCamRoot.SetActive(curComponentType == CamComponentType.Territory);
            _fieldGameCamRoot.SetActive(curComponentType == CamComponentType.Field);
            _fieldMapCamRoot.SetActive(curComponentType == CamComponentType.FieldMap);
            _replayCamRoot.SetActive(curComponentType == CamComponentType.Replay);
            _replayRadarCamRoot.SetActive(curComponentType == CamComponentType.ReplayRadar);
            _storyGameCamRoot.SetActive(curComponentType == CamComponentType.Story);
            _worldMapCamRoot.SetActive(curComponentType == CamComponentType.WorldMap);
            _introCamRoot.SetActive(curComponentType == CamComponentType.Intro);
            _view360CamRoot.SetActive(curComponentType == CamComponentType.View360);
            _carrierCamRoot.SetActive(curComponentType == CamComponentType.Carrier);
            _cinemachineCamRoot.SetActive(curComponentType == CamComponentType.Cinemachine);
        }
        else
        {
            _territoryGameCamRoot.SetActive(false);
            _fieldGameCamRoot.SetActive(false);
            _fieldMapCamRoot.SetActive(false);
            _replayCamRoot.SetActive(false);
            _replayRadarCamRoot.SetActive(false);
            _storyGameCamRoot.SetActive(false);
            _worldMapCamRoot.SetActive(false);
            _introCamRoot.SetActive(false);
            _view360CamRoot.SetActive(false);
            _carrierCamRoot.SetActive(false);
            _cinemachineCamRoot.SetActive(false);
        }
        gameObject.SetActive(enable);
    }

    /// <summary>
    /// Activates the chosen mode's root and deactivates all others, points _gameCams at its cameras
    /// and records curComponentType; zoom and move are re-enabled. Territory uses its own audio
    /// listener and every other mode the other one, so exactly one of the two is active afterwards.
    /// </summary>
    public void ChangeCameras(CamComponentType camType)
    {
        enableZoom = true;
        enableMove = true;

        // 뮤직 채널(Audio listener)이 엉키는 문제가 발생해서, 이를 테스트 수정한다.
        if (camType != CamComponentType.Territory)
        {
            audioListenerTerritory.gameObject.SetActive(false);
            audioListenerOther.gameObject.SetActive(true);
            audioListener = audioListenerOther;
        }

        _territoryGameCamRoot.SetActive(camType == CamComponentType.Territory);
        _fieldGameCamRoot.SetActive(camType == CamComponentType.Field);
        _fieldMapCamRoot.SetActive(camType == CamComponentType.FieldMap);
        _replayCamRoot.SetActive(camType == CamComponentType.Replay);
        _replayRadarCamRoot.SetActive(camType == CamComponentType.ReplayRadar);
        _storyGameCamRoot.SetActive(camType == CamComponentType.Story);
        _worldMapCamRoot.SetActive(camType == CamComponentType.WorldMap);
        _introCamRoot.SetActive(camType == CamComponentType.Intro);
        _view360CamRoot.SetActive(camType == CamComponentType.View360);
        _carrierCamRoot.SetActive(camType == CamComponentType.Carrier);
        _cinemachineCamRoot.SetActive(camType == CamComponentType.Cinemachine);

        if (camType == CamComponentType.Field)
        {
            _gameCams = _fieldGameCams;
        }
        else if (camType == CamComponentType.Territory)
        {
            _gameCams = _territoryGameCams;
            // 뮤직 채널(Audio listener)이 엉키는 문제가 발생해서, 이를 테스트 수정한다.
            audioListenerTerritory.gameObject.SetActive(true);
            audioListenerOther.gameObject.SetActive(false);
            audioListener = audioListenerTerritory;
        }
        else if (camType == CamComponentType.FieldMap)
        {
            _gameCams = _fieldMapCams;
        }
        else if (camType == CamComponentType.Replay)
        {
            _gameCams = _replayCams;
        }
        else if (camType == CamComponentType.ReplayRadar)
        {
            _gameCams = _replayRadarCams;
        }
        else if (camType == CamComponentType.Story)
        {
            _gameCams = _storyGameCams;
        }
        else if (camType == CamComponentType.WorldMap)
        {
            _gameCams = _worldMapCams;
        }
        else if (camType == CamComponentType.Intro)
        {
            _gameCams = _introCams;
        }
        else if (camType == CamComponentType.View360)
        {
            _gameCams = _view360Cams;
        }
        else if (camType == CamComponentType.Carrier)
        {
            _gameCams = _carrierCams;
        }
        else if (camType == CamComponentType.Cinemachine)
        {
            _gameCams = _cinemachineCams;
        }
        curComponentType = camType;
    }

    /// <summary>
    /// Per frame: ease toward the targets, push back inside bounds, report the position while
    /// flinging, then refresh culling planes. The bound check follows the smoothing step, so the
    /// position left at the end of the frame is inside the bounds.
    /// </summary>
    void Update()
    {
        if (!_camRoot)
            return;
 
        _SmoothCameraUpdate();
        _ControlOutOfBound();

        if (null != _curComponent)
        {
            if (_curComponent.ForceMove)
            {
                NotifyCamera();
            }
        }

        _UpdateFrustumPlanes();
    }

    /// <summary>
    /// Field, story and intro use layer C0; replay and replay radar use the slot picked through
    /// ChangeCamera.
    /// </summary>
    void _UpdateFrustumPlanes()
    {
        if (null == _curComponent)
            return;

        if( _curComponent == _camComponents[(int)CamComponentType.Field] )
            _frustumPlanes = GeometryUtility.CalculateFrustumPlanes(GetCamera(CameraLayerType.C0));
        else if (_curComponent == _camComponents[(int)CamComponentType.Story] ||
            _curComponent == _camComponents[(int)CamComponentType.Intro])
            _frustumPlanes = GeometryUtility.CalculateFrustumPlanes(GetCamera(CameraLayerType.C0));
        else if (_curComponent == _camComponents[(int)CamComponentType.Replay]    )
            _frustumPlanes = GeometryUtility.CalculateFrustumPlanes(GetCurrentCamera());
        else if (_curComponent == _camComponents[(int)CamComponentType.ReplayRadar])
            _frustumPlanes = GeometryUtility.CalculateFrustumPlanes(GetCurrentCamera());
    }

    /// <summary>
    /// Editor drawing: a red sphere and a vertical line at the rig, the territory bound polygon
    /// rotated 45 degrees around the vertical axis, and the field and world map bound rectangles at
    /// y = 0.
    /// </summary>
    void OnDrawGizmos()
    {
        Vector3 gizmoPos = transform.position;
        Vector3 gizmoTop = gizmoPos;
        gizmoTop.y = 500f;
        Color c = Gizmos.color;
        Gizmos.color = Color.red;
        Gizmos.DrawSphere(gizmoPos, 0.2f);
        Gizmos.DrawLine(gizmoPos, gizmoTop);
        Gizmos.color = c;

        DCamComponent_Territory comp = GetComponent<DCamComponent_Territory>();
        Vector3 basePos = comp.BasePos;
        Vector3 min = basePos + comp.BoundMin;
        Vector3 max = basePos + comp.BoundMax;
        for (int i = 0; i < comp.Bounds.Length; ++i)
        {
            // Each edge joins point i to point i + 1, and the last point joins back to point 0,
            // closing the outline.
            Vector3 now = Quaternion.AngleAxis(45, Vector3.up) * comp.Bounds[i] + basePos;
            Vector3 next;
            if (i >= comp.Bounds.Length - 1)
                next = Quaternion.AngleAxis(45, Vector3.up) * comp.Bounds[0] + basePos;
            else
                next = Quaternion.AngleAxis(45, Vector3.up) * comp.Bounds[i + 1] + basePos;

            Gizmos.DrawLine(next, now);
        }

        CamComponent_Field compField = GetComponent<CamComponent_Field>();
        basePos = compField.BasePos;
        min = basePos + compField.BoundMin;
        max = basePos + compField.BoundMax;

        // Corners of the axis-aligned bound rectangle, drawn flat at y = 0 whatever the bounds'
        // heights.
        Vector3 o = new Vector3(min.x, 0, min.z);
        Vector3 x = new Vector3(max.x, 0, min.z);
        Vector3 y = new Vector3(min.x, 0, max.z);
        Vector3 xy = new Vector3(max.x, 0, max.z);

        Gizmos.DrawLine(o, x);
        Gizmos.DrawLine(x, xy);
        Gizmos.DrawLine(y, xy);
        Gizmos.DrawLine(o, y);

        CamComponent_WorldMap compWorldMap = GetComponent<CamComponent_WorldMap>();
        basePos = compWorldMap.BasePos;
        min = basePos + compWorldMap.BoundMin;
        max = basePos + compWorldMap.BoundMax;

        o = new Vector3(min.x, 0, min.z);
        x = new Vector3(max.x, 0, min.z);
        y = new Vector3(min.x, 0, max.z);
        xy = new Vector3(max.x, 0, max.z);

        Gizmos.DrawLine(o, x);
        Gizmos.DrawLine(x, xy);
        Gizmos.DrawLine(y, xy);
        Gizmos.DrawLine(o, y);
    }

    public void MoveCamera(Vector2 delta)
    {
        // Ignored while locked or with movement disabled; only TargetPos changes here, and Update
        // later moves the rig toward it.
        if (_lock) return;
        if (!enableMove) return;

        Vector3 posDist = _curComponent.MoveCamera(GetCamera(CameraLayerType.C0), delta);

        // 이동값 만큼 타겟을 빼준다. (드래그 한 반대방향 이득. Touch.deltaPosition 의 기본 방향과 목표 방향은 반대)
        _curComponent.TargetPos -= posDist;
    }

    public void setCameraMinBound(Vector3 min)
    {
        // Replaces the active component's bound offsets, which _ControlOutOfBound adds to BasePos
        // for every mode except territory.
        _curComponent.BoundMin = min;
    }

    public void setCameraMaxBound(Vector3 max)
    {
        _curComponent.BoundMax = max; ;
    }

    /// <summary>
    /// Turns a finished drag into a fling. If the rig is already within 0.001 of TargetPos on x and
    /// z, it just reports and stops. Otherwise the speed is the drag's world distance over its
    /// duration times _forceRatio, and TargetPos is pushed that far further along the remaining
    /// direction, e.g. 200 pixels in 0.5 s at a width ratio of 0.05 and _forceRatio 1 gives 10 /
    /// 0.5 = 20 extra units.
    /// </summary>
    public void MoveByForce()
    {
        if (!enableMove)
            return;

        if (_curComponent == null)
            return;

        if ((0.001f >= Mathf.Abs(_curComponent.TargetPos.x - _camRoot.position.x)) && (0.001f >= Mathf.Abs( _curComponent.TargetPos.z - _camRoot.position.z)) )
        {
            NotifyCamera();
            StopMoveForce();
            return;
        }

        _curComponent.ForceMove = true;
        // Turns the press time stored by OnPressProc into the elapsed drag duration.
        _dragTime = Time.time - _dragTime;
        _dragDist = Mathf.Abs(Vector3.Distance(Input.mousePosition, _dragStartPos)) * _GetScreenToCamWidthRatio();
        _curComponent.DragSpeed = _dragDist / _dragTime * _curComponent.ControllStock._forceRatio;
        _curComponent.DirForce = (_curComponent.TargetPos - _camRoot.position);
        // With no remaining direction there is nothing to extend, so TargetPos stays as it is.
        if (Vector3.zero == _curComponent.DirForce)
            return;
        _curComponent.TargetPos += _curComponent.DirForce.normalized * _curComponent.DragSpeed;
    }

    public void StopMoveForce()
    {
        if (_curComponent == null)
            return;

        // Also clears the tutorial scene change flag whenever it is set.
        _curComponent.StopMoveForce(_camRoot);

        if (ChangingSceneForTutorial)
            ChangingSceneForTutorial = false;
    }

    Vector3 _dragStartPos = Vector3.zero;
    Vector3 _touchStartPos = Vector3.zero;

    /// <summary>
    /// Adds amount times _ZOOM_AMOUNT times a damping ratio to _targetZoom. Past a normal limit,
    /// and moving further out, the ratio shrinks with the remaining slack, giving a rubber-band
    /// feel. The result may pass the normal limits but is clamped to the extended ones, and Update
    /// pulls it back once dragging stops.
    /// </summary>
    public void Zoom( float amount )
    {
        if( _lock )
            return;

        if (!enableZoom)
            return;

        float _min = _curComponent.ControllStock._ZOOM_MIN;
        float _max = _curComponent.ControllStock._ZOOM_MAX;
        float _minVal = _min - _curComponent.ControllStock._zoomMinAdditive;            // 약간 더 밖으로 나갈 수 있는 만큼의 여유 (최솟값)
        float _maxVal = _max + _curComponent.ControllStock._zoomMaxAdditive;            // 약간 더 밖으로 나갈 수 잇는 만큼의 여유 (최대값)
        float _ratio = 1.0f;                                                            // Zoom 처리의 정속 보정
        
        // 제한치 제한 (가장 가까운 값으로 보정)
        if(_targetZoom <= _min && 0 > amount) {
            // Example: min 10 and _zoomMinAdditive 2 give minVal 8; at target 9 the ratio is (9 -
            // 8) * 0.5 / 2 = 0.25, and at exactly 10 it is already 0.5. A zero additive keeps the
            // ratio at 1.
            float amt = _min - _minVal;
            if(0 != amt)
                _ratio = ((_targetZoom - _minVal) * 0.5f) / amt;
        }
        if(_targetZoom >= _max && 0 < amount) {
            // Same damping past the maximum, e.g. max 50 and _zoomMaxAdditive 4 at target 52 give
            // (54 - 52) * 0.5 / 4 = 0.25.
            float amt = _maxVal - _max;
            if (0 != amt)
                _ratio = ((_maxVal - _targetZoom) * 0.5f) / amt;
        }

        // Ship focus overrides any edge damping: between 3 and 10 the ratio is (1 - z/10) * 0.2,
        // e.g. 0.1 at 5; between 0 and 3 it is (z/10) * 0.2, e.g. 0.04 at 2; exactly 3 or 10 keep
        // the earlier ratio.
        if (_isShipFocusMode) {
            if ((_targetZoom > 3.0f) && (_targetZoom < 10.0f)) {
                _ratio = (1 - (_targetZoom / 10f)) * 0.2f;
            }
            if ((_targetZoom < 3f) && (_targetZoom > 0f))
            {
                _ratio = (_targetZoom / 10.0f) * 0.2f; 
            }
        }
        _targetZoom += amount * _curComponent.ControllStock._ZOOM_AMOUNT * _ratio;
        _isMaxZoom = false;
        // Reaching either normal limit counts as max zoom, so OnDragEndProc later chooses the slow
        // smoothing.
        if (_targetZoom <= _min || _targetZoom >= _max)
            _isMaxZoom = true;

        if (_targetZoom < _minVal)
            _targetZoom = _minVal;
        else if (_targetZoom > _maxVal)
            _targetZoom = _maxVal;
    }

    public void SetMinZoom()
    {
        if( _lock )
            return;

        // Goes straight to the component's limit, respecting the lock but not enableZoom.
        set_target_zoom( _curComponent.ControllStock._ZOOM_MIN );
    }

    public void SetMaxZoom()
    {
        if( _lock )
            return;

        set_target_zoom( _curComponent.ControllStock._ZOOM_MAX );
    }

    public void NotifyCamera()
    {
        if (null == _curComponent)
            return;
        // The component reports from the rig's transform; nothing happens when no mode is set.
        _curComponent.NotifyCamera(_camRoot);
    }

    /// <summary>
    /// Shared hit flag for OnClickProc, reset after each click; OnPressProc uses its own local of
    /// the same name.
    /// </summary>
    private bool isHit = false;
    private Vector2 _zoomCenter = Vector2.zero;
    public bool IsScrolling { get { return _bScrolling; } }

    /// <summary>
    /// Mouse wheel zoom. Fleet following is cleared first even when the scroll is then rejected for
    /// a lock, drag lock, no mode, island move or a pointer outside the window. The zoom aims at
    /// the cursor unless ship focus mode is on. It sets _isDragging, which keeps Update from
    /// clamping the target back into range until a drag end resets it; OnScrollEndProc clears only
    /// the scrolling flag.
    /// </summary>
    public void OnScrollProc( float delta )
    {
        SetFieldFleetCommand(null);

        if (_lock)
            return;
        if (_lockDrag)
            return;
        if (_curComponent == null)
            return;
        if (BuildingMove.MyselfAssultIsleMove || BuildingMove.MyselfIsleMove)
            return;
        if (Input.mousePosition.x < 0 || Input.mousePosition.x > Screen.width || Input.mousePosition.y < 0 || Input.mousePosition.y > Screen.height)
            return;

        _reservedTime = Time.time + 0.2f;
        _bScrolling = true;
        _isDragging = true;
        _curComponent.OnScrollProc(delta);

        if (!_isShipFocusMode)
            _curComponent.SetZoomDir(GetCamera(CameraLayerType.C0), Input.mousePosition);

        _zoomCenter = Input.mousePosition;
        _curComponent.SetZoomSmoothTime(_curComponent.ControllStock._zoomSmoothTime_Normal);
        Zoom( delta );
    }

    public void OnScrollEndProc()
    {
        _bScrolling = false;
    }

    /// <summary>
    /// Casts a ray from each active camera of the current mode, from the highest slot down, and
    /// stops at the first camera the component reports a hit for, so upper layers win. The camera's
    /// layer number is passed in a LayerMask as its raw value. Clicks are ignored while an island
    /// is being moved.
    /// </summary>
    public void OnClickProc(Vector3 screenPos)
    {
        if (_curComponent == null)
            return;
        if (BuildingMove.MyselfAssultIsleMove || BuildingMove.MyselfIsleMove)
            return;

        _curComponent.ResetZoomBase();
        _curComponent.SetZoomSmoothTime(_curComponent.ControllStock._zoomSmoothTime_Normal);

        for (int i = _gameCams.Length - 1; i >= 0; i--)
        {
            if (_gameCams[i] == null || !_gameCams[i].gameObject.activeSelf)
                continue;

            Ray screenRay = _gameCams[i].ScreenPointToRay(screenPos);

            _curComponent.OnClickProc(screenRay, (LayerMask)_gameCams[i].gameObject.layer, ref isHit);
            if (isHit) {
                break;
            }
        }

        // Resets the shared flag so the next click starts clean.
        if (isHit) isHit = false;
    }

    //@isPressed:true when mouse is down, false when up
    public void OnPressProc(bool isPressed, Vector3 screenPos )
    {
        // On press, stops any fling and records the time and pointer position for MoveByForce. On
        // release, skips the fling after a pinch; otherwise either lets the component fling from
        // the current position when _isReleasePT is set or computes the fling through MoveByForce.
        // Then raises OnPressProcEvent and ray tests the active cameras top slot first, as
        // OnClickProc does. With two or more touches it only stops the fling on press and returns.
        if (_curComponent == null)
            return;

        if( _lock )
            return;

        if (BuildingMove.MyselfAssultIsleMove || BuildingMove.MyselfIsleMove)
            return;

        if (Input.touchCount >= 2)
        {
            if (isPressed)
                StopMoveForce();

            return;
        }

        _mouseUp = !isPressed;

        if (isPressed)
        {
            StopMoveForce();
            _dragTime = Time.time;
            _dragStartPos = Input.mousePosition;
        }
        else
        {
            // Returning here also skips OnPressProcEvent and the component's press handling for
            // the release that ends a pinch.
            if (0f < _zoomDistance)
                return;

            if (_curComponent.ControllStock._isReleasePT)
            {
                _curComponent.ForceMove = true;
                _curComponent.ForceStartPos = _camRoot.position;
                _curComponent.DirForce = (_curComponent.TargetPos - _camRoot.position);
            }
            else
            {
                MoveByForce();
            }
        }

        if (OnPressProcEvent != null)
            OnPressProcEvent(isPressed);

        bool isHit = false;

        if (_gameCams != null)
        {
            for (int i = _gameCams.Length - 1; i >= 0; i--)
            {
                if (_gameCams[i] == null || !_gameCams[i].gameObject.activeSelf)
                    continue;

                Ray screenRay = _gameCams[i].ScreenPointToRay(screenPos);
                
                _curComponent.OnPressProc(isPressed, screenRay, (LayerMask)_gameCams[i].gameObject.layer, ref isHit);
                if (isHit)
                    break;
            }
        }
    }

    /// <summary>
    /// 다른 GUI 에서 아군지점에 행동할 것을 요청한다.
    /// 외부 스크립트에서 참조하는 delegate 이므로 변경에 유의할 것.
    /// </summary>
    static public event System.Predicate<Vector2> OnDragProcEvent;
    /// <summary>
    /// Static, so these events keep their subscribers independently of any rig instance.
    /// </summary>
    static public event System.Action<bool> OnPressProcEvent;
    static public event System.Action<Vector3> OnLongPressProcEvent;

    /// <summary>
    /// Run on every drag frame that moves the camera, not only on the first one.
    /// </summary>
    static public List<System.Action> _onDragStart = new List<System.Action>();
    /// <summary>
    /// Run in order by OnDragEndProc on each drag end that is not blocked by a lock, a missing mode
    /// or an island move.
    /// </summary>
    static public List<System.Action> OnDragEndProcEvent = new List<System.Action>();

    /// <summary>
    /// Reports only whether the drag-end list is empty.
    /// </summary>
    static public bool IsNullDragProcEvent { get { return OnDragEndProcEvent.Count == 0; } }

    /// <summary>
    /// Zoom's ship focus bands use these same values, 3 and 10, as literals.
    /// </summary>
    public const float SHIP_ZOOM_MIN = 3f;
    public const float SHIP_ZOOM_MAX = 10f;

    /// <summary>
    /// Per-frame drag handler. Clears fleet following, then ignores the drag while locked,
    /// drag-locked, with no mode or during an island move. With two fingers it zooms by the change
    /// in their spacing and averages the delta over the touches. The pan reaches the camera only if
    /// no OnDragProcEvent subscriber claims it by returning true; the component's own drag handler
    /// runs either way.
    /// </summary>
    public void OnDragProc(bool isMultiTouch, Vector2 delta)
    {
        SetFieldFleetCommand(null);

        if (_lock)
            return;
        if (_lockDrag)
            return;
        if (_curComponent == null)
            return;
        if (BuildingMove.MyselfAssultIsleMove || BuildingMove.MyselfIsleMove)
            return;

        _isDragging = true;

        // 멀티 터치 -> 드래그 처리.
        if (isMultiTouch)
        {
            Vector2 touchPos0 = Input.GetTouch(0).position;
            Vector2 touchPos1 = Input.GetTouch(1).position;
            float zoomDistance = Vector2.Distance(touchPos0, touchPos1);
            // Fingers moving closer give a positive difference, e.g. spacing going from 400 to 380
            // pixels on a 720-wide screen gives 20 * 1 * 0.15 = 3 as the zoom amount.
            float distDiff = _zoomDistance - zoomDistance;

            _zoomCenter = (touchPos0 + touchPos1) * 0.5f;
            if (!_isShipFocusMode)
                _curComponent.SetZoomDir(GetCamera(CameraLayerType.C0), _zoomCenter);

            // The first pinch frame only records the spacing, and changes of 2 pixels or less do
            // not zoom; clearing _isDragging on a zoom frame lets Update clamp the target back
            // into the normal range.
            if ((_zoomDistance != 0) && (Mathf.Abs(distDiff) > 2f)) {
                _isDragging = false;
                _curComponent.SetZoomSmoothTime(_curComponent.ControllStock._zoomSmoothTime_Normal);
                float zoom = distDiff * _deviceSizeRatio * 0.15f;
                Zoom(zoom);
            }

            _zoomDistance = zoomDistance;

            // Divides by the touch count, e.g. two fingers halve the pan delta.
            delta /= Input.touchCount;
        }

        // With several subscribers, only the last one's return value decides whether the camera
        // pans.
        if ( (OnDragProcEvent == null) || (OnDragProcEvent(delta) == false) )
        {
            MoveCamera(delta);
            Close_MainFieldSelectDlg();

            if (_onDragStart.Count > 0)
            {
                for (int i = 0; i < _onDragStart.Count; i++)
                {
                    _onDragStart[i]();
                }
            }
        }
        _curComponent.OnDragProc(isMultiTouch, delta);
    }

    /// <summary>
    /// Pinch zoom that takes the touch positions as parameters instead of reading Input; holding
    /// LeftAlt reverses the zoom direction. It leaves _isDragging and the smoothing time unchanged.
    /// </summary>
    private void DragZoom_Test(bool isMultiTouch, Vector2 touchPos0, Vector2 touchPos1, Vector2 delta)
    {
        // 멀티 터치 -> 드래그 처리.
        if (isMultiTouch)
        {
            float zoomDistance = Vector2.Distance(touchPos0, touchPos1);
            float distDiff = _zoomDistance - zoomDistance;

            _zoomCenter = (touchPos0 + touchPos1) * 0.5f;
            if (!_isShipFocusMode)
                _curComponent.SetZoomDir(GetCamera(CameraLayerType.C0), _zoomCenter);

            if ((_zoomDistance != 0) && (Mathf.Abs(distDiff) > 2f))
            {
                float zoom = distDiff * _deviceSizeRatio * 0.15f;
                if (Input.GetKey(KeyCode.LeftAlt))
                    zoom *= -1;
                Zoom(zoom);
            }

            _zoomDistance = zoomDistance;
        }
    }

    /// <summary>
    /// Runs the drag-end callbacks, clears pinch and drag state, and sets slow zoom smoothing when
    /// the last zoom reached a limit, or normal smoothing otherwise outside ship focus mode, before
    /// passing the end to the component. The whole method is skipped while locked.
    /// </summary>
    public void OnDragEndProc( bool isMultiTouch )
    {
        if (_curComponent == null)
            return;
        if( _lock )
            return;
        if (BuildingMove.MyselfAssultIsleMove || BuildingMove.MyselfIsleMove)
            return;

        // 독립적으로 처리해줄 드래그 End 콜백들.
        int count = OnDragEndProcEvent.Count;
        for (int i = 0; i < count; ++i)
            OnDragEndProcEvent[i]();

        if (!IsShipFocusMode)
            _curComponent.ResetZoomBase();
        _zoomDistance = 0;
        _zoomCenter = Vector2.zero;
        _isDragging = false;
        if (_isMaxZoom)
            _curComponent.SetZoomSmoothTime(_curComponent.ControllStock._zoomSmoothTime_Slow);
        else
        {
            if (!IsShipFocusMode)
                _curComponent.SetZoomSmoothTime(_curComponent.ControllStock._zoomSmoothTime_Normal);
        }

        _curComponent.OnDragEndProc(isMultiTouch);
    }

    public void OnDoubleClickProc(Vector3 screenPos)
    {
    }

    /// <summary>
    /// Same guards as scrolling; sets the component's AutoZoom to 2 and then raises
    /// OnLongPressProcEvent with the press position.
    /// </summary>
    public void OnLongPressProc(Vector3 screenPos)
    {
        if (_curComponent == null)
            return;
        if( _lock )
            return;
        if (_lockDrag)
            return;
        if (BuildingMove.MyselfAssultIsleMove || BuildingMove.MyselfIsleMove)
            return;
        if (Input.mousePosition.x < 0 || Input.mousePosition.x > Screen.width || Input.mousePosition.y < 0 || Input.mousePosition.y > Screen.height)
            return;

        _curComponent.AutoZoom = 2;

        if (OnLongPressProcEvent != null)
            OnLongPressProcEvent(screenPos);
    }

    /// <summary>    /// 카메라 목표 위치에 부드럽게 이동시킨다.    /// </summary>
    private void _SmoothCameraUpdate()
    {
        // While the intro animation runs and the camera Animator is enabled, the animator owns the
        // camera and this update returns. Once haveCarrier is 0 or at least 3 the Animator is
        // disabled and normal updates resume; values 1 and 2 keep waiting.
        if (GameFramework.Instance && GameFramework.Instance.showIntroAnimation)
        {
            if (m_CameraAnimator != null && m_CameraAnimator.enabled == true)
            {
                int haveCarrier = m_CameraAnimator.GetInteger("haveCarrier");

                if (haveCarrier == 0)
                    m_CameraAnimator.enabled = false;
                else if (haveCarrier >= 3)
                    m_CameraAnimator.enabled = false;
                else
                    return;
            }
        }
        if (_curComponent == null)
            return;

        // Fires onChangeZoom once per changed target, before any clamping below.
        if (_targetZoomOld != _targetZoom)
        {
            _targetZoomOld = _targetZoom;
            if (onChangeZoom != null)
                onChangeZoom(_targetZoom);
        }

        // While a drag or scroll is active the target may stay past the limits; once it ends, it
        // snaps back into _ZOOM_MIN.._ZOOM_MAX here.
        if (!_isDragging) {
            if (_targetZoom < _curComponent.ControllStock._ZOOM_MIN) {
                _targetZoom = _curComponent.ControllStock._ZOOM_MIN;
            }
            else if (_targetZoom > _curComponent.ControllStock._ZOOM_MAX) {
                _targetZoom = _curComponent.ControllStock._ZOOM_MAX;
            }
        }

        if (!_pauseZoom)
            _curComponent.UpdateZoom(_gameCams, _targetZoom);
        // The callback goes by reference, so the component can call, clear or replace it during
        // the move.
        _curComponent.UpdateCamera(_gameCams, _camRoot, ref camMoveCallBack);
    }

    /// <summary>    /// 카메라가 월드 범위 밖을 보고 있을 때 원위치하기.    /// </summary>
    private void _ControlOutOfBound()
    {
        // Skipped for territory while a targeted move is running. Territory uses the component's
        // own bound shape; other modes use the box BasePos + BoundMin to BasePos + BoundMax. On a
        // violation the corrected point becomes both the rig position and TargetPos, and the zoom
        // base is moved by the same offset.
        if (_curComponent == null) return;
        if (_curComponent.eType == CamComponentType.Territory && _curComponent.TargetMove)
            return;

        _dislocation.y = 0f;
        _vPosForCache = _camRoot.position;

        bool outOfBound = false;

        // 바운드 설정
        Vector3 basePos = _curComponent.BasePos;
        Vector3 min = basePos + _curComponent.BoundMin;
        Vector3 max = basePos + _curComponent.BoundMax;
        
        if (_curComponent is DCamComponent_Territory)
            outOfBound = _curComponent.CheckOutOfBound(ref _vPosForCache);
        else
            outOfBound = _curComponent.CheckOutOfBound(min, max, ref _vPosForCache);

        Vector3 beforeMove = Vector3.zero;

        if (outOfBound)
        {
            beforeMove = _camRoot.position;
            _camRoot.position = _vPosForCache;
            Vector3 afterMove = _camRoot.position - beforeMove;
            _curComponent.MoveZoomBase(afterMove);
            _curComponent.TargetPos = _vPosForCache;
        }
    }

    /// <summary>스크린 좌표계에서 월드 좌표계로 변환시키는 비율. 21.6</summary>
    private float _GetScreenToCamHeightRatio()
    {
        // World units per screen pixel vertically: twice the C0 camera's orthographicSize over
        // screen height, e.g. size 10 on 1080 pixels gives 20 / 1080 ≈ 0.0185.
        float viewH = 2f * GetCamera(CameraLayerType.C0).orthographicSize;
        float ratio = viewH / Screen.height;

        return ratio;
    }

    /// <summary>스크린 좌표계에서 월드 좌표계로 변환시키는 비율. 37.0</summary>
    private float _GetScreenToCamWidthRatio()
    {
        // Same ratio across the width, e.g. size 10 with aspect 16/9 on 1920 pixels gives 35.56 /
        // 1920 ≈ 0.0185; MoveByForce uses it to turn pixel drag distance into world units.
        float viewH = 2f * GetCamera(CameraLayerType.C0).orthographicSize;
        float viewW = viewH * GetCamera(CameraLayerType.C0).aspect;
        float ratio = viewW / Screen.width;

        return ratio;
    }

    private void _InitMultiCamera()
    {
        // Builds every mode's camera array, then gives each component its root and cameras and
        // stamps its eType; every component slot must have been filled in Awake.
        _InitCamera("TerritoryCam", ref _territoryGameCams, ref _territoryGameCamRoot);
        _InitCamera("FieldCam", ref _fieldGameCams, ref _fieldGameCamRoot);
        _InitCamera("FieldMapCam", ref _fieldMapCams, ref _fieldMapCamRoot);
        _InitCamera("ReplayCam", ref _replayCams, ref _replayCamRoot);
        _InitCamera("ReplayRadarCam", ref _replayRadarCams, ref _replayRadarCamRoot);
        _InitCamera("StoryCam", ref _storyGameCams, ref _storyGameCamRoot);
        _InitCamera("WorldMapCam", ref _worldMapCams, ref _worldMapCamRoot);
        _InitCamera("IntroCam", ref _introCams, ref _introCamRoot);
        _InitCamera("View360Cam", ref _view360Cams, ref _view360CamRoot);
        _InitCamera("CarrierCam", ref _carrierCams, ref _carrierCamRoot);
        _InitCamera("CinemachineCam", ref _cinemachineCams, ref _cinemachineCamRoot);

        _camComponents[(int)CamComponentType.Territory].SetRootGameObject(_territoryGameCamRoot);
        _camComponents[(int)CamComponentType.Territory].InitCamera(_territoryGameCams);
        _camComponents[(int)CamComponentType.Field].SetRootGameObject(_fieldGameCamRoot);
        _camComponents[(int)CamComponentType.Field].InitCamera(_fieldGameCams);
        _camComponents[(int)CamComponentType.FieldMap].SetRootGameObject(_fieldMapCamRoot);
        _camComponents[(int)CamComponentType.FieldMap].InitCamera(_fieldMapCams);
        _camComponents[(int)CamComponentType.Replay].SetRootGameObject(_replayCamRoot);
        _camComponents[(int)CamComponentType.Replay].InitCamera(_replayCams);
        _camComponents[(int)CamComponentType.ReplayRadar].SetRootGameObject(_replayRadarCamRoot);
        _camComponents[(int)CamComponentType.ReplayRadar].InitCamera(_replayRadarCams);
        _camComponents[(int)CamComponentType.Story].SetRootGameObject(_storyGameCamRoot);
        _camComponents[(int)CamComponentType.Story].InitCamera(_storyGameCams);
        _camComponents[(int)CamComponentType.WorldMap].SetRootGameObject(_worldMapCamRoot);
        _camComponents[(int)CamComponentType.WorldMap].InitCamera(_worldMapCams);
        _camComponents[(int)CamComponentType.Intro].SetRootGameObject(_introCamRoot);
        _camComponents[(int)CamComponentType.Intro].InitCamera(_introCams);
        _camComponents[(int)CamComponentType.View360].SetRootGameObject(_view360CamRoot);
        _camComponents[(int)CamComponentType.View360].InitCamera(_view360Cams);
        _camComponents[(int)CamComponentType.Carrier].SetRootGameObject(_carrierCamRoot);
        _camComponents[(int)CamComponentType.Carrier].InitCamera(_carrierCams);
        _camComponents[(int)CamComponentType.Cinemachine].SetRootGameObject(_cinemachineCamRoot);
        _camComponents[(int)CamComponentType.Cinemachine].InitCamera(_cinemachineCams);

        // eType lets code such as _ControlOutOfBound test the mode without knowing the component's
        // class.
        for (int i = 0; i < (int)CamComponentType.Count; ++i)
            _camComponents[i].eType = (CamComponentType)i;
    }

    /// <summary>
    /// Values double as indices into _camComponents and the loops here run from Territory up to
    /// Count (11); END is set explicitly to 12.
    /// </summary>
    public enum CamComponentType
    {
        Territory = 0,
        Field,
        FieldMap,
        Replay,
        ReplayRadar,
        Story,
        WorldMap,
        Intro,
        View360,
        Carrier,
        Cinemachine,

        Count,
        END = 12,
    }

    /// <summary>
    /// Six slots, C0 to C5; _InitCamera sizes every mode's array from this enum.
    /// </summary>
    public enum CameraLayerType
    {
        C0 = 0,
        C1, C2, C3, C4, C5
    }

    /// <summary>
    /// Allocates one slot per CameraLayerType, finds the root by child name when the inspector left
    /// it null, and places each child camera, inactive ones included, by the text between the first
    /// and second 'C' of its object name: "C2" goes to slot 2 and "LayerC3" to slot 3. Names that
    /// do not parse, or give an index past the array, are skipped; a later camera with the same
    /// index replaces an earlier one.
    /// </summary>
    private void _InitCamera(string cameraRootName, ref Camera[] camsRoot, ref GameObject cameraRootGo)
    {
        camsRoot = new Camera[System.Enum.GetValues(typeof(CameraLayerType)).Length];
        // transform.Find with a plain name searches only direct children.
        if (cameraRootGo == null)
            cameraRootGo = transform.Find(cameraRootName).gameObject;
        Camera[] cams = cameraRootGo.GetComponentsInChildren<Camera>(true);
        
        for (int i = 0; i < cams.Length; ++i)
        {
            try
            {
                int cameraLayer = int.Parse(cams[i].gameObject.name.Split('C')[1]);
                camsRoot[cameraLayer] = cams[i];
            } catch {}
        }
    }

    private MainFieldSelectDlg fieldSelectDlg;

    /// <summary>
    /// Acts only in field, story and intro modes; the dialog is looked up once, cached, and closed
    /// only while shown.
    /// </summary>
    private void Close_MainFieldSelectDlg()
    {
        if (_curComponent == _camComponents[(int)CamComponentType.Field] || _curComponent == _camComponents[(int)CamComponentType.Story] || _curComponent == _camComponents[(int)CamComponentType.Intro])
        {
            if (fieldSelectDlg == null)
                fieldSelectDlg = UIFormManager.Instance.GetUIForm<MainFieldSelectDlg>();

            if (UIFormManager.Instance.isShow(fieldSelectDlg))
                fieldSelectDlg.Close();
        }
    }

    public void ShakeCamera(float iShakeIntensity, float iShakeDecay)
    {
        // Does nothing if the rig has no CameraShaking component; the double negation uses Unity's
        // object existence test.
        CameraShaking cameraShaking = GetComponent<CameraShaking>();
        if (!!cameraShaking)
        {
            cameraShaking.ShakeCamera(iShakeIntensity, iShakeDecay);
        }
    }
    /// <summary>
    /// StopMoveForce clears this flag whenever it is set.
    /// </summary>
    public bool ChangingSceneForTutorial { get { return _changingSceneForTutorial; } set { _changingSceneForTutorial = value; } }
    bool _changingSceneForTutorial = false;
    public bool ChangeSceneTimeOut { get { return _tutorialTimeOut; } set { _tutorialTimeOut = value; } }
    bool _tutorialTimeOut = false;
    /// <summary>
    /// Saves the rig position to PlayerPrefs only on the territory stage and only when it passes
    /// the territory bound check; otherwise the earlier saved value stays.
    /// </summary>
    public void SaveTerritoryCamPos()
    {
        if (!GameMain.Instance.mainStage.Equals("TerritoryStage"))
            return;

        Vector3 v = _camRoot.position;
        if (IsValidPos(CamComponentType.Territory, v))
        {
            PlayerPrefs.SetFloat("territorystartposx", v.x);
            PlayerPrefs.SetFloat("territorystartposy", v.y);
            PlayerPrefs.SetFloat("territorystartposz", v.z);
        }
    }
    public Vector3 LoadTerritoryCamPos(Vector3 defaultPos)
    {
        // Each axis falls back to defaultPos when nothing was saved, and the loaded point is used
        // only if it passes the territory bound check.
        Vector3 result = defaultPos;
        Vector3 loadData = Vector3.zero;
        loadData.x = PlayerPrefs.GetFloat("territorystartposx", defaultPos.x);
        loadData.y = PlayerPrefs.GetFloat("territorystartposy", defaultPos.y);
        loadData.z = PlayerPrefs.GetFloat("territorystartposz", defaultPos.z);
        if (IsValidPos(CamComponentType.Territory, loadData))
        {
            result = loadData;
        }
        // Any result with x above -960 and z above -20 is replaced by defaultPos, e.g. a saved
        // (-1000, 0, 50) is kept because x fails the test, while (-500, 0, 10) is replaced.
        if (result.x > -960f && result.z > -20f)
        {
            result = defaultPos;
        }
        return result;
    }

    /// <summary>
    /// Same bound test as _ControlOutOfBound, but the corrected point goes into a local copy and is
    /// discarded; returns false for an out-of-range type or an empty slot.
    /// </summary>
    public bool IsValidPos(CamComponentType eType, Vector3 vPos)
    {
        if (_camComponents == null)
            return false;
        if (_camComponents.Length <= (int)eType)
            return false;

        DCamComponent comp = _camComponents[(int)eType];
        if (null == comp)
            return false;

        Vector3 v = vPos;

        bool outOfBound = false;

        // 바운드 설정
        Vector3 basePos = comp.BasePos;
        Vector3 min = basePos + comp.BoundMin;
        Vector3 max = basePos + comp.BoundMax;

        if (comp is DCamComponent_Territory)
            outOfBound = comp.CheckOutOfBound(ref v);
        else
            outOfBound = comp.CheckOutOfBound(min, max, ref v);
        return !outOfBound;
    }

    #region Cam Component Utils
    /// <summary>
    /// Type tests on the active component through 'as', so a subclass also counts; every one is
    /// false while no mode is set.
    /// </summary>
    public bool IsCameraComponent_Field { get { return _curComponent != null && _curComponent as CamComponent_Field != null; } }
    public bool IsCameraComponent_FieldMap { get { return _curComponent != null && _curComponent as CamComponent_FieldMap != null; } }
    public bool IsCameraComponent_Replay { get { return _curComponent != null && _curComponent as CamComponent_Replay != null; } }
    public bool IsCameraComponent_ReplayRadar { get { return _curComponent != null && _curComponent as CamComponent_ReplayRadar != null; } }
    public bool IsCameraComponent_Story { get { return _curComponent != null && _curComponent as CamComponent_Story != null; } }
    public bool IsCameraComponent_Territory { get { return _curComponent != null && _curComponent as DCamComponent_Territory != null; } }
    public bool IsCameraComponent_WorldMap { get { return _curComponent != null && _curComponent as CamComponent_WorldMap != null; } }
    public bool IsCameraComponent_Intro { get { return _curComponent != null && _curComponent as CamComponent_Intro != null; } }
    /// <summary>
    /// (max - target) / (max - min): 1 at the minimum zoom and 0 at the maximum, outside 0..1 while
    /// the target overshoots, e.g. min 10, max 50 and target 20 give 0.75. A zero range is treated
    /// as 1 to avoid dividing by zero.
    /// </summary>
    public float GetRelativeZoomSize()
    {
        float min = _curComponent.ZOOM_MIN;
        float max = _curComponent.ZOOM_MAX;
        float len = max - min;
        if( len == 0 ) len = 1;
        return (max - _targetZoom) / len;
    }

    /// <summary>
    /// Head-up and level sizing values come straight from the active component, so they change with
    /// the mode.
    /// </summary>
    public float GetHeadupBasicSize()
    {
        return _curComponent.headupBasicSize;
    }
    public float GetHeadupZoomRedutionRange()
    {
        return _curComponent.headupZoomRedutionRange;
    }
    public float GetLevelBasicSize()
    {
        return _curComponent.levelBasicSize;
    }
    public float GetLevelZoomRedutionRange()
    {
        return _curComponent.levelZoomRedutionRange;
    }

    /// <summary>
    /// Switches to the 360 mode and returns its C0 camera, which is null if that mode has no C0
    /// slot.
    /// </summary>
    public Camera StartHangarView()
    {
        SetCurComponent(CamComponentType.View360);
        return GetCamera(CameraLayerType.C0);
    }
    /// <summary>
    /// Always returns to territory, whichever mode was active before the hangar view.
    /// </summary>
    public void EndHangarView()
    {
        SetCurComponent(CamComponentType.Territory);
    }

    /// <summary>
    /// Switches to the carrier mode and returns its C0 camera; EndCarrierLaunchingView returns to
    /// territory.
    /// </summary>
    public Camera StartCarrierLaunchingView()
    {
        SetCurComponent(CamComponentType.Carrier); // 항공모함 뷰를 따로만든다.
        return GetCamera(CameraLayerType.C0);
    }
    public void EndCarrierLaunchingView()
    {
        SetCurComponent(CamComponentType.Territory);
    }

    public Camera StartCinemachineView()
    {
        SetCurComponent(CamComponentType.Cinemachine);
        return GetCamera(CameraLayerType.C0);
    }
    /// <summary>
    /// Returns to the given mode, territory by default.
    /// </summary>
    public void EndCinemachineView(CamComponentType type = CamComponentType.Territory)
    {
        SetCurComponent(type);
    }
    #endregion

    public void SetFocusWhenChangeStage(TerritoryBuildingController controll)
    {
        // Focus runs 0.5 s later in a coroutine on this rig; deactivating the rig before then
        // stops the coroutine.
        StartCoroutine(CoSetFocusWhenChangeStage(controll));
    }

    private IEnumerator CoSetFocusWhenChangeStage(TerritoryBuildingController controll)
    {
        yield return YieldInstructionCache.WaitForSeconds(0.5f);
        controll.Focus(0f, false, false, true);
    }

    public void SetFocusFieldToTerritory(long shipID)
    {
        StartCoroutine(CoSetFocusFieldToTerritory(shipID));
    }

    /// <summary>
    /// After 0.5 s, focuses the ship if it has a position index of 0 or more and is not launching,
    /// then clicks it 0.5 s later if the same info still meets both conditions; a missing ship
    /// controller ends it after the first wait.
    /// </summary>
    private IEnumerator CoSetFocusFieldToTerritory(long shipID)
    {
        yield return YieldInstructionCache.WaitForSeconds(0.5f);

        TerritoryObjectController shipController = TerritoryController.Instance.GetShipController(shipID);
        if (shipController)
        {
            Ship info = NrTSingleton<User>.Instance.GetShipInfo(shipID);
            if (info != null && info.m_posIndex >= 0 && !info.m_launching)
                shipController.Focus();

            yield return YieldInstructionCache.WaitForSeconds(0.5f);

            if (info != null && info.m_posIndex >= 0 && !info.m_launching)
                shipController.OnClick();
        }
    }

    public void SetFocusTerritoryToField(long shipGroupID, float endX, float endY, byte moveType)
    {
        StartCoroutine(CoSetFocusTerritoryToField(shipGroupID, endX, endY, moveType));
    }

    private IEnumerator CoSetFocusTerritoryToField(long shipGroupID, float endX, float endY, byte moveType)
    {
        // Waits 0.8 s before focusing, longer than the other stage change focus coroutines.
        yield return YieldInstructionCache.WaitForSeconds(0.8f);
        SetFocusShipWork(shipGroupID, endX, endY, moveType);
    }

    /// <summary>
    /// With a fleet on the normal field map: a destroyed fleet or fieldMoveType 78, 79 or 82 drops
    /// fleet following and jumps to the end point with force; otherwise the camera follows the
    /// fleet. Without a fleet: moveType 4, 25 or 26 jumps only if the end point is more than 1 unit
    /// away; 78 or 79 stores the end point in reserveFieldObjectPosition; any other type stores
    /// shipGroupID in reserveFocusShipGroupID; those last two also reset the map to the end point.
    /// The status dialog closes in every case.
    /// </summary>
    private void SetFocusShipWork(long shipGroupID, float endX, float endY, byte moveType)
    {
        FieldMapMono fieldMap = FieldMapManager.Get(GameLogic.Field.FieldType.Normal);
        FleetCommand fleetCommand = fieldMap.GetFleetCommand(shipGroupID);
        if (fleetCommand != null)
        {
            FieldFleetBuilder builder = fleetCommand.GetFieldFleetBuilder();
            if (builder.state == FleetState.Destroyed || builder.fieldMoveType == 78 || builder.fieldMoveType == 79 || builder.fieldMoveType == 82)
            {
                SetFieldFleetCommand(null);
                SetPosition(new Vector3(endX, 0f, endY), true);
            }
            else
            {
                SetFieldFleetCommand(fleetCommand);
            }
        }
        else
        {
            // endY is used as the world z coordinate, and the height is fixed at 0.
            Vector3 endPos = new Vector3(endX, 0f, endY);
            if (moveType == 4 || moveType == 25 || moveType == 26)
            {
                if (Vector3.Distance(CamGroundPosition, endPos) > 1f)
                    SetPosition(endPos, true);
            }
            else if (moveType == 78 || moveType == 79)
            {
                NrTSingleton<User>.Instance.reserveFieldObjectPosition = endPos;
                fieldMap.ResetPosition(endPos);
            }
            else
            {
                NrTSingleton<User>.Instance.reserveFocusShipGroupID = shipGroupID;
                fieldMap.ResetPosition(endPos);
            }
        }
        UIFormManager.Instance.CloseUIForm<StatusDlg>("StatusDlg");
    }
}
