using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One rolling row of a ScrollGrid.InfinityGrid. The grid hands it data through SetGridData
/// (by SendMessage, with { data index, info }); the row keeps the info as bmg and links the info
/// back to itself. A row may own an extension window: a child named "ExtensionWindow" whose
/// windows are its children "ExtensionWindow0", "ExtensionWindow1", ... (or its children in
/// order). An open window adds its size to Offset, which the grid reads to push the next rows
/// along.
/// </summary>
public class InfinityGridItem : UIItem
{
    public delegate void VoidDelegate(params object[] pParams);

    /// <summary>
    /// Called when the grid closes this row's windows from outside (CloaseAllExtWnds).
    /// </summary>
    public VoidDelegate CallBack_CloseExtensionWindow;

    /// <summary>
    /// This row's own cell size; 0 keeps the grid's cell size.
    /// </summary>
    public float _cellWidth = 0f;
    public float _cellHeight = 0f;

    /// <summary>
    /// The info this row shows.
    /// </summary>
    protected InfinityGridItemInfo bmg;

    /// <summary>
    /// Data index last given by the grid; -1 before any.
    /// </summary>
    protected int _dataIndex = -1;

    protected ScrollGrid.InfinityGrid _parentGrid;

    private Transform _extensionWindow;
    private bool _extensionWindowSearched;
    /// <summary>
    /// The extension window last opened (its index).
    /// </summary>
    protected int _selectExtWndIndex;
    private Vector2 _offset = Vector2.zero;
    private bool _offsetChanged = false;
    private List<ExtensionWindowItem> _extWndItems = new List<ExtensionWindowItem>();

    public override void BindControls()
    {
        base.BindControls();

        _parentGrid = NGUITools.FindInParents<ScrollGrid.InfinityGrid>(gameObject);
    }

    public InfinityGridItemInfo GetInfinityGridItemInfo()
    {
        return bmg;
    }

    /// <summary>
    /// Extra size the open extension window takes after this row (y for a vertical grid, x for a
    /// horizontal one); zero when it is closed. Rows may also set it themselves (the chat
    /// rows by their message type), so it is given by reference.
    /// </summary>
    public ref Vector2 Offset
    {
        get { return ref _offset; }
    }

    public Transform ExtensionWindow
    {
        get
        {
            if (_extensionWindowSearched == false)
            {
                _extensionWindowSearched = true;
                _extensionWindow = transform.FindChildRecursive("ExtensionWindow");
            }
            return _extensionWindow;
        }
    }

    /// <summary>
    /// obj[0] is the data index (null when the info pushes itself by Update), obj[1] the info.
    /// </summary>
    public virtual void SetGridData(params object[] obj)
    {
        BindItem();

        if (obj == null || obj.Length < 2)
            return;

        if (obj[0] is int)
            _dataIndex = (int)obj[0];

        InfinityGridItemInfo info = obj[1] as InfinityGridItemInfo;
        if (bmg != null && bmg != info && bmg.gridItem == this)
            bmg.gridItem = null;

        bmg = info;
        if (bmg == null)
            return;

        bmg.gridItem = this;

        // A recycled row keeps no window open for data whose window is closed.
        if (bmg.IsExtension == false && _offset != Vector2.zero)
            HideExtensionWindows();
    }

    /// <summary>
    /// Drops the link to the info when the data is removed.
    /// </summary>
    public virtual void OnClear()
    {
        if (bmg != null && bmg.gridItem == this)
            bmg.gridItem = null;

        bmg = null;
        _dataIndex = -1;
    }

    // Set while Refresh hands the info to SetGridData: a row whose SetGridData ends in its own
    // Refresh (which starts with base.Refresh) is not handed the info again.
    bool _refreshing;

    /// <summary>
    /// Shows the same info again.
    /// </summary>
    public override void Refresh()
    {
        base.Refresh();

        if (bmg != null && !_refreshing)
        {
            _refreshing = true;
            try { SetGridData(new object[] { _dataIndex, bmg }); }
            finally { _refreshing = false; }
        }
    }

    #region Extension window

    /// <summary>
    /// Lays the open window out again: its items are rebuilt and the row's offset measured.
    /// </summary>
    protected virtual void SetExtensionWindow()
    {
        Transform window = GetExtWnd(_selectExtWndIndex);
        if (window == null || window.gameObject.activeInHierarchy == false)
            return;

        UpdateExtWindowItem();
        UpdateExtWndOffset();
    }

