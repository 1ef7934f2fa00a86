/*
 * Camera behaviour for the perspective field view. It turns taps into ground selections or object
 * clicks, drags into camera moves, and zoom requests into smoothed camera-local offsets.
 * OnClickProc raycasts the tap: a ground hit goes through ProcessDialog, which opens the field
 * selection dialog at the hit point and retargets the camera, while any other collider gets an
 * OnClick message. The _canInteract flag links the handlers, because OnDragProc clears it so the
 * tap that ends a drag only re-arms it. OnEnter and StartZoomEvent both build on _initZoomPos,
 * which holds zero until InitCamera records the camera's local position.
 */
using System;
using GameLogic.Field;
using UnityEngine;

public class CamComponent_Field : DCamComponent
{
    /// <summary>
    /// Set by StartZoomEvent. UpdateZoom clears it once the timed start zoom has run its duration,
    /// or at once when that duration is zero.
    /// </summary>
    private bool bStartCameraEvent;
    /// <summary>
    /// Cleared on every drag frame so the next ground tap is absorbed instead of opening the
    /// dialog; that tap sets it back to true.
    /// </summary>
    private bool _canInteract = true;
    /// <summary>
    /// Time.time when StartZoomEvent ran; UpdateZoom measures the elapsed lerp time from here.
    /// </summary>
    private float fStartTime;
    private Vector3 _initZoomPos = Vector3.zero;
    /// <summary>
    /// Point the zoom offset is measured from: either _initZoomPos or the ground point in the
    /// camera parent's space.
    /// </summary>
    private Vector3 _zoomBasePos = Vector3.zero;
    private Vector3 startPosition;
    /// <summary>
    /// 0 zooms about _initZoomPos; 1 zooms about the ground point and feeds the camera's world
    /// shift into Dislocation.
    /// </summary>
    private int zoomType;

    protected override void Awake()
    {
        base.Awake();
    }

    /// <summary>
    /// Casts the screen point up to 180 units against all layers; point is only meaningful when
    /// this returns true.
    /// </summary>
    public override bool PickObject(Camera camera, Vector3 position, out Vector3 point)
    {
        var ray = camera.ScreenPointToRay(position);
        RaycastHit hit;
        var result = Physics.Raycast(ray, out hit, 180.0f);
        point = hit.point;

        return result;
    }

