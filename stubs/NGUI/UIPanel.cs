// NGUI stand-in: panels, the root and screen anchors. UIPanel keeps its widgets, depth, alpha,
// render-queue settings and clip region, and works out the constrain offsets that scroll views use;
// moving its clip calls onClipMove. UIRoot scales its hierarchy so one unit is one virtual pixel.
// UIAnchor places an object at a side of the screen. Nothing is drawn.
// Written from the game's callers; only what they use.
using System.Collections.Generic;
using UnityEngine;

public class UIDrawCall
{
	public enum Clipping { None = 0, TextureMask = 1, SoftClip = 3, ConstrainButDontClip = 4 }
}

public class UIPanel : UIRect
{
	public enum RenderQueue { Automatic, StartAt, Explicit }

	public delegate void OnClippingMoved(UIPanel panel);

	/// <summary>Called when the clip offset or the panel's position moves the clip region.</summary>
	public OnClippingMoved onClipMove;

	[System.NonSerialized] public List<UIWidget> widgets = new List<UIWidget>();

	public RenderQueue renderQueue = RenderQueue.Automatic;
	public int startingRenderQueue = 3000;
	public int sortingOrder = 0;
	public bool softBorderPadding = true;

	[SerializeField] float mAlpha = 1f;
	[SerializeField] int mDepth = 0;
	[SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
	[SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
	[SerializeField] Vector2 mClipOffset = Vector2.zero;
	[SerializeField] Vector2 mClipSoftness = new Vector2(4f, 4f);
	Vector4 mLastClip;
	Vector3 mLastPos;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public UIDrawCall.Clipping clipping
	{
		get { return mClipping; }
		set { mClipping = value; }
	}

	/// <summary>Clip rectangle before the offset: centre x, centre y, width, height.</summary>
	public Vector4 baseClipRegion
	{
		get { return mClipRange; }
		set { mClipRange = value; }
	}

	public Vector2 clipOffset
	{
		get { return mClipOffset; }
		set
		{
			if (mClipOffset == value) return;
			mClipOffset = value;
			CheckClipMoved();
		}
	}

	public Vector2 clipSoftness
	{
		get { return mClipSoftness; }
		set { mClipSoftness = value; }
	}

	/// <summary>The visible rectangle in the panel's space: the clip moved by its offset, or the whole screen without clipping.</summary>
	public Vector4 finalClipRegion
	{
		get
		{
			if (mClipping == UIDrawCall.Clipping.None)
			{
				Vector2 size = GetViewSize();
				return new Vector4(mClipOffset.x, mClipOffset.y, size.x, size.y);
			}
			return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w);
		}
	}

	public float width { get { return GetViewSize().x; } }
	public float height { get { return GetViewSize().y; } }

	/// <summary>Size of the clip region, or of the screen in virtual pixels without clipping.</summary>
	public Vector2 GetViewSize()
	{
		if (mClipping != UIDrawCall.Clipping.None) return new Vector2(mClipRange.z, mClipRange.w);
		UIRoot root = NGUITools.FindInParents<UIRoot>(cachedTransform);
		float adj = root != null ? root.pixelSizeAdjustment : 1f;
		return new Vector2(Screen.width * adj, Screen.height * adj);
	}

	public override Vector3[] worldCorners
	{
		get
		{
			Vector4 cr = finalClipRegion;
			float x0 = cr.x - cr.z * 0.5f, y0 = cr.y - cr.w * 0.5f, x1 = x0 + cr.z, y1 = y0 + cr.w;
			Transform t = cachedTransform;
			return new Vector3[] {
				t.TransformPoint(x0, y0, 0f), t.TransformPoint(x0, y1, 0f),
				t.TransformPoint(x1, y1, 0f), t.TransformPoint(x1, y0, 0f) };
		}
	}

	/// <summary>Offset that brings a rectangle (min, max in the panel's space) inside the clip region.</summary>
	public virtual Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
	{
		Vector4 cr = finalClipRegion;
		float hx = cr.z * 0.5f, hy = cr.w * 0.5f;
		Vector2 minArea = new Vector2(cr.x - hx, cr.y - hy);
		Vector2 maxArea = new Vector2(cr.x + hx, cr.y + hy);
		if (softBorderPadding && mClipping == UIDrawCall.Clipping.SoftClip)
		{
			minArea += mClipSoftness;
			maxArea -= mClipSoftness;
		}
		return NGUIMath.ConstrainRect(min, max, minArea, maxArea);
	}

	/// <summary>Moves the target so its bounds sit inside the clip: at once, or springing there. False when it was inside.</summary>
	public bool ConstrainTargetToBounds(Transform target, ref Bounds targetBounds, bool immediate)
	{
		Vector3 offset = CalculateConstrainOffset(targetBounds.min, targetBounds.max);
		if (offset.sqrMagnitude <= 0f) return false;
		if (immediate)
		{
			target.localPosition += offset;
			targetBounds.center += offset;
			SpringPosition sp = target.GetComponent<SpringPosition>();
			if (sp != null) sp.enabled = false;
		}
		else
		{
			SpringPosition sp = SpringPosition.Begin(target.gameObject, target.localPosition + offset, 13f);
			sp.ignoreTimeScale = true;
		}
		return true;
	}

	public bool ConstrainTargetToBounds(Transform target, bool immediate)
	{
		Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(cachedTransform, target);
		return ConstrainTargetToBounds(target, ref bounds, immediate);
	}

	public void AddWidget(UIWidget w)
	{
		if (w == null || widgets.Contains(w)) return;
		widgets.Add(w);
		SortWidgets();
	}

	public void RemoveWidget(UIWidget w)
	{
		widgets.Remove(w);
	}

	/// <summary>Keeps the widgets in depth order.</summary>
	public void SortWidgets()
	{
		widgets.Sort((a, b) => a.depth.CompareTo(b.depth));
	}

	/// <summary>Registers every enabled widget below that has no panel yet and drops the ones that left.</summary>
	public void Refresh()
	{
		widgets.RemoveAll(w => w == null || w.panel != this);
		UIWidget[] all = GetComponentsInChildren<UIWidget>();
		foreach (UIWidget w in all)
			if (w.panel == null) w.CreatePanel();
		SortWidgets();
	}

	/// <summary>Applies the anchors and tells onClipMove when the clip region has moved.</summary>
	public override void Update()
	{
		UpdateAnchors();
		CheckClipMoved();
	}

	void CheckClipMoved()
	{
		Vector4 clip = finalClipRegion;
		Vector3 pos = cachedTransform.localPosition;
		if (clip == mLastClip && pos == mLastPos) return;
		mLastClip = clip;
		mLastPos = pos;
		if (onClipMove != null) onClipMove(this);
	}

	protected override void OnAnchor()
	{
		if (mClipping == UIDrawCall.Clipping.None) return;
		float x0 = mClipRange.x - mClipRange.z * 0.5f, x1 = x0 + mClipRange.z;
		float y0 = mClipRange.y - mClipRange.w * 0.5f, y1 = y0 + mClipRange.w;
		Vector3 pos = cachedTransform.localPosition;
		if (leftAnchor.target) x0 = GetAnchorEdge(leftAnchor, true) - pos.x - mClipOffset.x;
		if (rightAnchor.target) x1 = GetAnchorEdge(rightAnchor, true) - pos.x - mClipOffset.x;
		if (bottomAnchor.target) y0 = GetAnchorEdge(bottomAnchor, false) - pos.y - mClipOffset.y;
		if (topAnchor.target) y1 = GetAnchorEdge(topAnchor, false) - pos.y - mClipOffset.y;
		mClipRange = new Vector4((x0 + x1) * 0.5f, (y0 + y1) * 0.5f, x1 - x0, y1 - y0);
	}

	protected override void Awake()
	{
		mLastClip = finalClipRegion;
		mLastPos = cachedTransform.localPosition;
	}

}

public class UIRoot : MonoBehaviour
{
	static readonly List<UIRoot> list = new List<UIRoot>();

