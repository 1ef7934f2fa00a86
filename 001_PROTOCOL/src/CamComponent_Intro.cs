/*
 * Camera behaviour for the intro. It uses the same perspective pan, zoom, bounds and notification
 * handling as the field camera, but taps only pass OnClick to non-ground colliders and drags do
 * nothing. UpdateZoom plays the timed start zoom set up by StartZoomEvent, then falls back to
 * SmoothDamp about the ground point or _initZoomPos. InitCamera records _initZoomPos, which
 * OnEnter and StartZoomEvent build on.
 */
using System;
using GameLogic.Field;
using UnityEngine;

public class CamComponent_Intro : DCamComponent
{
    /// <summary>
    /// Set by StartZoomEvent; cleared by UpdateZoom once the start zoom ends.
    /// </summary>
    private bool bStartCameraEvent;
    private float fStartTime;
    /// <summary>
    /// Camera local position recorded by InitCamera; zero until then.
    /// </summary>
    private Vector3 _initZoomPos = Vector3.zero;
    private Vector3 _zoomBasePos = Vector3.zero;
    private Vector3 startPosition;
    /// <summary>
    /// 0 zooms about _initZoomPos; 1 zooms about the ground point and adds the world shift to
    /// Dislocation.
    /// </summary>
    private int zoomType;

    public override bool PickObject(Camera camera, Vector3 position, out Vector3 point)
    {
        var ray = camera.ScreenPointToRay(position);
        RaycastHit hit;
        var result = Physics.Raycast(ray, out hit, 180.0f);
        point = hit.point;

        return result;
    }

    /// <summary>
    /// Ground (C0) hits are ignored, and isHit is never set. Other hits receive OnClick with the
    /// default options, which require a receiver, and only while the dialog allows opening.
    /// </summary>
    public override void OnClickProc(Ray ray, LayerMask layerMask, ref bool isHit)
    {
        layerMask = 1 << (int) layerMask;
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 200.0f, (int) layerMask))
        {
            if (hit.collider.gameObject)
                if (hit.collider.gameObject.layer != LayerMask.NameToLayer("C0"))
                {
                    var fieldDlg = UIFormManager.Instance.GetUIForm<MainFieldSelectDlg>();
                    if (!fieldDlg.AllowOpenDlg)
                        return;

                    hit.collider.SendMessage("OnClick");
                }
        }
    }

    /// <summary>
    /// Empty, so dragging neither changes smoothing nor blocks taps.
    /// </summary>
    public override void OnDragProc(bool isMultiTouch, Vector2 delta)
    {
    }

    /// <summary>
    /// Unlike the field camera, this leaves zoomType and the option settings untouched.
    /// </summary>
    public override void OnEnter()
    {
        base.OnEnter();

        GameCameraController.Instance.SetCameraState(GameCameraController.CameraLayerType.C0, true);

        SetColoudFx(true);

        _zoomBasePos = _initZoomPos;
        _planeZoomTarget = new Plane(Vector3.up, _initZoomPos);

        ResetZoomBase();
    }

    public override void OnExit()
    {
        GameCameraController.Instance.ClearTargeting();
        base.OnExit();
    }

    /// <summary>
    /// Closes the selection dialog when nothing is picked, hides the current object of either
    /// listed kind, and retargets the camera to the hit point without opening any dialog.
    /// </summary>
    private void ProcessDialog(RaycastHit hit)
    {
        if (UIFormManager.Instance.GetUIForm<MainFieldSelectDlg>().Visible
            && UIFormManager.Instance.GetPickedGameObject() == null)
        {
            UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
        }

        if (null != FieldObject.CurFieldObject)
            if (FieldObject.CurFieldObject.foBuild.ndtKind == 1441 ||
                FieldObject.CurFieldObject.foBuild.ndtKind == 1601)
            {
                FieldObject.CurFieldObject.ShowVisible(false);
            }

        GameCameraController.Instance.SetTargetPos(hit.point, true, true);
    }

    public override Vector3 MoveCamera(Camera camera, Vector2 delta)
    {
        return MoveCameraPerspectiveImpl(camera, delta);
    }

    public override void UpdateCamera(Camera[] _gameCams, Transform _camRoot, ref Action camMoveCallBack)
    {
        var time = 0.0f;
        if (CheckDistance(_camRoot, ref camMoveCallBack, ref time))
            SmoothUpdate(_camRoot, time);
    }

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
    /// Within sqrt(1.75) ≈ 1.32 units a stop is reported, and while not exactly on target the
    /// position is reported as well.
    /// </summary>
    public override void NotifyCamera(Transform _camRoot)
    {
        if ((_targetPos - _camRoot.position).sqrMagnitude < 1.75f)
            GameCameraController.Instance.NotifyStopCamCoord(_targetPos);

        if (_targetPos != _camRoot.position)
            GameCameraController.Instance.NotifyCamCoord(_camRoot.position);
    }

    /// <summary>
    /// Timed lerp: with a 1.5 s duration and 0.75 s elapsed, the camera sits halfway between
    /// startPosition and the end. After that, or with a zero duration, the SmoothDamp path runs.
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
        // A ground point makes the zoom pivot there in parent space; otherwise the direction and
        // base reset to the camera forward and _initZoomPos.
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

        // zoomPos lies targetZoom plus _zoomDistDiff units back along _zoomDir from the base.
        targetZoom += _zoomDistDiff;
        var camWPos = _cam.transform.position;
        var zoomPos = _zoomBasePos - _zoomDir * targetZoom;
        CheckZoomEnd(zoomPos, _cam.transform.localPosition);
        _cam.transform.localPosition = Vector3.SmoothDamp(_cam.transform.localPosition, zoomPos, ref _velocityZoom,
            ControllStock._zoomSmoothTime, ControllStock._zoomMaxSpeed);

        // Only ground-point zooms pass their world shift on to Dislocation.
        var delta = _cam.transform.position - camWPos;
        if (zoomType == 1)
            GameCameraController.Instance.Dislocation += delta;
    }

    public override void InitCamera(Camera[] cameras)
    {
        if (cameras != null)
            _initZoomPos = _cam.transform.localPosition;
    }

    /// <summary>
    /// Also resets zoomType to 0, so the first frames after the event ends do not feed Dislocation
    /// until UpdateZoom picks the type again.
    /// </summary>
    public override void StartZoomEvent(Camera[] camera, float targetZoom)
    {
        bStartCameraEvent = true;
        fStartTime = Time.time;

        var start = _initZoomPos - camera[0].transform.forward * targetZoom;
        startPosition = start;
        _cam.transform.localPosition = start;
        zoomType = 0;
    }

    /// <summary>
    /// Keeps a 10-unit margin on x and z. Per axis only one side is clamped, with the minimum
    /// checked first, and the function returns true when anything moved.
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
