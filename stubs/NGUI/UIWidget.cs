// NGUI stand-in: the base of panels and widgets. UIRect keeps the cached transform, the four
// anchors and the alpha; UIWidget keeps what is set on a widget (colour, alpha, depth, size,
// pivot) and registers with the panel above it. Nothing is drawn: geometry is only worked out
// where the game reads it (corners, bounds, collider sizes).
// Written from the game's callers; only what they use.
using System.Collections.Generic;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	/// <summary>One edge of the rectangle, tied to a target: relative is the fraction of the
	/// target's extent (0 = its left/bottom edge, 1 = its right/top edge), absolute is added in pixels.</summary>
	public class AnchorPoint
	{
		public Transform target;
		public float relative = 0f;
		public int absolute = 0;

		public AnchorPoint() { }
		public AnchorPoint(float relative) { this.relative = relative; }
	}

	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint(1f);
	public AnchorPoint bottomAnchor = new AnchorPoint();
	public AnchorPoint topAnchor = new AnchorPoint(1f);

	GameObject mGo;
	Transform mTrans;

	public GameObject cachedGameObject { get { if (mGo == null) mGo = gameObject; return mGo; } }
	public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

	public abstract float alpha { get; set; }

	public bool isAnchored
	{
		get { return leftAnchor.target || rightAnchor.target || bottomAnchor.target || topAnchor.target; }
	}

	/// <summary>Corners of the rectangle in world space: bottom-left, top-left, top-right, bottom-right.</summary>
	public abstract Vector3[] worldCorners { get; }

	/// <summary>Moves the edges that have a target onto it.</summary>
	public void UpdateAnchors()
	{
		if (isAnchored) OnAnchor();
	}

	protected abstract void OnAnchor();

	/// <summary>Where an anchor's edge falls, in the parent's space of this rectangle, along x (horizontal) or y.</summary>
	protected float GetAnchorEdge(AnchorPoint ap, bool horizontal)
	{
		Transform parent = cachedTransform.parent;
		UIRect rect = ap.target.GetComponent<UIRect>();
		Vector3 a, b;
		if (rect != null)
		{
			Vector3[] c = rect.worldCorners;
			a = c[0];
			b = c[2];
		}
		else
		{
			a = b = ap.target.position;
		}
		if (parent != null)
		{
			a = parent.InverseTransformPoint(a);
			b = parent.InverseTransformPoint(b);
		}
		float lo = horizontal ? a.x : a.y;
		float hi = horizontal ? b.x : b.y;
		return Mathf.Lerp(lo, hi, ap.relative) + ap.absolute;
	}

	protected virtual void Awake() { }
	protected virtual void OnEnable() { }
	protected virtual void OnDisable() { }
	protected virtual void OnStart() { }
	protected virtual void OnUpdate() { }

	void Start()
	{
		OnStart();
		UpdateAnchors();
	}

	/// <summary>One frame: the anchors are applied, then OnUpdate runs. Callers may run it at once.</summary>
	public virtual void Update()
	{
		UpdateAnchors();
		OnUpdate();
	}
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	public delegate void OnPostFillCallback(UIWidget widget, int bufferOffset, List<Vector3> verts, List<Vector2> uvs, List<Color> cols);

	/// <summary>Called after the widget has filled its geometry.</summary>
	public OnPostFillCallback onPostFill;

	/// <summary>Keeps a BoxCollider on the object sized to the widget.</summary>
	public bool autoResizeBoxCollider = false;

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth = 0;
	[SerializeField] protected Material mMat;
	UIPanel mPanel;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public override float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	public int depth
	{
		get { return mDepth; }
		set
		{
			mDepth = value;
			if (mPanel != null) mPanel.SortWidgets();
		}
	}

	public int width
	{
		get { return mWidth; }
		set { SetDimensions(value, mHeight); }
	}

	public int height
	{
		get { return mHeight; }
		set { SetDimensions(mWidth, value); }
	}

	public Pivot pivot
	{
		get { return mPivot; }
		set { mPivot = value; }
	}

	public Vector2 pivotOffset { get { return NGUIMath.GetPivotOffset(mPivot); } }

	public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

	/// <summary>Centre of the widget in its own space (the pivot is at the origin).</summary>
	public Vector3 localCenter
	{
		get
		{
			Vector2 po = pivotOffset;
			return new Vector3((0.5f - po.x) * mWidth, (0.5f - po.y) * mHeight, 0f);
		}
	}

	/// <summary>Corners in the widget's own space: bottom-left, top-left, top-right, bottom-right.</summary>
	public Vector3[] localCorners
	{
		get
		{
			Vector2 po = pivotOffset;
			float x0 = -po.x * mWidth, y0 = -po.y * mHeight;
			float x1 = x0 + mWidth, y1 = y0 + mHeight;
			return new Vector3[] { new Vector3(x0, y0, 0f), new Vector3(x0, y1, 0f), new Vector3(x1, y1, 0f), new Vector3(x1, y0, 0f) };
		}
	}

	public override Vector3[] worldCorners
	{
		get
		{
			Vector3[] c = localCorners;
			Transform t = cachedTransform;
			for (int i = 0; i < 4; i++) c[i] = t.TransformPoint(c[i]);
			return c;
		}
	}

	/// <summary>The panel the widget is drawn by; null until it has found one.</summary>
	public UIPanel panel
	{
		get { return mPanel; }
		set { mPanel = value; }
	}

	public virtual Material material
	{
		get { return mMat; }
		set { mMat = value; }
	}

	public virtual Texture mainTexture
	{
		get { return mMat != null ? mMat.mainTexture : null; }
		set { }
	}

	/// <summary>Finds the panel above the widget and registers with it.</summary>
	public UIPanel CreatePanel()
	{
		if (mPanel == null && enabled && gameObject.activeInHierarchy)
		{
			mPanel = NGUITools.FindInParents<UIPanel>(cachedTransform);
			if (mPanel != null) mPanel.AddWidget(this);
		}
		return mPanel;
	}

	/// <summary>Drops the cached alpha and panel so they are worked out again.</summary>
	public void Invalidate(bool includeChildren)
	{
		if (mPanel != null && !mPanel.widgets.Contains(this)) mPanel = null;
		CreatePanel();
		if (includeChildren)
		{
			UIWidget[] children = GetComponentsInChildren<UIWidget>(true);
			foreach (UIWidget w in children)
				if (w != this) w.Invalidate(false);
		}
	}

	public void SetDimensions(int w, int h)
	{
		mWidth = Mathf.Max(w, 2);
		mHeight = Mathf.Max(h, 2);
		OnDimensionsChanged();
		if (autoResizeBoxCollider) ResizeCollider();
	}

	protected virtual void OnDimensionsChanged() { }

	/// <summary>Sizes the object's BoxCollider to the widget's rectangle.</summary>
	public void ResizeCollider()
	{
		BoxCollider box = GetComponent<BoxCollider>();
		if (box == null) return;
		Vector3 c = localCenter;
		box.center = new Vector3(c.x, c.y, box.center.z);
		box.size = new Vector3(mWidth, mHeight, box.size.z);
	}

	/// <summary>Sizes the widget to its content's natural pixel size.</summary>
	public virtual void MakePixelPerfect()
	{
		Vector3 pos = cachedTransform.localPosition;
		pos.x = Mathf.Round(pos.x);
		pos.y = Mathf.Round(pos.y);
		pos.z = Mathf.Round(pos.z);
		cachedTransform.localPosition = pos;
	}

	/// <summary>Adds the widget's geometry to the buffers; a plain widget has none.</summary>
	public virtual void OnFill(List<Vector3> verts, List<Vector2> uvs, List<Color> cols) { }

	protected override void OnAnchor()
	{
		Vector3 pos = cachedTransform.localPosition;
		Vector2 po = pivotOffset;
		float left = pos.x - po.x * mWidth, right = left + mWidth;
		float bottom = pos.y - po.y * mHeight, top = bottom + mHeight;
		if (leftAnchor.target) left = GetAnchorEdge(leftAnchor, true);
		if (rightAnchor.target) right = GetAnchorEdge(rightAnchor, true);
		if (bottomAnchor.target) bottom = GetAnchorEdge(bottomAnchor, false);
		if (topAnchor.target) top = GetAnchorEdge(topAnchor, false);
		int w = Mathf.RoundToInt(right - left), h = Mathf.RoundToInt(top - bottom);
		if (leftAnchor.target && rightAnchor.target) mWidth = Mathf.Max(w, 2);
		if (bottomAnchor.target && topAnchor.target) mHeight = Mathf.Max(h, 2);
		pos.x = (leftAnchor.target ? left : right - mWidth) + po.x * mWidth;
		pos.y = (bottomAnchor.target ? bottom : top - mHeight) + po.y * mHeight;
		cachedTransform.localPosition = pos;
		if (autoResizeBoxCollider) ResizeCollider();
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		CreatePanel();
	}

	protected override void OnStart()
	{
		CreatePanel();
	}

	protected override void OnDisable()
	{
		if (mPanel != null)
		{
			mPanel.RemoveWidget(this);
			mPanel = null;
		}
		base.OnDisable();
	}
}