	public int manualWidth = 1280;
	public int manualHeight = 720;
	public bool fitWidth = false;
	public bool fitHeight = true;

	/// <summary>Height of the screen in virtual pixels.</summary>
	public int activeHeight
	{
		get
		{
			if (fitHeight || Screen.width <= 0 || Screen.height <= 0) return manualHeight;
			if (fitWidth) return Mathf.RoundToInt(manualWidth * (float)Screen.height / Screen.width);
			return Screen.height;
		}
	}

	/// <summary>Virtual pixels per screen pixel.</summary>
	public float pixelSizeAdjustment
	{
		get { return Screen.height > 0 ? (float)activeHeight / Screen.height : 1f; }
	}

	void OnEnable() { if (!list.Contains(this)) list.Add(this); }
	void OnDisable() { list.Remove(this); }

	void Update()
	{
		float s = 2f / activeHeight;
		transform.localScale = new Vector3(s, s, s);
	}

	/// <summary>Sends the message by name to every object under every root.</summary>
	public static void Broadcast(string funcName)
	{
		for (int i = 0; i < list.Count; i++)
		{
			UIRoot root = list[i];
			if (root != null) root.BroadcastMessage(funcName, SendMessageOptions.DontRequireReceiver);
		}
	}
}

public class UIAnchor : MonoBehaviour
{
	public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }

