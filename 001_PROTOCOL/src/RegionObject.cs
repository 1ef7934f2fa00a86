/*
 * Keeps a guild's territory on the field as a set of occupied rectangles keyed by cell position,
 * and draws its border as outline lines. ExtendRegion and UpdateInfo only raise the _refreshed
 * flag. The repeating _UpdateViewFrustum timer then rebuilds the outlines through _RefreshOutlines
 * and shows or hides them depending on whether the combined bounds are in the camera frustum.
 * _RefreshOutlines hands the rectangles to rectolygon, which merges finished rectangles into
 * boundary loops on a doubled grid and groups the loops into polygons, one renderer per loop.
 * IsBuildableZone and InRegionZone test placements against the stored rectangles.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RegionObject : MonoBehaviour
{
    /// <summary>
    /// Owner ID of the region; compared with the guild ID to set _isAlly and with the caller's ID
    /// in the zone tests.
    /// </summary>
    public long _uid;
    /// <summary>
    /// Latch raised by ExtendRegion and UpdateInfo and cleared by _UpdateViewFrustum after a
    /// rebuild, so several changes between timer ticks cost one rebuild.
    /// </summary>
    bool _refreshed = false;
    public bool _isAlly = false;
    /// <summary>
    /// Rebuilt in _RefreshOutlines as the union of all polygon bounds; the frustum test uses it to
    /// toggle every line at once.
    /// </summary>
    Bounds _bounds = new Bounds();      //공통 바운딩룸
    /// <summary>
    /// One rectangle per building, keyed by Field.GetPosKey of its cell; a changed rectangle at the
    /// same cell replaces the entry.
    /// </summary>
    Dictionary<int, rectangle> _rectDict = new Dictionary<int, rectangle>();
    rectolygon _rectPoly = new rectolygon();
    /// <summary>
    /// One renderer per boundary loop across all polygons, cloned from the AllyFotressGuide child
    /// and destroyed by this object on release.
    /// </summary>
    List<BezierOutlineRenderer> _lineList = new List<BezierOutlineRenderer>();

    //----------------------------------------------------------------
    // recycle process
    public void ReleaseToPool()
    {
        // Returns the object to the pool, then empties rectangles, polygon data and cloned lines
        // so a reused instance starts with no region, and stops the repeating check started in
        // CreateFromRecycler.
        RecycleManager.Instance.ReleaseInstance(Recycler.KindId.GetKindValue(Recycler.RecycleType.FIELD_OBJECT, 32), gameObject);

        _rectDict.Clear();
        _rectPoly.Clear();
        for (int i = 0; i < _lineList.Count; ++i)
        {
            if (_lineList[i] != null)
                GameObject.Destroy(_lineList[i].gameObject);
        }
        _lineList.Clear();

        CancelInvoke();
    }

    public void CreateFromRecycler(GameLogic.Field.FieldObjBuilder cInfo)
    {
        transform.parent = FieldMapManager.Get(cInfo.fieldType).transform;
        // Builder x maps to world X and y to world Z; the object sits on the ground plane.
        transform.position = new Vector3(cInfo.x, 0f, cInfo.y);

        _uid = cInfo.uid;

        gameObject.SetActive(true);
        gameObject.BroadcastMessage("OnCreateFromRecycler", this, SendMessageOptions.DontRequireReceiver);

        // The ally flag is copied onto each renderer in _RefreshOutlines.
        if (cInfo.uid == NrTSingleton<GuildManager>.Instance.GetGuildID())
            _isAlly = true;
        else
            _isAlly = false;

		// Adds the building's own rectangle; the outline appears on a later timer tick, because
		// ExtendRegion only raises _refreshed.
		ExtendRegion(cInfo);

        // First tick after 0.1 to 0.2 seconds, then every 0.2 seconds; the random part spreads the
        // first ticks of many regions over different frames.
        InvokeRepeating("_UpdateViewFrustum", 0.1f + Random.Range(0f, 0.1f), 0.2f);
    }

    //성벽이 보이는지 체크
    void _UpdateViewFrustum()
    {
		// 뷰프러스텀에 적용시킬 바운딩룸 설정
        if (_refreshed)
        {
            _RefreshOutlines();
            _refreshed = false;
        }

        // 성문이 카메라 뷰 프러스텀에 있는 경우와 없는 경우
        if (GameCameraController.Instance.IsInGameCameraViewFrustum(ref _bounds))
        {
            // Only lines whose state differs are toggled, so SetActive is not called on every
            // tick; null entries are skipped.
            for (int i = 0; i < _lineList.Count; ++i)
            {
                if (_lineList[i] == null || _lineList[i].gameObject.activeSelf)
                    continue;

                _lineList[i].gameObject.SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < _lineList.Count; ++i)
            {
                if (_lineList[i] == null || _lineList[i].gameObject.activeSelf == false)
                    continue;

                _lineList[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Returns false when the queried owner differs from this region's owner and any stored
    /// rectangle overlaps the footprint grown by halfsize on each side. A same-owner query or an
    /// empty region always returns true. Example: x = 10, size = 2, halfsize = 1 gives X cells 9 to
    /// 12, inclusive.
    /// </summary>
    public bool IsBuildableZone(long uId, int x, int y, int size, int halfsize)
    {
        rectangle rect = new rectangle(x - halfsize, y - halfsize,
                                        x + (size - 1) + halfsize,
                                        y + (size - 1) + halfsize,
                                        rectangle.OccupyState.INVALID);

        foreach (var item in _rectDict)
            if (_uid != uId && item.Value.Overlap(rect)) return false;

        return true;
    }

    /// <summary>
    /// Returns true when the owner matches and any stored rectangle overlaps the size-by-size
    /// footprint at (x, y); when complete is set, rectangles still in PROGRESS are ignored.
    /// </summary>
    public bool InRegionZone(long uId, int x, int y, int size, bool complete)
    {
        rectangle rect = new rectangle(x, y, x + (size - 1), y + (size - 1), rectangle.OccupyState.INVALID);

        foreach (var item in _rectDict)
            if (complete && item.Value.m_occupy != rectangle.OccupyState.COMPLETE) continue;
            else if (_uid == uId && item.Value.Overlap(rect)) return true;

        return false;
    }

    /// <summary>
    /// For a RESOURCE or CAMP cell, builds the footprint of size cells grown by halfsize on every
    /// side, PROGRESS at level 0 and COMPLETE otherwise. If the stored rectangle is identical with
    /// the same state, the dictionary is untouched and no rebuild is requested. Other occupancy
    /// types add nothing, but newChanged stays true, so they still raise _refreshed.
    /// </summary>
    public void ExtendRegion(GameLogic.Field.FieldObjBuilder cInfo)
    {
        rectangle rect_set = null;

        _rectDict.TryGetValue(GameLogic.Field.Field.GetPosKey(cInfo.x, cInfo.y), out rect_set);

        bool newChanged = true;
        int size = PublicMethod.GuildBuildingCellSize(cInfo.ndtKind);
        int halfsize = PublicMethod.BuildingRegionHalfSize(cInfo.ndtKind);

        switch (cInfo.cell.occupancy)
        {
            case GameLogic.Field.Field.Occupancy.RESOURCE:
                {
                    rectangle rect = new rectangle(cInfo.x - halfsize,
                                                    cInfo.y - halfsize,
                                                    cInfo.x + (size - 1) + halfsize,
                                                    cInfo.y + (size - 1) + halfsize,
                                                    cInfo.level == 0 ? rectangle.OccupyState.PROGRESS : rectangle.OccupyState.COMPLETE);

                    // A level change from 0 alters only the state, which EqualOccupy still counts
                    // as a change, so the outline switches from progress to complete.
                    if (rect_set != null && rect_set.EqualOccupy(rect)) newChanged = false;

                    if (newChanged) _rectDict[GameLogic.Field.Field.GetPosKey(cInfo.x, cInfo.y)] = rect;
                }
                break;
            case GameLogic.Field.Field.Occupancy.CAMP:
                {
                    rectangle rect = new rectangle(cInfo.x - halfsize,
                                                    cInfo.y - halfsize,
                                                    cInfo.x + (size - 1) + halfsize,
                                                    cInfo.y + (size - 1) + halfsize,
                                                    cInfo.level == 0 ? rectangle.OccupyState.PROGRESS : rectangle.OccupyState.COMPLETE);

                    if (rect_set != null && rect_set.EqualOccupy(rect)) newChanged = false;

                    if (newChanged) _rectDict[GameLogic.Field.Field.GetPosKey(cInfo.x, cInfo.y)] = rect;
                }
                break;
        }

        // 갱신요청
        if (_refreshed == false)
            _refreshed = newChanged;
    }

    /// <summary>
    /// Removes the rectangle at the cell and rebuilds the outlines at once while any remain.
    /// Returns true once the region holds no rectangles, which includes a missing key in an already
    /// empty region.
    /// </summary>
    public bool ShrinkRegion(int x, int y)
    {
        if (_rectDict.Remove(GameLogic.Field.Field.GetPosKey(x, y)) && _rectDict.Count > 0)
        {
            _RefreshOutlines();
        }

        if (_rectDict.Count <= 0)
            return true;

        return false;
    }

    /// <summary>
    /// Recomputes the polygons and resizes _lineList to one renderer per loop, destroying the
    /// surplus and cloning new ones. It then fills each renderer with its loop's points in local
    /// space and recomputes _bounds, which the frustum check relies on.
    /// </summary>
    void _RefreshOutlines()
    {
        _rectPoly.plygonEdge(_rectDict);

        int nRequirelineCnt = 0;
        // Each rectedge is one closed loop with its own renderer, so the needed count is the sum
        // of edges over all polygons.
        for (int i = 0; i < _rectPoly.m_polys.Count; ++i)
            nRequirelineCnt += _rectPoly.m_polys[i].m_edges.Count;

        // 필요하지 않는 라인 제거
        for (int i = nRequirelineCnt; i < _lineList.Count; ++i)
            if (_lineList[i] != null) GameObject.Destroy(_lineList[i].gameObject);

        // The surplus entries are also removed from the list, so list indexes keep matching loop
        // order.
        int nRemoveCnt = _lineList.Count - nRequirelineCnt;
        if (nRemoveCnt > 0)
            _lineList.RemoveRange(nRequirelineCnt, nRemoveCnt);

        // 구성된 폴리곤에 대해서 선을 만들어준다.
        nRequirelineCnt = 0;
        for (int i = 0; i < _rectPoly.m_polys.Count; ++i)
        {
            for (int j = 0; j < _rectPoly.m_polys[i].m_edges.Count; ++j)
            {
                if (nRequirelineCnt < _lineList.Count)
                {
                    _lineList[i].Clear();
                }
                else
                {
                    GameObject _AllyFortressGuide_Original = NkUtil.GetChild(gameObject, "AllyFotressGuide");
                    if (_AllyFortressGuide_Original != null)
                    {
                        // The clone gets the template's parent, sits at its origin and is named
                        // after the template plus an index.
                        GameObject _AllyFortressGuide = GameObject.Instantiate(_AllyFortressGuide_Original) as GameObject;
                        if ( _AllyFortressGuide != null )
                        {
                            _AllyFortressGuide.transform.parent = _AllyFortressGuide_Original.transform.parent;
                            _AllyFortressGuide.transform.localPosition = Vector3.zero;
                            _AllyFortressGuide.transform.localRotation = Quaternion.identity;
                            GameLogic.Field.Field.strBuilder.Length = 0;
                            GameLogic.Field.Field.strBuilder.AppendFormat("{0} ({1})", _AllyFortressGuide_Original.name, i);
                            _AllyFortressGuide.name = GameLogic.Field.Field.strBuilder.ToString();
                            _lineList.Add(_AllyFortressGuide.GetComponent<BezierOutlineRenderer>());
                        }
                    }
                }
                ++nRequirelineCnt;
            }
        }

        nRequirelineCnt = 0;
        // Grid values are doubled cell edges. Cells 3 to 5 become 5 and 11 in rectolygon; 5 / 2 +
        // 0.5 = 3.0 and 11 / 2 + 0.5 = 6.0, so the line spans world X 3.0 to 6.0, three cells of
        // width 1.
        float offset = 0.5f;
        for (int i = 0; i < _rectPoly.m_polys.Count; ++i)
        {
            rectpoly poly = _rectPoly.m_polys[i];
            for (int j = 0; j < poly.m_edges.Count; ++j)
            {
                rectedge edge = poly.m_edges[j];

                _lineList[nRequirelineCnt].Clear();
                _lineList[nRequirelineCnt].isAlly = _isAlly;
                _lineList[nRequirelineCnt].isProgress = edge.m_occupy == rectangle.OccupyState.PROGRESS ? true : false;

                // Points are added last to first, reversing rectolygon's order. Subtracting the
                // object's position turns world coordinates into local ones, and 0.05 lifts the
                // line above the ground.
                for (int k = edge.m_points.Count - 1; k >= 0; --k)
                {
                    rectpoint ptbuff = edge.m_points[k];
                    _lineList[nRequirelineCnt].AddPath(new Vector3(ptbuff.m_x / 2f - transform.position.x + offset,
                                                                    0.05f - transform.position.y,
                                                                    ptbuff.m_y / 2f - transform.position.z + offset));
                }

                _lineList[nRequirelineCnt].GenerateLines();

                ++nRequirelineCnt;
            }

            // 바운더리를 재구성한다.
            Bounds boundPoly = new Bounds();
            // Polygon bounds are halved grid values at height 0; the first polygon replaces
            // _bounds and later ones are merged into it.
            boundPoly.SetMinMax(new Vector3(poly.m_bound.m_x1 / 2f, 0f, poly.m_bound.m_y1 / 2f), new Vector3(poly.m_bound.m_x2 / 2f, 0f, poly.m_bound.m_y2 / 2f));

            if (i == 0)
                _bounds = boundPoly;
            else _bounds.Encapsulate(boundPoly);
        }
    }


    /// <summary>
    /// Raises _refreshed so the next tick redraws the lines, and recomputes _isAlly from the
    /// current guild ID, which may differ from the one at creation.
    /// </summary>
    public void UpdateInfo()
    {
        _refreshed = true;

        if (_uid == NrTSingleton<GuildManager>.Instance.GetGuildID())
            _isAlly = true;
        else _isAlly = false;
    }

    //폴리곤 데이터
    #region POLYGON DATA
    public class rectpoint
    {
        /// <summary>
        /// Packs a point into one int as x * 2048 + y, which pointX and pointY unpack. Example: (5,
        /// 7) gives 10247.
        /// </summary>
        public const int RECT_FIELD_SIZE = 2048;
        public int m_x = -1;
        public int m_y = -1;
        public rectpoint(int x = -1, int y = -1) { m_x = x; m_y = y; }
        public void Set(int x, int y)
        {
            m_x = x;
            m_y = y;
        }
        public void Set(rectpoint other)
        {
            m_x = other.m_x;
            m_y = other.m_y;
        }
        public bool Equal(rectpoint other)
        {
            return m_x == other.m_x && m_y == other.m_y;
        }
        /// <summary>
        /// (-1, -1) is the unset sentinel, which rectangle.Extend skips.
        /// </summary>
        public bool Empty()
        {
            if (m_x == -1 && m_y == -1) return true;
            return false;
        }

        public int key() { return m_x * RECT_FIELD_SIZE + m_y; }
        public static int key(int x, int y) { return x * RECT_FIELD_SIZE + y; }
        public static int pointX(int key) { return key / RECT_FIELD_SIZE; }
        public static int pointY(int key) { return key % RECT_FIELD_SIZE; }
        public static rectpoint point(int key) { return new rectpoint(pointX(key), pointY(key)); }
    }
    /// <summary>
    /// Axis-aligned segment with a direction. The constructor sets m_side to H_PLUS for increasing
    /// x and H_MINUS for decreasing x, and to V_PLUS or V_MINUS the same way on y.
    /// </summary>
    public class rectsegment
    {
        public enum Side
        {
            V_PLUS,
            H_PLUS,
            V_MINUS,
            H_MINUS
        }
        public Side m_side;
        public int m_x1 = -1;
        public int m_y1 = -1;
        public int m_x2 = -1;
        public int m_y2 = -1;

        public rectsegment(int x1 = -1, int y1 = -1, int x2 = -1, int y2 = -1)
        {
            m_x1 = x1; m_x2 = x2;
            m_y1 = y1; m_y2 = y2;

            if (m_x1 != m_x2) m_side = m_x1 < m_x2 ? Side.H_PLUS : Side.H_MINUS;
            else if (m_y1 != m_y2) m_side = m_y1 < m_y2 ? Side.V_PLUS : Side.V_MINUS;
        }

        /// <summary>
        /// Direction-independent key: endpoints are sorted per axis, so a segment and its reverse
        /// share one key, which lets nonOverlapped cancel an edge shared by two cells. The larger
        /// point key fills the upper 32 bits.
        /// </summary>
        public long key()
        {
            int small_x = -1, small_y = -1, big_x = -1, big_y = -1;
            if (m_x1 > m_x2)
            {
                small_x = m_x2;
                big_x = m_x1;
            }
            else
            {
                small_x = m_x1;
                big_x = m_x2;
            }

            if (m_y1 > m_y2)
            {
                small_y = m_y2;
                big_y = m_y1;
            }
            else
            {
                small_y = m_y1;
                big_y = m_y2;
            }

            long key = rectpoint.key(big_x, big_y);
            key <<= 32;
            key += rectpoint.key(small_x, small_y);

            return key;
        }
        /// <summary>
        /// Keys a segment by direction and start point, so the walk in plygonMultiEdge can find the
        /// segment leaving a point in a given direction; keypoint builds the same key from parts.
        /// </summary>
        public long keypoint1()
        {
            long key = (int)m_side;
            key <<= 32;
            key += rectpoint.key(m_x1, m_y1);

            return key;
        }
        public static long keypoint(int pointkey, Side side)
        {
            long key = (int)side;
            key <<= 32;
            key += pointkey;

            return key;
        }
        public rectpoint point1() { return new rectpoint(m_x1, m_y1); }
        public rectpoint point2() { return new rectpoint(m_x2, m_y2); }
    }

    /// <summary>
    /// Inclusive cell rectangle; the constructor swaps values so that m_x1 &lt;= m_x2 and m_y1
    /// &lt;= m_y2. All -1 is the empty sentinel used by Clear and Empty.
    /// </summary>
    public class rectangle
    {
        public enum OccupyState
        {
            INVALID = 0,
            PROGRESS,
            COMPLETE,
        }

        public OccupyState m_occupy;
        public int m_x1 = -1;
        public int m_y1 = -1;
        public int m_x2 = -1;
        public int m_y2 = -1;

        public rectangle(int x1 = -1, int y1 = -1,
                         int x2 = -1, int y2 = -1,
                         OccupyState occupy = OccupyState.INVALID)
        {
            if (x1 > x2)
            {
                m_x1 = x2;
                m_x2 = x1;
            }
            else
            {
                m_x1 = x1;
                m_x2 = x2;
            }

            if (y1 > y2)
            {
                m_y1 = y2;
                m_y2 = y1;
            }
            else
            {
                m_y1 = y1;
                m_y2 = y2;
            }

            m_occupy = occupy;
        }

        public void Set(rectangle other)
        {
            m_x1 = other.m_x1;
            m_y1 = other.m_y1;
            m_x2 = other.m_x2;
            m_y2 = other.m_y2;
            m_occupy = other.m_occupy;
        }

        /// <summary>
        /// Collapses to a single point; used when extending an empty bound.
        /// </summary>
        public void Set(rectpoint other)
        {
            m_x1 = other.m_x; m_y1 = other.m_y;
            m_x2 = other.m_x; m_y2 = other.m_y;
        }

        public bool Equal(rectangle other)
        {
            return m_x1 == other.m_x1 && m_y1 == other.m_y1 && m_x2 == other.m_x2 && m_y2 == other.m_y2;
        }

        public bool EqualOccupy(rectangle other)
        {
            return m_x1 == other.m_x1 && m_y1 == other.m_y1 && m_x2 == other.m_x2 && m_y2 == other.m_y2 && m_occupy == other.m_occupy;
        }

        public void Clear()
        {
            m_x1 = -1;
            m_y1 = -1;
            m_x2 = -1;
            m_y2 = -1;
            m_occupy = OccupyState.INVALID;
        }

        public bool Empty()
        {
            if (m_x1 == -1 && m_y1 == -1 && m_x2 == -1 && m_y2 == -1) return true;
            return false;
        }

        /// <summary>
        /// Bounds are inclusive, so rectangles sharing a cell overlap, while one ending at 5 and
        /// one starting at 6 do not.
        /// </summary>
        public bool Overlap(rectangle rect)
        {
            bool unoverlapped = m_x1 > rect.m_x2 || rect.m_x1 > m_x2 || m_y1 > rect.m_y2 || rect.m_y1 > m_y2;
            return !unoverlapped;
        }

        public bool Contain(int x, int y)
        {
            bool uncontained = m_x1 > x || x > m_x2 || m_y1 > y || y > m_y2;
            return !uncontained;
        }
        /// <summary>
        /// Testing the two corners suffices because both rectangles are normalized.
        /// </summary>
        public bool Contain(rectangle rect)
        {
            return Contain(rect.m_x1, rect.m_y1) && Contain(rect.m_x2, rect.m_y2);
        }

        /// <summary>
        /// Grows to the union. An empty argument is ignored and an empty receiver copies the
        /// argument, so -1 sentinels never mix into real coordinates.
        /// </summary>
        public void Extend(rectangle rect)
        {
            if (rect.Empty()) return;

            if (Empty())
            {
                Set(rect);
            }
            else
            {
                m_x1 = Mathf.Min(m_x1, rect.m_x1);
                m_y1 = Mathf.Min(m_y1, rect.m_y1);
                m_x2 = Mathf.Max(m_x2, rect.m_x2);
                m_y2 = Mathf.Max(m_y2, rect.m_y2);
            }
        }

        public void Extend(rectpoint pt)
        {
            if (pt.Empty()) return;

            if (Empty())
            {
                Set(pt);
            }
            else
            {
                m_x1 = Mathf.Min(m_x1, pt.m_x);
                m_y1 = Mathf.Min(m_y1, pt.m_y);
                m_x2 = Mathf.Max(m_x2, pt.m_x);
                m_y2 = Mathf.Max(m_y2, pt.m_y);
            }
        }
    }

    /// <summary>
    /// One boundary loop: its corner points in walk order plus their bounding rectangle, which
    /// Append keeps current.
    /// </summary>
    public class rectedge
    {
        public rectangle.OccupyState m_occupy;
        public rectangle m_bound = new rectangle(-1, -1, -1, -1, rectangle.OccupyState.INVALID);
        public List<rectpoint> m_points = new List<rectpoint>();
        public rectedge() { }
        public void Clear()
        {
            m_bound.Clear();
            m_points.Clear();
        }
        public void Append(rectpoint pt) { m_bound.Extend(pt); m_points.Add(pt); }
    }

    /// <summary>
    /// A group of loops with the union of their bounds; appendPolyEdge uses the bounds to put a
    /// loop with the polygon that encloses it or that it encloses.
    /// </summary>
    public class rectpoly
    {
        public rectangle m_bound = new rectangle(-1, -1, -1, -1, rectangle.OccupyState.INVALID);
        public List<rectedge> m_edges = new List<rectedge>();
        public rectpoly() { }

        public void Clear()
        {
            m_bound.Clear();
            m_edges.Clear();
        }

        public void Append(rectedge edge) { m_bound.Extend(edge.m_bound); m_edges.Add(edge); }
    }

    /// <summary>
    /// Turns region rectangles into outline loops on a doubled grid, where a cell range x1..x2
    /// becomes x1 * 2 - 1 .. x2 * 2 + 1, so edges lie between cells.
    /// </summary>
    public class rectolygon
    {
        public List<rectpoly> m_polys = new List<rectpoly>();

        /// <summary>
        /// Boundary segments keyed by rectsegment.key; nonOverlapped toggles entries so interior
        /// edges cancel.
        /// </summary>
        private Dictionary<long, rectsegment> m_segment_set = new Dictionary<long, rectsegment>();
        /// <summary>
        /// Remaining horizontal and vertical boundary segments keyed by keypoint1; plygonMultiEdge
        /// consumes them while walking loops.
        /// </summary>
        private Dictionary<long, rectsegment> m_segment_h = new Dictionary<long, rectsegment>();
        private Dictionary<long, rectsegment> m_segment_v = new Dictionary<long, rectsegment>();

        public rectolygon()
        {
        }

        public void Clear()
        {
            m_polys.Clear();
            m_segment_set.Clear();
            m_segment_h.Clear();
            m_segment_v.Clear();
        }

        /// <summary>
        /// A single rectangle is outlined directly, whatever its state. Otherwise COMPLETE
        /// rectangles are merged into shared outlines, each PROGRESS rectangle adds its own
        /// rectangle outline, and INVALID ones are not drawn. An empty dictionary takes the second
        /// branch and yields no polygons.
        /// </summary>
        public void plygonEdge(Dictionary<int, rectangle> rects)
        {
            m_polys.Clear();
            if (rects.Count == 1)
            {
                plygonOneEdge(rects.Values.First());
            }
            else
            {
                plygonMultiEdge(rects);

                foreach (var item in rects)
                {
                    if (item.Value.m_occupy != rectangle.OccupyState.PROGRESS) continue;

                    plygonOneEdge(item.Value);
                }
            }
        }

        /// <summary>
        /// Corners go (x1,y1), (x1,y2), (x2,y2), (x2,y1) on the doubled grid; the first corner is
        /// not repeated at the end.
        /// </summary>
        private void plygonOneEdge(rectangle rect)
        {
            rectedge curedge = new rectedge();
            curedge.m_occupy = rect.m_occupy;

            rectangle curect = rect;
            for (int i = 0; i < 4; ++i)
            {
                rectpoint point = null;
                switch (i)
                {
                    // Example: cells 3 to 5 on X become grid values 5 and 11.
                    case 0: point = new rectpoint(curect.m_x1 * 2 - 1, curect.m_y1 * 2 - 1); break;
                    case 1: point = new rectpoint(curect.m_x1 * 2 - 1, curect.m_y2 * 2 + 1); break;
                    case 2: point = new rectpoint(curect.m_x2 * 2 + 1, curect.m_y2 * 2 + 1); break;
                    case 3: point = new rectpoint(curect.m_x2 * 2 + 1, curect.m_y1 * 2 - 1); break;

                    default: break;
                }
                curedge.Append(point);
            }
            rectpoly poly = new rectpoly();
            if (poly != null)
            {
                poly.Append(curedge);
                m_polys.Add(poly);
            }
        }

        /// <summary>
        /// Fills m_segment_set with the boundary of the union of all COMPLETE rectangles. Their
        /// doubled-grid edges are sorted and de-duplicated into column and row lines, each grid
        /// cell covered by a rectangle is marked, and the four sides of each covered cell are
        /// added, removing a side already present. Returns false when no COMPLETE rectangle exists.
        /// </summary>
        private bool nonOverlapped(Dictionary<int, rectangle> rectangles)
        {
            List<int> uniquex = new List<int>();
            List<int> uniquey = new List<int>();
            foreach (var item in rectangles)
            {
                if (item.Value.m_occupy == rectangle.OccupyState.INVALID) continue;
                if (item.Value.m_occupy == rectangle.OccupyState.PROGRESS) continue; 

                uniquex.Add(item.Value.m_x1 * 2 - 1);
                uniquex.Add(item.Value.m_x2 * 2 + 1);

                uniquey.Add(item.Value.m_y1 * 2 - 1);
                uniquey.Add(item.Value.m_y2 * 2 + 1);
            }

            // With no COMPLETE rectangle there is nothing to merge, and plygonMultiEdge adds no
            // polygon.
            if (uniquex.Count <= 0) return false;
            if (uniquey.Count <= 0) return false;

            uniquex.Sort((int a, int b) => { return a - b; });
            uniquey.Sort((int a, int b) => { return a - b; });

            uniquex = uniquex.Distinct().ToList();
            uniquey = uniquey.Distinct().ToList();

            // field create
            int longi = uniquex.Count - 1; int longj = uniquey.Count - 1;
            // longi by longj cells between consecutive lines, stored row-major as j * longi + i.
            // Example: A at X cells 0..1 and B at 2..3, both at Y 0..1, give X lines -1, 3, 7 and
            // Y lines -1, 3, so one row of two cells.
            List<int> c_region = new List<int>(longi * longj);
            for (int t = 0; t < longi * longj; ++t) c_region.Add(0);

            foreach (var item in rectangles)
            {
                if (item.Value.m_occupy == rectangle.OccupyState.INVALID) continue;
                if (item.Value.m_occupy == rectangle.OccupyState.PROGRESS) continue;

                int t_x1 = uniquex.IndexOf(item.Value.m_x1 * 2 - 1);
                int t_x2 = uniquex.IndexOf(item.Value.m_x2 * 2 + 1);
                int t_y1 = uniquey.IndexOf(item.Value.m_y1 * 2 - 1);
                int t_y2 = uniquey.IndexOf(item.Value.m_y2 * 2 + 1);

                // A rectangle covers the cells from the index of its low line up to, not
                // including, its high line; counts above 1 mean overlap, but only > 0 is used.
                for (int j = t_y1; j < t_y2; ++j)
                    for (int i = t_x1; i < t_x2; ++i)
                        c_region[j * longi + i] += 1;
            }

            m_segment_set.Clear();
            for (int j = 0; j < longj; ++j)
            {
                for (int i = 0; i < longi; ++i)
                {
                    if (c_region[j * longi + i] <= 0) continue;

                    // Sides run left edge upward, top rightward, right edge downward and bottom
                    // leftward, so every cell has the same winding and the boundary segments chain
                    // head to tail. A side shared by two covered cells is added by one and removed
                    // by the other; in the example the X = 3 side cancels, leaving six segments.
                    for (int side = 0; side < 4; ++side)
                    {
                        rectsegment curseg = null;
                        switch (side)
                        {
                            case 0: curseg = new rectsegment(uniquex[i], uniquey[j], uniquex[i], uniquey[j + 1]); break;
                            case 1: curseg = new rectsegment(uniquex[i], uniquey[j + 1], uniquex[i + 1], uniquey[j + 1]); break;
                            case 2: curseg = new rectsegment(uniquex[i + 1], uniquey[j + 1], uniquex[i + 1], uniquey[j]); break;
                            case 3: curseg = new rectsegment(uniquex[i + 1], uniquey[j], uniquex[i], uniquey[j]); break;

                            default: break;
                        }

                        if (m_segment_set.ContainsKey(curseg.key()))
                        {
                            m_segment_set.Remove(curseg.key());
                        }
                        else m_segment_set.Add(curseg.key(), curseg);
                    }
                }
            }

            uniquex.Clear();
            uniquey.Clear();
            c_region.Clear();

            return true;
        }

        private void plygonMultiEdge(Dictionary<int, rectangle> rects)
        {
            if (nonOverlapped(rects) == false) return;

            // Splits the boundary by axis and rekeys each segment by direction and start point for
            // the walk.
            foreach (var item in m_segment_set)
            {
                switch (item.Value.m_side)
                {
                    case rectsegment.Side.H_PLUS:
                    case rectsegment.Side.H_MINUS:
                        if (m_segment_h.ContainsKey(item.Value.keypoint1()) == false)
                            m_segment_h.Add(item.Value.keypoint1(), item.Value);
                        break;
                    case rectsegment.Side.V_PLUS:
                    case rectsegment.Side.V_MINUS:
                        if (m_segment_v.ContainsKey(item.Value.keypoint1()) == false)
                            m_segment_v.Add(item.Value.keypoint1(), item.Value);
                        break;
                }
            }

            rectsegment.Side[] sides = new rectsegment.Side[4];
            long[] keypoints = new long[4];

            // Each pass walks one loop and consumes its segments, until no segments remain.
            while (m_segment_h.Count > 0 || m_segment_v.Count > 0)
            {
                rectedge curedge = new rectedge();

                rectsegment.Side cur_side;

                if (m_segment_h.Count > 0)
                {
                    // The walk starts at the smallest key, which orders by direction first, then
                    // by point key.
                    var key = m_segment_h.Keys.Min();

                    rectsegment part = m_segment_h[key];
                    cur_side = part.m_side;
                    m_segment_h.Remove(key);

                    curedge.m_occupy = rectangle.OccupyState.COMPLETE;      // 세그먼트가 1개 이상인 폴리곤이기 때문에

                    // edge를 등록한다.
                    curedge.Append(part.point1());
                    curedge.Append(part.point2());
                }
                else
                {
                    var key = m_segment_v.Keys.Min();

                    rectsegment part = m_segment_v[key];
                    cur_side = part.m_side;
                    m_segment_v.Remove(key);

                    curedge.m_occupy = rectangle.OccupyState.COMPLETE;      // 세그먼트가 1개 이상인 폴리곤이기 때문에

                    curedge.Append(part.point1());
                    curedge.Append(part.point2());
                }


                while (true)
                {
                    // Looks for the segment leaving the current end point. Candidates are tried in
                    // a fixed order per heading, with the current heading last; the first one
                    // found is taken and removed.
                    var last = curedge.m_points[curedge.m_points.Count - 1];
                    int last_key = last.key();

                    switch (cur_side)
                    {
                        case rectsegment.Side.H_PLUS:
                            sides[0] = rectsegment.Side.V_PLUS; sides[1] = rectsegment.Side.H_MINUS;
                            sides[2] = rectsegment.Side.V_MINUS; sides[3] = rectsegment.Side.H_PLUS;
                            break;
                        case rectsegment.Side.V_PLUS:
                            sides[0] = rectsegment.Side.H_MINUS; sides[1] = rectsegment.Side.V_MINUS;
                            sides[2] = rectsegment.Side.H_PLUS; sides[3] = rectsegment.Side.V_PLUS;
                            break;
                        case rectsegment.Side.H_MINUS:
                            sides[0] = rectsegment.Side.V_MINUS; sides[1] = rectsegment.Side.H_PLUS;
                            sides[2] = rectsegment.Side.V_PLUS; sides[3] = rectsegment.Side.H_MINUS;
                            break;
                        case rectsegment.Side.V_MINUS:
                            sides[0] = rectsegment.Side.H_PLUS; sides[1] = rectsegment.Side.V_PLUS;
                            sides[2] = rectsegment.Side.H_MINUS; sides[3] = rectsegment.Side.V_MINUS;
                            break;
                    }

                    rectsegment _part = null;
                    for (int j = 0; j < 4 && _part == null; ++j)
                    {
                        keypoints[j] = rectsegment.keypoint(last_key, sides[j]);
                        switch (sides[j])
                        {
                            case rectsegment.Side.V_PLUS: case rectsegment.Side.V_MINUS:
                                if (m_segment_v.TryGetValue(keypoints[j], out _part)
                                    && _part != null)
                                {
                                    // On the same heading the end point is moved rather than
                                    // appended, so collinear runs keep only their corners. In the
                                    // example the two top segments, (-1,3) to (3,3) and (3,3) to
                                    // (7,3), become one side.
                                    if (cur_side == _part.m_side)
                                    {
                                        curedge.m_points[curedge.m_points.Count - 1] = _part.point2();
                                    }
                                    else curedge.Append(_part.point2());

                                    m_segment_v.Remove(keypoints[j]);
                                    cur_side = _part.m_side;
                                }
                                break;
                            case rectsegment.Side.H_PLUS: case rectsegment.Side.H_MINUS:
                                if (m_segment_h.TryGetValue(keypoints[j], out _part)
                                    && _part != null)
                                {
                                    if (cur_side == _part.m_side)
                                    {
                                        curedge.m_points[curedge.m_points.Count - 1] = _part.point2();
                                    }
                                    else curedge.Append(_part.point2());

                                    m_segment_h.Remove(keypoints[j]);
                                    cur_side = _part.m_side;
                                }
                                break;
                        }
                    }

                    // When no segment continues from the end point, the walk stops; if the end
                    // equals the first point, the duplicate is dropped so each corner appears
                    // once.
                    if (_part == null)
                    {
                        rectpoint pt1 = curedge.m_points[curedge.m_points.Count - 1];
                        rectpoint pt2 = curedge.m_points[0];

                        if (pt1.Equal(pt2)) curedge.m_points.Remove(pt1);

                        //그룹을 제거했으니 루트로 나간다.
                        break;
                    }
                }

                appendPolyEdge(curedge);
            }

            m_segment_set.Clear();
            m_segment_h.Clear();
            m_segment_v.Clear();
        }

        /// <summary>
        /// A loop joins the first polygon where two tests hold: the polygon's bounds and the loop's
        /// bounds contain one another in either direction, and so do the bounds of one of that
        /// polygon's loops and the new loop. This puts a hole with its outer boundary. Otherwise
        /// the loop starts a new polygon.
        /// </summary>
        private void appendPolyEdge(rectedge _edge)
        {
            for (int i = 0; i < m_polys.Count; ++i)
            {
                rectpoly _poly = m_polys[i];
                if (_poly.m_bound.Contain(_edge.m_bound) || _edge.m_bound.Contain(_poly.m_bound))
                {
                    for (int j = 0; j < _poly.m_edges.Count; ++j)
                    {
                        rectedge _polyEdge = _poly.m_edges[j];
                        if (_polyEdge.m_bound.Contain(_edge.m_bound)
                            || _edge.m_bound.Contain(_polyEdge.m_bound))
                        {
                            _poly.Append(_edge);
                            return;
                        }
                    }
                }
            }

            rectpoly poly = new rectpoly();
            if (poly != null)
            {
                poly.Append(_edge);
                m_polys.Add(poly);
            }
        }
    }
    #endregion
}
