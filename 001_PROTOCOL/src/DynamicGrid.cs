/*
 * Keeps a small, fixed pool of item objects inside an NGUI scroll view and reuses them to show a
 * list that can be much longer than the pool. Init clones the pool from a template, and
 * ResetPosition or MoveTo lays the pool out from the leading edge of the view, filling each item
 * through _updateItem. After that, every clip move reaches OnMove. OnMove finds the scroll
 * direction by comparing against the clip region it cached last time. It then lets the recycling
 * loops carry items that fell behind the view to the far end with the next data index. _updateItem
 * and _getItemCount must be assigned before Init, because Init calls both of them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class DynamicGrid
{
    /// <summary>
    /// Object that carries both the UIPanel and the UIScrollView. Each pooled item is added as its
    /// child.
    /// </summary>
    public GameObject _scrollViewObject;
    public GameObject _itemObject;
    public Vector2 _spacing;
    /// <summary>
    /// Called with a data index and a pooled item whenever that item must show the data at that
    /// index.
    /// </summary>
    public Action<int, DynamicGridItem> _updateItem;
    /// <summary>
    /// Read again on every check, so the data count can change between calls without notifying the
    /// grid.
    /// </summary>
    public Func<int> _getItemCount;
    public Action _startOfList;
    public Action _endOfList;

    private UIPanel _panel;
    public UIScrollView _scrollView;
    /// <summary>
    /// Clip region seen at the previous OnMove. Its difference from the current region gives the
    /// scroll direction.
    /// </summary>
    private Vector4 _finalClipRegion;
    private Vector2 _viewSize;
    /// <summary>
    /// Leading edge of the view in panel space: the left edge for horizontal lists, the top edge
    /// for vertical lists. Layout starts here.
    /// </summary>
    private Vector2 _startPos;
    private bool _isHorizontal;
    private bool _isStartOfList = false;
    private bool _isEndOfList = false;

    /// <summary>
    /// Pooled items kept in on-screen order. The first node holds the lowest data index, and the
    /// indices run one after another, so recycling only ever moves the head or the tail.
    /// </summary>
    private LinkedList<ItemInfo> _listItem = new LinkedList<ItemInfo>();

    class ItemInfo
    {
        public int _index;
        public DynamicGridItem _script;
    }

    /// <summary>
    /// Size of the pool, that is, the number of item instances Init creates.
    /// </summary>
    public int _itemCount = 10;
    /// <summary>
    /// Overscroll along y, in panel units, that OnMove allows before it pulls the panel back.
    /// </summary>
    private float _constraint = 75;

    public bool IsEndOfList
    {
        get
        {
            DynamicGridItem lastItem = this.LastItem();
            if (null == lastItem)
            {
                return true;
            }

            // Uses the last active item whose index is still valid. With that item at y = -900 and
            // a panel 500 high, this is true once clipOffset.y is at or below -600. With no such
            // item it returns true.
            return lastItem.transform.localPosition.y + _panel.height * 0.6f >= _panel.clipOffset.y;
        }
    }

    public bool IsStartOfList
    {
        get
        {
            return _isStartOfList;
        }
    }

    /// <summary>
    /// Returns without doing anything, and leaves the pool empty, when the template, the scroll
    /// view object or either component is missing.
    /// </summary>
    public void Init()
    {
        if (null == _itemObject || null == _scrollViewObject)
            return;

        _panel = _scrollViewObject.GetComponent<UIPanel>();
        _scrollView = _scrollViewObject.GetComponent<UIScrollView>();
        if (null == _panel || null == _scrollView)
            return;

        // Forces the panel to compute its clip regions now, so the values read below are current.
        _panel.Update();
        // Plain assignment replaces any handler already set on these panel and scroll view
        // delegates.
        _panel.onClipMove = new UIPanel.OnClippingMoved(OnMove);
        _scrollView.onDragFinished = new UIScrollView.OnDragNotification(OnDragFinished);

        _scrollView.dampenStrength = 3;
        _scrollView.onStoppedMoving = new UIScrollView.OnDragNotification(OnStopMoving);

        Vector4 viewSize = _panel.baseClipRegion;
        _viewSize = new Vector2(viewSize.z, viewSize.w);

        // The template is deactivated, so clones start inactive until ResetPosition switches on
        // the ones that have data.
        _itemObject.SetActive(false);
        if (UIScrollView.Movement.Horizontal == _scrollView.movement)
        {
            _isHorizontal = true;
            _startPos.x = -_viewSize.x * 0.5f;
            _startPos.y = 0;
        }
        else if (UIScrollView.Movement.Vertical == _scrollView.movement)
        {
            _isHorizontal = false;
            _startPos.x = 0;
            _startPos.y = _viewSize.y * 0.5f;
        }

        // Destroys any pool left by an earlier Init, so calling Init again rebuilds the pool
        // instead of adding to it.
        Clear();

        GameObject itemInstance = null;
        ItemInfo info = null;

        for (int i = 0; i < _itemCount; ++i)
        {
            info = new ItemInfo();
            info._index = i;

            itemInstance = NGUITools.AddChild(_scrollViewObject, _itemObject);
            info._script = itemInstance.GetComponent<DynamicGridItem>();
            info._script.BindUIControls();
            info._script.BindUIEvents();
            _listItem.AddLast(info);
        }

        ResetPosition();
        // Cached after layout, so the first OnMove measures its direction from the laid-out state.
        _finalClipRegion = _panel.finalClipRegion;
    }

    /// <summary>
    /// Shifts only the stored indices. Item content and positions stay as they are until Refresh
    /// binds the items again.
    /// </summary>
    public void DelayIndex(int offset)
    {
        var iter = _listItem.GetEnumerator();
        while (iter.MoveNext())
        {
            iter.Current._index += offset;
        }
    }

    public void Hide()
    {
        var iter = _listItem.GetEnumerator();
        while (iter.MoveNext())
        {
            iter.Current._script.gameObject.SetActive(false);
        }
    }

    private void Clear()
    {
        foreach (var item in _listItem)
        {
            GameObject.Destroy(item._script.gameObject);
        }
        _listItem.Clear();
    }

    /// <summary>
    /// Runs whenever the panel clip moves. It recycles items in the scroll direction, then limits
    /// overscroll. Both start and end flags are cleared first, so only this move's recycling can
    /// set them.
    /// </summary>
    private void OnMove(UIPanel panel)
    {
        Vector4 currentClipRegion = _panel.finalClipRegion;
        Vector4 diff = (_finalClipRegion - currentClipRegion);
        _isStartOfList = false;
        _isEndOfList = false;

        // Hozizontal
        if (_isHorizontal)
        {
            if (diff.x > 0)
            {
                OnMoveHorizontal(false);
            }
            else if (diff.x < 0)
            {
                OnMoveHorizontal(true);
            }
        }
        // Vertical
        else
        {
            // A positive diff.y means the clip centre moved to a lower y since the last call, so
            // content further down the list is coming into view.
            if (diff.y > 0)
            {
                OnMoveVertical(true);
            }
            else if (diff.y < 0)
            {
                OnMoveVertical(false);
            }
        }

        _finalClipRegion = currentClipRegion;

        Bounds bounds = _scrollView.bounds;
        // Only the y part of the constrain offset is tested, in both horizontal and vertical mode.
        Vector3 constraint = panel.CalculateConstrainOffset(bounds.min, bounds.max);

        if (constraint.y > _constraint)
        {
            // Moves the panel by the full offset less the 75-unit allowance, so exactly 75 units
            // of overscroll remain.
            Vector3 fromVector = _scrollView.transform.localPosition + constraint - new Vector3(0, _constraint);
            fromVector.x = Mathf.Round(fromVector.x);
            fromVector.y = Mathf.Round(fromVector.y);

            Vector3 from = _scrollView.transform.localPosition;
            Vector3 to = fromVector;

            panel.transform.localPosition = to;

            Vector3 motion = (to - from);
            Vector2 pos = panel.clipOffset;
            pos.x -= motion.x;
            pos.y -= motion.y;
            // The clip offset moves opposite to the panel, so the content appears to stay put
            // while the panel catches up.
            panel.clipOffset = pos;

            // While the finger is still dragging, only the clamp applies. After release, momentum
            // is dropped, the spring is enabled and the edge callback fires.
            if (!_scrollView.isDragging)
            {
                _scrollView.currentMomentum = Vector3.zero;

                SpringPanel springPanel = _panel.GetComponent<SpringPanel>();
                if (null != springPanel)
                {
                    springPanel.enabled = true;
                }

                if (_startOfList != null)
                {
                    _startOfList();
                }
            }
        }
        else if (constraint.y < -_constraint)
        {
            Vector3 fromVector = _scrollView.transform.localPosition + constraint - new Vector3(0, -_constraint);
            fromVector.x = Mathf.Round(fromVector.x);
            fromVector.y = Mathf.Round(fromVector.y);

            Vector3 from = _scrollView.transform.localPosition;
            Vector3 to = fromVector;

            panel.transform.localPosition = to;

            Vector3 motion = (to - from);
            Vector2 pos = panel.clipOffset;
            pos.x -= motion.x;
            pos.y -= motion.y;
            panel.clipOffset = pos;

            if (!_scrollView.isDragging)
            {
                _scrollView.currentMomentum = Vector3.zero;

                SpringPanel springPanel = _panel.GetComponent<SpringPanel>();
                if (null != springPanel)
                {
                    springPanel.enabled = true;
                }

                if (_endOfList != null)
                {
                    _endOfList();
                }
            }
        }
    }

    /// <summary>
    /// The loops keep running while items remain out of range, so one large jump can recycle
    /// several items in a single call.
    /// </summary>
    private void OnMoveHorizontal(bool isRight)
    {
        int index = 0;
        float diff = 0.0f;
        // Extent is the summed size plus spacing of the pooled items that hold valid data. An item
        // counts as out of view once it is more than half of this away from the clip centre.
        float extent = this.GetExtent();
        float halfExtent = extent * 0.5f;
        float addPosSize = 0.0f;
        float itemSize = 0.0f;
        Vector3 pos;
        Vector4 finalClipRegion = _panel.finalClipRegion;
        Transform trans = null;
        ItemInfo info = null;

        while (isRight)
        {
            info = _listItem.First.Value;
            trans = info._script.transform;
            pos = trans.localPosition;

            diff = pos.x - finalClipRegion.x;
            // The leftmost item has fallen more than half the pool's extent behind the clip
            // centre, so it moves to the right end.
            if (diff < -halfExtent)
            {
                index = (_listItem.Last.Value._index + 1);
                if (index >= _getItemCount())
                {
                    _isEndOfList = true;
                    break;
                }

                itemSize = info._script.GetItemSize();
                // The shift equals the extent minus half the old size plus half the new size. The
                // item's size is read before and after _updateItem because the new content may
                // resize it.
                addPosSize = extent - (itemSize * 0.5f);
                extent -= itemSize;

                info._index = index;
                info._script.gameObject.SetActive(true);
                _updateItem(index, info._script);

                itemSize = info._script.GetItemSize();
                extent += itemSize;
                halfExtent = (extent * 0.5f);
                addPosSize += (itemSize * 0.5f);

                // For equal-sized items this moves the item by exactly one full extent, placing it
                // just past the current last item.
                pos.x += addPosSize;
                trans.localPosition = pos;
                trans.name = index.ToString();

                _listItem.RemoveFirst();
                _listItem.AddLast(info);
                _scrollView.InvalidateBounds();
            }
            else
            {
                break;
            }
        }

        while (false == isRight)
        {
            info = _listItem.Last.Value;
            trans = info._script.transform;
            pos = trans.localPosition;

            diff = pos.x - finalClipRegion.x;
            // Mirrors the loop above: the rightmost item is too far right, so it moves to the
            // front and takes the index before the current first one.
            if (diff > halfExtent)
            {
                index = (_listItem.First.Value._index - 1);
                if (index < 0)
                {
                    _isStartOfList = true;
                    break;
                }

                itemSize = info._script.GetItemSize();
                addPosSize = extent - (itemSize * 0.5f);
                extent -= itemSize;

                info._index = index;
                info._script.gameObject.SetActive(true);
                _updateItem(index, info._script);

                itemSize = info._script.GetItemSize();
                extent += itemSize;
                halfExtent = (extent * 0.5f);
                addPosSize += (itemSize * 0.5f);

                pos.x -= addPosSize;
                trans.localPosition = pos;
                trans.name = index.ToString();

                _listItem.RemoveLast();
                _listItem.AddFirst(info);
                _scrollView.InvalidateBounds();
            }
            else
            {
                break;
            }
        }
    }

    /// <summary>
    /// Works the same way as OnMoveHorizontal but along y, where lower y means further down the
    /// list.
    /// </summary>
    private void OnMoveVertical(bool isDown)
    {
        int index = 0;
        float diff = 0.0f;
        float extent = this.GetExtent();
        float halfExtent = extent * 0.5f;
        float addPosSize = 0.0f;
        float itemSize = 0.0f;
        Vector3 pos;
        Vector4 finalClipRegion = _panel.finalClipRegion;
        Transform trans = null;
        ItemInfo info = null;

        while (isDown)
        {
            // Down
            info = _listItem.First.Value;
            trans = info._script.transform;
            pos = trans.localPosition;

            diff = pos.y - finalClipRegion.y;
            // Example: ten items 100 high with no spacing give an extent of 1000. A top item at y
            // = 550 with the clip centre at 0 has a diff above 500, so it is recycled. It gets a
            // shift of 950 - 900 + 1000 - 950, which comes to 1000, and lands at -450.
            if (diff > halfExtent)
            {
                index = (_listItem.Last.Value._index + 1);
                if (index >= _getItemCount())
                {
                    _isEndOfList = true;
                    break;
                }

                itemSize = info._script.GetItemSize();
                addPosSize = extent - (itemSize * 0.5f);
                extent -= itemSize;

                info._index = index;
                info._script.gameObject.SetActive(true);
                _updateItem(index, info._script);

                itemSize = info._script.GetItemSize();
                extent += itemSize;
                halfExtent = (extent * 0.5f);
                addPosSize += (itemSize * 0.5f);

                pos.y -= addPosSize;
                trans.localPosition = pos;
                trans.name = index.ToString();

                _listItem.RemoveFirst();
                _listItem.AddLast(info);
                _scrollView.InvalidateBounds();
            }
            else
            {
                break;
            }
        }

        while (false == isDown)
        {
            info = _listItem.Last.Value;
            trans = info._script.transform;
            pos = trans.localPosition;

            diff = pos.y - finalClipRegion.y;
            if (diff < -halfExtent)
            {
                index = (_listItem.First.Value._index - 1);
                if (index < 0)
                {
                    _isStartOfList = true;
                    break;
                }

                itemSize = info._script.GetItemSize();
                addPosSize = extent - (itemSize * 0.5f);
                extent -= itemSize;

                info._index = index;
                info._script.gameObject.SetActive(true);
                _updateItem(index, info._script);

                itemSize = info._script.GetItemSize();
                extent += itemSize;
                halfExtent = (extent * 0.5f);
                addPosSize += (itemSize * 0.5f);

                pos.y += addPosSize;
                trans.localPosition = pos;
                trans.name = index.ToString();

                _listItem.RemoveLast();
                _listItem.AddFirst(info);
                _scrollView.InvalidateBounds();
            }
            else
            {
                break;
            }
        }
    }

    /// <summary>
    /// Items whose index is at or beyond the data count are left out of the extent, so a partly
    /// filled pool gives a shorter extent.
    /// </summary>
    private float GetExtent()
    {
        float extent = 0.0f;
        ItemInfo info = null;
        for (var node = _listItem.First; node != null; node = node.Next)
        {
            info = node.Value;
            if (info._index < _getItemCount())
            {
                extent += info._script.GetItemSize();
                if (_isHorizontal)
                    extent += _spacing.x;
                else
                    extent += _spacing.y;
            }
        }

        return extent;
    }

    private void OnDragFinished()
    {
    }

    /// <summary>
    /// Fires the edge callbacks that a recycling loop flagged, only after scrolling has stopped.
    /// Each flag is cleared before its callback runs.
    /// </summary>
    private void OnStopMoving()
    {
        if (_isEndOfList && _endOfList != null)
        {
            _isEndOfList = false;
            _endOfList();
        }

        if (_isStartOfList && _startOfList != null)
        {
            _isStartOfList = false;
            _startOfList();
        }
    }

    /// <summary>
    /// Linear scan over the pool, including inactive items. It returns the data index of the
    /// nearest item, and on a tie the earlier item wins. With an empty pool it returns 0.
    /// </summary>
    private int GetCloseItemIndex(Vector3 LocalPos)
    {
        var itemInfoNode = _listItem.First;
        int retIdx = 0;
        float minimumDist = 0.0f;
        for (int i = 0; i < _listItem.Count; i++)
        {
            float dist = Vector3.Distance(LocalPos, itemInfoNode.Value._script.GetItemLocalPos());
            if (0 == i)
            {
                retIdx = itemInfoNode.Value._index;
                minimumDist = dist;
                itemInfoNode = itemInfoNode.Next;
            }
            else
            {
                if (minimumDist > dist)
                {
                    retIdx = itemInfoNode.Value._index;
                    minimumDist = dist;
                }

                itemInfoNode = itemInfoNode.Next;
            }
        }

        return retIdx;
    }

    /// <summary>
    /// Walks back from the tail and skips items that are inactive or that index past the data
    /// count.
    /// </summary>
    private DynamicGridItem LastItem()
    {
        int totalItemCount = this._getItemCount() - 1;
        var node = _listItem.Last;
        DynamicGridItem lastDynamicGridItem = null;
        while (null != node)
        {
            if (true == node.Value._script.gameObject.activeInHierarchy
                && node.Value._index <= totalItemCount)
            {
                lastDynamicGridItem = node.Value._script;
                break;
            }

            node = node.Previous;
        }

        return lastDynamicGridItem;
    }

    /// <summary>
    /// Rebinds the pool to indices 0, 1, 2 and so on, and stacks the items from _startPos. Each
    /// item is centred half of its size plus spacing past a running cursor. For example, with
    /// _startPos.y = 300, size 100 and spacing 10, the first item sits at 245 and the second at
    /// 135.
    /// </summary>
    public void ResetPosition()
    {
        Vector3 saveFirstPos = _startPos;

        int index = 0;
        float size = 0.0f;
        Vector3 pos;
        ItemInfo info = null;
        var node = _listItem.First;
        int totalUsedItemCount = this._getItemCount();
        while (node != null)
        {
            info = node.Value;
            info._index = index;
            info._script.name = index.ToString();

            if (index < totalUsedItemCount)
            {
                this._updateItem(index, info._script);
                info._script.gameObject.SetActive(true);
                size = info._script.GetItemSize();
            }
            else
            {
                // An item past the end of the data is hidden. The cursor still advances by the
                // last measured size, so the layout stays uniform.
                info._script.gameObject.SetActive(false);
            }

            if (_isHorizontal)
            {
                pos = saveFirstPos;
                pos.x += (size + _spacing.x)*0.5f;
                saveFirstPos.x += size + _spacing.x;
            }
            else
            {
                pos = saveFirstPos;
                pos.y -= (size + _spacing.y)*0.5f;
                saveFirstPos.y -= (size + _spacing.y);
            }
            info._script.transform.localPosition = pos;

            node = node.Next;
            ++index;
        }
    }

    /// <summary>
    /// Chooses the first index so the pool covers the target index. With a pool of 10 and 100 data
    /// items, index 5 gives 0, index 95 gives 90, and index 50 gives 45, which puts the target near
    /// the middle of the pool.
    /// </summary>
    public void MoveTo(int index)
    {
        if (index >= _getItemCount() || index < 0) return;

        int first = 0;
        int half = (_itemCount - 1);
        if (index - half < 0)
        {
            first = 0;
        }
        else if (index + half >= _getItemCount())
        {
            first = (_getItemCount() - 1) - half;
        }
        else
        {
            first = index - _itemCount / 2;
        }

        Vector3 firstPos = _startPos;

        float size = 0.0f;
        Vector3 pos;
        Transform findTrans = null;
        ItemInfo info = null;
        var node = _listItem.First;
        while (node != null)
        {
            info = node.Value;
            info._index = first;
            info._script.name = first.ToString();

            if (first < _getItemCount())
            {
                info._script.gameObject.SetActive(true);
                _updateItem(first, info._script);
                size = info._script.GetItemSize();
            }
            else
            {
                info._script.gameObject.SetActive(false);
            }

            if (_isHorizontal)
            {
                pos = firstPos;
                pos.x += (size + _spacing.x)*0.5f;
                firstPos.x += size + _spacing.x;
            }
            else
            {
                pos = firstPos;
                pos.y -= (size + _spacing.y)*0.5f;
                firstPos.y -= (size + _spacing.y);
            }
            info._script.transform.localPosition = pos;

            if (first == index)
            {
                findTrans = node.Value._script.transform;
            }

            node = node.Next;
            ++first;
        }

        _scrollView.InvalidateBounds();

        // NGUI moves the panel transform and the clip offset in opposite directions, so their sum
        // is kept fixed while the target item is centred.
        Vector3 panelLocal = _panel.transform.localPosition;
        Vector2 clipOffset = _panel.clipOffset;
        float saveLocalX = 0.0f;
        if (_isHorizontal)
        {
            saveLocalX = panelLocal.x + clipOffset.x;
            panelLocal.x = -findTrans.localPosition.x + saveLocalX;
            clipOffset.x = findTrans.localPosition.x;
            float halfPanelWidth = _viewSize.x * 0.5f;
            float diffMin = clipOffset.x - halfPanelWidth;
            float diffMax = clipOffset.x + halfPanelWidth;
            // If centring would show space before the content, or the content is narrower than the
            // view, the view aligns to the start of the content instead.
            if (_scrollView.bounds.min.x > diffMin || _scrollView.bounds.size.x < _viewSize.x)
            {
                panelLocal.x = -(_scrollView.bounds.min.x + halfPanelWidth) + saveLocalX;
                clipOffset.x = _scrollView.bounds.min.x + halfPanelWidth;
            }
            else if (_scrollView.bounds.max.x < diffMax)
            {
                panelLocal.x = -(_scrollView.bounds.max.x - halfPanelWidth) + saveLocalX;
                clipOffset.x = _scrollView.bounds.max.x - halfPanelWidth;
            }
            _panel.transform.localPosition = panelLocal;
            _panel.clipOffset = clipOffset;
        }
        else
        {
            saveLocalX = panelLocal.y + clipOffset.y;
            panelLocal.y = -findTrans.localPosition.y - 200.0f + saveLocalX;
            clipOffset.y = findTrans.localPosition.y + 200.0f;
            float halfPanelHeight = _panel.height * 0.5f;
            float diffMin = clipOffset.y - halfPanelHeight;
            float diffMax = clipOffset.y + halfPanelHeight;
            // If the content is shorter than the view, or would end inside it, the panel is put
            // back to zero position and zero offset.
            if (_scrollView.bounds.max.y < diffMax || _scrollView.bounds.size.y < _viewSize.y)
            {
                panelLocal.y = -_scrollView.bounds.max.y + saveLocalX;
                clipOffset.y = _scrollView.bounds.max.y;
                _panel.transform.localPosition = Vector3.zero;
                _panel.clipOffset = Vector2.zero;
            }
            else if (_scrollView.bounds.min.y > diffMin)
            {
                panelLocal.y = -_scrollView.bounds.min.y + saveLocalX;
                clipOffset.y = _scrollView.bounds.min.y;
                _panel.transform.localPosition = panelLocal;
                _panel.clipOffset = clipOffset;
            }
        }

        // The snap is instant, and momentum and the spring panel are turned off afterwards, so no
        // leftover animation moves the view away from the target.
        _scrollView.RestrictWithinBounds(true);

        _scrollView.currentMomentum = Vector3.zero;
        SpringPanel springPanel = _panel.GetComponent<SpringPanel>();
        if (null != springPanel)
        {
            springPanel.enabled = false;
        }
    }

    /// <summary>
    /// Needs a non-empty pool. It recovers the layout cursor from the first item's current position
    /// and size, then rebinds every item at its current index and stacks the items again from
    /// there.
    /// </summary>
    public void Refresh()
    {
        var node = _listItem.First;
        Vector3 pos;
        Vector3 firstPos = node.Value._script.transform.localPosition;
        if (_isHorizontal)
        {
            firstPos.x -= (node.Value._script.GetItemSize() + _spacing.x)*0.5f;
        }
        else
        {
            firstPos.y += (node.Value._script.GetItemSize() + _spacing.y)*0.5f;
        }

        float size = 0.0f;
        ItemInfo info = null;
        while (node != null)
        {
            info = node.Value;

            if (node.Value._index < _getItemCount())
            {
                _updateItem(info._index, info._script);
                info._script.gameObject.SetActive(true);
                size = info._script.GetItemSize();
            }
            else
            {
                info._script.gameObject.SetActive(false);
            }

            if (_isHorizontal)
            {
                pos = firstPos;
                pos.x += (size + _spacing.x)*0.5f;
                firstPos.x += size + _spacing.x;
            }
            else
            {
                pos = firstPos;
                pos.y -= (size + _spacing.y)*0.5f;
                firstPos.y -= (size + _spacing.y);
            }
            info._script.transform.localPosition = pos;

            node = node.Next;
        }

        _scrollView.InvalidateBounds();
    }

    /// <summary>
    /// Returns null when that index is not currently held by any pooled item.
    /// </summary>
    public DynamicGridItem GetItem(int index)
    {
        var node = _listItem.First;

        while (node != null)
        {
            if (node.Value._index == index)
            {
                return node.Value._script;
            }

            node = node.Next;
        }

        return null;
    }

    public int GetCenterItemIndex()
    {
        Vector3 itemLocalPos = new Vector3(_panel.finalClipRegion.x, _panel.finalClipRegion.y, 0.0f);
        int currentIdx = GetCloseItemIndex(itemLocalPos);

        return currentIdx;
    }

    public int GetBottomItemIndex()
    {
        // The point used is the bottom edge of the view: the clip centre minus half of the base
        // clip height.
        Vector3 itemLocalPos = new Vector3(_panel.finalClipRegion.x, _panel.finalClipRegion.y - _panel.baseClipRegion.w * 0.5f, 0.0f);
        int currentIdx = GetCloseItemIndex(itemLocalPos);

        return currentIdx;
    }

    /// <summary>
    /// Reads the panel geometry again after a resize. It also resets the cached clip region, so the
    /// next OnMove does not read the change as a scroll.
    /// </summary>
    public void ResetViewValues()
    {
        _panel.Update();
        _finalClipRegion = _panel.finalClipRegion;
        Vector4 viewSize = _panel.baseClipRegion;
        _viewSize = new Vector2(viewSize.z, viewSize.w);

        if (UIScrollView.Movement.Horizontal == _scrollView.movement)
        {
            _startPos.x = -_viewSize.x * 0.5f;
            _startPos.y = 0;
        }
        else if (UIScrollView.Movement.Vertical == _scrollView.movement)
        {
            _startPos.x = 0;
            _startPos.y = _viewSize.y * 0.5f;
        }
    }
}
