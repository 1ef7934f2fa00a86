/*
 * Drives the territory camera mode: taps, presses and drags become raycasts that select the water
 * plane, ships, buildings or units, and the camera root is moved and zoomed through the
 * DCamComponent base helpers. InitCamera has to run before OnEnter and UpdateZoom, because both
 * read _initZoomPos, the camera's resting local position captured there. UpdateZoom either slides
 * along the camera's forward axis from that rest point or heads toward a picked ground point; in
 * the second case the camera's world movement is added to GameCameraController.Dislocation. Bounds
 * come in three shapes: a diamond built from min and max, four given corners, or a rotated
 * polygon.
 */
using UnityEngine;

public class DCamComponent_Territory : DCamComponent 
{
    /// <summary>
    /// 0 means zoom runs along the camera's forward axis from _initZoomPos; 1 means it heads toward
    /// the picked ground point, and only then does UpdateZoom add its movement to Dislocation.
    /// </summary>
    private int zoomType = 0;

    private Vector3 _zoomBasePos = Vector3.zero;
    private Vector3 _initZoomPos = Vector3.zero;

    public override bool PickObject(Camera camera, Vector3 position, out Vector3 point)
    {
        Ray ray = camera.ScreenPointToRay(position);

        // raycast
        RaycastHit hit;
        // No layer mask is given here, so any collider within 180 units counts. On a miss, point
        // takes the default hit point, which is Vector3.zero.
        bool b = Physics.Raycast(ray, out hit, 180.0f);

        // intersec point
        point = hit.point;

        return b;
    }

