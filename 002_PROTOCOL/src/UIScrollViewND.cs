/*
 * A scroll view that replaces how presses and drags are handled and when dragging is allowed.
 * Press asks shouldMove whether this gesture may move the content and caches the answer in
 * mShouldMove. On press it resets momentum and builds a drag plane through the touch point; on
 * release it recenters or restricts and raises the drag-finished event. Drag projects each touch
 * onto that plane and turns the change into a move on the allowed axis, adding momentum. When iOS
 * drag emulation is on with MomentumAndSpring, it resists drags past the edges. Both methods do
 * nothing under the Controller control scheme.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Scroll View SolmeVio Custom"), ExecuteInEditMode, RequireComponent(typeof(UIPanel))]
public class UIScrollViewND : UIScrollView
{
	public UIScrollViewND()
	{
	}

	/// <summary>
	/// With disableDragIfFits off, this is always true. Otherwise horizontal scrolling is always
	/// allowed, and vertical scrolling only when the content's bounds stick out above or below the
	/// clip region.
	/// </summary>
	protected override bool shouldMove
	{
		get
		{
			bool dragAlwaysAllowed = !this.disableDragIfFits;
			bool result;
			if (dragAlwaysAllowed)
			{
				result = true;
			}
			else
			{
				if (this.mPanel == null)
				{
					this.mPanel = base.GetComponent<UIPanel>();
				}
				Vector4 finalClipRegion = this.mPanel.finalClipRegion;
				Bounds bounds = this.mBounds;
				// An invalidated or all-zero mBounds is taken as not yet computed, so the bounds
				// property is read instead.
				if (!this.mCalculatedBounds || (this.mBounds.center == Vector3.zero && this.mBounds.extents == Vector3.zero && this.mBounds.max == Vector3.zero && this.mBounds.min == Vector3.zero && this.mBounds.size == Vector3.zero))
				{
					bounds = this.bounds;
				}
				// A zero clip size falls back to the full screen width or height, used as the
				// half-size; a width of 0 on a 1280-wide screen gives 1280.
				float halfClipWidth = (finalClipRegion.z == 0f) ? Screen.width : (finalClipRegion.z * 0.5f);
				float halfClipHeight = (finalClipRegion.w == 0f) ? Screen.height : (finalClipRegion.w * 0.5f);
				if (this.canMoveHorizontally)
				{
					result = true;
				}
				else
				{
					if (this.canMoveVertically)
					{
						// With clip center y 0 and height 400 the half is 200, so content whose
						// min y is -250 passes this test.
						if (bounds.min.y < finalClipRegion.y - halfClipHeight)
						{
							return true;
						}
						if (bounds.max.y > finalClipRegion.y + halfClipHeight)
						{
							return true;
						}
					}
					result = false;
				}
			}
			return result;
		}
	}

	public override void Press(bool pressed)
	{
		bool isControllerScheme = UICamera.currentScheme == UICamera.ControlScheme.Controller;
		if (!isControllerScheme)
		{
			// With smoothDragStart, each press clears the started state so that Drag can start it
			// on the first movement and record the offset.
			if (this.smoothDragStart && pressed)
			{
				this.mDragStarted = false;
				this.mDragStartOffset = Vector2.zero;
			}
			if (base.enabled && NGUITools.GetActive(base.gameObject))
			{
				// A release by the touch that owns the drag frees the id; -10 marks no owner, and
				// Drag claims the next touch when it sees it.
				if (!pressed && this.mDragID == UICamera.currentTouchID)
				{
					this.mDragID = -10;
				}
				// The bounds are marked stale so that shouldMove reads fresh ones.
				this.mCalculatedBounds = false;
				this.mShouldMove = this.shouldMove;
				bool shouldNotMove = !this.mShouldMove;
				// When the content cannot move, the press is ignored entirely, including mPressed
				// and all release handling.
				if (!shouldNotMove)
				{
					this.mPressed = pressed;
					if (pressed)
					{
						this.mMomentum = Vector3.zero;
						this.mScroll = 0f;
						this.DisableSpring();
						this.mLastPos = UICamera.lastWorldPosition;
						// The plane faces the view through the touch point; Drag raycasts onto it
						// to turn screen positions into world movement.
						this.mPlane = new Plane(this.mTrans.rotation * Vector3.back, this.mLastPos);
						Vector2 clipOffset = this.mPanel.clipOffset;
						clipOffset.x = Mathf.Round(clipOffset.x);
						clipOffset.y = Mathf.Round(clipOffset.y);
						this.mPanel.clipOffset = clipOffset;
						Vector3 localPosition = this.mTrans.localPosition;
						localPosition.x = Mathf.Round(localPosition.x);
						localPosition.y = Mathf.Round(localPosition.y);
						this.mTrans.localPosition = localPosition;
						if (!this.smoothDragStart)
						{
							this.mDragStarted = true;
							this.mDragStartOffset = Vector2.zero;
							if (this.onDragStarted != null)
							{
								this.onDragStarted();
							}
						}
					}
					else
					{
						// A center-on-child component takes over on release and skips both the
						// restriction and the finish event.
						if (this.centerOnChild)
						{
							this.centerOnChild.Recenter();
						}
						else
						{
							if (this.restrictWithinPanel && this.mPanel.clipping != UIDrawCall.Clipping.None)
							{
								this.RestrictWithinBounds(this.dragEffect == UIScrollView.DragEffect.None, this.canMoveHorizontally, this.canMoveVertically, true);
							}
							if (this.mDragStarted && this.onDragFinished != null)
							{
								this.onDragFinished();
							}
							if (!this.mShouldMove && this.onStoppedMoving != null)
							{
								this.onStoppedMoving();
							}
						}
					}
				}
			}
		}
	}

	public override void Drag()
	{
		bool isControllerScheme = UICamera.currentScheme == UICamera.ControlScheme.Controller;
		if (!isControllerScheme)
		{
			if (base.enabled && NGUITools.GetActive(base.gameObject) && this.mShouldMove)
			{
				if (this.mDragID == -10)
				{
					this.mDragID = UICamera.currentTouchID;
				}
				// Delta-based click detection keeps a drag that travels far from counting as a
				// click.
				UICamera.currentTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;
				if (this.smoothDragStart && !this.mDragStarted)
				{
					this.mDragStarted = true;
					// This initial delta is subtracted from later touch positions, so the content
					// does not jump by the distance moved before the drag began.
					this.mDragStartOffset = UICamera.currentTouch.totalDelta;
					if (this.onDragStarted != null)
					{
						this.onDragStarted();
					}
				}
				// Once the touch has moved 10 units on either axis, UIInputEventCallback, if
				// present, is told about a drag on this object.
				if (Mathf.Abs(UICamera.currentTouch.totalDelta.x) >= 10f || Mathf.Abs(UICamera.currentTouch.totalDelta.y) >= 10f)
				{
					if (UIInputEventCallback.Instance != null)
					{
						UIInputEventCallback.Instance.OnDrag(base.gameObject);
					}
				}
				float distance = 0f;
				float resistDistance = 0f;
				Ray ray = this.smoothDragStart ? UICamera.currentCamera.ScreenPointToRay(UICamera.currentTouch.pos - this.mDragStartOffset) : UICamera.currentCamera.ScreenPointToRay(UICamera.currentTouch.pos);
				if (this.mPlane.Raycast(ray, out distance))
				{
					Vector3 point = ray.GetPoint(distance);
					Vector3 dragDelta = point - this.mLastPos;
					this.mLastPos = point;
					if (dragDelta.x != 0f || dragDelta.y != 0f || dragDelta.z != 0f)
					{
						// The delta goes to local space, is cut to the movement axis, then goes
						// back to world space. resistDistance is the content size capped at 40% of
						// the screen; 900 wide on a 1280 screen gives 512.
						dragDelta = this.mTrans.InverseTransformDirection(dragDelta);
						if (this.movement == UIScrollView.Movement.Horizontal)
						{
							dragDelta.y = 0f;
							dragDelta.z = 0f;
							resistDistance = ((this.mBounds.size.x < Screen.width * 0.4f) ? this.mBounds.size.x : (Screen.width * 0.4f));
						}
						else
						{
							if (this.movement == UIScrollView.Movement.Vertical)
							{
								dragDelta.x = 0f;
								dragDelta.z = 0f;
								resistDistance = ((this.mBounds.size.y < Screen.height * 0.4f) ? this.mBounds.size.y : (Screen.height * 0.4f));
							}
							else
							{
								if (this.movement == UIScrollView.Movement.Unrestricted)
								{
									dragDelta.z = 0f;
									resistDistance = ((this.mBounds.size.x < Screen.width * 0.4f) ? this.mBounds.size.x : (Screen.width * 0.4f)) + ((this.mBounds.size.y < Screen.height * 0.4f) ? this.mBounds.size.y : (Screen.height * 0.4f));
								}
								else
								{
									// Custom movement scales each axis and leaves resistDistance
									// at 0.
									dragDelta.Scale(this.customMovement);
								}
							}
						}
						dragDelta = this.mTrans.TransformDirection(dragDelta);
					}
					if (this.dragEffect == UIScrollView.DragEffect.None)
					{
						this.mMomentum = Vector3.zero;
					}
					else
					{
						// Adds 0.67 of the scaled delta to the momentum; with momentumAmount 35
						// and a delta of 10, that is about 2.35.
						this.mMomentum = Vector3.Lerp(this.mMomentum, this.mMomentum + dragDelta * (0.01f * this.momentumAmount), 0.67f);
					}
					if (!this.iOSDragEmulation || this.dragEffect != UIScrollView.DragEffect.MomentumAndSpring)
					{
						this.MoveAbsolute(dragDelta);
					}
					else
					{
						Vector3 constrainOffset = this.mPanel.CalculateConstrainOffset(this.mBounds.min, this.mBounds.max);
						// Past an edge by more than 1 unit, movement is scaled by the ratio and
						// fades to zero as overshoot grows. With ratio 0.8, overshoot 101 and resistDistance
						// 400, the drag moves 0.6 of the finger.
						if (constrainOffset.magnitude > 1f)
						{
							bool hasNoResistDistance = resistDistance <= 0f;
							// Zero, as with custom movement, becomes 1, so any overshoot of 2
							// units or more halts the drag entirely.
							if (hasNoResistDistance)
							{
								resistDistance = 1f;
							}
							this.MoveAbsolute(Vector3.Lerp(dragDelta * Mathf.Clamp(this.momentumAndSpringRatio, 0f, 1f), Vector3.zero, Mathf.Clamp((constrainOffset.magnitude - 1f) / resistDistance, 0f, 1f)));
							this.mMomentum *= 0.5f;
						}
						else
						{
							this.MoveAbsolute(dragDelta);
						}
					}
					// Hard restriction on each step happens only without MomentumAndSpring; with
					// it, the content can be pulled past the edges and is restricted on release.
					if (this.restrictWithinPanel && this.mPanel.clipping != UIDrawCall.Clipping.None && this.dragEffect != UIScrollView.DragEffect.MomentumAndSpring)
					{
						this.RestrictWithinBounds(true, this.canMoveHorizontally, this.canMoveVertically, false);
					}
				}
			}
		}
	}

	public bool Snap;

	public float marginBegin;

	public float marginEnd;

	public float SnapStrength = 10f;

	/// <summary>
	/// Share of the finger's movement applied past an edge before resistance fades it; it is
	/// clamped to 0..1 where used.
	/// </summary>
	public float momentumAndSpringRatio = 0.8f;
}
