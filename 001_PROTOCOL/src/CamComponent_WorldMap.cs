using System;
using UnityEngine;

/// <summary>
/// World map camera: the server castles stand on the ground plane, the view pans over it and zooms
/// along its forward direction. WorldMapController sets BasePos and the bounds around the castles.
/// Taps send OnClick to the castle hit.
/// </summary>
public class CamComponent_WorldMap : DCamComponent
{
    private Vector3 _initZoomPos = Vector3.zero;
    private Vector3 _zoomBasePos = Vector3.zero;

    public override bool PickObject(Camera camera, Vector3 position, out Vector3 point)
    {
        var ray = camera.ScreenPointToRay(position);
        RaycastHit hit;
        var result = Physics.Raycast(ray, out hit, 180.0f);
        point = hit.point;

        return result;
    }

    public override void OnClickProc(Ray ray, LayerMask layerMask, ref bool isHit)
    {
        // The incoming mask holds a layer index, as for the other components.
        layerMask = 1 << (int) layerMask;
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 2000.0f, (int) layerMask))
        {
            SetMoveSmoothTime(ControllStock._moveSmoothTime_Normal);
            hit.collider.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            isHit = true;
        }
    }

    public override void OnDragProc(bool isMultiTouch, Vector2 delta)
    {
        SetMoveSmoothTime(ControllStock._moveSmoothTime_OnDrag);
    }

    public override void OnEnter()
    {
        base.OnEnter();
        GameCameraController.Instance.SetCameraState(GameCameraController.CameraLayerType.C0, true);
        SetColoudFx(false);

        _zoomBasePos = _initZoomPos;
        _planeZoomTarget = new Plane(Vector3.up, _initZoomPos);
        ResetZoomBase();
    }

    public override void OnExit()
    {
        GameCameraController.Instance.ClearTargeting();
        base.OnExit();
    }

    public override Vector3 MoveCamera(Camera camera, Vector2 delta)
    {
        return MoveCameraPerspectiveImpl(camera, delta);
    }

    public override void UpdateCamera(Camera[] _gameCams, Transform _camRoot, ref Action camMoveCallBack)
    {
        var maxSpeed = 0.0f;
        if (CheckDistance(_camRoot, ref camMoveCallBack, ref maxSpeed))
            SmoothUpdate(_camRoot, maxSpeed);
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

    public override void NotifyCamera(Transform _camRoot)
    {
        if ((_targetPos - _camRoot.position).sqrMagnitude < 1.75f)
            GameCameraController.Instance.NotifyStopCamCoord(_targetPos);

        if (_targetPos != _camRoot.position)
            GameCameraController.Instance.NotifyCamCoord(_camRoot.position);
    }

    /// <summary>
    /// The camera backs off along the zoom direction by targetZoom from its base: the touched
    /// ground point when there is one, else its initial local position.
    /// </summary>
    public override void UpdateZoom(Camera[] camera, float targetZoom)
    {
        var anchored = _groundPos != Vector3.zero;
        if (anchored)
        {
            _zoomBasePos = _cam.transform.parent.InverseTransformPoint(_groundPos);
        }
        else
        {
            _zoomDir = camera[0].transform.forward;
            _zoomBasePos = _initZoomPos;
        }

        targetZoom += _zoomDistDiff;
        var camWPos = _cam.transform.position;
        var zoomPos = _zoomBasePos - _zoomDir * targetZoom;
        CheckZoomEnd(zoomPos, _cam.transform.localPosition);
        _cam.transform.localPosition = Vector3.SmoothDamp(_cam.transform.localPosition, zoomPos, ref _velocityZoom,
            ControllStock._zoomSmoothTime, ControllStock._zoomMaxSpeed);

        if (anchored)
            GameCameraController.Instance.Dislocation += _cam.transform.position - camWPos;
    }

    public override void InitCamera(Camera[] cameras)
    {
        if (cameras != null)
            _initZoomPos = _cam.transform.localPosition;
    }

    public override void StartZoomEvent(Camera[] camera, float targetZoom)
    {
        _cam.transform.localPosition = _initZoomPos - camera[0].transform.forward * targetZoom;
    }

    /// <summary>
    /// Keeps the root inside the box from i_vCheckBoundMin to i_vCheckBoundMax on x and z; y is
    /// left as it is.
    /// </summary>
    public override bool CheckOutOfBound(Vector3 i_vCheckBoundMin, Vector3 i_vCheckBoundMax,
        ref Vector3 o_vPosForCache)
    {
        var ret = false;
        if (o_vPosForCache.x < i_vCheckBoundMin.x)
        {
            o_vPosForCache.x = i_vCheckBoundMin.x;
            ret = true;
        }
        else if (o_vPosForCache.x > i_vCheckBoundMax.x)
        {
            o_vPosForCache.x = i_vCheckBoundMax.x;
            ret = true;
        }

        if (o_vPosForCache.z < i_vCheckBoundMin.z)
        {
            o_vPosForCache.z = i_vCheckBoundMin.z;
            ret = true;
        }
        else if (o_vPosForCache.z > i_vCheckBoundMax.z)
        {
            o_vPosForCache.z = i_vCheckBoundMax.z;
            ret = true;
        }

        return ret;
    }
}
