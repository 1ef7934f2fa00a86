/*
 * Lets the player drag a target object across a horizontal plane seen through the C2 camera,
 * driven by the press, drag and drag-end callbacks of GameCameraController. A press on the
 * "ContentsBounds" collider on layer C4 starts an object drag. Any other press makes later drags
 * pan the camera instead. While the object is held, Update scrolls the camera whenever the
 * target's screen position leaves a central rectangle. If that happened, the camera refocuses on
 * the target one frame after the drag ends.
 */
using UnityEngine;
using System;

public class FieldObjectDrag : MonoBehaviour
{
	public Transform target;
	private Plane	mPlane;
	private Vector3 mLastPos;
	private bool mStarted;
	private bool mPressed;
	private Bounds _dragBounds;
    private int _touchID;
    private bool _bUpdateDrag;
    private float _reservedTime;
    private bool _bHaveToMove;
    private bool _bHaveToFocus;
    private bool _bDragEndAndFocus;

    private float _dragSpeed = 3.0f;

	void Awake()
	{
		// The box is half the screen wide and 45% of it high, centred on the screen; 1920x1080
		// gives x 480–1440 and y 297–783, with depth 5 so screen points whose z is set to 0 can
		// fall inside.
		_dragBounds.size = new Vector3(Screen.width - Screen.width * 0.5f, Screen.height - Screen.height * 0.55f, 5.0f);
		_dragBounds.center = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f);
	}

	void OnEnable()
	{
		GameCameraController.OnPressProcEvent += OnPress;
		GameCameraController.OnDragProcEvent += OnDrag;
		GameCameraController.OnDragEndProcEvent.Add(OnDragEnd);
	}

	void OnDisable()
	{
		mStarted = false;
		mPressed = false;
		GameCameraController.OnPressProcEvent -= OnPress;
		GameCameraController.OnDragProcEvent -= OnDrag;
		GameCameraController.OnDragEndProcEvent.Remove(OnDragEnd);
	}

	void OnPress (bool pressed)
	{
		float ts = Time.timeScale;
		// Input is ignored while time is slowed almost to a stop, but a timeScale of exactly 0
		// still passes.
		if (ts < 0.01f && ts != 0) return;
		if (enabled && NGUITools.GetActive(gameObject) && target != null)
		{
			if (pressed) 
			{
				// A repeat press while a drag is already held also lands in the else branch and
				// switches drags to camera panning.
				if (CheckDragble() && !mPressed)
				{
					// Stores the finger id, or -1 for mouse, so DragMoveUpdate ignores movement
					// from a different touch.
					_touchID = _GetTouchID();
					mPressed = true;
					mStarted = false;
					_bUpdateDrag = false;
					
					// The plane runs horizontally through the target, so dragging keeps the object
					// at its current height.
					mPlane = new Plane(Vector3.up, target.position);
					
					var ray = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C2).ScreenPointToRay(_GetInputPoint());
					
					float dist = 0f;
					if (mPlane.Raycast(ray, out dist)) 
					{
						Vector3 currentPos = ray.GetPoint(dist);
						mLastPos = currentPos;
					}
					_bHaveToMove	= false;
				}
				else
				{
					_bHaveToMove	= true;
				}
			}
			else if (mPressed)
			{
				mPressed = false;
			}
		}
	}

	bool CheckDragble()
	{
		bool retValue = false;
		Camera cam = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C4);
		RaycastHit hit;
		// Only colliders on layer C4 within 200 units count, and the first one hit must be named
		// ContentsBounds.
		if (Physics.Raycast(cam.ScreenPointToRay(_GetInputPoint()), out hit, 200f, 1 << LayerMask.NameToLayer("C4")))
		{
			if (hit.transform.gameObject.name == "ContentsBounds")
			{
				retValue = true;
			}
		}
		return	retValue;
	}

	bool OnDrag(Vector2 delta)
	{
        _bDragEndAndFocus = false;
		// While a reserved drag window is open, Update moves the object, so skipping here keeps it
		// from moving twice in one frame.
		if (!_bUpdateDrag)
	    {
	        DragMoveUpdate();
	    }
		if (_bHaveToMove)
		{
			GameCameraController.Instance.MoveCamera(delta);
		}
		return	true;
	}

	void OnDragEnd()
	{	
		// Refocusing is only needed if the camera scrolled automatically during this drag.
		if (_bHaveToFocus)
		{
			_bHaveToFocus				= false;
            _bDragEndAndFocus			= true;
			GameCameraController.Instance.StopMoveForce();
		}
	}

	void DragMoveUpdate()
	{
		if (mPressed && enabled && NGUITools.GetActive(gameObject) && target != null && _touchID == _GetTouchID()) 
		{
			var ray = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C2).ScreenPointToRay(_GetInputPoint());
			
			float dist = 0f;
			if (mPlane.Raycast(ray, out dist)) 
			{
				Vector3 currentPos = ray.GetPoint(dist);
				Vector3 offset = currentPos - mLastPos;
				
				mLastPos = currentPos;
				
				// The first movement after a press throws its offset away, so a stale mLastPos
				// cannot make the object jump.
				if (!mStarted)
				{
					mStarted = true;
					offset = Vector3.zero;
				}
				offset.y = 0f;
				Move(offset);
			}
		}
	}

	void Move (Vector3 worldDelta)
	{
		target.position += worldDelta;
		_ControlOutOfBound();
	}

	void _ControlOutOfBound()
	{
		DCamComponent camComp	= GameCameraController.Instance.GetCamComponent(GameCameraController.CamComponentType.Field);
		if (camComp == null)	return;

		Vector3 outPos			= target.position;
		Vector3 basePos			= camComp.BasePos;
		Vector3 boundMin		= camComp.BoundMin;
		Vector3 boundMax		= camComp.BoundMax;
		Vector3 bMin			= basePos + boundMin;
		Vector3 bMax			= basePos + boundMax;

		// A corrected position is applied only when the check reports that the target lies outside
		// basePos+BoundMin to basePos+BoundMax.
		bool isOB				= camComp.CheckOutOfBound(bMin, bMax, ref outPos);
		if (isOB)	target.position = outPos;
	}

    void Update()
    {
        if (target == null) 
			return;
        
        if (_bDragEndAndFocus)
        {
            _bDragEndAndFocus = false;
			GameCameraController.Instance.GetCamComponent(GameCameraController.CamComponentType.Field).SetMoveSmoothTime(0.3f);
            GameCameraController.Instance.SetTargetPos(target.transform.position, true, true);
        }
        
        if (!mPressed) return;

        // A second finger cancels the drag and closes the work info form.
        if (Input.touchCount > 1)
        {
            OnPress(false);
            UIFormManager.Instance.CloseUIForm<N3DWorkInfoDlg>("N3DWorkInfoDlg");
            return;
        }

        Camera camera = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C2);
        Vector3 screenPos = camera.WorldToScreenPoint(target.position);
		screenPos.z = 0;

        if (!_dragBounds.Contains(screenPos))
        {
            Vector2 dragBoundsDir = _dragBounds.center - screenPos;

            // The normalized direction times its magnitude is just the direction, so the speed
            // grows with distance: 100 px off-centre at 60 fps gives 100*3/60 = 5 px per frame.
            Vector2 deltaDrag = dragBoundsDir.normalized * _dragSpeed * dragBoundsDir.magnitude * Time.deltaTime;
            GameCameraController.Instance.MoveCamera(deltaDrag);
            _bHaveToFocus = true;
            ReserveDrag();
        }

        ReservedDragUpdate();

        if (_bUpdateDrag)
        {
            DragMoveUpdate();
        }
    }

    void ReserveDrag()
    {
        // Each frame spent outside the box pushes the end of the window to 0.5 s after that frame.
        _reservedTime = Time.time + 0.5f;
        _bUpdateDrag  = true;
    }

    void ReservedDragUpdate()
    {
        if (Time.time >= _reservedTime)
        {
            _bUpdateDrag = false;
        }
    }

	// Multi Touch
	Vector3 _GetInputPoint()
	{
		// Mouse position is used when there are no touches or more than one.
		if (Input.touchCount == 1)
		{
			Touch touch = Input.GetTouch(0);
			return	touch.position;
		}
		return	Input.mousePosition;
	}

	int _GetTouchID()
	{
		if (Input.touchCount == 1)
		{
			Touch[] touches = Input.touches;
			return	touches[0].fingerId;
		}
		return	-1;
	}
}