    public override void OnClickProc(Ray ray, LayerMask layerMask, ref bool isHit)
    {
        // Turns the incoming layer index into a single-bit mask. For example, layer 8 becomes 1 <<
        // 8 = 256, so the raycast below sees only that layer.
        layerMask = 1 << (int)layerMask;

        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 2000.0f, layerMask))
        {
            if (hit.collider.gameObject != null)
            {
				// A tap on the water plane acts as a tap on empty ground. It closes an open build
				// dialog, drops any selected building or unit, and restores the drag smoothing.
				if (hit.collider.gameObject.name.Equals("T_WaterPlane"))
				{
					if (UIFormManager.Instance.FindUIForm<MainBuildSelectDlg>("MainBuildSelectDlg") != null)
					{
						MainBuildSelectDlg dlg = UIFormManager.Instance.GetUIForm<MainBuildSelectDlg>("MainBuildSelectDlg", "UI Root");
						if (dlg.Visible)
						{
							dlg.Close();
						}
					}

					if (TerritoryBuildingController.CurBuildingController != null)
					{
						TerritoryBuildingController.CurBuildingController.ShowName(false);
						TerritoryBuildingController.CurBuildingController = null;
					}
					if (TerritoryUnit.CurrentTerritoryUnit != null)
					{
						TerritoryUnit.CurrentTerritoryUnit.ShowName(false);
						TerritoryUnit.CurrentTerritoryUnit = null;
					}
					SetMoveSmoothTime(ControllStock._moveSmoothTime_OnDrag);

					if (OnHitGround != null) OnHitGround();
				}
                else
                {
					// A ship dummy still counts as ground for OnHitGround, but it also goes on to
					// receive the click messages below, as any other collider does.
					var dummy = hit.collider.GetComponent<TerritoryShipEmptyDummy>();
					if (dummy != null)
					{
						if (OnHitGround != null) OnHitGround();
					}
					
                    SetMoveSmoothTime(ControllStock._moveSmoothTime_Normal);
                    hit.collider.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                    hit.collider.SendMessageUpwards("OnClickFromChild", SendMessageOptions.DontRequireReceiver);
                }

                isHit = true;
            }
        }
    }

    public override void OnDragProc(bool isMultiTouch, Vector2 delta)
    {
        SetMoveSmoothTime(ControllStock._moveSmoothTime_OnDrag);

        // Any drag drops the current building, unit and carrier selection, so a tap after a drag
        // starts with nothing selected.
        TerritoryBuildingController.CurBuildingController = null;
        TerritoryUnit.CurrentTerritoryUnit = null;
        TerritoryCarrierController.curCarrierController = null;
    }

    public override void OnPressProc(bool isPressed, Ray ray, LayerMask layerMask, ref bool isHit)
    {
        // Same index-to-bitmask conversion as in OnClickProc. The reach here is 200 units rather
        // than 2000.
        layerMask = 1 << (int)layerMask;

        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 200.0f, layerMask))
        {
            if (hit.collider.gameObject != null)
            {
                hit.collider.SendMessage("OnPress", isPressed, SendMessageOptions.DontRequireReceiver);
                isHit = true;
            }
        }
    }

    public override void OnScrollProc(float delta)
    {

    }

	#region Start position
	[SerializeField]
	private Vector3 startPos = new Vector3(0,0,0);
	public Vector3 StartPos {get{return startPos;} }
	#endregion

	protected override void Awake ()
	{
		base.Awake ();

		PlayerPrefs.DeleteKey("territorystartposx");
		PlayerPrefs.DeleteKey("territorystartposy");
		PlayerPrefs.DeleteKey("territorystartposz");
	}

    public override void OnEnter()
    {
        base.OnEnter();

        GameCameraController.Instance.SetCameraState(GameCameraController.CameraLayerType.C0, false);

		SetColoudFx(false);

        _zoomBasePos = _initZoomPos;
        // The zoom plane faces straight up and passes through the rest position. Because of this,
        // OnEnter has to run after InitCamera has filled _initZoomPos.
        _planeZoomTarget = new Plane(Vector3.up, _initZoomPos);

		ResetZoomBase();
		zoomType = 0;
    }

    public override void OnExit()
    {
        GameCameraController.Instance.ClearTargeting();
        base.OnExit();
    }

    public override Vector3 MoveCamera(Camera camera, Vector2 delta)
    {
        return base.MoveCameraPerspectiveImpl(camera, delta);
    }

	public override void UpdateCamera(Camera[] _gameCams, Transform _camRoot, ref System.Action camMoveCallBack)
	{
		float yMove = 0;
		// SmoothUpdate runs only when CheckDistance reports movement. CheckDistance also supplies
		// the vertical offset that SmoothUpdate applies.
		if (CheckDistance(_camRoot, ref camMoveCallBack, ref yMove))
		{
			SmoothUpdate(_camRoot, yMove);
		}
	}

	public override void StopMoveForce(Transform _camRoot)
	{
		// Freezes the camera where it stands: the target becomes the current position and drag
		// speed is zeroed. Pending target move or smoothing then gets its end handler.
		_targetPos = _camRoot.position;
		_dragSpeed = 0;
		_forceMove = false;

        if (_targetMove) OnTargetMoveEnd();
        if (_targetSmooth) OnTargetSmoothEnd();

		if (ControllStock._isReleasePT)
            _fixFlag = false;
	}

	public override void NotifyCamera(Transform _camRoot)
	{
		// A squared distance under 1.75 means the camera is within about 1.32 units of its target.
		// In that case the controller is told the camera has stopped.
		if(Vector3.SqrMagnitude(_targetPos - _camRoot.position) < 1.75f)
		{
			GameCameraController.Instance.NotifyStopCamCoord(_targetPos, false);
		}

		// This check is separate from the one above, so both notices can go out in the same frame.
		// That happens when the camera is close to the target but not exactly on it.
		if (_targetPos != _camRoot.position)
		{
    		GameCameraController.Instance.NotifyCamCoord(_camRoot.position);
		}
	}

    public override void UpdateZoom(Camera[] camera, float targetZoom)
    {
        // During the opening zoom, the camera is lerped from startPosition to the rest-based zoom
        // position over _stageStartZoomTime seconds. With 2 seconds and t = 0.5 it sits 25% of the
        // way. A duration of 0 skips this step, which also avoids dividing by zero.
        if (bStartCameraEvent && (ControllStock._stageStartZoomTime != 0f))
        {
            float t = Time.time - fStartTime;
            if (t <= ControllStock._stageStartZoomTime)
            {
                Vector3 pos = _initZoomPos - camera[0].transform.forward * targetZoom;
                _cam.transform.localPosition = Vector3.Lerp(startPosition, pos, t / ControllStock._stageStartZoomTime);
                return;
            }
        }
        bStartCameraEvent = false;
        // A ground position of exactly zero is read as "no ground point". Any other ground point
        // is turned into the camera parent's local space to serve as the zoom centre; this branch
        // keeps the existing _zoomDir.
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
        Vector3 prePos = _cam.transform.position;
        // The camera backs off from the zoom centre along the zoom direction. With a centre at the
        // origin, direction (0,-0.7,0.7), targetZoom 10 and _zoomDistDiff 2, the target is
        // (0,8.4,-8.4).
        Vector3 vTargetPos = _zoomBasePos - _zoomDir * targetZoom;
        CheckZoomEnd(vTargetPos, _cam.transform.localPosition);
        _cam.transform.localPosition = Vector3.SmoothDamp(_cam.transform.localPosition, vTargetPos, ref _velocityZoom, ControllStock._zoomSmoothTime, ControllStock._zoomMaxSpeed);
        Vector3 newPos = _cam.transform.position;
        Vector3 velocityPos = newPos - prePos;

		// When zooming toward a ground point, the camera's world displacement this frame is passed
		// on as Dislocation.
		if (zoomType == 1) GameCameraController.Instance.Dislocation += velocityPos;
    }

    public override void InitCamera(Camera[] cameras)
    {
        if (cameras != null)
        {
            // The cameras array is only null-checked. The rest position is read from _cam.
            _initZoomPos = _cam.transform.localPosition;
        }
    }

	#region Start zoom event
	private bool bStartCameraEvent = false;
	private float fStartTime = 0f;
	private Vector3 startPosition = Vector3.zero;
	#endregion

    public override void StartZoomEvent(Camera[] camera, float targetZoom)
    {
        bStartCameraEvent = true;
        fStartTime = Time.time;
        // Places the camera at once on the same rest-based position that UpdateZoom computes, and
        // records it as the lerp start.
        Vector3 pos = _initZoomPos - camera[0].transform.forward * targetZoom;
        startPosition = pos;
        _cam.transform.localPosition = pos;
    }
	
	
	public override bool CheckOutOfBound(Vector3 i_vCheckBoundMin, Vector3 i_vCheckBoundMax,ref Vector3 o_vPosForCache)
	{
		Vector3 vCheckBoundTopLeft = Vector3.zero;
		Vector3 vCheckBoundTopRight = Vector3.zero;
		Vector3 vCheckBoundBottomLeft = Vector3.zero;
		Vector3 vCheckBoundBottomRight = Vector3.zero;
		bool isOutside = false;

		// The corners form a diamond around the box centre. For min (0,0,0) and max (10,0,20), the
		// half sizes are 5 and 10, giving TopLeft (5,0,-10), TopRight (15,0,10), BottomLeft
		// (5,0,30) and BottomRight (-5,0,10).
		float fHalfWidth = (i_vCheckBoundMax.x - i_vCheckBoundMin.x) / 2;
		float fHalfHeight = (i_vCheckBoundMax.z - i_vCheckBoundMin.z) / 2;

		vCheckBoundTopLeft.x = i_vCheckBoundMin.x + fHalfWidth;
        vCheckBoundTopLeft.y = 0;
        vCheckBoundTopLeft.z = i_vCheckBoundMin.z - fHalfHeight;

		vCheckBoundTopRight.x = i_vCheckBoundMax.x + fHalfWidth;
        vCheckBoundTopRight.y = 0;
        vCheckBoundTopRight.z = i_vCheckBoundMin.z + fHalfHeight;

		vCheckBoundBottomLeft.x = i_vCheckBoundMin.x + fHalfWidth;
        vCheckBoundBottomLeft.y = 0;
        vCheckBoundBottomLeft.z = i_vCheckBoundMax.z + fHalfHeight;

		vCheckBoundBottomRight.x = i_vCheckBoundMin.x - fHalfWidth;
        vCheckBoundBottomRight.y = 0;
		vCheckBoundBottomRight.z = i_vCheckBoundMax.z - fHalfHeight;


       // Each edge is tested in turn against the position. A result of zero or less clamps it with
       // GetClosetPos, and later edges test the position as already clamped.
       if(0 >= GetPointDistance(vCheckBoundTopRight,vCheckBoundTopLeft,o_vPosForCache))
        {
            o_vPosForCache = GetClosetPos(vCheckBoundTopLeft,vCheckBoundTopRight,o_vPosForCache);
            isOutside = true;
        }
        if(0 >= GetPointDistance(vCheckBoundTopLeft,vCheckBoundBottomRight,o_vPosForCache))
        {
            o_vPosForCache = GetClosetPos(vCheckBoundBottomRight,vCheckBoundTopLeft,o_vPosForCache);
            isOutside = true;
        }
        if(0 >= GetPointDistance(vCheckBoundBottomRight,vCheckBoundBottomLeft,o_vPosForCache))
        {
            o_vPosForCache = GetClosetPos(vCheckBoundBottomLeft,vCheckBoundBottomRight,o_vPosForCache);
            isOutside = true;
        }
        if(0 >= GetPointDistance(vCheckBoundBottomLeft,vCheckBoundTopRight,o_vPosForCache))
        {
            o_vPosForCache = GetClosetPos(vCheckBoundTopRight,vCheckBoundBottomLeft,o_vPosForCache);
            isOutside = true;
        }
		return isOutside;
	}
    
	#region Bound polygon
	// Corners of the territory's bound polygon, entered unturned: they are turned 45 degrees about Y
	// and placed at BasePos, as GameCameraController.OnDrawGizmos draws them.
	[SerializeField]
	private Vector3[] bounds = new Vector3[0];
	public Vector3[] Bounds { get { return bounds; } set { bounds = value; } }
	#endregion

	/// <summary>
	/// Inside the polygon (on the XZ plane) nothing changes. Outside, o_vPosForCache moves to the
	/// nearest point of the polygon's edges. Fewer than three corners bound nothing.
	/// </summary>
	public override bool CheckOutOfBound(ref Vector3 o_vPosForCache)
	{
		if (bounds == null || bounds.Length < 3)
			return false;

		// The corners are rebuilt on every call, so a new Bounds array or a moved BasePos takes
		// effect on the next check.
		Vector3[] corners = new Vector3[bounds.Length];
		for (int i = 0; i < bounds.Length; ++i)
			corners[i] = Quaternion.AngleAxis(45, Vector3.up) * bounds[i] + BasePos;

		bool inside = false;
		// Even-odd crossing test: a ray cast from the position toward +x flips inside once per
		// edge it crosses. The straddle test requires the two corner z values to differ, so the
		// division never hits zero.
		for (int i = 0, j = corners.Length - 1; i < corners.Length; j = i++)
		{
			if ((corners[i].z > o_vPosForCache.z) != (corners[j].z > o_vPosForCache.z) &&
				o_vPosForCache.x < (corners[j].x - corners[i].x) * (o_vPosForCache.z - corners[i].z) / (corners[j].z - corners[i].z) + corners[i].x)
				inside = !inside;
		}
		if (inside)
			return false;

		Vector3 best = o_vPosForCache;
		float bestDist = float.MaxValue;
		// Projects the position onto each edge in the XZ plane and keeps the nearest result. For
		// an edge from (0,0,0) to (4,0,0) and a position of (2,y,3), t = 0.5, the projection is
		// (2,y,0), and its squared distance is 9.
		for (int i = 0, j = corners.Length - 1; i < corners.Length; j = i++)
		{
			Vector3 a = corners[j];
			Vector3 ab = corners[i] - a;
			ab.y = 0;
			Vector3 ap = o_vPosForCache - a;
			ap.y = 0;
			float len = ab.sqrMagnitude;
			// A zero-length edge, where two corners are repeated, falls back to its start corner.
			float t = len > 0 ? Mathf.Clamp01(Vector3.Dot(ap, ab) / len) : 0f;
			Vector3 p = a + ab * t;
			p.y = o_vPosForCache.y;
			float d = (p - o_vPosForCache).sqrMagnitude;
			if (d < bestDist)
			{
				bestDist = d;
				best = p;
			}
		}
		o_vPosForCache = best;
		return true;
	}

	public override bool CheckOutOfBound(Vector3 i_vCheckBoundA, Vector3 i_vCheckBoundB, Vector3 i_vCheckBoundC, Vector3 i_vCheckBoundD, ref Vector3 o_vPosForCache)
	{
		// The four corners are given as offsets from BasePos. They are then tested edge by edge in
		// the same order as in the min/max overload.
		Vector3 vCheckBoundTopLeft = (i_vCheckBoundA) + BasePos;
		Vector3 vCheckBoundTopRight = (i_vCheckBoundB) + BasePos;
		Vector3 vCheckBoundBottomLeft = (i_vCheckBoundC) + BasePos;
		Vector3 vCheckBoundBottomRight = (i_vCheckBoundD) + BasePos;
		bool isOutside = false;

		if(0 >= GetPointDistance(vCheckBoundTopRight,vCheckBoundTopLeft,o_vPosForCache))
		{
			o_vPosForCache = GetClosetPos(vCheckBoundTopLeft,vCheckBoundTopRight,o_vPosForCache);
			isOutside = true;
		}
		if(0 >= GetPointDistance(vCheckBoundTopLeft,vCheckBoundBottomRight,o_vPosForCache))
		{
			o_vPosForCache = GetClosetPos(vCheckBoundBottomRight,vCheckBoundTopLeft,o_vPosForCache);
			isOutside = true;
		}
		if(0 >= GetPointDistance(vCheckBoundBottomRight,vCheckBoundBottomLeft,o_vPosForCache))
		{
			o_vPosForCache = GetClosetPos(vCheckBoundBottomLeft,vCheckBoundBottomRight,o_vPosForCache);
			isOutside = true;
		}
		if(0 >= GetPointDistance(vCheckBoundBottomLeft,vCheckBoundTopRight,o_vPosForCache))
		{
			o_vPosForCache = GetClosetPos(vCheckBoundTopRight,vCheckBoundBottomLeft,o_vPosForCache);
			isOutside = true;
		}
		return isOutside;
	} 
}
