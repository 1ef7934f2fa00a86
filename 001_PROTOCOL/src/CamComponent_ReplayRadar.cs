/*
 * Radar replay camera behaviour for the shared camera controller, supplied as DCamComponent
 * overrides. Clicks are raycast against the C2 layer and reach only aircraft and ship objects as
 * OnClick messages; drag and press input are ignored. Panning eases the camera root toward the
 * inherited _targetPos through CheckDistance and SmoothUpdate. Zoom moves the camera along its
 * view direction from the rest position that InitCamera captured, or toward _groundPos when that
 * is set. StartZoomEvent arms a timed opening zoom, which UpdateZoom plays before normal zoom
 * takes over.
 */
using GameLogic.Field;
using UnityEngine;

public class CamComponent_ReplayRadar : DCamComponent
{
    /// <summary>
    /// 1 while zooming toward _groundPos and 0 otherwise; UpdateZoom feeds Dislocation only in the
    /// 1 case.
    /// </summary>
    private int zoomType; // 0 == zoomdist, 1 == groundpos
    /// <summary>
    /// Zoom anchor in the camera parent's local space; the camera sits targetZoom back from it
    /// along _zoomDir.
    /// </summary>
    private Vector3 _zoomBasePos = Vector3.zero;
    /// <summary>
    /// Filled by InitCamera and Vector3.zero before that; both the opening zoom and plain zoom
    /// start from it.
    /// </summary>
    private Vector3 _initZoomPos = Vector3.zero; // Local Position

    /// <summary>
    /// Opening zoom state: StartZoomEvent sets the flag, time and starting spot, and UpdateZoom
    /// consumes them.
    /// </summary>
    private bool bStartCameraEvent;
    private float fStartTime;
    private Vector3 startPosition;


    //-------------------------------------------------------------------------
    // 클릭 이벤트.
    public override bool PickObject(Camera camera, Vector3 position, out Vector3 point)
    {
        // Casts up to 180 units against every layer; point is only meaningful when true is
        // returned.
        var ray = camera.ScreenPointToRay(position);
        RaycastHit hit;
        var rayCastResult = Physics.Raycast(ray, out hit, 180f);
        point = hit.point;
        return rayCastResult;
    }

