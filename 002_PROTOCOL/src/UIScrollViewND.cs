using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Scroll View SolmeVio Custom"), ExecuteInEditMode, RequireComponent(typeof(UIPanel))]
public class UIScrollViewND : UIScrollView
{
	public UIScrollViewND()
	{
	}

	/// <summary>
	/// With disableDragIfFits off, dragging is always allowed. Horizontal movement is allowed
	/// without any fit check.
	/// </summary>
	protected override bool shouldMove
	{
		get
		{
			bool flag = !this.disableDragIfFits;
			bool result;
			if (flag)
			{
				result = true;
			}
			else
			{
				bool flag2 = this.mPanel == null;
				if (flag2)
				{
					this.mPanel = base.GetComponent<UIPanel>();
				}
				Vector4 finalClipRegion = this.mPanel.finalClipRegion;
				Bounds bounds = this.mBounds;
				// An invalidated or all-zero mBounds is taken as not yet computed, so the bounds
				// property is read instead.
				bool flag3 = !this.mCalculatedBounds || (this.mBounds.center == Vector3.zero && this.mBounds.extents == Vector3.zero && this.mBounds.max == Vector3.zero && this.mBounds.min == Vector3.zero && this.mBounds.size == Vector3.zero);
				if (flag3)
				{
					bounds = this.bounds;
				}
				// A zero clip size falls back to the full screen size, not half of it.
				float num = (finalClipRegion.z == 0f) ? ((float)Screen.width) : (finalClipRegion.z * 0.5f);
				float num2 = (finalClipRegion.w == 0f) ? ((float)Screen.height) : (finalClipRegion.w * 0.5f);
				bool flag4 = this.canMoveHorizontally;
				if (flag4)
				{
					result = true;
				}
				else
				{
					bool flag5 = this.canMoveVertically;
					if (flag5)
					{
						// Content centred at 0 with a clip of height 400 (half 200) becomes
						// draggable once its min.y drops below -200 or its max.y rises above 200.
						bool flag6 = bounds.min.y < finalClipRegion.y - num2;
						if (flag6)
						{
							return true;
						}
						bool flag7 = bounds.max.y > finalClipRegion.y + num2;
						if (flag7)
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
		// Controller input never drives this scroll view.
		bool flag = UICamera.currentScheme == UICamera.ControlScheme.Controller;
		if (!flag)
		{
			bool flag2 = this.smoothDragStart && pressed;
			if (flag2)
			{
				this.mDragStarted = false;
				this.mDragStartOffset = Vector2.zero;
			}
			bool flag3 = base.enabled && NGUITools.GetActive(base.gameObject);
			if (flag3)
			{
				// -10 means no touch owns the drag. Only the touch that owns the drag clears it.
				bool flag4 = !pressed && this.mDragID == UICamera.currentTouchID;
				if (flag4)
				{
					this.mDragID = -10;
				}
				// Forces bounds to be recalculated, so shouldMove and Drag see current content.
				// The result is cached for Drag.
				this.mCalculatedBounds = false;
				this.mShouldMove = this.shouldMove;
				bool flag5 = !this.mShouldMove;
				if (!flag5)
				{
					this.mPressed = pressed;
					bool flag6 = pressed;
					if (flag6)
					{
						this.mMomentum = Vector3.zero;
						this.mScroll = 0f;
						this.DisableSpring();
						this.mLastPos = UICamera.lastWorldPosition;
						// Drag deltas are measured on this plane through the press point, facing
						// along the view's back axis.
						this.mPlane = new Plane(this.mTrans.rotation * Vector3.back, this.mLastPos);
						Vector2 clipOffset = this.mPanel.clipOffset;
						// Clip offset and position are rounded to whole units so the drag starts
						// from a whole-unit position.
						clipOffset.x = Mathf.Round(clipOffset.x);
						clipOffset.y = Mathf.Round(clipOffset.y);
						this.mPanel.clipOffset = clipOffset;
						Vector3 localPosition = this.mTrans.localPosition;
						localPosition.x = Mathf.Round(localPosition.x);
						localPosition.y = Mathf.Round(localPosition.y);
						this.mTrans.localPosition = localPosition;
						bool flag7 = !this.smoothDragStart;
						if (flag7)
						{
							this.mDragStarted = true;
							this.mDragStartOffset = Vector2.zero;
							bool flag8 = this.onDragStarted != null;
							if (flag8)
							{
								this.onDragStarted();
							}
						}
					}
					else
					{
						bool flag9 = this.centerOnChild;
						if (flag9)
						{
							this.centerOnChild.Recenter();
						}
						else
						{
							bool flag10 = this.restrictWithinPanel && this.mPanel.clipping != UIDrawCall.Clipping.None;
							if (flag10)
							{
								// Snaps back at once when there is no drag effect, otherwise
								// springs back.
								this.RestrictWithinBounds(this.dragEffect == UIScrollView.DragEffect.None, this.canMoveHorizontally, this.canMoveVertically, true);
							}
							bool flag11 = this.mDragStarted && this.onDragFinished != null;
							if (flag11)
							{
								this.onDragFinished();
							}
							bool flag12 = !this.mShouldMove && this.onStoppedMoving != null;
							if (flag12)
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
		bool flag = UICamera.currentScheme == UICamera.ControlScheme.Controller;
		if (!flag)
		{
			bool flag2 = base.enabled && NGUITools.GetActive(base.gameObject) && this.mShouldMove;
			if (flag2)
			{
				bool flag3 = this.mDragID == -10;
				if (flag3)
				{
					this.mDragID = UICamera.currentTouchID;
				}
				// Lets a press that has moved not count as a click.
				UICamera.currentTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;
				bool flag4 = this.smoothDragStart && !this.mDragStarted;
				if (flag4)
				{
					this.mDragStarted = true;
					// Remembers how far the finger had already travelled, so the content does not
					// jump by that distance when the drag starts.
					this.mDragStartOffset = UICamera.currentTouch.totalDelta;
					bool flag5 = this.onDragStarted != null;
					if (flag5)
					{
						this.onDragStarted();
					}
				}
				// From 10 units of total travel on either axis, every drag event is reported.
				bool flag6 = Mathf.Abs(UICamera.currentTouch.totalDelta.x) >= 10f || Mathf.Abs(UICamera.currentTouch.totalDelta.y) >= 10f;
				if (flag6)
				{
					bool flag7 = UIInputEventCallback.Instance != null;
					if (flag7)
					{
						UIInputEventCallback.Instance.OnDrag(base.gameObject);
					}
				}
				float distance = 0f;
				float num = 0f;
				Ray ray = this.smoothDragStart ? UICamera.currentCamera.ScreenPointToRay(UICamera.currentTouch.pos - this.mDragStartOffset) : UICamera.currentCamera.ScreenPointToRay(UICamera.currentTouch.pos);
				bool flag8 = this.mPlane.Raycast(ray, out distance);
				if (flag8)
				{
					Vector3 point = ray.GetPoint(distance);
					Vector3 vector = point - this.mLastPos;
					this.mLastPos = point;
					bool flag9 = vector.x != 0f || vector.y != 0f || vector.z != 0f;
					if (flag9)
					{
						vector = this.mTrans.InverseTransformDirection(vector);
						bool flag10 = this.movement == UIScrollView.Movement.Horizontal;
						if (flag10)
						{
							vector.y = 0f;
							vector.z = 0f;
							// Resistance distance is the content size capped at 40% of the screen.
							// For example, a screen width of 1000 and content 300 wide gives 300;
							// content 600 wide gives 400.
							num = ((this.mBounds.size.x < (float)Screen.width * 0.4f) ? this.mBounds.size.x : ((float)Screen.width * 0.4f));
						}
						else
						{
							bool flag11 = this.movement == UIScrollView.Movement.Vertical;
							if (flag11)
							{
								vector.x = 0f;
								vector.z = 0f;
								num = ((this.mBounds.size.y < (float)Screen.height * 0.4f) ? this.mBounds.size.y : ((float)Screen.height * 0.4f));
							}
							else
							{
								bool flag12 = this.movement == UIScrollView.Movement.Unrestricted;
								if (flag12)
								{
									vector.z = 0f;
									num = ((this.mBounds.size.x < (float)Screen.width * 0.4f) ? this.mBounds.size.x : ((float)Screen.width * 0.4f)) + ((this.mBounds.size.y < (float)Screen.height * 0.4f) ? this.mBounds.size.y : ((float)Screen.height * 0.4f));
								}
								else
								{
									vector.Scale(this.customMovement);
								}
							}
						}
						vector = this.mTrans.TransformDirection(vector);
					}
					bool flag13 = this.dragEffect == UIScrollView.DragEffect.None;
					if (flag13)
					{
						this.mMomentum = Vector3.zero;
					}
					else
					{
						// Adds 0.67 of the scaled delta to momentum on each event.
						this.mMomentum = Vector3.Lerp(this.mMomentum, this.mMomentum + vector * (0.01f * this.momentumAmount), 0.67f);
					}
					bool flag14 = !this.iOSDragEmulation || this.dragEffect != UIScrollView.DragEffect.MomentumAndSpring;
					if (flag14)
					{
						this.MoveAbsolute(vector);
					}
					else
					{
						Vector3 vector2 = this.mPanel.CalculateConstrainOffset(this.mBounds.min, this.mBounds.max);
						// Past an edge by more than 1 unit, movement is scaled by the ratio and
						// fades to zero as overshoot grows. With ratio 0.8, overshoot 101 and num
						// 400, the drag moves 0.6 of the finger.
						bool flag15 = vector2.magnitude > 1f;
						if (flag15)
						{
							bool flag16 = num <= 0f;
							// Prevents division by zero when the content size is zero.
							if (flag16)
							{
								num = 1f;
							}
							this.MoveAbsolute(Vector3.Lerp(vector * Mathf.Clamp(this.momentumAndSpringRatio, 0f, 1f), Vector3.zero, Mathf.Clamp((vector2.magnitude - 1f) / num, 0f, 1f)));
							this.mMomentum *= 0.5f;
						}
						else
						{
							this.MoveAbsolute(vector);
						}
					}
					bool flag17 = this.restrictWithinPanel && this.mPanel.clipping != UIDrawCall.Clipping.None && this.dragEffect != UIScrollView.DragEffect.MomentumAndSpring;
					if (flag17)
					{
						// Without a spring, the content is clamped instantly after every move.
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

	public float momentumAndSpringRatio = 0.8f;
}
