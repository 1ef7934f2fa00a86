/*
 * Base behaviour for camera control components: it holds the tuning stock, the map bounds and the
 * target, force and zoom state, while subclasses override the empty input, update and bound-check
 * hooks. A subclass's update is expected to call CheckDistance first and then pass the speed it
 * returns to SmoothUpdate, which moves the camera root toward _targetPos and carries the zoom base
 * along with it. Zoom direction helpers raycast screen points against a ground plane to find a
 * zoom base (_groundPos). The per-frame zoom code then uses that base and calls CheckZoomEnd. Drag
 * helpers turn a pixel delta into a world move for orthographic or perspective cameras.
 */
using System;
using UnityEngine;

public class DCamComponent : MonoBehaviour
{
    protected const float _BOUND_CHECK_OFFSET = 10f;

    public static EventDelegate.Callback OnHitGround;
    public static EventDelegate.Callback OnHitObject = null;

    [SerializeField]
    private CamControllStock _controllStock;

    protected GameObject _cam;
    /// <summary>
    /// Horizontal plane through the origin (y = 0), built in Awake; drag, centre-zoom and
    /// forward-target raycasts hit this plane.
    /// </summary>
    private Plane mPlane;
    /// <summary>
    /// Plane used by SetZoomDir and SetDistDiff; no method here assigns it.
    /// </summary>
    protected Plane _planeZoomTarget;
    protected bool _targetSmooth;
    protected bool _targetMove;
    protected bool _forceMove;
    protected float _dragSpeed;
    /// <summary>
    /// Set on the first force frame after the pointer is released, so the fling speed is captured
    /// only once.
    /// </summary>
    protected bool _fixFlag;
    /// <summary>
    /// Point the camera root moves toward; CheckDistance may retarget it each frame during a force
    /// move.
    /// </summary>
    protected Vector3 _targetPos;
    private static GameObject cloudFx;
    private float dragSpeedFastest;
    protected float _zoomDistDiff;
    /// <summary>
    /// Any nonzero value is cleared, and the zoom base reset, once CheckZoomEnd finds the zoom
    /// finished.
    /// </summary>
    protected int autoZoom;

    public Action<Vector3, Vector3> onChangeZoomDir;

    [SerializeField]
    private Vector3 basePos = new Vector3(0f, 0f, 0f);
    [SerializeField]
    private Vector3 boundMin = new Vector3(0f, 0f, 0f);
    [SerializeField]
    private Vector3 boundMax = new Vector3(1024f, 0f, 1024f);
    [SerializeField]
    private Vector3 boundA = new Vector3(0f, 0f, 0f);
    [SerializeField]
    private Vector3 boundB = new Vector3(0f, 0f, 0f);
    [SerializeField]
    private Vector3 boundC = new Vector3(0f, 0f, 0f);
    [SerializeField]
    private Vector3 boundD = new Vector3(0f, 0f, 0f);

    protected Vector3 _forceStartPos = Vector3.zero;
    protected Vector3 _dirForce = Vector3.zero;
    protected Vector3 _velocityZoom = Vector3.zero;
    protected Vector3 _velocityMove = Vector3.zero;
    protected Vector3 _zoomDir = Vector3.zero;
    /// <summary>
    /// Zoom anchor on the ground; Vector3.zero means no base is set, so a base exactly at the
    /// origin counts as unset.
    /// </summary>
    protected Vector3 _groundPos = Vector3.zero;

    public bool isZoomEnd = true;

    // Scale of the headup and level plates over the zoom range (see GameCameraController.GetHeadupBasicSize).
    public float headupBasicSize = 1f;
    public float headupZoomRedutionRange = 0f;
    public float levelBasicSize = 1f;
    public float levelZoomRedutionRange = 0f;

    /// <summary>The point last asked for by SetTargetPos, before any shift that keeps it on screen.</summary>
    public Vector3 SelectPos { get; set; }

    public float ZOOM_MIN
    {
        get { return _controllStock._ZOOM_MIN; }
    }

    public float ZOOM_MAX
    {
        get { return _controllStock._ZOOM_MAX; }
    }

    public Vector3 BasePos
    {
        get { return basePos; }
        set { basePos = value; }
    }

    public Vector3 BoundMin
    {
        get { return boundMin; }
        set { boundMin = value; }
    }

    public Vector3 BoundMax
    {
        get { return boundMax; }
        set { boundMax = value; }
    }

    public Vector3 BoundA
    {
        get { return boundA; }
        set { boundA = value; }
    }