    public override void OnClickProc(Ray ray, LayerMask layerMask, ref bool isHit)
    {
        // Whatever mask the caller passed is dropped, and only the C2 layer is tested, up to 200
        // units.
        layerMask = LayerMask.NameToLayer("C2");
        layerMask = 1 << layerMask;

        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 200f, layerMask))
            if (hit.collider.gameObject)
            {
                // Only objects whose names start with one of these two prefixes receive OnClick
                // and set isHit; every other hit is ignored.
                if (hit.collider.gameObject.name.StartsWith("R_AirCraft_") ||
                    hit.collider.gameObject.name.StartsWith("R_Ship_"))
                {
                    hit.collider.SendMessage("OnClick");
                    isHit = true;
                }
            }
    }

    public override void OnDragProc(bool isMultiTouch, Vector2 delta)
    {
    }

    public override void OnPressProc(bool isPressed, Ray ray, LayerMask layerMask, ref bool isHit)
    {
    }


    public override void OnEnter()
    {
        // Puts the camera into the C0 layer state once the base entry has run.
        base.OnEnter();
        GameCameraController.Instance.SetCameraState(GameCameraController.CameraLayerType.C0, true);
        SetColoudFx(true);
    }

    public override void OnExit()
    {
        // Targeting is cleared first, then the base exit runs.
        GameCameraController.Instance.ClearTargeting();
        base.OnExit();
    }

    private void ProcessDialog(RaycastHit hit)
    {
        var bCloseMagDlg = false;
        var dlg = UIFormManager.Instance.GetUIForm<MainFieldSelectDlg>();
        if (dlg.Visible)
            if (UIFormManager.Instance.GetPickedGameObject() == null)
            {
                bCloseMagDlg = true;
                UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
            }

        if (bCloseMagDlg == false)
        {
            if (BuildingMove.MyselfAssultIsleMove || BuildingMove.MyselfIsleMove)
                // 병력이동중이면. 수송/이동/공수병력 이동중일 수 있다.
                return;
            if (NrTSingleton<Territory>.Instance.IsAssaulting())
            {
                // Alarm: 공방전 중 순간이동 불가
                UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
                var alarmMsg =
                    UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
                alarmMsg.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_TELEPORT_CANT_DURING_ASSAULT"),
                    "Round_Alarm");
            }
            else
            {
                // middle: w. 빈 땅 | T. 이동
                var fieldObj = new FieldObjBuilder();
                fieldObj.x = (short) hit.point.x;
                fieldObj.y = (short) hit.point.z;
                fieldObj.cell.occupancy = Field.Occupancy.NONE;

                AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_F_field");

                var dlgFleet = UIFormManager.Instance.GetUIForm<MainFieldSelectDlg>();
                dlgFleet.SetParent(null, hit.point, new Vector3(0.0069f, 0.0069f, 0.0069f));
                dlgFleet.Open();
                dlgFleet.SetSelectedFieldObject(fieldObj, FleetState.FLEET_INACTION);
            }
        }

        GameCameraController.Instance.SetTargetPos(hit.point, true);
    }

    #region <CamControll_Component>

    // 재생화면용.
    public override Vector3 MoveCamera(Camera camera, Vector2 delta)
    {
        // Drag panning reuses the base perspective implementation.
        return MoveCameraPerspectiveImpl(camera, delta);
    }

    public override void UpdateCamera(Camera[] _gameCams, Transform _camRoot, ref System.Action camMoveCallBack)
    {
        var multiplier = 0.0f;

        // SmoothUpdate runs only while CheckDistance says the root still has distance to cover,
        // using the multiplier that CheckDistance wrote.
        if (CheckDistance(_camRoot, ref camMoveCallBack, ref multiplier))
            SmoothUpdate(_camRoot, multiplier);
    }

    public override void StopMoveForce(Transform _camRoot)
    {
        // Making the target equal the current position halts any smoothing immediately.
        _targetPos = _camRoot.position;

        _dragSpeed = 0.0f;
        _forceMove = false;

        // End handlers are called only for moves actually in progress.
        if (_targetMove)
            OnTargetMoveEnd();
        if (_targetSmooth)
            OnTargetSmoothEnd();

        // _fixFlag is reset only when ControllStock._isReleasePT is set.
        if (ControllStock._isReleasePT)
            _fixFlag = false;
    }

    public override void NotifyCamera(Transform _camRoot)
    {
        // Within about 1.32 units (squared 1.75) the target is reported as the stop point, and any
        // remaining offset also reports the current position, so both can fire together.
        if ((_targetPos - _camRoot.position).sqrMagnitude < 1.75f)
            GameCameraController.Instance.NotifyStopCamCoord(_targetPos);

        if (_targetPos != _camRoot.position)
            GameCameraController.Instance.NotifyCamCoord(_camRoot.position);
    }

    public override void UpdateZoom(Camera[] camera, float targetZoom)
    {
        if (bStartCameraEvent)
        {
            // Zero _stageStartZoomTime disables the animation and keeps the division below from
            // dividing by zero.
            if (ControllStock._stageStartZoomTime != 0f && Time.time - fStartTime <= ControllStock._stageStartZoomTime)
            {
                var off = -camera[0].transform.forward * targetZoom;
                var targetPos = _initZoomPos + off;
                // Fraction of elapsed time picks the blend; for example, 1 s into a 4 s zoom gives
                // t = 0.25, a quarter of the way from startPosition to the current target.
                _cam.transform.localPosition =
                    Vector3.Lerp(startPosition, targetPos, (Time.time - fStartTime) / ControllStock._stageStartZoomTime);
                return;
            }
        }


        // From here on normal zoom applies and the animation cannot resume.
        bStartCameraEvent = false;

        // A non-zero _groundPos is turned into parent-local space and becomes the anchor, while
        // _zoomDir keeps whatever it held.
        if (_groundPos != Vector3.zero)
        {
            _zoomBasePos = _cam.transform.parent.InverseTransformPoint(_groundPos);
            zoomType = 1;
        }
        else
        {
            // With no ground point, the anchor is the rest position and the direction follows the
            // first camera.
            _zoomDir = camera[0].transform.forward;
            _zoomBasePos = _initZoomPos;
            zoomType = 0;
        }

        targetZoom += _zoomDistDiff;

        var cachePos = _cam.transform.position;
        // Anchor minus direction times distance; for example, an anchor of (0,0,0), a direction of
        // (0,-0.6,0.8) and 10 units give (0,6,-8).
        var moveTargetPos = _zoomBasePos - _zoomDir * targetZoom;

        // Given the target and the pre-step position, before the camera moves.
        CheckZoomEnd(moveTargetPos, _cam.transform.localPosition);

        // _velocityZoom must persist between frames for SmoothDamp to ease correctly.
        _cam.transform.localPosition = Vector3.SmoothDamp(_cam.transform.localPosition, moveTargetPos,
            ref _velocityZoom, ControllStock._zoomSmoothTime, ControllStock._zoomMaxSpeed);

        var changePos = _cam.transform.position - cachePos;

        // Only ground-point zoom adds this frame's world-space move to Dislocation.
        if (zoomType == 1)
            GameCameraController.Instance.Dislocation += changePos;
    }

    public override void InitCamera(Camera[] cameras)
    {
        // The array only gates the capture; the position is read from _cam.
        if (cameras != null) _initZoomPos = _cam.transform.localPosition;
    }

    /// <summary>
    /// Places the camera at the zoomed spot right away and stores the same spot as startPosition,
    /// so the Lerp only moves it if UpdateZoom's targetZoom differs.
    /// </summary>
    public override void StartZoomEvent(Camera[] camera, float targetZoom)
    {
        bStartCameraEvent = true;
        fStartTime = Time.time;
        var off = -camera[0].transform.forward * targetZoom;
        var targetPos = _initZoomPos + off;

        startPosition = targetPos;
        _cam.transform.localPosition = targetPos;
        zoomType = 0;
    }

    /// <summary>
    /// Keeps x and z at least 10 units inside the bounds, writes any clamped value back and returns
    /// whether a clamp happened; y is left alone.
    /// </summary>
    public override bool CheckOutOfBound(Vector3 i_vCheckBoundMin, Vector3 i_vCheckBoundMax,
        ref Vector3 o_vPosForCache)
    {
        var bOutOfBound = false;

        // Below min + 10 the value is raised, and at or above max - 10 it is lowered; for example,
        // with bounds 0..100, x = 100 becomes 90 and x = 90 stays 90 but still returns true.
        if (o_vPosForCache.x < i_vCheckBoundMin.x + 10.0f)
        {
            o_vPosForCache.x = i_vCheckBoundMin.x +
                               10.0f;
            bOutOfBound = true;
        }
        else if (o_vPosForCache.x >= i_vCheckBoundMax.x - 10.0f)
        {
            o_vPosForCache.x = i_vCheckBoundMax.x -
                               10.0f;
            bOutOfBound = true;
        }

        // Same rule for z; with a span under 20, a low value is set to min + 10 even though that
        // lies past max - 10.
        if (o_vPosForCache.z < i_vCheckBoundMin.z + 10.0f)
        {
            o_vPosForCache.z = i_vCheckBoundMin.z +
                               10.0f;
            bOutOfBound = true;
        }
        else if (o_vPosForCache.z >= i_vCheckBoundMax.z - 10.0f)
        {
            o_vPosForCache.z = i_vCheckBoundMax.z -
                               10.0f;
            bOutOfBound = true;
        }

        return bOutOfBound;
    }

    #endregion <CamControll_Component>
} // class CamComponent_ReplayRadar