    /// <summary>
    /// Opens or closes window index. With the grid's One option, opening a window closes the
    /// others.
    /// </summary>
    protected void SetExtensionWindow(bool bShow, int index = 0)
    {
        Transform root = ExtensionWindow;
        if (root == null)
            return;

        Transform window = GetExtWnd(index);

        if (bShow)
        {
            bool onlyOne = _parentGrid == null || _parentGrid._serializeInfo == null || _parentGrid._serializeInfo.extensionWindow != ScrollGrid.SerializeInfo.ExtWndOpenOption.Multi;
            if (onlyOne)
            {
                for (int i = 0; i < root.childCount; ++i)
                    root.GetChild(i).gameObject.SetActive(root.GetChild(i) == window);
            }
            else if (window != null)
            {
                window.gameObject.SetActive(true);
            }

            root.gameObject.SetActive(true);
            _selectExtWndIndex = index;

            UpdateExtWindowItem();
        }
        else
        {
            if (window != null)
                window.gameObject.SetActive(false);

            bool anyOpen = false;
            for (int i = 0; i < root.childCount; ++i)
                anyOpen |= root.GetChild(i).gameObject.activeSelf;

            if (anyOpen == false)
                root.gameObject.SetActive(false);
        }

        if (bmg != null)
            bmg.IsExtension = root.gameObject.activeSelf;

        UpdateExtWndOffset();
    }

    /// <summary>
    /// Opens the window of the info's ExtWndIndex when closed, else closes it.
    /// </summary>
    protected void ToggleExtensionWindow()
    {
        int index = bmg != null ? bmg.ExtWndIndex : _selectExtWndIndex;
        Transform window = GetExtWnd(index);

        bool isOpen = ExtensionWindow != null && ExtensionWindow.gameObject.activeSelf && (window == null || window.gameObject.activeSelf);
        SetExtensionWindow(!isOpen, index);
    }

    /// <summary>
    /// Fixes the height of this row's window (used instead of measuring it unless the grid
    /// measures by itself).
    /// </summary>
    protected void SetExtWndHeight(uint pHeight)
    {
        if (bmg != null)
            bmg.SetExtWndHeight(pHeight);
    }

    /// <summary>
    /// Rows override this to fill the window that is being opened.
    /// </summary>
    protected virtual void UpdateExtWindowItem()
    {
    }

    /// <summary>
    /// Makes count items of T in the open window: the first T found there is the template, more
    /// are copied from it, and the ones beyond count are hidden.
    /// </summary>
    protected void InitExtensionWindow<T>(int count) where T : ExtensionWindowItem
    {
        Transform window = GetExtWnd(_selectExtWndIndex);
        if (window == null)
            return;

        _extWndItems.RemoveAll(item => item == null || (item is T) == false || item.transform.parent == null || item.transform.IsChildOf(window) == false);

        if (_extWndItems.Count == 0)
        {
            T template = window.GetComponentInChildren<T>(true);
            if (template == null)
                return;

            _extWndItems.Add(template);
        }

        while (_extWndItems.Count < count)
        {
            GameObject template = _extWndItems[0].gameObject;
            GameObject copy = NGUITools.AddChild(template.transform.parent.gameObject, template);
            copy.name = string.Format("{0}_{1}", template.name, _extWndItems.Count);
            _extWndItems.Add(copy.GetComponent<T>());
        }

        for (int i = 0; i < _extWndItems.Count; ++i)
            _extWndItems[i].gameObject.SetActive(i < count);
    }

    /// <summary>
    /// Gives list[i] to the i-th item made by InitExtensionWindow and stacks the shown items down
    /// from the template's place, each item's height (the template's when the grid's items are
    /// Fixed) plus the grid's item distance apart.
    /// </summary>
    protected void SetExtesionWindowItemInfo(List<object> list)
    {
        if (list == null)
            return;

        float distance = 0f;
        bool isFixed = true;
        if (_parentGrid != null && _parentGrid._serializeInfo != null)
        {
            distance = _parentGrid._serializeInfo.extWindowItemDistance;
            isFixed = _parentGrid._serializeInfo.extWndItemType == ScrollGrid.SerializeInfo.ExtWndItemType.Fixed;
        }

        Vector3 position = Vector3.zero;
        float fixedHeight = 0f;
        for (int i = 0; i < _extWndItems.Count && i < list.Count; ++i)
        {
            ExtensionWindowItem item = _extWndItems[i];
            item.BindItem();
            item.SetInfo(list[i] as ExtensionWindowItemInfo);

            if (i == 0)
            {
                position = item.transform.localPosition;
                fixedHeight = NGUIMath.CalculateRelativeWidgetBounds(item.transform, item.transform).size.y;
            }
            else
            {
                item.transform.localPosition = position;
            }

            float height = isFixed ? fixedHeight : NGUIMath.CalculateRelativeWidgetBounds(item.transform, item.transform).size.y;
            position.y -= height + distance;
        }

        UpdateExtWndOffset();
    }

