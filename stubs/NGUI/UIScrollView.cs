// NGUI stand-in: scrolling. UIScrollView moves a clipped panel's content when it is pressed and
// dragged (its position moves one way and the clip offset the other, so the visible window stays
// put), keeps momentum over the following frames and holds the content within the clip.
// SpringPanel and SpringPosition move a panel or an object to a target over frames and then call
// their finish handler. UICenterOnChild springs the child nearest the view's centre into it.
// UIDragScrollView passes presses and drags on an item on to its scroll view.
// Written from the game's callers; only what they use.
using UnityEngine;

/// <summary>Base of the game's grid containers.</summary>
public abstract class UIWidgetContainer : MonoBehaviour { }

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
	public enum DragEffect { None, Momentum, MomentumAndSpring }

	public delegate void OnDragNotification();

	public Movement movement = Movement.Horizontal;
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
	public bool restrictWithinPanel = true;
	public bool disableDragIfFits = false;
	public bool smoothDragStart = true;
	public bool iOSDragEmulation = true;
	public float momentumAmount = 35f;
	public float dampenStrength = 9f;
	public float springStrength = 13f;
	public Vector2 customMovement = new Vector2(1f, 0f);

	/// <summary>When set, a release recentres on the nearest child instead of holding the content in bounds.</summary>
	public UICenterOnChild centerOnChild;

	public OnDragNotification onDragStarted;
	public OnDragNotification onDragFinished;
	public OnDragNotification onMomentumMove;
	public OnDragNotification onStoppedMoving;

	protected Transform mTrans;
	protected UIPanel mPanel;
	protected Plane mPlane;
	protected Vector3 mLastPos;
	protected bool mPressed = false;
	protected Vector3 mMomentum = Vector3.zero;
	protected float mScroll = 0f;
	protected Bounds mBounds;
	protected bool mCalculatedBounds = false;
	protected bool mShouldMove = false;
	protected int mDragID = -10;
	protected Vector2 mDragStartOffset = Vector2.zero;
	protected bool mDragStarted = false;

	public UIPanel panel
	{
		get
		{
			if (mPanel == null) mPanel = GetComponent<UIPanel>();
			return mPanel;
		}
	}

	public bool isDragging { get { return mPressed && mDragStarted; } }

	public Vector3 currentMomentum
	{
		get { return mMomentum; }
		set { mMomentum = value; mScroll = 0f; }
	}

	/// <summary>Bounds of the content in the scroll view's space, worked out once until invalidated.</summary>
	public virtual Bounds bounds
	{
		get
		{
			if (!mCalculatedBounds)
			{
				mCalculatedBounds = true;
				if (mTrans == null) mTrans = transform;
				mBounds = NGUIMath.CalculateRelativeWidgetBounds(mTrans, mTrans);
			}
			return mBounds;
		}
	}

	public bool canMoveHorizontally
	{
		get { return movement == Movement.Horizontal || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.x != 0f); }
	}

	public bool canMoveVertically
	{
		get { return movement == Movement.Vertical || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.y != 0f); }
	}

	/// <summary>Whether the content is wider than the view.</summary>
	public virtual bool shouldMoveHorizontally
	{
		get
		{
			float size = bounds.size.x;
			if (panel.clipping == UIDrawCall.Clipping.SoftClip) size += panel.clipSoftness.x * 2f;
			return Mathf.RoundToInt(size - panel.width) > 0;
		}
	}

	/// <summary>Whether the content is taller than the view.</summary>
	public virtual bool shouldMoveVertically
	{
		get
		{
			float size = bounds.size.y;
			if (panel.clipping == UIDrawCall.Clipping.SoftClip) size += panel.clipSoftness.y * 2f;
			return Mathf.RoundToInt(size - panel.height) > 0;
		}
	}

	/// <summary>Whether a drag moves the content: always, unless disableDragIfFits is set and it fits.</summary>
	protected virtual bool shouldMove
	{
		get
		{
			if (!disableDragIfFits) return true;
			return (canMoveHorizontally && shouldMoveHorizontally) || (canMoveVertically && shouldMoveVertically);
		}
	}

	public void InvalidateBounds() { mCalculatedBounds = false; }

	public void DisableSpring()
	{
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null) sp.enabled = false;
	}

	/// <summary>Moves the content by an offset in the scroll view's space; the clip stays where it is on screen.</summary>
	public virtual void MoveRelative(Vector3 relative)
	{
		if (mTrans == null) mTrans = transform;
		mTrans.localPosition += relative;
		Vector2 co = panel.clipOffset;
		co.x -= relative.x;
		co.y -= relative.y;
		panel.clipOffset = co;
	}

	/// <summary>Moves the content by an offset in world space.</summary>
	public void MoveAbsolute(Vector3 absolute)
	{
		if (mTrans == null) mTrans = transform;
		Vector3 a = mTrans.InverseTransformPoint(absolute);
		Vector3 b = mTrans.InverseTransformPoint(Vector3.zero);
		MoveRelative(a - b);
	}

	/// <summary>Brings the content back within the clip on the allowed axes, at once or by a spring.
	/// With notifyStopped, onStoppedMoving is called once the spring has arrived. False when it was already within.</summary>
	public bool RestrictWithinBounds(bool instant, bool horizontal = true, bool vertical = true, bool notifyStopped = false)
	{
		if (panel == null) return false;
		Bounds b = bounds;
		Vector3 constraint = mPanel.CalculateConstrainOffset(b.min, b.max);
		if (!horizontal) constraint.x = 0f;
		if (!vertical) constraint.y = 0f;
		if (constraint.sqrMagnitude <= 0.1f) return false;
		if (!instant && dragEffect == DragEffect.MomentumAndSpring)
		{
			if (mTrans == null) mTrans = transform;
			Vector3 pos = mTrans.localPosition + constraint;
			pos.x = Mathf.Round(pos.x);
			pos.y = Mathf.Round(pos.y);
			SpringPanel sp = SpringPanel.Begin(mPanel.gameObject, pos, springStrength);
			if (notifyStopped && onStoppedMoving != null) sp.onFinished = new SpringPanel.OnFinished(onStoppedMoving);
		}
		else
		{
			MoveRelative(constraint);
			if (Mathf.Abs(constraint.x) > 0.01f) mMomentum.x = 0f;
			if (Mathf.Abs(constraint.y) > 0.01f) mMomentum.y = 0f;
			mScroll = 0f;
		}
		return true;
	}

	/// <summary>Scrolls to a fraction of the content: 0,0 shows its top-left end, 1,1 its bottom-right end.</summary>
	public virtual void SetDragAmount(float x, float y)
	{
		if (panel == null) return;
		if (mTrans == null) mTrans = transform;
		DisableSpring();
		Bounds b = bounds;
		if (b.min.x == b.max.x || b.min.y == b.max.y) return;
		Vector4 clip = mPanel.finalClipRegion;
		float hx = clip.z * 0.5f, hy = clip.w * 0.5f;
		float left = b.min.x + hx, right = b.max.x - hx;
		float bottom = b.min.y + hy, top = b.max.y - hy;
		if (mPanel.clipping == UIDrawCall.Clipping.SoftClip)
		{
			left -= mPanel.clipSoftness.x;
			right += mPanel.clipSoftness.x;
			bottom -= mPanel.clipSoftness.y;
			top += mPanel.clipSoftness.y;
		}
		float cx = canMoveHorizontally ? Mathf.Lerp(left, right, x) : clip.x;
		float cy = canMoveVertically ? Mathf.Lerp(top, bottom, y) : clip.y;
		MoveRelative(new Vector3(clip.x - cx, clip.y - cy, 0f));
		mMomentum = Vector3.zero;
		mScroll = 0f;
	}

	/// <summary>Scrolls back to the start of the content (top, or left).</summary>
	public void ResetPosition()
	{
		mCalculatedBounds = false;
		SetDragAmount(0f, 0f);
	}

	/// <summary>Scrolls to the end of the content (bottom, or right).</summary>
	public void ResetPositionReverse()
	{
		mCalculatedBounds = false;
		SetDragAmount(1f, 1f);
	}

	/// <summary>Works the bounds out again after the content changed and holds it within the clip.</summary>
	public void UpdatePosition()
	{
		mCalculatedBounds = false;
		if (restrictWithinPanel && panel != null && mPanel.clipping != UIDrawCall.Clipping.None)
			RestrictWithinBounds(true, canMoveHorizontally, canMoveVertically);
	}

	/// <summary>A finger goes down on the content (or on an item that passes it on) or lifts.</summary>
	public virtual void Press(bool pressed)
	{
		if (!enabled || !gameObject.activeInHierarchy) return;
		if (smoothDragStart && pressed)
		{
			mDragStarted = false;
			mDragStartOffset = Vector2.zero;
		}
		if (!pressed && mDragID == UICamera.currentTouchID) mDragID = -10;
		mCalculatedBounds = false;
		mShouldMove = shouldMove;
		if (!mShouldMove) return;
		mPressed = pressed;
		if (pressed)
		{
			mMomentum = Vector3.zero;
			mScroll = 0f;
			DisableSpring();
			if (!smoothDragStart)
			{
				mDragStarted = true;
				if (onDragStarted != null) onDragStarted();
			}
		}
		else
		{
			if (centerOnChild != null) centerOnChild.Recenter();
			else
			{
				if (restrictWithinPanel && panel.clipping != UIDrawCall.Clipping.None)
					RestrictWithinBounds(dragEffect == DragEffect.None, canMoveHorizontally, canMoveVertically);
				if (mDragStarted && onDragFinished != null) onDragFinished();
			}
		}
	}

	/// <summary>The pressed finger moves: the content follows it along the allowed axes.</summary>
	public virtual void Drag()
	{
		if (!enabled || !gameObject.activeInHierarchy || !mShouldMove || UICamera.currentTouch == null) return;
		if (mDragID == -10) mDragID = UICamera.currentTouchID;
		UICamera.currentTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;
		if (smoothDragStart && !mDragStarted)
		{
			mDragStarted = true;
			mDragStartOffset = UICamera.currentTouch.totalDelta;
			if (onDragStarted != null) onDragStarted();
		}
		UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
		float adj = root != null ? root.pixelSizeAdjustment : 1f;
		Vector3 offset = new Vector3(UICamera.currentTouch.delta.x * adj, UICamera.currentTouch.delta.y * adj, 0f);
		switch (movement)
		{
			case Movement.Horizontal: offset.y = 0f; break;
			case Movement.Vertical: offset.x = 0f; break;
			case Movement.Custom: offset.x *= customMovement.x; offset.y *= customMovement.y; break;
		}
		if (dragEffect == DragEffect.None) mMomentum = Vector3.zero;
		else mMomentum = Vector3.Lerp(mMomentum, mMomentum + offset * (0.01f * momentumAmount), 0.67f);
		MoveRelative(offset);
		if (restrictWithinPanel && panel.clipping != UIDrawCall.Clipping.None && dragEffect != DragEffect.MomentumAndSpring)
			RestrictWithinBounds(true, canMoveHorizontally, canMoveVertically);
	}

	protected virtual void Awake()
	{
		mTrans = transform;
		mPanel = GetComponent<UIPanel>();
	}

	void OnPress(bool pressed) { Press(pressed); }
	void OnDrag(Vector2 delta) { Drag(); }

	/// <summary>After a release the content keeps moving with its momentum, slowing down, until it stops.</summary>
	void LateUpdate()
	{
		if (mPressed || panel == null) return;
		float delta = Time.deltaTime;
		if (mMomentum.sqrMagnitude > 0.0001f)
		{
			Vector3 step = mMomentum * Mathf.Min(1f, delta * 60f) * 0.05f * dampenStrength;
			mMomentum *= Mathf.Exp(-dampenStrength * delta);
			MoveRelative(step);
			if (restrictWithinPanel && mPanel.clipping != UIDrawCall.Clipping.None)
				RestrictWithinBounds(false, canMoveHorizontally, canMoveVertically);
			if (onMomentumMove != null) onMomentumMove();
			if (mMomentum.sqrMagnitude <= 0.0001f)
			{
				mMomentum = Vector3.zero;
				if (onStoppedMoving != null) onStoppedMoving();
			}
		}
	}
}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;

	UIScrollView Find()
	{
		if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
		return scrollView;
	}

	void OnPress(bool pressed)
	{
		UIScrollView sv = Find();
		if (sv != null && enabled && gameObject.activeInHierarchy) sv.Press(pressed);
	}

	void OnDrag(Vector2 delta)
	{
		UIScrollView sv = Find();
		if (sv != null && enabled && gameObject.activeInHierarchy) sv.Drag();
	}
}

