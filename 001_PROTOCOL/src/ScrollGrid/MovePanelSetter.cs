/*
 * Static helpers that move the NGUI scroll panel holding an InfinityGrid. CalcOnTarget turns a
 * data index into a panel position from the standard object's start position, the cell size and
 * the panel's pre-scroll origin, then clamps it with LimitPosition. MoveToTarget springs or snaps
 * there, and JumpOnTarget snaps while syncing a SpringPanel target. CheckLimitOverPosition
 * measures the current position against the same start and end bounds.
 */
using UnityEngine;
using NDream;

namespace ScrollGrid
{
    public class MovePanelSetter
    {
        public MovePanelSetter()
        {
        }

		public static void MoveToTarget(InfinityGrid customGrid, int dataIdx, bool centerOn, bool centerOnChild = false, SpringPanel.OnFinished onFinished = null, bool isPlayAni = true)
		{
			UIPanel panel = customGrid.GetUIScrollViewEx().GetComponent<UIPanel>();

			if (panel == null)
			{
				return;
			}

			var targetPosition = CalcOnTarget(customGrid, panel, dataIdx, centerOn, centerOnChild);
			
			// Animated moves go through SpringPanel at strength 13, which calls onFinished when
			// done. The snap path sets clipOffset opposite to the position, so position (0, 300)
			// gets offset (0, -300).
			if (isPlayAni)
			{
                SpringPanel.Begin(panel.gameObject, targetPosition, 13f).onFinished = onFinished;
			}
			else
			{
                // 해당 위치 바로 이동
                panel.gameObject.transform.localPosition = targetPosition;
                Vector2 vailedPosition = panel.clipOffset;
		        vailedPosition.x = -targetPosition.x;
                vailedPosition.y = -targetPosition.y;
                panel.clipOffset = vailedPosition;
			}
		}

        /// <summary>
        /// Clamps a panel position so the view stays between the first cell and the end of the last
        /// line. The panel is found while the form is still closed too, as in PanelOriginalPosition.
        /// </summary>
        public static Vector3 LimitPosition(Arrangement arrangement, InfinityGrid customGrid, Vector3 target)
		{
			var originalLocalPosition = PanelOriginalPosition(customGrid);
			var standardObjectLocalPosition = customGrid._standardObjManager.GetStartPosition() - originalLocalPosition;
		    var viewSize = customGrid.GetComponentInParent<UIPanel>(true).GetViewSize();
            var limitedPosition = new Vector3(target.x, target.y, target.z);
            // Line count rounds up: 25 items at 4 per line make 7 lines.
            var lineNumbers = Mathf.Ceil((float)customGrid._dataManager._TotalDataCount /(float)customGrid._serializeInfo.maxPerLine);
		    
			if (arrangement == Arrangement.Vertical)
			{
				// The vertical y may not exceed -start.y nor fall below cellHeight * lines -
				// start.y - view height. The lower bound is tested second, so it wins if the two
				// cross.
				var downLimit = customGrid._serializeInfo.cellHeight * lineNumbers - standardObjectLocalPosition.y - viewSize.y;

				if (limitedPosition.y > -standardObjectLocalPosition.y)
				{
					limitedPosition.y = -standardObjectLocalPosition.y;
				}

				if (downLimit > limitedPosition.y)
				{
					limitedPosition.y = downLimit;
				}
			}
			else if (arrangement == Arrangement.Horizontal)
			{
                // The horizontal x is at most -start.x and at least this value. These two tests
                // exclude each other, so the start bound wins if both apply.
                var rightLimit = -(customGrid._serializeInfo.cellWidth * lineNumbers + standardObjectLocalPosition.x - viewSize.x);

				if (-standardObjectLocalPosition.x <= limitedPosition.x)
				{
					limitedPosition.x = -standardObjectLocalPosition.x;
				}
				else if (limitedPosition.x < rightLimit)
				{
					limitedPosition.x = rightLimit;
				}
			}

			return limitedPosition;
		}

		/// <summary>
		/// Uses the same bounds as LimitPosition but reports instead of clamping: -1 past the start
		/// side, 1 past the end side, 0 inside. The end bound uses the last standard object's
		/// position, the horizontal end test includes equality, and the panel lookup skips inactive
		/// parents.
		/// </summary>
		private static int CheckLimitOverPosition(Arrangement arrangement, InfinityGrid customGrid, Vector3 target)
		{
			var originalLocalPosition = PanelOriginalPosition(customGrid);
            var startObjectsLocalPosition = customGrid._standardObjManager.GetStartPosition() - originalLocalPosition;
            var lastObjectsLocalPosition = customGrid._standardObjManager.GetLastPosition() - originalLocalPosition;
			var viewSize = customGrid.GetComponentInParent<UIPanel>().GetViewSize();

            var limitedPosition = new Vector3(target.x, target.y, target.z);
            var lineNumbers = Mathf.Ceil(customGrid._dataManager._TotalDataCount / (float)customGrid._serializeInfo.maxPerLine);

            if (arrangement == Arrangement.Vertical)
            {
                var downLimit = customGrid._serializeInfo.cellHeight * lineNumbers - lastObjectsLocalPosition.y - viewSize.y;

                if (limitedPosition.y > -startObjectsLocalPosition.y)
                {
                    return -1;
                }

                if (downLimit > limitedPosition.y)
                {
                    return 1;
                }
            }
            else if (arrangement == Arrangement.Horizontal)
            {
                var rightLimit = -(customGrid._serializeInfo.cellWidth * lineNumbers + lastObjectsLocalPosition.x - viewSize.x);

                if (-startObjectsLocalPosition.x <= limitedPosition.x)
                {
                    return -1;
                }

                if (limitedPosition.x <= rightLimit)
                {
                    return 1;
                }
            }

            return 0;
		}