    public Vector3 BoundB
    {
        get { return boundB; }
        set { boundB = value; }
    }

    public Vector3 BoundC
    {
        get { return boundC; }
        set { boundC = value; }
    }

    public Vector3 BoundD
    {
        get { return boundD; }
        set { boundD = value; }
    }

    /// <summary>
    /// Because CamControllStock is a struct, this getter returns a copy; changes to the stock must
    /// go through the Set methods, which write the field itself.
    /// </summary>
    public CamControllStock ControllStock
    {
        get { return _controllStock; }
        set { _controllStock = value; }
    }

    public GameCameraController.CamComponentType eType { get; set; }

    public bool TargetSmooth
    {
        get { return _targetSmooth; }
        set { _targetSmooth = value; }
    }

    public bool TargetMove
    {
        get { return _targetMove; }
        set { _targetMove = value; }
    }

    public bool ForceMove
    {
        get { return _forceMove; }
        set { _forceMove = value; }
    }

    public float DragSpeed
    {
        get { return _dragSpeed; }
        set { _dragSpeed = value; }
    }

    public Vector3 ForceStartPos
    {
        get { return _forceStartPos; }
        set { _forceStartPos = value; }
    }

    public Vector3 DirForce
    {
        get { return _dirForce; }
        set { _dirForce = value; }
    }

    public Vector3 TargetPos
    {
        get { return _targetPos; }
        set { _targetPos = value; }
    }

    public Vector3 ZoomDir
    {
        get { return _zoomDir; }
    }

    public Vector3 GroundPosition
    {
        get { return _groundPos; }
        set { _groundPos = value; }
    }

    public float ZoomDistDiff
    {
        get { return _zoomDistDiff; }
    }

    public int AutoZoom
    {
        get { return autoZoom; }
        set { autoZoom = value; }
    }

    /// <summary>
    /// Sets up the ground plane, copies the normal tuning into the working values, then turns the
    /// four bound corners 45 degrees about Y. Corners later assigned through BoundA to BoundD are
    /// not turned.
    /// </summary>
    protected virtual void Awake()
    {
        mPlane = new Plane(Vector3.up, Vector3.zero);
        _controllStock.Init();
        boundA = Quaternion.AngleAxis(45f, Vector3.up) * boundA;
        boundB = Quaternion.AngleAxis(45f, Vector3.up) * boundB;
        boundC = Quaternion.AngleAxis(45f, Vector3.up) * boundC;
        boundD = Quaternion.AngleAxis(45f, Vector3.up) * boundD;
    }

    protected void EditorDebugSetting()
    {
        _controllStock.EditorDebugSetting();
    }

    public void SetZoomMin(float i_value)
    {
        _controllStock._ZOOM_MIN = i_value;
    }

    public void SetZoomMax(float i_value)
    {
        _controllStock._ZOOM_MAX = i_value;
    }

    /// <summary>
    /// Stores the value only when it does not exceed _ZOOM_MIN: with a minimum of 5, 3 is kept and
    /// 6 is silently ignored.
    /// </summary>
    public void SetAdditiveZoomMin(float i_value)
    {
        if (_controllStock._ZOOM_MIN - i_value >= 0f)
            _controllStock._zoomMinAdditive = i_value;
    }

    public void SetAdditiveZoomMax(float i_value)
    {
        _controllStock._zoomMaxAdditive = i_value;
    }

    public void SetZoomMaxSpeed(float i_value)
    {
        _controllStock._zoomMaxSpeed = i_value;
    }

    public void SetZoomSmoothTime(float i_value)
    {
        _controllStock._zoomSmoothTime = i_value;
    }

    public void SetZoomAmount(float i_value)
    {
        _controllStock._ZOOM_AMOUNT = i_value;
    }

    public void SetMoveSmoothTime(float i_value)
    {
        _controllStock._moveSmoothTime = i_value;
    }

    public void SetMoveMaxSpeed(float i_value)
    {
        _controllStock._moveMaxSpeed = i_value;
    }

    public void SetForceRatio(float i_value)
    {
        _controllStock._forceRatio = i_value;
    }

    public void SetRootGameObject(GameObject rootObject)
    {
        _cam = rootObject;
    }

    public virtual void InitCamera(Camera[] camera)
    {
    }

    /// <summary>Where a screen position meets the world; a component that picks overrides it.</summary>
    public virtual bool PickObject(Camera camera, Vector3 position, out Vector3 point)
    {
        point = Vector3.zero;
        return false;
    }