public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public static SpringPanel current;

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	UIPanel mPanel;

	/// <summary>Starts moving the panel's object to pos; the spring runs over the next frames.</summary>
	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}

	/// <summary>Puts the panel at pos at once, moving its clip offset back by as much.</summary>
	public void SetDirectPostion(Vector3 pos)
	{
		target = pos;
		Move(pos);
	}

	void Move(Vector3 to)
	{
		if (mPanel == null) mPanel = GetComponent<UIPanel>();
		Vector3 before = transform.localPosition;
		transform.localPosition = to;
		if (mPanel != null)
		{
			Vector3 offset = to - before;
			Vector2 co = mPanel.clipOffset;
			co.x -= offset.x;
			co.y -= offset.y;
			mPanel.clipOffset = co;
		}
	}

	void Update()
	{
		Vector3 before = transform.localPosition;
		Vector3 after = NGUIMath.SpringLerp(before, target, strength, Time.deltaTime);
		bool done = (after - target).sqrMagnitude < 0.01f;
		if (done) after = target;
		Move(after);
		if (done)
		{
			enabled = false;
			if (onFinished != null)
			{
				current = this;
				onFinished();
				current = null;
			}
		}
	}
}

public class SpringPosition : MonoBehaviour
{
	public delegate void OnFinished();

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public bool worldSpace = false;
	public bool ignoreTimeScale = false;
	public OnFinished onFinished;