		/// <summary>
		/// Panel position with clipOffset added back, which gives where it sat before scrolling.
		/// Position (0, 300) with offset (0, -300) gives (0, 0). The panel is found while the form
		/// is still closed too (a form's Init fills its grids before it opens).
		/// </summary>
		private static Vector3 PanelOriginalPosition(InfinityGrid customGrid)
		{
			var panel = customGrid.GetComponentInParent<UIPanel>(true);
			var currentOffset = (Vector3)panel.clipOffset;

			return panel.transform.localPosition + currentOffset;
		}
        
        /// <summary>
        /// Snaps without animation, using the panel that is the grid's direct parent. onFinished
        /// runs at once, before returning.
        /// </summary>
        public static void JumpOnTarget(InfinityGrid customGrid, int dataIdx, bool centerOn, bool centerOnChild = false, SpringPanel.OnFinished onFinished = null)
        {
            UIPanel panel = customGrid.transform.parent.GetComponent<UIPanel>();

            if (panel == null)
            {
                return;
            }
            panel.Update(); // cell position refresh

            var targetPosition = CalcOnTarget(customGrid, panel, dataIdx, centerOn, centerOnChild);

            // 판넬 이동
            if (customGrid._serializeInfo.arrangement == Arrangement.Vertical)
            {

                // clipOffset is zeroed before the move and set after it, leaving offset and
                // position opposite on the scroll axis; the vertical branch negates the target for
                // the position.
                panel.clipOffset = Vector3.zero;
                panel.transform.localPosition = -targetPosition;
                panel.clipOffset = new Vector2(0, targetPosition.y);
            }
            else
            {
                panel.clipOffset = Vector3.zero;
                panel.transform.localPosition = targetPosition;
                panel.clipOffset = new Vector2(targetPosition.x * -1, 0);
            }


            // The found or added SpringPanel gets its scroll-axis target set to match where the
            // panel was just placed.
            SpringPanel springPanel = panel.GetComponent<SpringPanel>();

            if (springPanel == null)
                springPanel = panel.gameObject.AddComponent<SpringPanel>();


            if (customGrid._serializeInfo.arrangement == Arrangement.Vertical)
            {
                springPanel.target.y = -targetPosition.y;
            }
            else if (customGrid._serializeInfo.arrangement == Arrangement.Horizontal)
            {
                springPanel.target.x = targetPosition.x;
            }
            
            if (onFinished != null)
            {
                onFinished();
            }
        }

		private static Vector3 CalcOnTarget(InfinityGrid customGrid, UIPanel panel, int dataIdx, bool centerOn, bool centerOnChild = false)
		{
			var result = Vector3.zero;
			var targetLocalPosition = customGrid._standardObjManager.GetStartPosition();
			int indexByLine = (int)Mathf.Ceil(dataIdx / customGrid._serializeInfo.maxPerLine);

			if (customGrid._serializeInfo.arrangement == Arrangement.Vertical)
			{
				float offset = 0.0f;

				if (false == centerOn)
				{
					offset = 0.0f;
				}

				result = new Vector3(0, -(indexByLine * customGrid._serializeInfo.cellHeight) + offset - targetLocalPosition.y, 0);
			}
			else if (customGrid._serializeInfo.arrangement == Arrangement.Horizontal)
			{
				// Centring shifts by half the view less half a cell: view 800 and cell 200 give
				// 300.
				float offset = panel.GetViewSize().x / 2.0f - customGrid._serializeInfo.cellWidth / 2.0f;

				if (false == centerOn)
				{
					offset = 0.0f;
				}

				result = new Vector3(-(indexByLine * customGrid._serializeInfo.cellWidth) + offset - targetLocalPosition.x, 0, 0);
			}

            // Adding the panel origin back puts the result in the panel's local space.
            // centerOnChild skips the clamp, so the target may pass the list ends.
            result += PanelOriginalPosition(customGrid);
			if (!centerOnChild)
			{
				result = LimitPosition(customGrid._serializeInfo.arrangement, customGrid, result);
			}

			return result;
		}

		public static int CheckLimitOverPosition(InfinityGrid customGrid, int dataIdx, bool centerOn = false)
		{
			UIPanel panel = customGrid.GetComponentInParent<UIPanel>();

			if (panel == null)
			{
				return 0;
			}

			panel.Update(); // cell position refresh

			return CheckLimitOverPosition(customGrid._serializeInfo.arrangement, customGrid, panel.transform.localPosition);
		}
    }
}