    public virtual void OnClickProc(Ray ray, LayerMask layerMask, ref bool isHit)
    {
    }

    public virtual void OnDragProc(bool isMultiTouch, Vector2 delta)
    {
    }

    public virtual void OnDragEndProc(bool isMultiTouch)
    {
    }

    public virtual void OnPressProc(bool isPressed, Ray ray, LayerMask layerMask, ref bool isHit)
    {
    }

    public virtual void OnScrollProc(float delta)
    {
    }

    public virtual void OnEnter()
    {
    }

    public virtual void OnExit()
    {
    }

    public virtual void StartZoomEvent(Camera[] camera, float targetZoom)
    {
    }

    public virtual void UpdateCamera(Camera[] _gameCams, Transform _camRoot, ref Action camMoveCallBack)
    {
    }

    public virtual void UpdateZoom(Camera[] camera, float targetZoom)
    {
    }

    public virtual Vector3 MoveCamera(Camera camera, Vector2 delta)
    {
        return MoveCameraOrtho(camera, delta);
    }

    public virtual bool CheckOutOfBound(Vector3 i_vCheckBoundMin, Vector3 i_vCheckBoundMax, ref Vector3 o_vPosForCache)
    {
        return false;
    }

    public virtual bool CheckOutOfBound(Vector3 i_vCheckBoundA, Vector3 i_vCheckBoundB, Vector3 i_vCheckBoundC, Vector3 i_vCheckBoundD, ref Vector3 o_vPosForCache)
    {
        return false;
    }

    /// <summary>Bound check of a component whose bounds are its own shape; o_vPosForCache is moved inside.</summary>
    public virtual bool CheckOutOfBound(ref Vector3 o_vPosForCache)
    {
        return false;
    }

    public virtual void StopMoveForce(Transform _camRoot)
    {
    }

    public virtual void NotifyCamera(Transform _camRoot)
    {
    }

