/*
 * Story-mode camera behaviour for the shared camera controller, supplied as DCamComponent
 * overrides. Clicks on the C0 layer alternate through _canInteract: one opens the dialog path and
 * moves the camera to the point, and the next calls OnHitGround. Dragging resets _canInteract to
 * false. Clicks on other layers are sent OnClick while the field select dialog allows opening.
 * OnEnter rebuilds the zoom base and plane from the rest position that InitCamera recorded, and
 * panning and zoom follow the same target-easing and view-direction scheme as the other camera
 * components.
 */
using UnityEngine;

public class CamComponent_Story : DCamComponent
{
    /// <summary>
    /// Decides whether the next C0 click runs ProcessDialog (true) or OnHitGround (false); clicks,
    /// FieldFixture hits and drags flip it.
    /// </summary>
    private bool _canInteract = true;
    private Vector3 _zoomBasePos = Vector3.zero;
    /// <summary>
    /// Rest local position from InitCamera; OnEnter and zoom both build on it, and it is
    /// Vector3.zero if InitCamera has not run.
    /// </summary>
    private Vector3 _initZoomPos = Vector3.zero;

    /// <summary>
    /// 1 while zooming toward _groundPos; only then does UpdateZoom add its movement to
    /// Dislocation.
    /// </summary>
    private int zoomType; // 0 == zoomdist, 1 == groundpos
    /// <summary>
    /// Opening zoom state set by StartZoomEvent and played by UpdateZoom.
    /// </summary>
    private bool bStartCameraEvent;
    private float fStartTime;
    private Vector3 startPosition;

    public override bool PickObject(Camera camera, Vector3 position, out Vector3 point)
    {
        // Casts 180 units against all layers; point is only meaningful when true is returned.
        var ray = camera.ScreenPointToRay(position);
        RaycastHit hit;
        var rayCastResult = Physics.Raycast(ray, out hit, 180f);
        point = hit.point;
        return rayCastResult;
    }