    /// <summary>
    /// isHit stays untouched only when the ray strikes nothing; every path after a hit sets it
    /// true.
    /// </summary>
    public override void OnClickProc(Ray ray, LayerMask layerMask, ref bool isHit)
    {
        // The incoming value is used as a layer index and shifted into a one-bit mask, so layer 8
        // becomes 1 << 8 = 256 and only that layer is tested.
        layerMask = 1 << (int) layerMask;
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 200.0f, (int) layerMask))
        {
            if (hit.collider.gameObject)
            {
                // A hit on the layer named C0 counts as ground, so any fleet command and picked
                // object are cleared before the tap is handled.
                if (hit.collider.gameObject.layer == LayerMask.NameToLayer("C0"))
                {
                    GameCameraController.Instance.SetFieldFleetCommand(null);
                    UIFormManager.Instance.SetPickedGameObject(null);

                    if (OnHitGround != null)
                        OnHitGround();

                    // A tap right after a drag takes the else branch: it keeps drag smoothing and
                    // re-arms _canInteract without calling ProcessDialog, so releasing a drag does
                    // not select a tile.
                    if (_canInteract)
                    {
                        SetMoveSmoothTime(ControllStock._moveSmoothTime_Normal);

                        ProcessDialog(hit);
                    }
                    else
                    {
                        SetMoveSmoothTime(ControllStock._moveSmoothTime_OnDrag);
                        _canInteract = true;
                    }

                    // Any ground tap collapses the expanded child buttons of the main button
                    // dialog.
                    var bmButton =
                        UIFormManager.Instance.GetUIForm<MainBmButtonDlg>("MainBmButtonDlg", "UI Root");

                    if (null != bmButton && bmButton.IsShowChildButtonAll())
                        bmButton.CloseChildButtonAll();
                }
                else
                {
                    // Non-ground hit: when the selection dialog forbids opening, the click is
                    // consumed without reaching the collider.
                    var fieldDlg = UIFormManager.Instance.GetUIForm<MainFieldSelectDlg>();
                    if (!fieldDlg.AllowOpenDlg)
                    {
                        isHit = true;
                        return;
                    }

                    // A FieldFixture hit notifies ground listeners and closes an open selection
                    // dialog before the fixture gets its click.
                    if (hit.collider.GetComponent<FieldFixture>())
                    {
                        if (OnHitGround != null)
                            OnHitGround();

                        if (fieldDlg.Visible)
                            UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");

                        _canInteract = true;
                    }

                    SetMoveSmoothTime(ControllStock._moveSmoothTime_Normal);

                    // DontRequireReceiver lets colliders without an OnClick handler be clicked
                    // without Unity logging an error.
                    hit.collider.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                }

                isHit = true;
            }
        }
    }

    /// <summary>
    /// Each drag frame switches to drag smoothing, refreshes the bottom dialog's coordinate readout
    /// from FieldPosition.current, and clears _canInteract.
    /// </summary>
    public override void OnDragProc(bool isMultiTouch, Vector2 delta)
    {
        SetMoveSmoothTime(ControllStock._moveSmoothTime_OnDrag);

        var mbd = UIFormManager.Instance.GetUIForm<MainBottomDlg>("MainBottomDlg", "UI Root");
        if (mbd)
            mbd.ChangeCoordinate(FieldPosition.current.x, FieldPosition.current.y);

        _canInteract = false;

        var mbm = UIFormManager.Instance.GetUIForm<MainBmButtonDlg>("MainBmButtonDlg", "UI Root");
        if (null != mbm && mbm.IsShowChildButtonAll())
            mbm.CloseChildButtonAll();
    }

    public override void OnDragEndProc(bool isMultiTouch)
    {
    }

    /// <summary>
    /// On every entry this rebuilds the zoom base from _initZoomPos and resets zoomType to 0. It
    /// then applies the culling and max-zoom options to this component.
    /// </summary>
    public override void OnEnter()
    {
        base.OnEnter();

        GameCameraController.Instance.SetCameraState(GameCameraController.CameraLayerType.C0, true);

        SetColoudFx(true);

        _zoomBasePos = _initZoomPos;
        _planeZoomTarget = new Plane(Vector3.up, _initZoomPos);

        ResetZoomBase();
        zoomType = 0;

        OptionManager.Instance.Apply_CullingSetting();
        OptionManager.Instance.Apply_MaxZoom(this);
    }

    public override void OnExit()
    {
        GameCameraController.Instance.ClearTargeting();
        base.OnExit();
    }

    /// <summary>
    /// Reached only for ground taps while _canInteract is true. If the selection dialog was open
    /// with nothing picked, the tap just closes it. Otherwise, unless an isle move is running, it
    /// shows the assault error or opens the dialog for the tapped cell, then moves the camera
    /// target to the hit point.
    /// </summary>
    private void ProcessDialog(RaycastHit hit)
    {
        var close = false;
        var fieldDlg = UIFormManager.Instance.GetUIForm<MainFieldSelectDlg>();
        if (fieldDlg.Visible && UIFormManager.Instance.GetPickedGameObject() == null)
        {
            close = true;
            UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
        }

        // When the current field object has either of the two listed build kinds, it is hidden on
        // any ground tap.
        if (null != FieldObject.CurFieldObject)
            if (FieldObject.CurFieldObject.foBuild.ndtKind == 1441 ||
                FieldObject.CurFieldObject.foBuild.ndtKind == 1601)
            {
                FieldObject.CurFieldObject.ShowVisible(false);
            }

        // When the tap only closed the dialog, the camera target is left unchanged.
        if (!close)
        {
            if (BuildingMove.MyselfAssultIsleMove || BuildingMove.MyselfIsleMove)
                return;

            if (NrTSingleton<Territory>.Instance.IsAssaulting())
            {
                UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");

                var popUp = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                popUp.Set
                (ValtaNix.NTextManager.Instance.GetText("ERROR_TELEPORT_CANT_DURING_ASSAULT"),
                    "Round_Alarm");
            }
            else
            {
                // The hit point is truncated to ints on x and z; for example, (12.7, 0, 30.2)
                // checks cell (12, 30), and an invalid cell aborts before the camera moves.
                if (!PublicMethod.IsValidCoordPosition(((int) hit.point.x), ((int) hit.point.z)))
                {
                    PopUpAlarmDlg.SetPoupAlramDlg(ValtaNix.NTextManager.Instance.GetText("ERROR_LOCATION_CANT_MOVE"));
                    return;
                }

                // The builder describes an empty cell at the same truncated coordinates, narrowed
                // to short.
                var fieldObjBuilder = new FieldObjBuilder {x = (short) hit.point.x, y = (short) hit.point.z};
                fieldObjBuilder.cell.occupancy = GameLogic.Field.Field.Occupancy.Empty;

                AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_F_field");
                fieldDlg.SetParent(null, hit.point, new Vector3(0.0069f, 0.0069f, 0.0069f));
                fieldDlg.Open();
                fieldDlg.SetSelectedFieldObject(fieldObjBuilder, FleetState.None);
            }

            // Both the assault popup path and the dialog-open path reach this, so the camera
            // glides to the tapped point in either case.
            GameCameraController.Instance.SetTargetPos(hit.point, true, false);
        }
    }

    public override Vector3 MoveCamera(Camera camera, Vector2 delta)
    {
        return MoveCameraPerspectiveImpl(camera, delta);
    }

    /// <summary>
    /// While a fleet command is active, the camera is pinned to the fleet object instead of using
    /// the usual smooth move. It reports its coordinates at most once per 10 seconds, and a start
    /// time of 0 suppresses the reports.
    /// </summary>
    public override void UpdateCamera(Camera[] _gameCams, Transform _camRoot, ref Action camMoveCallBack)
    {
        if (GameCameraController.Instance.FieldFleetCommand != null)
        {
            if (GameCameraController.Instance.FieldFleetObject != null)
            {
                ResetZoomBase();
                // The root sits at the fleet's position, offset by fixed amounts on x and z;
                // _targetPos is kept equal to it.
                _camRoot.position =
                    new Vector3(
                        GameCameraController.Instance.FieldFleetObject.transform.position.x - 1.0907f,
                        GameCameraController.Instance.FieldFleetObject.transform.position.y,
                        GameCameraController.Instance.FieldFleetObject.transform.position.z - 1.0606f);
                _targetPos = _camRoot.position;
            }


            if (GameCameraController.Instance.FleetCommandStartTime == 0.0f)
                return;

            // Once more than 10 s has passed, the report is sent and the timer restarts; for
            // example, start 5.0 at Time.time 15.5 sends the report and sets the start to 15.5.
            if (Time.time - GameCameraController.Instance.FleetCommandStartTime > 10.0f)
            {
                GameCameraController.Instance.NotifyCamCoord(_camRoot.position);
                GameCameraController.Instance.FleetCommandStartTime = Time.time;
            }

            return;
        }

        var time = 0.0f;
        // CheckDistance decides whether movement remains and supplies the time that SmoothUpdate
        // uses.
        if (CheckDistance(_camRoot, ref camMoveCallBack, ref time))
            SmoothUpdate(_camRoot, time);
    }

    /// <summary>
    /// Freezes the camera where it is: the target becomes the current position and drag speed drops
    /// to zero. Pending target-move and smooth-end handlers fire so listeners hear of the stop, and
    /// the fix flag is cleared only when release is set.
    /// </summary>
    public override void StopMoveForce(Transform _camRoot)
    {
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

    /// <summary>
    /// Reports the final target coordinate before the base end handling runs.
    /// </summary>
    protected override void OnTargetMoveEnd()
    {
        GameCameraController.Instance.NotifyStopCamCoord(_targetPos);
        base.OnTargetMoveEnd();
    }

    /// <summary>
    /// A stop is reported within sqrt(1.75) ≈ 1.32 units of the target. While the camera is not
    /// exactly at the target, its position is reported too, so both calls can fire in one frame.
    /// </summary>
    public override void NotifyCamera(Transform _camRoot)
    {
        if ((_targetPos - _camRoot.position).sqrMagnitude < 1.75f)
            GameCameraController.Instance.NotifyStopCamCoord(_targetPos);

        if (_targetPos != _camRoot.position)
            GameCameraController.Instance.NotifyCamCoord(_camRoot.position);
    }

    /// <summary>
    /// During the start event, the camera is lerped linearly from startPosition toward the zoomed
    /// end; with a 2 s duration and 0.5 s elapsed it sits 25% of the way. After the duration, or
    /// when the duration is 0, normal SmoothDamp zoom takes over.
    /// </summary>
    public override void UpdateZoom(Camera[] camera, float targetZoom)
    {
        if (bStartCameraEvent)
        {
            if (ControllStock._stageStartZoomTime != 0.0f)
            {
                if (Time.time - fStartTime <= ControllStock._stageStartZoomTime)
                {
                    var end = _initZoomPos - camera[0].transform.forward * targetZoom;
                    _cam.transform.localPosition = Vector3.Lerp(startPosition, end,
                        (Time.time - fStartTime) / ControllStock._stageStartZoomTime);

                    return;
                }
            }
        }

        bStartCameraEvent = false;
        // With a ground point, the zoom pivots on that point in the parent's local space and keeps
        // the existing _zoomDir. Without one, the direction resets to camera[0]'s forward and the
        // base resets to _initZoomPos.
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

        // _zoomDistDiff shifts the requested distance, and zoomPos lies that many units back along
        // _zoomDir from the base.
        targetZoom += _zoomDistDiff;
        var camWPos = _cam.transform.position;
        var zoomPos = _zoomBasePos - _zoomDir * targetZoom;
        CheckZoomEnd(zoomPos, _cam.transform.localPosition);
        _cam.transform.localPosition = Vector3.SmoothDamp(_cam.transform.localPosition, zoomPos, ref _velocityZoom,
            ControllStock._zoomSmoothTime, ControllStock._zoomMaxSpeed);

        // When zooming about a ground point, this frame's world shift is added to Dislocation.
        var delta = _cam.transform.position - camWPos;
        if (zoomType == 1)
            GameCameraController.Instance.Dislocation += delta;
    }

    /// <summary>
    /// Records the camera's current local position as the zoom origin; the array only gates the
    /// call.
    /// </summary>
    public override void InitCamera(Camera[] cameras)
    {
        if (cameras != null)
            _initZoomPos = _cam.transform.localPosition;
    }

    /// <summary>
    /// Snaps the camera targetZoom units back along camera[0]'s forward from _initZoomPos, and
    /// starts the timer that UpdateZoom's lerp reads.
    /// </summary>
    public override void StartZoomEvent(Camera[] camera, float targetZoom)
    {
        bStartCameraEvent = true;
        fStartTime = Time.time;

        var start = _initZoomPos - camera[0].transform.forward * targetZoom;
        startPosition = start;
        _cam.transform.localPosition = start;
    }

    /// <summary>
    /// Keeps the cached position at least 10 units inside the bounds on x and z, returning true
    /// when either axis was moved; for example, min.x 0 and x 4 gives 10. Because the test uses
    /// &gt;=, a value exactly at max minus 10 keeps its value but still returns true.
    /// </summary>
    public override bool CheckOutOfBound(Vector3 i_vCheckBoundMin, Vector3 i_vCheckBoundMax,
        ref Vector3 o_vPosForCache)
    {
        var ret = false;
        //좌 Bound 체크
        if (o_vPosForCache.x < i_vCheckBoundMin.x + 10.0f)
        {
            o_vPosForCache.x = i_vCheckBoundMin.x + 10.0f;
            ret = true;
        }
        //우 Bound 체크
        else if (o_vPosForCache.x >= i_vCheckBoundMax.x - 10.0f)
        {
            o_vPosForCache.x = i_vCheckBoundMax.x - 10.0f;
            ret = true;
        }

        //하 Bound 체크
        if (o_vPosForCache.z < i_vCheckBoundMin.z + 10.0f)
        {
            o_vPosForCache.z = i_vCheckBoundMin.z + 10.0f;
            ret = true;
        }
        //상 Bound 체크
        else if (o_vPosForCache.z >= i_vCheckBoundMax.z - 10.0f)
        {
            o_vPosForCache.z = i_vCheckBoundMax.z - 10.0f;
            ret = true;
        }

        return ret;
    }
}