	/// <summary>Starts moving the object to pos (local position); the spring runs over the next frames.</summary>
	public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPosition sp = go.GetComponent<SpringPosition>();
		if (sp == null) sp = go.AddComponent<SpringPosition>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}

	void Update()
	{
		float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		Vector3 before = worldSpace ? transform.position : transform.localPosition;
		Vector3 after = NGUIMath.SpringLerp(before, target, strength, delta);
		bool done = (after - target).sqrMagnitude < 0.01f;
		if (done) after = target;
		if (worldSpace) transform.position = after;
		else transform.localPosition = after;
		if (done)
		{
			enabled = false;
			if (onFinished != null) onFinished();
		}
	}
}

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback(GameObject centeredObject);

	public float springStrength = 8f;
	public OnCenterCallback onCenter;
	public SpringPanel.OnFinished onFinished;

	/// <summary>The scroll view that is moved; found above this object when not set.</summary>
	public UIScrollView mScrollView;

	GameObject mCenteredObject;

	public GameObject centeredObject { get { return mCenteredObject; } }

	void OnEnable() { Recenter(); }

	/// <summary>Springs the child nearest the centre of the view into the centre.</summary>
	public void Recenter()
	{
		if (mScrollView == null) mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
		if (mScrollView == null || mScrollView.panel == null) return;
		mScrollView.centerOnChild = this;
		Vector3 center = ViewCenter();
		Transform closest = null;
		float min = float.MaxValue;
		Transform trans = transform;
		for (int i = 0; i < trans.childCount; i++)
		{
			Transform t = trans.GetChild(i);
			if (!t.gameObject.activeInHierarchy) continue;
			float d = (t.position - center).sqrMagnitude;
			if (d < min) { min = d; closest = t; }
		}
		if (closest != null) CenterOn(closest);
	}

	/// <summary>Springs the scroll view so the target sits in the centre of the view.</summary>
	public void CenterOn(Transform target)
	{
		if (mScrollView == null) mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
		if (target == null || mScrollView == null || mScrollView.panel == null) return;
		Transform panelTrans = mScrollView.panel.cachedTransform;
		Vector3 offset = panelTrans.InverseTransformPoint(target.position) - panelTrans.InverseTransformPoint(ViewCenter());
		if (!mScrollView.canMoveHorizontally) offset.x = 0f;
		if (!mScrollView.canMoveVertically) offset.y = 0f;
		offset.z = 0f;
		mScrollView.currentMomentum = Vector3.zero;
		mCenteredObject = target.gameObject;
		SpringPanel.Begin(mScrollView.panel.cachedGameObject, panelTrans.localPosition - offset, springStrength).onFinished = onFinished;
		if (onCenter != null) onCenter(mCenteredObject);
	}

	Vector3 ViewCenter()
	{
		Vector3[] c = mScrollView.panel.worldCorners;
		return (c[0] + c[2]) * 0.5f;
	}
}