    public override void OnClickProc(Ray ray, LayerMask layerMask, ref bool isHit)
    {
        // The incoming value is treated as a layer index and turned into a one-bit mask.
        layerMask = 1 << layerMask;

        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 200f, layerMask))
            if (hit.collider.gameObject)
            {
                // Example sequence on C0: the first click runs ProcessDialog and clears
                // _canInteract, and the second switches to drag smoothing, calls OnHitGround and
                // sets it again.
                if (hit.collider.gameObject.layer == LayerMask.NameToLayer("C0"))
                {
                    if (_canInteract)
                    {
                        ProcessDialog(hit);
                        _canInteract = false;
                    }
                    else
                    {
                        SetMoveSmoothTime(ControllStock._moveSmoothTime_OnDrag);
                        if (OnHitGround != null) OnHitGround();
                        _canInteract = true;
                    }
                }
                else
                {
                    var dlgFleet = UIFormManager.Instance.GetUIForm<MainFieldSelectDlg>();
                    // Returning here leaves isHit unchanged, so a blocked dialog yields no hit.
                    if (!dlgFleet.AllowOpenDlg)
                        return;
                    // A FieldFixture hit also calls OnHitGround and re-arms _canInteract, so the
                    // next C0 click opens the dialog path.
                    if (hit.collider.GetComponent<FieldFixture>() != null)
                    {
                        if (OnHitGround != null) OnHitGround();
                        _canInteract = true;
                    }

                    // Non-ground targets use the normal smoothing time before receiving OnClick.
                    SetMoveSmoothTime(ControllStock._moveSmoothTime_Normal);
                    hit.collider.SendMessage("OnClick");
                }

                // Set for every hit except the early return above.
                isHit = true;
            }
    }

    public override void OnDragProc(bool isMultiTouch, Vector2 delta)
    {
        // A drag switches to drag smoothing and clears _canInteract, so the next C0 click goes to
        // the OnHitGround branch.
        SetMoveSmoothTime(ControllStock._moveSmoothTime_OnDrag);
        _canInteract = false;
    }


    public override void OnEnter()
    {
        base.OnEnter();
        GameCameraController.Instance.SetCameraState(GameCameraController.CameraLayerType.C0);
        SetColoudFx(true);

        // Zoom restarts from the rest position, with a horizontal plane through it used as the
        // zoom target plane.
        _zoomBasePos = _initZoomPos;
        _planeZoomTarget = new Plane(Vector3.up, _initZoomPos);
        ResetZoomBase();
    }

    public override void OnExit()
    {
        GameCameraController.Instance.ClearTargeting();
        base.OnExit();
    }

    private void ProcessDialog(RaycastHit hit)
    {
        // Closes the select dialog only when it is visible and nothing is currently picked.
        var dlg = UIFormManager.Instance.GetUIForm<MainFieldSelectDlg>();
        if (dlg.Visible)
            if (UIFormManager.Instance.GetPickedGameObject() == null)
                UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");

        // Hides the current field object when its ndtKind is one of these two values.
        if (null != FieldObject.CurFieldObject)
            if (FieldObject.CurFieldObject.foBuild.ndtKind == 1441 ||
                FieldObject.CurFieldObject.foBuild.ndtKind == 1601)
            {
                FieldObject.CurFieldObject.ShowVisible(false);
            }

        // Moves the camera toward the clicked point.
        GameCameraController.Instance.SetTargetPos(hit.point, true);
    }

    #region <CamControll_Component>

    // 스토리용.
    public override Vector3 MoveCamera(Camera camera, Vector2 delta)
    {
        // Panning uses the base perspective implementation.
        return MoveCameraPerspectiveImpl(camera, delta);
    }

    public override void UpdateCamera(Camera[] _gameCams, Transform _camRoot, ref System.Action camMoveCallBack)
    {
        var multiplier = 0.0f;

        // SmoothUpdate runs only while CheckDistance reports distance left.
        if (CheckDistance(_camRoot, ref camMoveCallBack, ref multiplier))
        {
            SmoothUpdate(_camRoot, multiplier);
        }
    }

    public override void StopMoveForce(Transform _camRoot)
    {
        // Targeting the current position stops smoothing at once; end handlers fire only for
        // running moves, and _fixFlag clears only under ControllStock._isReleasePT.
        _targetPos = _camRoot.position;

        _dragSpeed = 0.0f;
        _forceMove = false;

        if (_targetMove)
            OnTargetMoveEnd();
        if (_targetSmooth)
            OnTargetSmoothEnd();

        if (ControllStock._isReleasePT)
            _fixFlag = false;
    }

    public override void NotifyCamera(Transform _camRoot)
    {
        // A squared distance under 1.75 reports arrival at the target, and any offset also reports
        // the current position.
        if ((_targetPos - _camRoot.position).sqrMagnitude < 1.75f)
            GameCameraController.Instance.NotifyStopCamCoord(_targetPos);

        if (_targetPos != _camRoot.position)
            GameCameraController.Instance.NotifyCamCoord(_camRoot.position);
    }

    public override void UpdateZoom(Camera[] camera, float targetZoom)
    {
        if (bStartCameraEvent)
        {
            // Zero _stageStartZoomTime skips the animation and the division; for example, 1 s into
            // a 2 s zoom blends halfway.
            if (ControllStock._stageStartZoomTime != 0f && Time.time - fStartTime <= ControllStock._stageStartZoomTime)
            {
                var off = -camera[0].transform.forward * targetZoom;
                var targetPos = _initZoomPos + off;
                _cam.transform.localPosition =
                    Vector3.Lerp(startPosition, targetPos, (Time.time - fStartTime) / ControllStock._stageStartZoomTime);
                return;
            }
        }


        bStartCameraEvent = false;

        // A non-zero _groundPos anchors zoom at that point in parent-local space and keeps
        // _zoomDir; otherwise the rest position and the first camera's forward are used.
        if (_groundPos != Vector3.zero)
        {
            _zoomBasePos = _cam.transform.parent.InverseTransformPoint(_groundPos);
            zoomType = 1;
        }
        else
        {
            _zoomDir = camera[0].transform.forward;
            _zoomBasePos = _initZoomPos;
            zoomType = 0;
        }

        targetZoom += _zoomDistDiff;

        var cachePos = _cam.transform.position;
        // For example, an anchor of (0,0,0), a direction of (0,-0.6,0.8) and a distance of 10 give
        // (0,6,-8); _velocityZoom persists across frames for SmoothDamp.
        var moveTargetPos = _zoomBasePos - _zoomDir * targetZoom;

        CheckZoomEnd(moveTargetPos, _cam.transform.localPosition);

        _cam.transform.localPosition = Vector3.SmoothDamp(_cam.transform.localPosition, moveTargetPos,
            ref _velocityZoom, ControllStock._zoomSmoothTime, ControllStock._zoomMaxSpeed);

        var changePos = _cam.transform.position - cachePos;

        if (zoomType == 1)
            GameCameraController.Instance.Dislocation += changePos;
    }

    public override void InitCamera(Camera[] cameras)
    {
        // Only a null check on the array; the position comes from _cam.
        if (cameras != null) _initZoomPos = _cam.transform.localPosition;
    }

    public override void StartZoomEvent(Camera[] camera, float targetZoom)
    {
        bStartCameraEvent = true;
        fStartTime = Time.time;
        // Snaps to the zoomed spot and stores it as startPosition, so the Lerp moves only if
        // UpdateZoom's targetZoom differs.
        var off = -camera[0].transform.forward * targetZoom;
        var targetPos = _initZoomPos + off;

        startPosition = targetPos;
        _cam.transform.localPosition = targetPos;
        zoomType = 0;
    }

    /// <summary>
    /// Clamps x and z 10 units inside the bounds and returns true on any clamp; the upper test uses
    /// &gt;=, so x = max - 10 returns true unchanged, and with bounds 0..100, 5 becomes 10.
    /// </summary>
    public override bool CheckOutOfBound(Vector3 i_vCheckBoundMin, Vector3 i_vCheckBoundMax, ref Vector3 o_vPosForCache)
    {
        var bOutOfBound = false;

        if (o_vPosForCache.x < i_vCheckBoundMin.x + 10.0f)
        {
            o_vPosForCache.x = i_vCheckBoundMin.x + 10.0f;
            bOutOfBound = true;
        }
        else if (o_vPosForCache.x >= i_vCheckBoundMax.x - 10.0f)
        {
            o_vPosForCache.x = i_vCheckBoundMax.x - 10.0f;
            bOutOfBound = true;
        }

        if (o_vPosForCache.z < i_vCheckBoundMin.z + 10.0f)
        {
            o_vPosForCache.z = i_vCheckBoundMin.z + 10.0f;
            bOutOfBound = true;
        }
        else if (o_vPosForCache.z >= i_vCheckBoundMax.z - 10.0f)
        {
            o_vPosForCache.z = i_vCheckBoundMax.z - 10.0f;
            bOutOfBound = true;
        }

        return bOutOfBound;
    }

    #endregion <CamControll_Component>
} // class CamComponent_Story
