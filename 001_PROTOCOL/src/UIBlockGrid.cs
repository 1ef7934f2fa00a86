/*
 * Lays out a run of rectangular blocks in a grid under an NGUI panel, moves any attached transform
 * to its block's center, and reports which blocks enter or leave the panel's clip region. Property
 * setters and SetBlockCount only raise bits in m_refreshFlags, and the next LateUpdate calls
 * RefreshAllBounds to reposition blocks, fit the grid to the panel and resize the drag widget.
 * Each LateUpdate also compares the panel's clip region with the last one seen. When it moved,
 * UpdateVisibleBlocks recomputes visibility and fires onChangeBlocksView. m_blocks may hold more
 * infos than m_blockCount, but only the first m_blockCount are laid out, tested or attached.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[AddComponentMenu("NGUI/Custom by Bramedex/Block Grid")]
public class UIBlockGrid : UIWidgetContainer
{
    /// <summary>
    /// The first list holds blocks that just left the viewport and the second those that just
    /// entered it; both are reused buffers emptied right after the call, so a handler must copy
    /// them to keep them.
    /// </summary>
    public delegate void OnChangeBlocksView(List<BlockGridInfo> invisibleBlocks,
                                            List<BlockGridInfo> visibleBlocks);

    /// <summary>
    /// RefreshAllBounds acts only on the RepositionBlocks bit, while any set bit makes needRefresh
    /// true; All sets every bit.
    /// </summary>
    public enum eFlag
    {
        None = 0,
        RepositionBlocks = 1,
        CalcActiveBlocksBoundSize = 1 << 1,
        All = 255,
    }

    //==========================================================================
    //== protected
    //==========================================================================

    // Holds all infos related to blocks
    protected List<BlockGridInfo> m_blocks = new List<BlockGridInfo>(16);

    // Blocks count
    protected int m_blockCount;

    // Block width
    [SerializeField]
    [Obfuscation(Exclude = true)]
    protected int m_blockWidth = 100;

    // Block height
    [SerializeField]
    [Obfuscation(Exclude = true)]
    protected int m_blockHeight = 100;

    // Direction where will set blocks
    [SerializeField]
    [Obfuscation(Exclude = true)]
    protected eDirection m_direction;

    /// <summary>
    /// Flips the side a row or column grows toward; see RepositionBlocks.
    /// </summary>
    [SerializeField]
    [Obfuscation(Exclude = true)]
    protected bool m_inverseColumn;

    /// <summary>
    /// Blocks per row for Down/Up, or per column for Left/Right; the setter keeps it at least 1.
    /// </summary>
    [Obfuscation(Exclude = true)]
    [SerializeField]
    protected int m_columnCount = 1;

    [Obfuscation(Exclude = true)]
    [SerializeField]
    protected int m_accumBlockCapacity = 10;

    // Refresh flags
    protected eFlag m_refreshFlags = eFlag.All;

    // Keep blocks bursted from panel viewport
    [SerializeField]
    [Obfuscation(Exclude = true)]
    protected bool keepWithinPanel = true;

    // draw gizmos
    [Obfuscation(Exclude = true)]
    [SerializeField]
    protected bool drawGizmos = true;

    [Obfuscation(Exclude = true)]
    [SerializeField]
    protected int testBlockCount;

    //== viewport
    
    // Board bounds
    protected Bounds m_blocksBounds;

    // Panel viewport bounds
    protected Bounds m_viewportBounds;
    /// <summary>
    /// Set by CheckPanelViewport so viewportBounds is rebuilt lazily on its next read.
    /// </summary>
    private bool m_updateViewportBounds;

    // World viewport range
    protected Vector4 m_viewportRange;

    //  Item can fit in viewport horisontally
    protected int m_viewportItemCountHorison;

    // Item can fit in viewport vertically
    protected int m_viewportItemCountVertical;

    // Panel
    protected UIPanel m_panel;

    // For touch event support
    protected UIWidget m_draggableWidget;

    /// <summary>
    /// Raised by CheckPanelViewport and consumed and cleared by LateUpdate.
    /// </summary>
    protected bool m_viewportRangeChanged;
    /// <summary>
    /// Indices of blocks overlapping the viewport after the last UpdateVisibleBlocks, in ascending
    /// order.
    /// </summary>
    protected List<int> m_viewableBlockIndices = new List<int>(16);

    //== tmps

    private List<BlockGridInfo> tmp_appearedBlocks = new List<BlockGridInfo>(16);
    /// <summary>
    /// Both lists are reused across calls and emptied at the end of every UpdateVisibleBlocks.
    /// </summary>
    private List<BlockGridInfo> tmp_disappearedBlocks = new List<BlockGridInfo>(16);

    // My transform
    protected Transform m_myTr;

    // My game object
    protected GameObject m_myGo;

    //==========================================================================
    //== properties
    //==========================================================================

    public BlockGridInfo this[int index] { get { return m_blocks[index]; } }

    /// <summary>
    /// Negative values are clamped to 0 before SetBlockCount.
    /// </summary>
    public int blockCount
    {
        get
        {
            return m_blockCount;
        }
        set
        {
            SetBlockCount(Mathf.Max(0, value));
        }
    }

    public List<int> viewableBlockIndices { get { return m_viewableBlockIndices; } }

    /// <summary>
    /// Clamped to at least 2; only a real change schedules a full refresh.
    /// </summary>
    public int blockWidth
    {
        get { return m_blockWidth; }
        set
        {
            value = Mathf.Max(2, value);
            if (value != m_blockWidth) {
                m_blockWidth = value;
                m_refreshFlags |= eFlag.All;
            }
        }
    }

    public int blockHeight
    {
        get { return m_blockHeight; }
        set
        {
            value = Mathf.Max(2, value);
            if (value != m_blockHeight) {
                m_blockHeight = value;
                m_refreshFlags |= eFlag.All;
            }
        }
    }

    public eDirection direction
    {
        get { return m_direction; }
        set
        {
            if (m_direction != value) {
                m_direction = value;
                m_refreshFlags |= eFlag.All;
            }
        }
    }

    /// <summary>
    /// Down and Up stack rows vertically; Left and Right lay columns side by side.
    /// </summary>
    public bool verticalDirection
    {
        get
        {
            return m_direction == eDirection.Down || m_direction == eDirection.Up;
        }
    }

    public bool inverseColumn
    {
        get { return m_inverseColumn; }
        set
        {
            if (m_inverseColumn != value) {
                m_inverseColumn = value;
                m_refreshFlags |= eFlag.All;
            }
        }
    }

    public int columnCount
    {
        get { return m_columnCount; }
        set
        {
            value = Mathf.Max(1, value);
            if (m_columnCount != value) {
                m_columnCount = value;
                m_refreshFlags |= eFlag.All;
            }
        }
    }

    public int accumBlockCapacity
    {
        get { return m_accumBlockCapacity; }
        set { m_accumBlockCapacity = value; }
    }

    public Bounds blocksBounds { get { return m_blocksBounds; } }

    /// <summary>
    /// Rebuilt from m_viewportRange as (minX, minY, maxX, maxY) with z at 0, only when
    /// CheckPanelViewport flagged a change.
    /// </summary>
    public Bounds viewportBounds
    {
        get
        {
            if (m_updateViewportBounds) {
                m_updateViewportBounds = false;
                m_viewportBounds.min = new Vector3(m_viewportRange.x, m_viewportRange.y, 0f);
                m_viewportBounds.max = new Vector3(m_viewportRange.z, m_viewportRange.w, 0f);
            }
            return m_viewportBounds;
        }
    }

    public int viewportItemCountHorison { get { return m_viewportItemCountHorison; } }

    public int viewportItemCountVertical { get { return m_viewportItemCountVertical; } }

    /// <summary>
    /// The getter is protected, so only this class and subclasses can read the handler.
    /// </summary>
    public OnChangeBlocksView onChangeBlocksView { protected get; set; }

    /// <summary>
    /// Assigning false does nothing; the flags are only cleared by RefreshAllBounds.
    /// </summary>
    public bool needRefresh
    {
        get
        {
            return m_refreshFlags != 0;
        }
        set
        {
            if (value) {
                m_refreshFlags = eFlag.All;
            }
        }
    }

    public Transform myTr { get { return m_myTr; } }
    public GameObject myGo { get { return m_myGo; } }

    //==========================================================================
    //== methods
    //==========================================================================

    // Call if you need brutal initialization, also it updates positions of each contained element
    public virtual void RefreshAllBounds()
    {
        // Repositioning recomputes m_blocksBounds, which the panel constraint and drag widget
        // below depend on, so it must come first.
        if ((m_refreshFlags & eFlag.RepositionBlocks) != 0) {
            RepositionBlocks();
            m_refreshFlags &= ~eFlag.CalcActiveBlocksBoundSize;
        }

        // RepositionBlocks puts the grid transform back at zero, so the panel constraint has to
        // run after it to move the grid back inside the clip area.
        if (keepWithinPanel && m_panel != null) {
            // set start position to keep blocks within viewport
            ResetBlocksStartPositionToViewport();
        }

        // The widget offset subtracts the grid's local position, so it is computed after the
        // constraint has moved the grid.
        CheckDraggableWidgetPos();

        m_refreshFlags = eFlag.None;
    }

    protected virtual void OnDestroy()
    {
        // Drops subscribers so callbacks do not outlive the component.
        onChangeBlocksView = null;
    }

    protected virtual void Awake()
    {
        m_myTr = transform;
        m_myGo = gameObject;

        // find the first panel in the parent GameObject
        m_panel = NGUITools.FindInParents<UIPanel>(m_myGo);

        // create child ui widget for touch event support
        if (m_panel) {
            // An invisible child with a collider and UIDragScrollView lets drags over empty grid
            // areas scroll the panel.
            GameObject dragObj = new GameObject(
                   "_draggableboard",
                   typeof(BoxCollider),
                   typeof(UIDragScrollView));

            // Shares the panel's layer so the same UI camera raycasts hit it.
            dragObj.layer = m_panel.gameObject.layer;

            m_draggableWidget = dragObj.AddComponent<UIWidget>();
            m_draggableWidget.autoResizeBoxCollider = true;
            m_draggableWidget.depth = -1;

            Transform dragTr = dragObj.transform;
            // Parented with an identity local transform so CheckDraggableWidgetPos can place it in
            // grid-local coordinates.
            dragTr.parent = m_myTr;
            dragTr.localPosition = Vector3.zero;
            dragTr.localRotation = Quaternion.identity;
            dragTr.localScale = Vector3.one;
        }
    }

    protected virtual void Start()
    {
        // if blocks is empty, add blank blocks in initial
        if (m_blocks.Count <= 0) {
            // These five infos are spare capacity only; m_blockCount is not changed, so none of
            // them is laid out until blockCount is set.
            var defaltBlockSize = new Vector2(m_blockWidth, m_blockHeight);
            for (var i = 0; i < 5; i++) {
                m_blocks.Add(new BlockGridInfo(i, defaltBlockSize));
            }
        }

        // refresh all bounds in start
        RefreshAllBounds();
    }

    /// <summary>
    /// Resyncs the drag widget's size and position each time the component is enabled.
    /// </summary>
    protected void OnEnable()
    {
        CheckDraggableWidgetPos();
    }

    protected virtual void LateUpdate()
    {
        // Refreshing first means the visibility test below uses up-to-date block positions.
        if (needRefresh) {
            RefreshAllBounds();
        }

        // check changed panel viewport
        CheckPanelViewport();

        // if changed, update appeared or disappeared blocks
        if (m_viewportRangeChanged) {
            // Passing false lets onChangeBlocksView fire for blocks that changed state.
            UpdateVisibleBlocks(false);
            m_viewportRangeChanged = false;
        }
    }

    protected void SetBlockCount(int newCount)
    {
        // Shrinking leaves the extra infos in m_blocks for reuse; growing adds five spares beyond
        // the request, e.g. Count 5 and newCount 12 gives addCount 12, so the list reaches 17
        // infos indexed 5..16.
        if (m_blocks.Count < newCount || m_blockCount != newCount) {
            // update info capacity
            if (m_blocks.Count < newCount) {
                var defaltBlockSize = new Vector2(m_blockWidth, m_blockHeight);
                var addCount = newCount - m_blocks.Count + 5;
                var origCount = m_blocks.Count;
                for (int i = 0; i < addCount; i++) {
                    m_blocks.Add(new BlockGridInfo(origCount + i, defaltBlockSize));
                }
            }

            m_blockCount = newCount;
            m_refreshFlags |= eFlag.All;
        }
    }

    /// <summary>
    /// Sets the block's length along the flow axis (width for Left/Right, height for Down/Up),
    /// never below the default size. For example, Down with m_blockHeight 100 and length 60 keeps
    /// height 100. Returns false for indices outside the active range; otherwise it returns the
    /// info's dirty state and schedules a reposition when that is set.
    /// </summary>
    public bool SetBlockFlexableLength(int index, float length)
    {
        if (index < 0 || m_blockCount <= index) {
            return false;
        }
        var block = m_blocks[index];
        var size = block.blockSize;
        if (!verticalDirection) {
            size.x = Mathf.Max(length, m_blockWidth);
        }
        else {
            size.y = Mathf.Max(length, m_blockHeight);
        }
        block.blockSize = size;

        m_refreshFlags |= block.dirty ? eFlag.RepositionBlocks : eFlag.None;
        return block.dirty;
    }

    /// <summary>
    /// Walks the active blocks with start as the anchor corner for the next block, so each block
    /// shares an edge with the previous one in its row. leftTop tracks the largest length in the
    /// current row, which becomes the step to the next row. Example: Down, two per row, 100-wide
    /// blocks of heights 100, 150, 100 gives lefttops (0,0), (100,0), (0,-150), size (200,250) and
    /// center (100,-125).
    /// </summary>
    protected void RepositionBlocks()
    {
        // reset m_blocksBounds to origin
        m_myTr.localPosition = Vector3.zero;
        m_blocksBounds.center = Vector3.zero;
        m_blocksBounds.extents = Vector3.zero;

        // An empty grid leaves zero-size bounds at the origin.
        if (m_blockCount <= 0) { return; }

        var start = Vector3.zero;

        var columnIndx = 0;
        var boardBounds = Vector2.zero;
        if (verticalDirection) {
            boardBounds.x = m_columnCount * m_blockWidth;
        }
        else {
            boardBounds.y = m_columnCount * m_blockHeight;
        }

        var leftTop = Vector2.zero;
        for (var i = 0; i < m_blockCount; i++) {
            var block = m_blocks[i];

            if (verticalDirection) {
                if (m_direction == eDirection.Down) {
                    // vertical column

                    if (!m_inverseColumn) {
                        // column sequence from left to right
                        block.lefttop = start;
                        start = block.righttop;
                    }
                    else {
                        // column sequence from right to left
                        block.righttop = start;
                        start = block.lefttop;
                    }
                }
                else {
                    // column sequence from bottom to top

                    if (!m_inverseColumn) {
                        block.leftbottom = start;
                        start = block.rightbottom;
                    }
                    else {
                        block.rightbottom = start;
                        start = block.leftbottom;
                    }
                }

                // The tallest block in the row decides how far the next row starts.
                leftTop.y = Mathf.Max(block.height, leftTop.y);
            }
            else {
                if (m_direction == eDirection.Right) {
                    // line sequence from left to right

                    if (!m_inverseColumn) {
                        // sequence from top to bottom
                        block.lefttop = start;
                        start = block.leftbottom;
                    }
                    else {
                        // sequence from bottom to top
                        block.leftbottom = start;
                        start = block.lefttop;
                    }
                }
                else {
                    // line sequence from right to left

                    if (!m_inverseColumn) {
                        block.righttop = start;
                        start = block.rightbottom;
                    }
                    else {
                        // sequence from bottom to top
                        block.rightbottom = start;
                        start = block.righttop;
                    }
                }

                leftTop.x = Mathf.Max(block.width, leftTop.x);
            }

            // An attached transform is centered in its block.
            if (block.targetTrans) {
                block.targetTrans.localPosition = block.blockBound.center;
            }

            // if columnIndx reached at columnMax, change position to next column or row
            if (++columnIndx >= m_columnCount) {
                // reset columnIndex for next row to 0
                columnIndx = 0;

                if (verticalDirection) {
                    // for next row
                    start.x = 0f;
                    // Down moves the next row toward negative y, Up toward positive y, by the
                    // tallest height of the finished row.
                    start.y += (m_direction == eDirection.Down ? -leftTop.y : leftTop.y);
                }
                else {
                    // for next column on right side
                    start.x += m_direction == eDirection.Right ? leftTop.x : -leftTop.x;
                    start.y = 0f;
                }

                // Only completed rows are accumulated here; a partial last row is added when the
                // size is set below.
                boardBounds += leftTop;

                leftTop = Vector2.zero;
            }

            block.ClearDirty();
        }

        // The cross axis comes from m_columnCount times the default block size, not from actual
        // block sizes.
        m_blocksBounds.size = boardBounds + leftTop;

        var center = Vector2.zero;
        if (verticalDirection) {
            // Blocks grow from the origin toward the flow and column directions, so the center
            // sits half the size that way.
            center.x = (!m_inverseColumn) ? m_blocksBounds.extents.x : -m_blocksBounds.extents.x;
            center.y = (m_direction == eDirection.Down) ? -m_blocksBounds.extents.y : m_blocksBounds.extents.y;
        }
        else {
            center.x = (m_direction == eDirection.Right) ? m_blocksBounds.extents.x : -m_blocksBounds.extents.x;
            center.y = (!m_inverseColumn) ? -m_blocksBounds.extents.y : m_blocksBounds.extents.y;
        }
        m_blocksBounds.center = center;
    }

    /// <summary>
    /// finalClipRegion is (center x, center y, width, height); subtracting the grid's local
    /// position expresses it relative to the grid. Fit counts round clip size over block size and
    /// are capped by m_columnCount on the cross axis, e.g. width 460 with 100-wide blocks gives 5,
    /// capped to 3 for three columns.
    /// </summary>
    protected void CheckPanelViewport()
    {
        if (!m_panel) { return; }

        var offset = m_myTr.localPosition;

        var regionRect = m_panel.finalClipRegion;
        regionRect.x -= offset.x;
        regionRect.y -= offset.y;
        var halfSize = new Vector2(regionRect.z * .5f, regionRect.w * .5f);

        var newRange = new Vector4(regionRect.x - halfSize.x,
                                   regionRect.y - halfSize.y,
                                   regionRect.x + halfSize.x,
                                   regionRect.y + halfSize.y);

        var horizCount = Mathf.RoundToInt(regionRect.z / m_blockWidth);
        var vertiCount = Mathf.RoundToInt(regionRect.w / m_blockHeight);
        switch (m_direction) {
            case eDirection.Down:
            case eDirection.Up:
                horizCount = Mathf.Min(horizCount, m_columnCount);
                break;
            case eDirection.Right:
            case eDirection.Left:
                vertiCount = Mathf.Min(vertiCount, m_columnCount);
                break;
        }

        // Nothing is flagged on frames where neither the range nor the counts changed, so no
        // visibility pass runs then.
        if (newRange != m_viewportRange || horizCount != m_viewportItemCountHorison || vertiCount != m_viewportItemCountVertical) {
            m_viewportRange = newRange;
            m_updateViewportBounds = true;
            m_viewportItemCountHorison = horizCount;
            m_viewportItemCountVertical = vertiCount;
            m_viewportRangeChanged = true;
        }
    }

    protected void CheckDraggableWidgetPos()
    {
        if (!m_draggableWidget) { return; }

        // The widget is a child of the grid, so its position is the bounds center relative to the
        // grid transform.
        m_draggableWidget.transform.localPosition = m_blocksBounds.center - m_myTr.localPosition;

        var bsize = m_blocksBounds.size;
        m_draggableWidget.width = Mathf.RoundToInt(bsize.x);
        m_draggableWidget.height = Mathf.RoundToInt(bsize.y);
        m_draggableWidget.ResizeCollider();
    }

    /// <summary>
    /// Uses NGUI's panel constraint with the immediate option, so the grid jumps into the clip area
    /// and does not spring there.
    /// </summary>
    protected void ResetBlocksStartPositionToViewport()
    {
        // set the final position of bounds
        if (!m_panel.ConstrainTargetToBounds(m_myTr, ref m_blocksBounds, true)) {
            return;
        }
    }

    // when visible list is updated, invoke that event via onChangeBlocksView.
    protected void UpdateVisibleBlocks(bool skipEventProcess)
    {
        if (m_viewableBlockIndices.Count > 0) {
            m_viewableBlockIndices.Clear();
        }

        // With no handler, visibility flags are still updated so that a later handler only hears
        // about new transitions.
        skipEventProcess |= onChangeBlocksView == null;
        for (var i = 0; i < m_blockCount; i++) {
            var b = m_blocks[i];

            // Edges are inclusive: a block touching the viewport border counts as visible.
            var newVisible = b.left <= m_viewportRange.z &&
                             b.right >= m_viewportRange.x &&
                             b.bottom <= m_viewportRange.w &&
                             b.top >= m_viewportRange.y;

            if (newVisible) {
                m_viewableBlockIndices.Add(i);
            }

            // Only transitions are collected; blocks that stay visible or hidden produce no event.
            if (b.visible != newVisible) {
                b.visible = newVisible;
                if (!skipEventProcess) {
                    if (newVisible) {
                        tmp_appearedBlocks.Add(b);
                    }
                    else {
                        tmp_disappearedBlocks.Add(b);
                    }
                }
            }
        }

        if (!skipEventProcess) {
            if (tmp_appearedBlocks.Count > 0 || tmp_disappearedBlocks.Count > 0) {
                // The handler is called only when at least one block changed.
                onChangeBlocksView(tmp_disappearedBlocks, tmp_appearedBlocks);
            }
        }

        // Cleared after the callback, which is why handlers cannot keep the lists.
        if (tmp_disappearedBlocks.Count > 0) { tmp_disappearedBlocks.Clear(); }
        if (tmp_appearedBlocks.Count > 0) { tmp_appearedBlocks.Clear(); }
    }

    // Attempt to immediately update viewport (無論 panel 的 clipping range 有沒有變化, 都必須主動更新)
    public void ForceUpdateViewport()
    {
        // Visibility is updated with events suppressed; the next LateUpdate finds no transitions,
        // so the changes made here are never reported.
        CheckPanelViewport();
        UpdateVisibleBlocks(true);
    }

    // connect UIBlock to block index
    public void AsyncBlock(int index, Transform trans)
    {
        // Indices at or past m_blockCount are ignored; a null transform detaches the block.
        if (m_blockCount <= index) {
            return;
        }

        var block = m_blocks[index];
        if (!trans) {
            block.targetTrans = null;
            return;
        }

        // cut off ties for associated block infom to block object
        if (block.targetTrans != trans) {
            // A transform stays attached to at most one active block: the block that held it
            // before is detached.
            var findIdx = m_blocks.FindIndex(0, m_blockCount, (v) => v.targetTrans == trans);
            if (findIdx >= 0) {
                m_blocks[findIdx].targetTrans = null;
            }

            block.targetTrans = trans;
        }

        // force to locate trans to block position
        trans.localPosition = block.blockBound.center;
    }

    public BlockGridInfo GetActiveBlock(int index)
    {
        // Returns null outside the active range, unlike the indexer, which also returns spare
        // infos past m_blockCount.
        return 0 <= index && index < m_blockCount ? m_blocks[index] : null;
    }
}