    /// <summary>
    /// The items InitExtensionWindow made, shown or not.
    /// </summary>
    protected List<ExtensionWindowItem> GetExtensionWindowItem()
    {
        _extWndItems.RemoveAll(item => item == null);
        return new List<ExtensionWindowItem>(_extWndItems);
    }

    /// <summary>
    /// Destroys the copied items; the template stays, hidden.
    /// </summary>
    public void ReleaseExtensionWindow()
    {
        for (int i = 1; i < _extWndItems.Count; ++i)
        {
            if (_extWndItems[i] != null)
                Destroy(_extWndItems[i].gameObject);
        }

        if (_extWndItems.Count > 0)
        {
            if (_extWndItems[0] != null)
                _extWndItems[0].gameObject.SetActive(false);
            _extWndItems.RemoveRange(1, _extWndItems.Count - 1);
        }
    }

    /// <summary>
    /// Closes every window of this row, tells the row by CallBack_CloseExtensionWindow, and
    /// leaves the info closed.
    /// </summary>
    public void CloaseAllExtWnds()
    {
        HideExtensionWindows();

        if (bmg != null)
            bmg.IsExtension = false;

        if (CallBack_CloseExtensionWindow != null)
            CallBack_CloseExtensionWindow();
    }

    private void HideExtensionWindows()
    {
        Transform root = ExtensionWindow;
        if (root != null)
        {
            for (int i = 0; i < root.childCount; ++i)
                root.GetChild(i).gameObject.SetActive(false);
            root.gameObject.SetActive(false);
        }

        if (_offset != Vector2.zero)
            _offsetChanged = true;
        _offset = Vector2.zero;
    }

    private Transform GetExtWnd(int index)
    {
        Transform root = ExtensionWindow;
        if (root == null || index < 0)
            return null;

        Transform window = root.Find("ExtensionWindow" + index);
        if (window == null && index < root.childCount)
            window = root.GetChild(index);

        return window;
    }

    /// <summary>
    /// Offset = size of the open window along the grid's axis plus the grid's window margin
    /// (top + bottom, or left + right). The fixed height from SetExtWndHeight is used unless the
    /// grid measures windows by itself (autoExtWndHeight).
    /// </summary>
    private void UpdateExtWndOffset()
    {
        Transform root = ExtensionWindow;
        Vector2 offset = Vector2.zero;

        if (root != null && root.gameObject.activeSelf)
        {
            ScrollGrid.SerializeInfo info = _parentGrid != null ? _parentGrid._serializeInfo : null;
            bool horizontal = info != null && info.arrangement == ScrollGrid.Arrangement.Horizontal;
            bool autoHeight = info == null || info.autoExtWndHeight;

            Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(root, root);
            if (horizontal)
            {
                offset.x = bounds.size.x + (info.extensionWindowMargin.x + info.extensionWindowMargin.z);
            }
            else
            {
                float height = bounds.size.y;
                if (autoHeight == false && bmg != null && bmg.GetExtWndHeight() > 0)
                    height = bmg.GetExtWndHeight();

                offset.y = height + (info != null ? info.extensionWindowMargin.y + info.extensionWindowMargin.w : 0f);
            }
        }

        if (offset == _offset)
            return;

        _offset = offset;
        _offsetChanged = true;
    }

    /// <summary>
    /// The grid lays its rows out again after a window changed size. This waits for the end of
    /// the frame, since a row's data is often set while the grid is rolling through its rows.
    /// </summary>
    private void LateUpdate()
    {
        if (_offsetChanged == false)
            return;

        _offsetChanged = false;
        if (_parentGrid != null && _parentGrid._rollingObjManager != null)
            _parentGrid.UpdateOffset();
    }

    #endregion
}