    /// <summary>
    /// The cloud effect is static, so every component shares one instance. It is created under the
    /// C4 camera on the first call with true. A call with false before it exists does nothing. Each
    /// call resets its local transform to identity.
    /// </summary>
    protected void SetColoudFx(bool pState)
    {
        if (pState && cloudFx == null)
        {
            GameObject parent = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C4).gameObject;
            cloudFx = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_CAMERA_CLOUD, parent, default(Vector3), null, null, 0, true, 0f, -1, true);
        }

        if (cloudFx != null)
        {
            cloudFx.SetActive(pState);
            cloudFx.transform.localScale = Vector3.one;
            cloudFx.transform.localPosition = Vector3.zero;
            cloudFx.transform.localRotation = Quaternion.identity;
        }
    }

    /// <summary>
    /// Projects i_pos onto the line through i_posA and i_posB. For A=(10,0,0), B=(0,0,0) and
    /// pos=(3,0,5), the direction is (1,0,0) and the projection is 3, so the result is (3,0,0).
    /// When A equals B the direction is zero and B is returned.
    /// </summary>
    protected Vector3 GetClosetPos(Vector3 i_posA, Vector3 i_posB, Vector3 i_pos)
    {
        Vector3 dir = (i_posA - i_posB).normalized;
        float projection = Vector3.Dot(dir, i_pos - i_posB);
        return dir * projection + i_posB;
    }

    /// <summary>
    /// Signed perpendicular distance of pt3 from the line pt1→pt2, measured on the XZ plane only.
    /// Example: pt1=(0,0,0), pt2=(0,0,10), pt3=(2,0,5) gives (2·10 − 5·0)/10 = 2. A point on the +x
    /// side of a line running along +z is positive.
    /// </summary>
    protected float GetPointDistance(Vector3 pt1, Vector3 pt2, Vector3 pt3)
    {
        Vector3 toPoint = Vector3.zero;
        Vector3 line = Vector3.zero;
        toPoint.x = pt3.x - pt1.x;
        toPoint.y = 0f;
        toPoint.z = pt3.z - pt1.z;
        line.x = pt2.x - pt1.x;
        line.y = 0f;
        line.z = pt2.z - pt1.z;
        return (toPoint.x * line.z - toPoint.z * line.x) / Mathf.Sqrt(line.x * line.x + line.z * line.z);
    }

    /// <summary>
    /// Converts pixels to world units from the orthographic size: size 10 on a 1000-pixel screen
    /// gives 0.02 per pixel. Horizontal drag is turned 45° about Y, so 100 px becomes about (1.41,
    /// 0, −1.41). Vertical drag is added equally to x and z, so 100 px becomes (2, 0, 2).
    /// </summary>
    public virtual Vector3 MoveCameraOrtho(Camera camera, Vector2 delta)
    {
        float height = 2f * camera.orthographicSize;
        float unitPerPixelY = height / Screen.height;
        float width = height * camera.aspect;
        float unitPerPixelX = width / Screen.width;

        Vector3 move = Vector3.zero;
        move.x = delta.x * unitPerPixelX;
        move = Quaternion.Euler(0f, 45f, 0f) * move;
        move.x += delta.y * unitPerPixelY;
        move.z += delta.y * unitPerPixelY;
        return move;
    }

    /// <summary>
    /// Expects at least one hit, and a collider on the first one. Among hits carrying a UIWidget it
    /// keeps the one on the deepest panel. Ties keep the earlier hit. Any hit with a
    /// TerritoryObjectController overrides that choice; the first one found wins.
    /// </summary>
    protected Collider SelectHighUIPanelDepth(ref RaycastHit[] pHits)
    {
        Collider selected = pHits[0].collider;
        UIWidget topWidget = selected.GetComponent<UIWidget>();
        UIWidget widget = null;
        TerritoryObjectController territory = null;

        for (int i = 0; i < pHits.Length; i++)
        {
            if (pHits[i].collider == null)
                continue;

            widget = pHits[i].collider.GetComponent<UIWidget>();

            if (territory == null)
                territory = pHits[i].collider.GetComponent<TerritoryObjectController>();

            if (widget == null)
                continue;

            if (topWidget == null || topWidget.panel.depth < widget.panel.depth)
            {
                topWidget = widget;
                selected = pHits[i].collider;
            }
        }

        if (territory != null)
            selected = territory.GetComponent<Collider>();

        return selected;
    }

    /// <summary>
    /// Casts the current input point and the point one delta earlier onto the y = 0 plane and
    /// returns their difference, flattened. If either ray misses, the result is zero.
    /// </summary>
    protected Vector3 MoveCameraPerspectiveImpl(Camera camera, Vector2 delta)
    {
        Vector3 move = Vector3.zero;
        Ray ray = camera.ScreenPointToRay(_GetInputPoint());
        float dist = 0f;

        if (mPlane.Raycast(ray, out dist))
        {
            Vector3 current = ray.GetPoint(dist);
            Vector3 previous = current;

            ray = camera.ScreenPointToRay(_GetInputPoint() - new Vector3(delta.x, delta.y));
            if (mPlane.Raycast(ray, out dist))
                previous = ray.GetPoint(dist);

            move = current - previous;
            move.y = 0f;
        }
        return move;
    }

    /// <summary>
    /// Returns whether the root should keep moving this frame and writes its speed cap to
    /// _maxSpeed. The 3-unit check runs before the 0.01 snap, so the smooth end and the callback
    /// fire before arrival. The callback is cleared through the ref so it runs only once.
    /// </summary>
    protected bool CheckDistance(Transform _camRoot, ref Action camMoveCallBack, ref float _maxSpeed)
    {
        float distance = Vector3.Distance(_targetPos, _camRoot.position);

        if (distance < 3f && _targetSmooth)
        {
            OnTargetSmoothEnd();
            if (camMoveCallBack != null)
            {
                camMoveCallBack();
                camMoveCallBack = null;
            }
        }

        // Close enough: snap exactly onto the target and end any target move or force move.
        if (distance < 0.01f)
        {
            _camRoot.position = _targetPos;
            if (_targetMove)
                OnTargetMoveEnd();
            if (_forceMove)
                StopMoveForce(_camRoot);
            return false;
        }

        bool stop = false;
        float maxSpeed = ControllStock._moveMaxSpeed;

        if (_forceMove)
        {
            if (!_fixFlag && ControllStock._isReleasePT)
            {
                _fixFlag = true;
                // Fling speed is the distance dragged since the force started, times _forceRatio:
                // 20 units at a ratio of 0.5 gives 10.
                _dragSpeed = (_targetPos - _forceStartPos).magnitude * ControllStock._forceRatio;
                if (dragSpeedFastest < _dragSpeed)
                    dragSpeedFastest = _dragSpeed;
            }

            // Exponential decay: with _forceTimeRatio 2 and a 0.016 s frame, the speed loses 3.2%
            // this frame.
            _dragSpeed -= _dragSpeed * (ControllStock._forceTimeRatio * Time.deltaTime);

            if (0f > _dragSpeed || _dragSpeed > ControllStock._maxDragSpeed)
            {
                stop = true;
            }
            else
            {
                // Keeps the target one drag-speed ahead along the force direction. The speed cap
                // is the smaller of the drag speed and _moveMaxSpeed.
                _targetPos = _camRoot.position + _dirForce.normalized * _dragSpeed;
                maxSpeed = _dragSpeed;
                if (ControllStock._moveMaxSpeed < _dragSpeed)
                    maxSpeed = ControllStock._moveMaxSpeed;
            }
        }

        if (stop)
        {
            StopMoveForce(_camRoot);
            return false;
        }

        _maxSpeed = maxSpeed;
        return true;
    }

    /// <summary>
    /// _velocityMove carries the SmoothDamp state across frames. The zoom base is shifted by the
    /// same step, so it stays on the same ground point relative to the moving camera.
    /// </summary>
    protected void SmoothUpdate(Transform _camRoot, float maxSpeed)
    {
        Vector3 prevPos = _camRoot.position;
        _camRoot.position = Vector3.SmoothDamp(_camRoot.position, _targetPos, ref _velocityMove, ControllStock._moveSmoothTime, maxSpeed);
        MoveZoomBase(_camRoot.position - prevPos);
    }

    /// <summary>
    /// Only acts when a base is set, so repeated calls do not reset the controller's dislocation
    /// again.
    /// </summary>
    public void ResetZoomBase()
    {
        if (_groundPos != Vector3.zero)
        {
            _groundPos = Vector3.zero;
            _zoomDistDiff = 0f;
            GameCameraController.Instance.ResetDislocation();
        }
    }

    /// <summary>
    /// Input stays locked while ship focus mode is on or a smooth move is still pending.
    /// </summary>
    protected virtual void OnTargetMoveEnd()
    {
        _targetMove = false;
        if (!GameCameraController.Instance.IsShipFocusMode && !_targetSmooth)
            GameCameraController.Instance.LOCK = false;
    }

    /// <summary>
    /// Restores the normal move and zoom smooth times. It then unlocks the controller and passes
    /// the resulting lock state to the UI input block.
    /// </summary>
    protected virtual void OnTargetSmoothEnd()
    {
        SetZoomSmoothTime(ControllStock._zoomSmoothTime_Normal);
        SetMoveSmoothTime(ControllStock._moveSmoothTime_Normal);
        _targetSmooth = false;
        if (GameCameraController.Instance.LOCK)
            GameCameraController.Instance.LOCK = false;
        PublicUIMethod.BlockInput(GameCameraController.Instance.LOCK);
    }

    /// <summary>
    /// Starts from the camera's forward direction with no base. If the zoom centre hits the
    /// zoom-target plane, the hit becomes the base, the direction points at it and listeners are
    /// told. The raycast distance then feeds SetDistDiff.
    /// </summary>
    public void SetZoomDir(Camera camera, Vector2 zoomCenter)
    {
        Vector3 dir = camera.transform.forward;
        _groundPos = Vector3.zero;
        Ray ray = camera.ScreenPointToRay(zoomCenter);
        float dist = 0f;

        if (_planeZoomTarget.Raycast(ray, out dist))
        {
            _groundPos = ray.GetPoint(dist);
            dir = Vector3.Normalize(_groundPos - camera.transform.position);
            if (onChangeZoomDir != null)
                onChangeZoomDir(dir, _groundPos);
        }

        _zoomDir = dir;
        SetDistDiff(camera, dist);
    }

    /// <summary>
    /// How much farther the zoom-centre hit is than the point straight ahead: 55 versus 50 gives 5.
    /// The result is 0 when the distance passed in is 0 or the forward ray misses.
    /// </summary>
    private void SetDistDiff(Camera camera, float currentDist)
    {
        if (currentDist == 0f)
        {
            _zoomDistDiff = 0f;
            return;
        }

        Ray ray = new Ray(camera.transform.position, camera.transform.forward);
        float forwardDist = 0f;
        if (!_planeZoomTarget.Raycast(ray, out forwardDist))
            _zoomDistDiff = 0f;
        else
            _zoomDistDiff = currentDist - forwardDist;
    }

    public void SetZoomDirToZoomBase(Camera camera)
    {
        if (_groundPos == Vector3.zero)
            _zoomDir = camera.transform.forward;
        else
            _zoomDir = Vector3.Normalize(_groundPos - camera.transform.position);
    }

    /// <summary>
    /// Uses the y = 0 plane at the screen centre. Unlike SetZoomDir, it keeps the previous base
    /// when the ray misses and leaves _zoomDistDiff unchanged.
    /// </summary>
    public void SetZoomDirToCenter(Camera camera)
    {
        Vector3 dir = camera.transform.forward;
        Ray ray = camera.ScreenPointToRay(new Vector2(Screen.width, Screen.height) * 0.5f);
        float dist = 0f;

        if (mPlane.Raycast(ray, out dist))
        {
            _groundPos = ray.GetPoint(dist);
            dir = Vector3.Normalize(_groundPos - camera.transform.position);
        }

        _zoomDir = dir;
    }

    /// <summary>
    /// Where the camera's forward ray meets the y = 0 plane; if the ray misses, the current zoom
    /// base is returned instead.
    /// </summary>
    public Vector3 GetForwardZoomTargetPos(Camera camera)
    {
        Vector3 pos = _groundPos;
        Ray ray = new Ray(camera.transform.position, camera.transform.forward);
        float dist = 0f;

        if (mPlane.Raycast(ray, out dist))
            pos = ray.GetPoint(dist);

        return pos;
    }

    public void MoveZoomBase(Vector3 delta)
    {
        if (_groundPos != Vector3.zero)
            _groundPos += delta;
    }

    public void SetZoomBase(Vector3 pos)
    {
        if (_groundPos != Vector3.zero)
            _groundPos = pos;
    }

    /// <summary>
    /// The parameters shadow the fields of the same names. The zoom counts as finished within 0.1
    /// units, and only then are autoZoom and the zoom base cleared.
    /// </summary>
    protected void CheckZoomEnd(Vector3 _targetPos, Vector3 _camPos)
    {
        if (Vector3.Distance(_targetPos, _camPos) < 0.1f)
        {
            if (autoZoom != 0)
            {
                autoZoom = 0;
                ResetZoomBase();
            }
            isZoomEnd = true;
        }
        else
        {
            isZoomEnd = false;
        }
    }

    /// <summary>
    /// With exactly one touch the touch position is used; otherwise, including multi-touch, the
    /// mouse position is used.
    /// </summary>
    private Vector3 _GetInputPoint()
    {
        if (Input.touchCount == 1)
            return Input.GetTouch(0).position;
        return Input.mousePosition;
    }

    /// <summary>
    /// Serialized tuning for one component. The hidden fields are the working smooth times and
    /// saved copies of the configured zoom and speed limits.
    /// </summary>
    [Serializable]
    public struct CamControllStock
    {
        public float _moveSmoothTime_Normal;
        public float _moveSmoothTime_OnDrag;
        public float _moveMaxSpeed;
        public float _ZOOM_MIN;
        public float _ZOOM_MAX;
        public float _zoomMinAdditive;
        public float _zoomMaxAdditive;
        public float _ZOOM_AMOUNT;
        public float _zoomSmoothTime_Normal;
        public float _zoomSmoothTime_Slow;
        public float _zoomMaxSpeed;
        public float _forceRatio;
        public float _forceTimeRatio;
        public float _boundDistanceMax;
        public float _maxDragSpeed;
        public float _stageStartFromZoom;
        public float _stageStartToZoom;
        public float _stageStartZoomTime;
        /// <summary>
        /// When true, CheckDistance captures the fling speed from the drag length on the next force
        /// frame.
        /// </summary>
        public bool _isReleasePT;

        [HideInInspector]
        public Renderer _bounds;
        [HideInInspector]
        public float _moveSmoothTime;
        [HideInInspector]
        public float _zoomSmoothTime;
        [HideInInspector]
        public float _zoomAmountSaved;
        [HideInInspector]
        public float _moveMaxSpeedSaved;
        [HideInInspector]
        public float _zoomMinSaved;
        [HideInInspector]
        public float _zoomMaxSaved;

        /// <summary>
        /// Must run before the working smooth times are read; Awake calls it. It also saves the
        /// configured amount, speed and zoom limits before any Set method changes them.
        /// </summary>
        public void Init()
        {
            _moveSmoothTime = _moveSmoothTime_Normal;
            _zoomSmoothTime = _zoomSmoothTime_Normal;
            _zoomAmountSaved = _ZOOM_AMOUNT;
            _moveMaxSpeedSaved = _moveMaxSpeed;
            _zoomMinSaved = _ZOOM_MIN;
            _zoomMaxSaved = _ZOOM_MAX;
        }

        public void EditorDebugSetting()
        {
        }
    }
}
