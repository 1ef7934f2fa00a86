using UnityEngine;

/// <summary>
/// One block of a UIBlockGrid: its index, its size and its place in grid-local space (NGUI, y up).
/// Setting a corner moves the block so that corner lies there; the other corners, the sides and
/// blockBound follow. A size change marks the block dirty until the grid has laid it out again.
/// targetTrans is the object shown in the block; visible is kept by the grid.
/// </summary>
public class BlockGridInfo
{
    private Vector2 m_size;
    private Vector3 m_leftTop;
    private bool m_dirty;

    public int index { get; private set; }
    public Transform targetTrans { get; set; }
    public bool visible { get; set; }

    public BlockGridInfo(int index, Vector2 size)
    {
        this.index = index;
        this.m_size = size;
        this.m_dirty = true;
    }

    public Vector2 blockSize
    {
        get { return m_size; }
        set
        {
            if (m_size != value)
                m_dirty = true;
            m_size = value;
        }
    }

    public bool dirty { get { return m_dirty; } }

    public void ClearDirty()
    {
        m_dirty = false;
    }

    public float width { get { return m_size.x; } }
    public float height { get { return m_size.y; } }

    public float left { get { return m_leftTop.x; } }
    public float right { get { return m_leftTop.x + m_size.x; } }
    public float top { get { return m_leftTop.y; } }
    public float bottom { get { return m_leftTop.y - m_size.y; } }

    public Vector3 lefttop
    {
        get { return m_leftTop; }
        set { m_leftTop = value; }
    }

    public Vector3 righttop
    {
        get { return new Vector3(right, top, m_leftTop.z); }
        set { m_leftTop = new Vector3(value.x - m_size.x, value.y, value.z); }
    }

    public Vector3 leftbottom
    {
        get { return new Vector3(left, bottom, m_leftTop.z); }
        set { m_leftTop = new Vector3(value.x, value.y + m_size.y, value.z); }
    }

    public Vector3 rightbottom
    {
        get { return new Vector3(right, bottom, m_leftTop.z); }
        set { m_leftTop = new Vector3(value.x - m_size.x, value.y + m_size.y, value.z); }
    }

    public Bounds blockBound
    {
        get
        {
            Vector3 center = new Vector3(m_leftTop.x + m_size.x * 0.5f, m_leftTop.y - m_size.y * 0.5f, m_leftTop.z);
            return new Bounds(center, new Vector3(m_size.x, m_size.y, 0f));
        }
    }
}
