/*
 * Replay-view camera behaviour for the shared camera controller, supplied as DCamComponent
 * overrides. Clicks are raycast against the C2 layer and passed as OnClick messages to ship
 * objects and the close-combat button, while drag and press input do nothing. UpdateCamera pans
 * the camera root toward the inherited _targetPos. UpdateZoom moves the camera along its view
 * direction, either from the rest position InitCamera recorded or toward the inherited _groundPos.
 * StartZoomEvent snaps the camera to a zoomed spot and arms a timed Lerp, which UpdateZoom plays
 * before normal zoom resumes.
 */
using GameLogic.Field;
using UnityEngine;

public class CamComponent_Replay : DCamComponent
{
    /// <summary>
    /// Set to 1 by UpdateZoom when zooming toward _groundPos and 0 otherwise; only the value 1
    /// makes UpdateZoom add the camera's movement to Dislocation.
    /// </summary>
    private int zoomType; // 0 == zoomdist, 1 == groundpos
    /// <summary>
    /// Point in the camera parent's local space that zoom backs away from along _zoomDir.
    /// </summary>
    private Vector3 _zoomBasePos = Vector3.zero;
    /// <summary>
    /// Camera local position captured by InitCamera; it stays Vector3.zero until then, and both the
    /// start zoom and plain zoom are measured from it.
    /// </summary>
    private Vector3 _initZoomPos = Vector3.zero;
    /// <summary>
    /// State of the start zoom animation, written by StartZoomEvent and read by UpdateZoom: the
    /// armed flag, its start time and the position it Lerps from.
    /// </summary>
    private bool bStartCameraEvent;
    private float fStartTime;
    private Vector3 startPosition;

    /// <summary>
    /// Raycasts 180 units from the screen point against all layers; point is only meaningful when
    /// true is returned.
    /// </summary>
    public override bool PickObject(Camera camera, Vector3 position, out Vector3 point)
    {
        var ray = camera.ScreenPointToRay(position);
        RaycastHit hit;
        var rayCastResult = Physics.Raycast(ray, out hit, 180f);
        point = hit.point;
        return rayCastResult;
    }

