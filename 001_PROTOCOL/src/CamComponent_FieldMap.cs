/*
 * Camera behaviour for the orthographic field map. Taps pick map icons or a map point, drags pan
 * by converting pixels to world units, and zoom sets orthographicSize directly. OnEnter finds the
 * FieldMapContoller, records the zoom for icon scaling, and two frames later targets the stage's
 * last camera position. ScrollDownMap and CheckOutOfBound share _upScrollDown, which raises the
 * top bound by a fraction of the view height while it is set. OnClickProc branches on whether the
 * warehouse dialog exists, and in that case turns taps into port selections.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class CamComponent_FieldMap : DCamComponent
{
    /// <summary>
    /// Null when no such object is in the scene; each use checks it.
    /// </summary>
    private FieldMapContoller fieldMapController;
    /// <summary>
    /// Last applied orthographic size; the icon scale is revised only when the size changes.
    /// </summary>
    private float _prevZoom;
    private bool _upScrollDown;
    /// <summary>
    /// Fraction of the orthographic size used as the extra upward offset; size 10 gives 9 units.
    /// </summary>
    private float _upYposition = 0.9f;

    public CamComponent_FieldMap()
    {
    }

    public override bool PickObject(Camera camera, Vector3 position, out Vector3 point)
    {
        var ray = camera.ScreenPointToRay(position);
        RaycastHit hit;
        var result = Physics.Raycast(ray, out hit, 180.0f);
        point = hit.point;

        return result;
    }

    /// <summary>
    /// RaycastAll up to 10000 units sees stacked icons and the map plane together, limited to the
    /// single layer built from the incoming index.
    /// </summary>
    public override void OnClickProc(Ray ray, LayerMask layerMask, ref bool isHit)
    {
        layerMask = 1 << (int) layerMask;
        var hits = Physics.RaycastAll(ray, 10000.0f, (int) layerMask);

        // When the warehouse dialog exists, each hit named TestPlane is mapped to the nearest
        // port, and a positive id opens the warehouse for that port. isHit is not set on this
        // branch.
        var hasWareHouseDlg = UIFormManager.Instance.FindUIForm<WareHouseCityInfoDlg>("WareHouseMainDlg") !=
                              null;
        if (hits == null || hits.Length <= 0)
            return;

        if (hasWareHouseDlg)
        {
            foreach (var hit in hits)
            {
                if (hit.collider.gameObject.name.Equals("TestPlane"))
                {
                    var movePortId = FieldMapContoller.GetNearPortId(FieldMapContoller.TransformToField(hit.point));
                    if (movePortId > 0)
                        WareHouseDlg.OpenWareHouseDlg(movePortId);
                }
            }
        }
        else
        {
            // Otherwise, the icon hit closest to its own collider's origin wins; with <=, a later
            // hit at equal distance replaces the earlier one.
            Collider target = null;
            float shortestDistance = float.MaxValue;
            foreach (var hit in hits)
            {
                if (hit.collider.GetComponentInParent<FieldMapIconDlg>() != null)
                {
                    float distance = Vector3.Distance(hit.collider.gameObject.transform.position, hit.point);

                    if (distance <= shortestDistance)
                    {
                        shortestDistance = distance;
                        target = hit.collider;
                    }
                }
            }

            // The chosen icon handles the tap itself through TransformToField.
            if (target != null)
            {
                var dlg = target.gameObject.GetComponentInParent<FieldMapIconDlg>();
                if (dlg != null)
                    dlg.TransformToField();

                isHit = true;
            }

            // With no icon hit, the first TestPlane hit sends the user to the matching field
            // position, and the search stops there.
            if (target == null)
                foreach (var hit in hits)
                {
                    if (hit.collider.gameObject.name.Equals("TestPlane"))
                    {
                        target = hit.collider;
                        NrTSingleton<User>.Instance.ForceMoveFieldStage(FieldMapContoller.TransformToField(hit.point));
                        isHit = true;
                        break;
                    }
                }
        }
    }


    /// <summary>
    /// Only smoothing changes here; the pan distance itself comes from MoveCamera.
    /// </summary>
    public override void OnDragProc(bool isMultiTouch, Vector2 delta)
    {
        SetMoveSmoothTime(ControllStock._moveSmoothTime_OnDrag);
    }

    public override void OnEnter()
    {
        base.OnEnter();
        fieldMapController = FindObjectOfType<FieldMapContoller>();
        GameCameraController.Instance.SetCameraState(GameCameraController.CameraLayerType.C0, true);
        SetColoudFx(false);

        _upScrollDown = false;
        ResetZoomBase();

        _prevZoom = GameCameraController.Instance
            .GetCamera(GameCameraController.CameraLayerType.C0).orthographicSize;
        if (fieldMapController != null)
            fieldMapController.ReviseOccupyIconScaleFieldName(_prevZoom);

        // Started by name, so it runs as a coroutine on this component.
        StartCoroutine("MoveToCurPosition");
    }

    /// <summary>
    /// Waits two frames, then converts the stage's last camera position to map space. It keeps the
    /// controller's current z and sets the result as the camera target.
    /// </summary>
    private IEnumerator MoveToCurPosition()
    {
        yield return null;
        yield return null;
        var fieldMapMono = FieldMapManager.Get(GameLogic.Field.FieldType.Stage);
        if (fieldMapMono != null)
        {
            var vPos = FieldMapContoller
                .TransformToFieldMap(new Vector3(fieldMapMono.lastCamPos.x, 0, fieldMapMono.lastCamPos.z));

            vPos.z = GameCameraController.Instance.gameObject.transform.position.z;
            GameCameraController.Instance.SetTargetPos(vPos, false, true);
        }
    }

    /// <summary>
    /// Acts only while scrolled down and while the map component is current; the target is the
    /// controller's position raised by _upYposition times the orthographic size.
    /// </summary>
    private void MoveToDownPosition()
    {
        var camera = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C0);
        if (camera != null)
            if (_upScrollDown && GameCameraController.Instance.CurComponentType ==
                GameCameraController.CamComponentType.FieldMap)
            {
                var vPos = GameCameraController.Instance.gameObject.transform.position;
                vPos.y += _upYposition * camera.orthographicSize;

                GameCameraController.Instance.SetTargetPos(vPos, false, true);
            }
    }

    /// <summary>
    /// Repeat calls with the same state are ignored, and scrolling back up only clears the flag
    /// without moving the camera.
    /// </summary>
    public void ScrollDownMap(bool down)
    {
        if (_upScrollDown == down)
            return;

        _upScrollDown = down;
        if (down)
            MoveToDownPosition();
    }

    public override void OnExit()
    {
        GameCameraController.Instance.ClearTargeting();
        base.OnExit();

        CancelInvoke("MoveToCurPosition");
        CancelInvoke("MoveToDownPosition");
    }

    private void ProcessDialog(RaycastHit hit)
    {
    }

    /// <summary>
    /// Converts a pixel delta to world units from the visible extent. At size 5 on a 1000-px-tall
    /// screen the view is 10 units high, so 0.01 units per pixel, and a 100-px drag moves 1 unit.
    /// Width also scales by aspect, and z stays 0.
    /// </summary>
    public override Vector3 MoveCamera(Camera camera, Vector2 delta)
    {
        var camVertical = 2.0f * camera.orthographicSize;
        var height = camVertical / Screen.height;
        var camHorizontal = camVertical * camera.aspect;
        var width = camHorizontal / Screen.width;

        var result = Vector3.zero;
        result.x = delta.x * width;
        result.y = delta.y * height;

        return result;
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

    public override void NotifyCamera(Transform _camRoot)
    {
        if ((_targetPos - _camRoot.position).sqrMagnitude < 1.75f)
            GameCameraController.Instance.NotifyStopCamCoord(_targetPos);

        if (_targetPos != _camRoot.position)
            GameCameraController.Instance.NotifyCamCoord(_camRoot.position);
    }


    /// <summary>
    /// Applies the size at once with no smoothing; a null or empty array is ignored.
    /// </summary>
    public override void UpdateZoom(Camera[] cameras, float targetZoom)
    {
        if (cameras != null && cameras.Length > 0)
        {
            cameras[0].orthographicSize = targetZoom;
            if (_prevZoom != targetZoom && fieldMapController != null)
                fieldMapController.ReviseOccupyIconScaleFieldName(targetZoom);

            _prevZoom = targetZoom;
        }
    }

    public override void InitCamera(Camera[] cameras)
    {
    }

    public override void StartZoomEvent(Camera[] camera, float targetZoom)
    {
    }

    /// <summary>
    /// Works in x and y with half-extents: the half-height is the orthographic size and the
    /// half-width is that times aspect, centred on CamGroundPosition. An edge past a bound moves
    /// the cached coordinate so that edge lies on the bound. Without a C0 child camera, it returns
    /// false.
    /// </summary>
    public override bool CheckOutOfBound(Vector3 i_vCheckBoundMin, Vector3 i_vCheckBoundMax,
        ref Vector3 o_vPosForCache)
    {
        var c0 = NkUtil.GetChild<Camera>(_cam, "C0");

        if (c0 != null && _cam != null)
        {
            var camVertical = 1.0f * c0.orthographicSize;
            var camHorizontal = camVertical * c0.aspect;

            var camLeft = GameCameraController.Instance.CamGroundPosition.x - camHorizontal;
            var camRight = GameCameraController.Instance.CamGroundPosition.x + camHorizontal;
            var camBottom = GameCameraController.Instance.CamGroundPosition.y - camVertical;
            var camTop = GameCameraController.Instance.CamGroundPosition.y + camVertical;

            var boundBootom = i_vCheckBoundMin.y;
            var boundTop = i_vCheckBoundMax.y;

            // While scrolled down, the top bound rises by the same offset that MoveToDownPosition
            // uses.
            if (_upScrollDown)
                boundTop += _upYposition * c0.orthographicSize;

            var outSide = false;
            if (camLeft < i_vCheckBoundMin.x)
            {
                o_vPosForCache.x = i_vCheckBoundMin.x + camHorizontal;
                outSide = true;
            }

            if (camRight > i_vCheckBoundMax.x)
            {
                o_vPosForCache.x = i_vCheckBoundMax.x - camHorizontal;
                outSide = true;
            }

            if (camBottom < boundBootom)
            {
                o_vPosForCache.y = boundBootom + camVertical;
                outSide = true;
            }

            if (camBottom > boundTop)
            {
                o_vPosForCache.y = boundTop - camVertical;
                outSide = true;
            }

            if (camTop < boundBootom)
            {
                o_vPosForCache.y = boundBootom + camVertical;
                outSide = true;
            }

            if (camTop > boundTop)
            {
                o_vPosForCache.y = boundTop - camVertical;
                outSide = true;
            }

            return outSide;
        }

        return false;
    }
}
