/*
 * Watches an NGUI scroll view and reports when a drag ends with the content pulled past its front
 * or rear edge. The constructor looks up UIScrollViewEx and UIPanel on the owner's parent and
 * hooks LimitOverCheckProcess to the end of a drag. Update has to run every frame so the press
 * state from the previous frame is available when a drag finishes. The check reads the panel's
 * constrain offset and ignores axes the view cannot move along. It then invokes the front or rear
 * callback that matches the overscroll direction.
 */
using NDream;
using UnityEngine;

namespace ScrollGrid
{
    public class ScrollViewLimitOverChecker
    {
        public delegate void FrontOverCallback();
        public delegate void RearOverCallback();

        private enum OVER_DIR
        {
            NOT,
            FRONT,
            REAR
        }

        private UIScrollViewEx _scrollViewEx = null;
        private UIPanel _panel = null;

        private FrontOverCallback _frontOverCallback = null;
        private RearOverCallback _rearOverCallback = null;

        private bool _prevTouchPress = false;

        public ScrollViewLimitOverChecker(GameObject owner)
		{
            this._scrollViewEx = owner.transform.parent.GetComponent<UIScrollViewEx>();
            if (this._scrollViewEx == null)
            {
                WDebug.FLogError("UIScrollViewEx Component 가 없습니다. Component 를 확인하여 주세요.");
            }

			if (this._scrollViewEx != null)
			{
                UIScrollView scrollViewRoot = this._scrollViewEx as UIScrollView;
                // Uses += so any handlers already attached to onDragFinished stay in place.
                scrollViewRoot.onDragFinished += this.LimitOverCheckProcess;
			}

            this._panel = owner.transform.parent.GetComponent<UIPanel>();
            if (null == this._panel)
            {
                WDebug.FLogError("UIPanel Component 가 없습니다. Component 를 확인하여 주세요.");
            }
        }

        public void Update()
        {
            // Stores the press state from the last frame, because by the time onDragFinished fires
            // the press may already have been released.
            this._prevTouchPress = this._scrollViewEx._Pressed;
        }

        public void SetLimitOverCallback(FrontOverCallback frontOverCallback, RearOverCallback rearOverCallback)
        {
            this._frontOverCallback = frontOverCallback;
            this._rearOverCallback = rearOverCallback;
        }

        public void LimitOverCheckProcess()
        {
            // Without a press recorded in the previous frame, such as when the drag ended without
            // a touch, nothing is reported.
            if (false == this._prevTouchPress)
            {
                return;
            }

            Vector3 constraintOffset = this.CalculateConstrainOffset();
            if (false == this.IsScrollViewLimitOver(constraintOffset))
            {
                return;
            }

            OVER_DIR overDir = this.CalculateLimitOverDir(constraintOffset);
            this.CallLimitOverCallback(overDir);
        }

        public UIScrollViewEx GetUIScrollViewEx()
        {
            return this._scrollViewEx;
        }


        private bool IsScrollViewLimitOver(Vector3 constraintOffset)
        {
            // Any overscroll of 0.1 units or more counts, but CalculateLimitOverDir also needs 0.5
            // on the moving axis. An offset between 0.1 and 0.5 therefore calls no callback.
            return (0.1f <= constraintOffset.magnitude) ? true : false;
        }

        private Vector3 CalculateConstrainOffset()
        {
            if (null == this._panel || null == this._scrollViewEx)
            {
                return Vector3.zero;
            }

            Bounds bounds = this._scrollViewEx._Bounds;
            Vector3 constraintOffset = this._panel.CalculateConstrainOffset(bounds.min, bounds.max);

            if (false == this._scrollViewEx.canMoveHorizontally)
            {
                constraintOffset.x = 0f;
            }
            if (false == this._scrollViewEx.canMoveVertically)
            {
                constraintOffset.y = 0f;
            }

            return constraintOffset;
        }

        private OVER_DIR CalculateLimitOverDir(Vector3 constraintOffset)
        {
            // Horizontally, a positive x offset means the rear edge. Vertically, a positive y
            // offset means the front edge.
            if (UIScrollView.Movement.Horizontal == this._scrollViewEx.movement)
            {
                if (0.5f < constraintOffset.x)
                {
                    return OVER_DIR.REAR;
                }
                else if (constraintOffset.x < -0.5f)
                {
                    return OVER_DIR.FRONT;
                }
            }
            else if (UIScrollView.Movement.Vertical == this._scrollViewEx.movement)
            {
                if (0.5f < constraintOffset.y)
                {
                    return OVER_DIR.FRONT;
                }
                else if (constraintOffset.y < -0.5f)
                {
                    return OVER_DIR.REAR;
                }
            }

            return OVER_DIR.NOT;
        }

        private void CallLimitOverCallback(OVER_DIR overDir)
        {
            if (OVER_DIR.FRONT == overDir
                && null != this._frontOverCallback)
            {
                this._frontOverCallback.Invoke();
            }
            else if (OVER_DIR.REAR == overDir
                && null != this._rearOverCallback)
            {
                this._rearOverCallback.Invoke();
            }
        }
    }
}