    public override void OnClickProc(Ray ray, LayerMask layerMask, ref bool isHit)
    {
        // The incoming mask is replaced, so only colliders on the C2 layer are tested, up to 200
        // units away.
        layerMask = LayerMask.NameToLayer("C2");
        layerMask = 1 << layerMask;

        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 200f, layerMask))
            if (hit.collider.gameObject)
            {
                // Targets are matched by name prefix. Ships get OnClick and count as a hit, while
                // the close-combat button gets OnClick but leaves isHit as it was.
                if (hit.collider.gameObject.name.StartsWith("F_Ship_"))
                {
                    hit.collider.SendMessage("OnClick");
                    isHit = true;
                }
                else if (hit.collider.gameObject.name.StartsWith("Button_CloseCombat"))
                {
                    hit.collider.SendMessage("OnClick");
                }
            }
    }

    public override void OnDragProc(bool isMultiTouch, Vector2 delta)
    {
    }

    public override void OnPressProc(bool isPressed, Ray ray, LayerMask layerMask, ref bool isHit)
    {
    }

    /// <summary>
    /// Switches the camera state to the C0 layer after the base setup has run.
    /// </summary>
    public override void OnEnter()
    {
        base.OnEnter();
        GameCameraController.Instance.SetCameraState(GameCameraController.CameraLayerType.C0, true);
        SetColoudFx(true);
    }

    public override void OnExit()
    {
        // Targeting is cleared before the base exit runs.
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
        // Panning uses the base perspective implementation unchanged.
        return MoveCameraPerspectiveImpl(camera, delta);
    }

    public override void UpdateCamera(Camera[] _gameCams, Transform _camRoot, ref System.Action camMoveCallBack)
    {
        var multiplier = 0.0f;

        // CheckDistance reports whether the root still has to move and fills multiplier;
        // SmoothUpdate runs only then, so a camera at rest is left untouched.
        if (CheckDistance(_camRoot, ref camMoveCallBack, ref multiplier))
        {
            SmoothUpdate(_camRoot, multiplier);
        }
    }

    public override void StopMoveForce(Transform _camRoot)
    {
        // Setting the target to the current position leaves nothing for SmoothUpdate to chase,
        // which stops the move at once.
        _targetPos = _camRoot.position;

        _dragSpeed = 0.0f;
        _forceMove = false;

        // End callbacks fire only for moves that were running, so a stop with nothing in progress
        // raises no events.
        if (_targetMove)
            OnTargetMoveEnd();
        if (_targetSmooth)
            OnTargetSmoothEnd();

        // _fixFlag is cleared only when ControllStock._isReleasePT is set; otherwise it survives
        // the stop.
        if (ControllStock._isReleasePT)
            _fixFlag = false;
    }

    public override void NotifyCamera(Transform _camRoot)
    {
        // A squared distance under 1.75 (about 1.32 units) counts as arrival and reports the
        // target. When the root is near but not exactly there, both notifications fire in the same
        // call.
        if ((_targetPos - _camRoot.position).sqrMagnitude < 1.75f)
            GameCameraController.Instance.NotifyStopCamCoord(_targetPos);

        if (_targetPos != _camRoot.position)
            GameCameraController.Instance.NotifyCamCoord(_camRoot.position);
    }

    public override void UpdateZoom(Camera[] camera, float targetZoom)
    {
        if (bStartCameraEvent)
        {
            // A _stageStartZoomTime of 0 skips the animation, which also avoids dividing by zero
            // below.
            if (ControllStock._stageStartZoomTime != 0f && Time.time - fStartTime <= ControllStock._stageStartZoomTime)
            {
                var off = -camera[0].transform.forward * targetZoom;
                var targetPos = _initZoomPos + off;
                // Lerps from the snapped start spot to the spot for the current targetZoom. For
                // example, with a 2 s time, a start distance of 30 and targetZoom 10, t is 0.25 at
                // 0.5 s and the camera sits 25 units back.
                _cam.transform.localPosition =
                    Vector3.Lerp(startPosition, targetPos, (Time.time - fStartTime) / ControllStock._stageStartZoomTime);
                return;
            }
        }


        // Reached once the animation time has run out or was never armed, which ends the event for
        // good.
        bStartCameraEvent = false;

        // A non-zero _groundPos switches to zooming toward that world point, converted into the
        // camera parent's local space; _zoomDir then keeps its previous value.
        if (_groundPos != Vector3.zero)
        {
            _zoomBasePos = _cam.transform.parent.InverseTransformPoint(_groundPos);
            zoomType = 1;
        }
        else
        {
            // Otherwise the direction is refreshed from the first camera, and zoom backs off from
            // the rest position.
            _zoomDir = camera[0].transform.forward;
            _zoomBasePos = _initZoomPos;
            zoomType = 0;
        }

        targetZoom += _zoomDistDiff;

        var cachePos = _cam.transform.position;
        // Backs off from the base against the view direction; for example, base (0,0,0), _zoomDir
        // (0,-0.6,0.8) and zoom 10 give (0,6,-8).
        var moveTargetPos = _zoomBasePos - _zoomDir * targetZoom;

        // Checked against the position from before this frame's step.
        CheckZoomEnd(moveTargetPos, _cam.transform.localPosition);

        // _velocityZoom carries over between calls, which SmoothDamp needs to ease across frames.
        _cam.transform.localPosition = Vector3.SmoothDamp(_cam.transform.localPosition, moveTargetPos,
            ref _velocityZoom, ControllStock._zoomSmoothTime, ControllStock._zoomMaxSpeed);

        // World-space movement this frame, measured across the SmoothDamp step.
        var changePos = _cam.transform.position - cachePos;

        if (zoomType == 1)
            GameCameraController.Instance.Dislocation += changePos;
    }

    public override void InitCamera(Camera[] cameras)
    {
        // The array is only tested for null; the rest position comes from _cam.
        if (cameras != null) _initZoomPos = _cam.transform.localPosition;
    }

    /// <summary>
    /// Snaps the camera to the zoomed spot at once and arms the animation. Since startPosition
    /// equals that spot, UpdateZoom only moves the camera if its targetZoom differs from the one
    /// given here.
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
    /// Clamps x and z into a 10-unit margin inside the bounds and returns true if either was
    /// changed; y is never touched.
    /// </summary>
    public override bool CheckOutOfBound(Vector3 i_vCheckBoundMin, Vector3 i_vCheckBoundMax,
        ref Vector3 o_vPosForCache)
    {
        var bOutOfBound = false;

        // The lower test is strict and the upper one is not, so an x exactly at max - 10 reports
        // out of bound although its value stays. For example, with min 0 and max 100, 5 becomes 10
        // and 95 becomes 90.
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

        // Same clamp for z. When the range is narrower than 20, a low value is still raised to min
        // + 10, because the upper test is then skipped.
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
} // class CamComponent_Replay
