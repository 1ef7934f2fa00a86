// NGUI stand-in: the UI camera and event delivery. Nothing is drawn or ray-cast here: an event is
// sent to an object by Notify (or the Press/Click/Drag helpers the player and tests use), which
// sets the current touch and delivers the message by name (OnClick, OnPress, OnDrag, ...) to the
// object's components through SendMessage, as the UI camera would for the object under the finger.
// Written from the game's callers; only what they use.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public enum ControlScheme { Mouse, Touch, Controller }

	public enum ClickNotification { None, Always, BasedOnDelta }

	/// <summary>State of one finger or mouse button while it is down.</summary>
	public class MouseOrTouch
	{
		public Vector2 pos;
		public Vector2 lastPos;
		public Vector2 delta;
		public Vector2 totalDelta;
		public GameObject current;
		public GameObject pressed;
		public ClickNotification clickNotification = ClickNotification.Always;
	}

	public delegate void VoidDelegate(GameObject go);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);

	// Every enabled UI camera, the first one enabled first.
	static List<UICamera> list = new List<UICamera>();

	public static ControlScheme currentScheme = ControlScheme.Touch;
	public static Camera currentCamera;
	public static MouseOrTouch currentTouch;
	public static int currentTouchID = -1;
	public static RaycastHit lastHit;
	public static Vector3 lastWorldPosition = Vector3.zero;

	/// <summary>Receives the events that no UI object takes.</summary>
	public static GameObject fallThrough;

	public static VoidDelegate onClick;
	public static VectorDelegate onDrag;

	public static UICamera first { get { return list.Count > 0 ? list[0] : null; } }

	/// <summary>The camera of the first UI camera, the one the screens are children of.</summary>
	public static Camera mainCamera
	{
		get
		{
			UICamera cam = first;
			return cam != null ? cam.cachedCamera : null;
		}
	}

	Camera mCam;

	public Camera cachedCamera
	{
		get
		{
			if (mCam == null) mCam = GetComponent<Camera>();
			return mCam;
		}
	}

	void Awake()
	{
		mCam = GetComponent<Camera>();
		// As NGUI sets up its camera: orthographic over UI Root's two units of height, the widgets
		// at z 0 between its near and far planes.
		if (mCam != null)
		{
			mCam.orthographic = true;
			mCam.orthographicSize = 1f;
			mCam.nearClipPlane = -10f;
			mCam.farClipPlane = 10f;
		}
	}

	void OnEnable()
	{
		if (!list.Contains(this)) list.Add(this);
	}

	void OnDisable() { list.Remove(this); }

	static readonly Dictionary<int, MouseOrTouch> mTouches = new Dictionary<int, MouseOrTouch>();

	static MouseOrTouch GetTouch(int id)
	{
		MouseOrTouch touch;
		if (!mTouches.TryGetValue(id, out touch))
		{
			touch = new MouseOrTouch();
			mTouches[id] = touch;
		}
		return touch;
	}

	/// <summary>Sends the message by name to every component of an active object that has the method.</summary>
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go == null || !go.activeInHierarchy) return;
		if (obj == null) go.SendMessage(funcName, SendMessageOptions.DontRequireReceiver);
		else go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}

	static GameObject Target(GameObject go) { return go != null ? go : fallThrough; }

	static void Begin(GameObject go, int touchID)
	{
		currentTouchID = touchID;
		currentTouch = GetTouch(touchID);
		Camera cam = go != null ? NGUITools.FindCameraForLayer(go.layer) : null;
		currentCamera = cam != null ? cam : mainCamera;
	}

	static void End()
	{
		currentTouch = null;
		currentTouchID = -1;
	}

	/// <summary>A finger goes down on (pressed = true) or lifts from the object.</summary>
	public static void Press(GameObject go, bool pressed, int touchID = -1)
	{
		go = Target(go);
		Begin(go, touchID);
		if (pressed)
		{
			currentTouch.pressed = go;
			currentTouch.current = go;
			currentTouch.delta = Vector2.zero;
			currentTouch.totalDelta = Vector2.zero;
			currentTouch.clickNotification = ClickNotification.Always;
			if (go != null)
			{
				// The finger is put on the object's position on screen.
				lastWorldPosition = go.transform.position;
				if (currentCamera != null)
				{
					Vector3 sp = currentCamera.WorldToScreenPoint(lastWorldPosition);
					currentTouch.pos = new Vector2(sp.x, sp.y);
				}
				currentTouch.lastPos = currentTouch.pos;
			}
		}
		Notify(go, "OnPress", pressed);
		if (!pressed) currentTouch.pressed = null;
		End();
	}

	/// <summary>The pressed finger moves by delta screen units over the object.</summary>
	public static void Drag(GameObject go, Vector2 delta, int touchID = -1)
	{
		// As a finger's drag is told: the first OnDrag once it passed the drag threshold (which a
		// smooth-starting scroll view takes as its start), then the rest of the way.
		float threshold = 10f;
		if (GetTouch(touchID).totalDelta == Vector2.zero && delta.magnitude > threshold)
		{
			Vector2 first = delta.normalized * threshold;
			Drag(go, first, touchID);
			delta -= first;
		}
		go = Target(go);
		Begin(go, touchID);
		currentTouch.lastPos = currentTouch.pos;
		currentTouch.pos += delta;
		currentTouch.delta = delta;
		currentTouch.totalDelta += delta;
		if (onDrag != null) onDrag(go, delta);
		Notify(go, "OnDrag", delta);
		End();
	}

	/// <summary>
	/// A full click at a screen position where no UI object is: the fall-through object (the game's
	/// camera input) gets the press, release and click, the finger at that position.
	/// </summary>
	public static void ClickAt(Vector2 screenPos, int touchID = -1)
	{
		GameObject go = fallThrough;
		Begin(go, touchID);
		currentTouch.pos = currentTouch.lastPos = screenPos;
		currentTouch.delta = currentTouch.totalDelta = Vector2.zero;
		currentTouch.pressed = currentTouch.current = go;
		currentTouch.clickNotification = ClickNotification.Always;
		Notify(go, "OnPress", true);
		Notify(go, "OnPress", false);
		currentTouch.pressed = null;
		if (onClick != null) onClick(go);
		Notify(go, "OnClick", null);
		End();
	}

	/// <summary>A full click on the object: press, release, then the click itself.</summary>
	public static void Click(GameObject go, int touchID = -1)
	{
		go = Target(go);
		Press(go, true, touchID);
		Press(go, false, touchID);
		Begin(go, touchID);
		if (onClick != null) onClick(go);
		Notify(go, "OnClick", null);
		End();
	}
}