	/// <summary>When set, the screens are laid out in a fixed-size area (the root's manual size)
	/// centred on the screen rather than stretched to the whole screen.</summary>
	public static bool UseFiexedSize = false;

	public Camera uiCamera;
	public Side side = Side.Center;
	public Vector2 relativeOffset = Vector2.zero;
	public Vector2 pixelOffset = Vector2.zero;
	public bool runOnlyOnce = true;

	/// <summary>Width, in screen pixels, of the area the screens are laid out in.</summary>
	public static float GetWidth(UIRoot root)
	{
		if (!UseFiexedSize || root == null || root.manualHeight <= 0) return Screen.width;
		float w = root.manualWidth * (float)Screen.height / root.manualHeight;
		return Mathf.Min(w, Screen.width);
	}

	/// <summary>Screen x where that area starts.</summary>
	public static float GetStartScreenX(UIRoot root)
	{
		return (Screen.width - GetWidth(root)) * 0.5f;
	}

	void Update()
	{
		if (uiCamera == null) uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
		UIRoot root = NGUITools.FindInParents<UIRoot>(transform);
		float x0 = GetStartScreenX(root), w = GetWidth(root), h = Screen.height;
		float fx = 0.5f, fy = 0.5f;
		switch (side)
		{
			case Side.BottomLeft: fx = 0f; fy = 0f; break;
			case Side.Left: fx = 0f; break;
			case Side.TopLeft: fx = 0f; fy = 1f; break;
			case Side.Top: fy = 1f; break;
			case Side.TopRight: fx = 1f; fy = 1f; break;
			case Side.Right: fx = 1f; break;
			case Side.BottomRight: fx = 1f; fy = 0f; break;
			case Side.Bottom: fy = 0f; break;
		}
		Vector3 screen = new Vector3(x0 + w * (fx + relativeOffset.x) + pixelOffset.x, h * (fy + relativeOffset.y) + pixelOffset.y, 0f);
		if (uiCamera != null)
		{
			screen.z = uiCamera.WorldToScreenPoint(transform.position).z;
			Vector3 world = uiCamera.ScreenToWorldPoint(screen);
			transform.position = world;
		}
		if (runOnlyOnce) enabled = false;
	}
}
