/*
 * Keeps a small pool of NGUI item objects scrolling over a longer data list by giving each object
 * a new data index when it leaves the panel's clip area. Init and BegginningIdxSetting bind the
 * objects to consecutive data entries through a "SetGridData" message. ObjDoRolling,
 * RollingVertical and RollingHorizontal move objects that have scrolled past one edge to the other
 * end of the shown index range. Reposition then lays the active objects out by idx from the start
 * position. _rollingObjList and _offsetList are parallel by position and are sorted together by
 * the offset passes. While _onLoad is set, rolling and repositioning return at once.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ScrollGrid
{
    public partial class RollingObjManager
    {
        #region Offset
        /// <summary>
        /// One entry of _offsetList: index copies the idx of the rolling object at the same list
        /// position, and offset is the running Offset total that the offset passes build for that
        /// position.
        /// </summary>
        public class OffsetUnit
        {
            public int index;
            public Vector2 offset;

            public OffsetUnit(int index, Vector2 offset)
            {
                this.index = index;
                this.offset = offset;
            }

            /// <summary>
            /// Used by InitOffsetList, so a new unit holds a zero offset and index 0 until an
            /// offset pass fills it.
            /// </summary>
            public OffsetUnit()
            {
            }
        }
        #endregion

        /// <summary>
        /// Grid that owns this manager; its _standardObjManager supplies the layout start position
        /// and its _dataManager supplies _TotalDataCount and _TotalDataList.
        /// </summary>
        private InfinityGrid _owner = null;
        private List<RollingObject> _rollingObjList = null;
        /// <summary>
        /// Clipping panel found above the owner; every rolling test compares item positions with
        /// its clipOffset and baseClipRegion.
        /// </summary>
        private UIPanel _panel = null;
        /// <summary>
        /// Name of the message that RollingObjDataSetting sends to each item; it is set in the
        /// constructor.
        /// </summary>
        private string _dataSettingFunctionName = string.Empty;
        /// <summary>
        /// Parallel to _rollingObjList by position: unit i holds the accumulated offset for the
        /// object at position i, so both lists must be sorted together.
        /// </summary>
        private List<OffsetUnit> _offsetList = new List<OffsetUnit>();
        /// <summary>
        /// Panel position and clip offset captured at construction so that InitPanel can restore
        /// them.
        /// </summary>
        private Vector3 _initPanelPos = Vector3.zero;
        private Vector2 _initClipOffset = Vector2.zero;
        /// <summary>
        /// Direction of the last sort; UpdateOffset runs the ascending pass only for UP and the
        /// descending pass for every other value, LEFT included.
        /// </summary>
        private SCROLL_DIR _currentDir = SCROLL_DIR.UP;
        /// <summary>
        /// Set for the length of BegginningIdxSetting; while it is true, ObjDoRolling and
        /// Reposition return at once.
        /// </summary>
        private bool _onLoad = false;
        
        #region Rolling List Getter Setter

        public List<RollingObject> RollingObjList
        {
            get { return _rollingObjList; }
            set {  }
        }

        #endregion

        #region Init, Finalize

        /// <summary>
        /// Needs a UIPanel among the owner's parents, since its transform and clip offset are read
        /// right away. Registers _onCenterCallback with the owner, so centering an item resets the
        /// item scales.
        /// </summary>
        public RollingObjManager(InfinityGrid owner)
        {
            this._owner = owner;
            this._panel = NGUITools.FindInParents<UIPanel>(_owner.gameObject);

            this._initPanelPos = _panel.transform.localPosition;
            this._initClipOffset = _panel.clipOffset;
            this._dataSettingFunctionName = "SetGridData";

            _owner.AddOnCenterCallback(_onCenterCallback);
        }

        #endregion

        #region Public

        #region Rolling List Init

        /// <summary>
        /// Binds the objects to data starting at index 0. InitOffsetList must run first because the
        /// fill ends with an offset pass that indexes _offsetList by object position. With null or
        /// empty data, the list is stored and the offsets are rebuilt, but no object is touched.
        /// </summary>
        public void Init(List<RollingObject> rollingObjList, ref List<object> dataList)
        {
            this._rollingObjList = rollingObjList;

            InitOffsetList();
            BegginningIdxSetting(dataList, 0);
        }

        #endregion

        #region Rolling Ojbect Sort, Rolling Move Check

        /// <summary>
        /// UP and LEFT sort both lists by ascending idx, DOWN and RIGHT by descending idx. A value
        /// outside these four sorts nothing but is still stored. A null or empty list returns
        /// before _currentDir changes.
        /// </summary>
        public void SortObjListByDirection(SCROLL_DIR currentScrollDir)
        {
            if(_rollingObjList == null)
                return;

            if (_rollingObjList.Count == 0)
                return;

            if ((currentScrollDir == SCROLL_DIR.UP) || (currentScrollDir == SCROLL_DIR.LEFT))
            {
                AscendingSort();
            }
            else if (currentScrollDir == SCROLL_DIR.DOWN || currentScrollDir == SCROLL_DIR.RIGHT)
            {
                DescendingSort();
            }

            _currentDir = currentScrollDir;
        }

        #endregion

        #region Rolling Ojbect Scroll
        /// <summary>
        /// Moves objects that have scrolled out of the clip area to the far end of the shown index
        /// range and returns how many moved. It first reruns the offset pass for the direction.
        /// That pass also re-sorts the lists, so the loop visits the objects nearest the leaving
        /// edge first: lowest idx for UP and LEFT, highest idx for DOWN and RIGHT.
        /// </summary>
        public int ObjDoRolling(List<object> dataList, SCROLL_DIR currentScrollDir, ref SerializeInfo scrollInfo)
        {
            if(_onLoad)
                return 0;

            if (dataList.Count <= 0)
                return 0;

            // 이동한 개수
            int nRollCnt = 0;

            // 확장창을 고려하지 않은 롤링 오브젝트의 순서
            int nRollingObjListIdx = -1;
            
            // The offset passes call SortObjListByDirection with UP or DOWN only. So _currentDir
            // ends as UP after UP or LEFT, and as DOWN after DOWN or RIGHT.
            if (currentScrollDir == SCROLL_DIR.UP || currentScrollDir == SCROLL_DIR.LEFT)
                OffsetDataSettingAcen();
            else
                OffsetDataSettingDesc();
            
            if (scrollInfo.arrangement == Arrangement.Vertical)
            {
                for(int i = 0; i < _rollingObjList.Count; i++)
                {
                    // The counter rises before the inactive check, so it always equals i and picks
                    // the offset unit at the same position.
                    ++nRollingObjListIdx;

                    // Hidden objects are skipped, but they still occupy their offset position.
                    if (_rollingObjList[i]._obj.activeSelf == false)
                        continue;

                    InfinityGridItem infinityGridItem = _rollingObjList[i]._obj.GetComponent<InfinityGridItem>();

                    // 롤링해야할 기준 Height
                    float fRollingHeight = ((scrollInfo.cellHeight + GetAccumOffset(nRollingObjListIdx).y));

                    // Up일 때는 하단 창 너비를 더해줍니다.
                    if(currentScrollDir == SCROLL_DIR.UP)
                    {
                        // The threshold is the item's y minus (fRollingHeight + vecAddHeight.y).
                        // With cellHeight 100, an accumulated y of 0 and no open window,
                        // fRollingHeight is 100 and vecAddHeight.y is 50. An item at y -100 then
                        // rolls once clipOffset.y is -250 or lower.
                        Vector3 vecAddHeight = Vector3.zero;

                        if (infinityGridItem != null && infinityGridItem.ExtensionWindow != null)
                        {
                            if (infinityGridItem.ExtensionWindow.gameObject.activeSelf == true)
                            {
                                Bounds bnd = NGUIMath.CalculateRelativeWidgetBounds(infinityGridItem.ExtensionWindow, infinityGridItem.ExtensionWindow);
                                // An open extension window adds its own height. Because
                                // vecAddHeight starts at zero, One and Multi both end with
                                // bnd.size.y here.
                                if (scrollInfo.extensionWindow == SerializeInfo.ExtWndOpenOption.One)
                                {
                                    vecAddHeight.y = bnd.size.y;
                                }
                                else if (scrollInfo.extensionWindow == SerializeInfo.ExtWndOpenOption.Multi)
                                {
                                    vecAddHeight.y += bnd.size.y;
                                }
                            }
                        }

                        vecAddHeight.y += (fRollingHeight * 0.5f);

                        if ((_rollingObjList[i]._obj.transform.localPosition.y - (fRollingHeight + vecAddHeight.y)) < _panel.clipOffset.y)
                            continue;

                        // Stops at the end of the data: when the highest shown idx is already
                        // dataList.Count - 1, nothing more rolls in this direction.
                        if (dataList.Count - 1 <= GetCurrentLastDataIdx())
                            continue;

                        // 최하단으로 Rolling
                        int nLastDataIdx = GetCurrentLastDataIdx() + 1;
                        // GetCurrentLastDataIdx is recomputed after each move, so several objects
                        // leaving in one pass take consecutive indices past the end of the shown
                        // range.
                        RollingObjDataSetting(_rollingObjList[i], ref dataList, nLastDataIdx);

                        ++nRollCnt;
                    }
                    // Down일 때
                    else if (currentScrollDir == SCROLL_DIR.DOWN)
                    {
                        // An item rolls once its y plus its accumulated y lies below the clip
                        // area's bottom edge, clipOffset.y - baseClipRegion.w. With clipOffset.y
                        // -300 and height 600 the edge is -900: an item at -950 with offset 0
                        // rolls, while one at -850 stays.
                        if ( (_panel.clipOffset.y - _panel.baseClipRegion.w) <= (_rollingObjList[i]._obj.transform.localPosition.y + GetAccumOffset(nRollingObjListIdx).y) )
                            continue;

                        // Index 0 already shown means the top of the data is reached.
                        if (GetCurrentStartDataIdx() == 0)
                            continue;

                        // 최상단으로 Rolling
                        int nBeginningDataIdx = GetCurrentStartDataIdx() - 1;
                        // Takes the index just before the lowest shown one. GetCurrentStartDataIdx
                        // finds that over every object that holds an idx, active or not.
                        RollingObjDataSetting(_rollingObjList[i], ref dataList, nBeginningDataIdx);

                        ++nRollCnt;
                    }
                }
            }
            else if (scrollInfo.arrangement == Arrangement.Horizontal)
            {
                for(int i = 0; i < _rollingObjList.Count; i++)
                {
                    // Horizontal tests use only cellWidth and the clip edges; accumulated offsets
                    // play no part in them.
                    float fRollingWidth = scrollInfo.cellWidth;

                    if (_rollingObjList[i]._obj.activeSelf == false)
                        continue;

                    // RIGHT rolls an item whose x lies past clipOffset.x + baseClipRegion.z and
                    // gives it the index before the lowest shown one. LEFT rolls an item more than
                    // one cellWidth left of clipOffset.x and gives it the index after the highest
                    // shown one.
                    if(currentScrollDir == SCROLL_DIR.RIGHT)
                    {
                        // x좌표가 기준 a넓이보다 작으면 다음으로 이동
                        if (_rollingObjList[i]._obj.transform.localPosition.x <= _panel.clipOffset.x + _panel.baseClipRegion.z)
                            continue;

                        if (GetCurrentStartDataIdx() == 0)
                            continue;

                        // 최상단으로 Rolling
                        int nBeginningDataIdx = GetCurrentStartDataIdx() - 1;
                        RollingObjDataSetting(_rollingObjList[i], ref dataList, nBeginningDataIdx);

                        ++nRollCnt;
                    }
                    else if(currentScrollDir == SCROLL_DIR.LEFT)
                    {
                        // x좌표가 기준 a넓이보다 크면 다음으로 이동
                        if (_panel.clipOffset.x - _rollingObjList[i]._obj.transform.localPosition.x <= fRollingWidth)
                            continue;

                        // Reached only after the LEFT distance test passes. For example, cellWidth
                        // 200 and clipOffset.x 700 roll an item at x 400 (distance 300) but keep
                        // one at x 600 (distance 100). The move is still blocked when the highest
                        // shown idx is the last data index.
                        int nLastIdx = GetCurrentLastDataIdx();
                        if (dataList.Count - 1 <= nLastIdx)
                            continue;

                        // 최하단으로 Rolling
                        int nLastDataIdx = nLastIdx + 1;
                        RollingObjDataSetting(_rollingObjList[i], ref dataList, nLastDataIdx);

                        ++nRollCnt;
                    }
                }
            }

            return nRollCnt;
        }

        /// <summary>
        /// Same vertical rolling as ObjDoRolling, but without the _onLoad guard, the empty-data
        /// guard or the offset pass. It uses _rollingObjList and _offsetList in whatever order and
        /// state the last sort and offset pass left them. That earlier call therefore decides the
        /// visiting order and each item's accumulated offset.
        /// </summary>
        public int RollingVertical(List<object> dataList, SCROLL_DIR currentScrollDir, ref SerializeInfo scrollInfo)
        {
            // 이동한 개수
            int nRollCnt = 0;
            int nRollingObjListIdx = -1;

            for (int i = 0; i < _rollingObjList.Count; i++)
            {
                ++nRollingObjListIdx;

                if (_rollingObjList[i]._obj.activeSelf == false)
                    continue;

                InfinityGridItem infinityGridItem = _rollingObjList[i]._obj.GetComponent<InfinityGridItem>();

                // 롤링해야할 기준 Height
                float fRollingHeight = ((scrollInfo.cellHeight + GetAccumOffset(nRollingObjListIdx).y));

                // Up일 때는 하단 창 너비를 더해줍니다.
                if (currentScrollDir == SCROLL_DIR.UP)
                {
                    Vector3 vecAddHeight = Vector3.zero;

                    if (infinityGridItem != null && infinityGridItem.ExtensionWindow != null)
                    {
                        if (infinityGridItem.ExtensionWindow.gameObject.activeSelf == true)
                        {
                            Bounds bnd = NGUIMath.CalculateRelativeWidgetBounds(infinityGridItem.ExtensionWindow, infinityGridItem.ExtensionWindow);
                            if (scrollInfo.extensionWindow == SerializeInfo.ExtWndOpenOption.One)
                            {
                                vecAddHeight.y = bnd.size.y;
                            }
                            else if (scrollInfo.extensionWindow == SerializeInfo.ExtWndOpenOption.Multi)
                            {
                                vecAddHeight.y += bnd.size.y;
                            }
                        }
                    }

                    vecAddHeight.y += fRollingHeight * 0.5f;

                    if ((_rollingObjList[i]._obj.transform.localPosition.y - (fRollingHeight + vecAddHeight.y)) < _panel.clipOffset.y)
                        continue;

                    if (dataList.Count - 1 <= GetCurrentLastDataIdx())
                        continue;

                    // 최하단으로 Rolling
                    int nLastDataIdx = GetCurrentLastDataIdx() + 1;
                    RollingObjDataSetting(_rollingObjList[i], ref dataList, nLastDataIdx);

                    ++nRollCnt;
                }
                // Down일 때
                else if (currentScrollDir == SCROLL_DIR.DOWN)
                {
                    if ((_panel.clipOffset.y - _panel.baseClipRegion.w) <= (_rollingObjList[i]._obj.transform.localPosition.y + GetAccumOffset(nRollingObjListIdx).y))
                        continue;

                    if (GetCurrentStartDataIdx() == 0)
                        continue;

                    // 최상단으로 Rolling
                    int nBeginningDataIdx = GetCurrentStartDataIdx() - 1;
                    RollingObjDataSetting(_rollingObjList[i], ref dataList, nBeginningDataIdx);

                    ++nRollCnt;
                }
            }

            return nRollCnt;
        }

        /// <summary>
        /// Horizontal counterpart with the same RIGHT and LEFT tests as ObjDoRolling. It neither
        /// checks _onLoad nor re-sorts, so the objects are visited in their current list order.
        /// </summary>
        public int RollingHorizontal(List<object> dataList, SCROLL_DIR currentScrollDir, ref SerializeInfo scrollInfo)
        {
            // 이동한 개수
            int nRollCnt = 0;

            for (int i = 0; i < _rollingObjList.Count; i++)
            {
                float fRollingWidth = scrollInfo.cellWidth;

                if (_rollingObjList[i]._obj.activeSelf == false)
                    continue;

                if (currentScrollDir == SCROLL_DIR.RIGHT)
                {
                    // x좌표가 기준 a넓이보다 작으면 다음으로 이동
                    if (_rollingObjList[i]._obj.transform.localPosition.x <= _panel.clipOffset.x + _panel.baseClipRegion.z)
                        continue;

                    if (GetCurrentStartDataIdx() == 0)
                        continue;

                    // 최상단으로 Rolling
                    int nBeginningDataIdx = GetCurrentStartDataIdx() - 1;
                    RollingObjDataSetting(_rollingObjList[i], ref dataList, nBeginningDataIdx);

                    ++nRollCnt;
                }
                else if (currentScrollDir == SCROLL_DIR.LEFT)
                {
                    // x좌표가 기준 a넓이보다 크면 다음으로 이동
                    if (_panel.clipOffset.x - _rollingObjList[i]._obj.transform.localPosition.x <= fRollingWidth)
                        continue;

                    int nLastIdx = GetCurrentLastDataIdx();
                    if (dataList.Count - 1 <= nLastIdx)
                        continue;

                    // 최하단으로 Rolling
                    int nLastDataIdx = nLastIdx + 1;

                    RollingObjDataSetting(_rollingObjList[i], ref dataList, nLastDataIdx);

                    ++nRollCnt;
                }
            }

            return nRollCnt;
        }

        #endregion

        #region Rolling Object Position Repositioning

        /// <summary>
        /// Lays out every active object from its idx, starting at the standard manager's start
        /// position, then shifts it by the accumulated offset at its list position. With bInstant
        /// set or animatedSort off, each item is placed directly. Otherwise each item springs
        /// toward its target with animStrength.
        /// </summary>
        public void Reposition(SerializeInfo scrollInfo, DataManager dataMgr, bool bInstant = false)
        {
            if(_onLoad)
                return;

            if(_rollingObjList== null)
                return;

            // 확장창 사용의 경우 오름차순 정렬 해줍니다.
            if(scrollInfo.extensionWindow != SerializeInfo.ExtWndOpenOption.None)
                AscendingSort();

            // 구현부에서 아이템 사이즈가 각각일 수 있으니 idx로 정렬 하여 시작점을 찾습니다.
            _rollingObjList.Sort(delegate (RollingObject first, RollingObject second)
            {
                // Only _rollingObjList is re-sorted here. Without extension windows, _offsetList
                // keeps the order left by the last offset pass, and GetAccumOffset(i) below reads
                // it by position. Objects with idx -1 sort to the front.
                return first._idx.CompareTo(second._idx);
            });

            InfinityGridItemInfo dataInfo = null;
            // In the flexible and per-entry-size layouts, vNextPosition carries over from item to
            // item. Each placement therefore builds on the previous one, including the accumulated
            // offset already added to it.
            Vector3 vNextPosition = _owner._standardObjManager.GetStartPosition();
            RollingObject ExcludeObj = null;
            Vector3 addPosition = Vector3.zero;

            bool bFirstLaunch = false;
            bool bFlexible = scrollInfo.extWndItemType == SerializeInfo.ExtWndItemType.Flexible ? true : false;
            Vector3 vSepocPosition = Vector3.zero;

            for(int i = 0; i < _rollingObjList.Count; i++)
            {
                ExcludeObj = _rollingObjList[i];
                if(ExcludeObj == null)
                    continue;

                GameObject itemObject = ExcludeObj._obj;
                if(itemObject == null)
                    continue;

                if(itemObject.activeSelf == false)
                    continue;

                // Default cell size from the scroll settings; IsChangeability may override either
                // side.
                float fWidth = scrollInfo.cellWidth;
                float fHeight = scrollInfo.cellHeight;

                // Overrides fWidth and fHeight with the entry's own cell size when it has one.
                // dataInfo is only fetched inside when null; after the first item it holds what
                // the end of the previous iteration loaded (the next entry on a flexible grid,
                // otherwise nothing, so the item's own entry is fetched).
                bool bIsChangeBility = IsChangeability(dataMgr, ExcludeObj, ref dataInfo, ref fWidth, ref fHeight);

                //확장창이 Off인 경우
                if(scrollInfo.extensionWindow == SerializeInfo.ExtWndOpenOption.None)
                {
                    // The flexible layout steps along the scroll axis by each item's own size and
                    // uses addPosition to space item centres by half sizes. Vertical example with
                    // start y 0, zero offsets and heights 100, 60 and 80: item 0 goes to -100 and
                    // vNextPosition becomes -150. Item 1 goes to -150 - 60 + 30 = -180, and item 2
                    // to -210 - 80 + 40 = -250.
                    if (bFlexible)
                    {
                        // 첫 아이템을 기준으로 다음 생성 오브젝트 위치를 계산합니다.
                        vNextPosition = (scrollInfo.arrangement == Arrangement.Horizontal)
                            ? new Vector3(vNextPosition.x + fWidth, -fHeight * (ExcludeObj._idx % scrollInfo.maxPerLine), itemObject.transform.localPosition.z)
                            : new Vector3(fWidth * (ExcludeObj._idx % scrollInfo.maxPerLine), vNextPosition.y - fHeight, itemObject.transform.localPosition.z);

                        addPosition = (scrollInfo.arrangement == Arrangement.Horizontal)
                            ? new Vector3(-(fWidth * 0.5f), 0, 0)
                            : new Vector3(0, -(fHeight * 0.5f), 0);

                        //최초 기준 최상단 또는 최좌측의 아이템 위치를 구합니다.
                        if (bFirstLaunch)
                        {
                            vNextPosition -= addPosition;
                        }

                        // Set after the first flexible item, so only later items get the half-size
                        // correction.
                        bFirstLaunch = true;
                    }
                    else if (bIsChangeBility)
                    {
                        // In a non-flexible grid, an entry with its own size steps from the
                        // previous position by its full cell size, with no half-size correction.
                        // The cross axis still comes from idx % maxPerLine.
                        vNextPosition = (scrollInfo.arrangement == Arrangement.Horizontal)
                            ? new Vector3(vNextPosition.x + fWidth, -fHeight * (ExcludeObj._idx % scrollInfo.maxPerLine), itemObject.transform.localPosition.z)
                            : new Vector3(fWidth * (ExcludeObj._idx % scrollInfo.maxPerLine), vNextPosition.y - fHeight, itemObject.transform.localPosition.z);
                    }
                    else
                    {
                        // 첫 아이템을 기준으로 다음 생성 오브젝트 위치를 계산합니다.
                        Vector3 vStartPosoition = _owner._standardObjManager.GetStartPosition();
                        vNextPosition = (scrollInfo.arrangement == Arrangement.Horizontal)
                            ? new Vector3(vStartPosoition.x + (fWidth * (ExcludeObj._idx / scrollInfo.maxPerLine)), -fHeight * (ExcludeObj._idx % scrollInfo.maxPerLine), itemObject.transform.localPosition.z)
                            : new Vector3(fWidth * (ExcludeObj._idx % scrollInfo.maxPerLine), vStartPosoition.y - (fHeight * (ExcludeObj._idx / scrollInfo.maxPerLine)), itemObject.transform.localPosition.z);
                    }
                }
                else // 확장창 On
                {
                    // One and Multi both take the fixed-grid place from
                    // Reposition_ExtensionWindow.
                    if(scrollInfo.extensionWindow == SerializeInfo.ExtWndOpenOption.One)
                    {
                        Reposition_ExtensionWindow(ref ExcludeObj, ref scrollInfo, ref vSepocPosition, ref vNextPosition);
                    }
                    else if(scrollInfo.extensionWindow == SerializeInfo.ExtWndOpenOption.Multi)
                    {
                        Reposition_ExtensionWindow(ref ExcludeObj, ref scrollInfo, ref vSepocPosition, ref vNextPosition);
                    }
                }

                // Offset unit at position i, or zero when i lies beyond _offsetList. x grows to
                // the right and y grows downward, hence the opposite signs below.
                Vector2 accumOffset = GetAccumOffset(i);

                vNextPosition.x += accumOffset.x;
                vNextPosition.y -= accumOffset.y;

                // 위치 재조정
                if(bInstant == false && scrollInfo.animatedSort)
                    SpringPosition.Begin(itemObject, vNextPosition, scrollInfo.animStrength);
                else
                    itemObject.transform.localPosition = vNextPosition;

                // 전체 데이터 안에 해당 위치인지 체크, 충분히 통과 했으면 다음 걸 가져옵니다.
                dataInfo = null;
                // The bounds check against _TotalDataCount keeps the last item from reading past
                // the end of the data list.
                int nIdx = bFlexible ? ExcludeObj._idx + 1 : -1;
                if ((dataMgr != null) && nIdx >= 0 && dataMgr._TotalDataCount > nIdx)
                    dataInfo = dataMgr._TotalDataList[nIdx] as InfinityGridItemInfo;

                // 확인 후 해당 오프셋 값을 더해줍니다.
                if(bFlexible == true)
                {
                    // Moves vNextPosition half of this item's size further along the scroll axis
                    // before the next item steps from it.
                    vNextPosition += addPosition;
                }
            }
        }

        /// <summary>
        /// Place of a row while rows can open extension windows: its cell in a fixed grid from
        /// the start position (maxPerLine rows a line). The windows opened above it are added by
        /// Reposition from the accumulated offsets. vSepocPosition keeps the last place given.
        /// </summary>
        private void Reposition_ExtensionWindow(ref RollingObject rollingObj, ref SerializeInfo scrollInfo, ref Vector3 vSepocPosition, ref Vector3 vNextPosition)
        {
            Vector3 start = _owner._standardObjManager.GetStartPosition();
            int line = rollingObj._idx / scrollInfo.maxPerLine;
            int column = rollingObj._idx % scrollInfo.maxPerLine;
            float z = rollingObj._obj.transform.localPosition.z;

            vNextPosition = (scrollInfo.arrangement == Arrangement.Horizontal)
                ? new Vector3(start.x + (scrollInfo.cellWidth * line), -scrollInfo.cellHeight * column, z)
                : new Vector3(scrollInfo.cellWidth * column, start.y - (scrollInfo.cellHeight * line), z);

            vSepocPosition = vNextPosition;
        }

        #region Changeability
        /// <summary>
        /// Returns true when the item's data entry has a gridItem with at least one nonzero size,
        /// and each size above zero replaces the default. A null dataMgr, an idx out of range, or
        /// an entry that is not an InfinityGridItemInfo returns false and leaves the sizes alone.
        /// For example, sizes (0, 120) keep the default width and set the height to 120. Sizes (-5,
        /// 0) return true but change neither side.
        /// </summary>
        private bool IsChangeability(DataManager dataMgr, RollingObject rollingObj, ref InfinityGridItemInfo dataInfo, ref float width, ref float height)
        {
            if(dataMgr == null)
                return false;

            if (rollingObj._idx < 0)
                return false;

            if (dataMgr._TotalDataCount <= rollingObj._idx)
                return false;

            // A dataInfo passed in is used as it is, even when it belongs to a different index
            // than rollingObj._idx.
            if(dataInfo == null)
                dataInfo = dataMgr._TotalDataList[rollingObj._idx] as InfinityGridItemInfo;

            if(dataInfo == null)
                return false;

            if (dataInfo.gridItem == null)
                return false;

            if (dataInfo.gridItem._cellWidth == 0 && dataInfo.gridItem._cellHeight == 0)
                return false;

            if (dataInfo.gridItem._cellWidth > 0)
                width = dataInfo.gridItem._cellWidth;

            if (dataInfo.gridItem._cellHeight > 0)
                height = dataInfo.gridItem._cellHeight;

            return true;
        }

        #endregion

        #endregion

        #region Rolling List Beginning Idx Setting

        /// <summary>
        /// Reassigns the objects to consecutive data from startDataIdx. Every object is first reset
        /// to idx -1 and hidden. Then object i is shown with data startDataIdx + i until either the
        /// objects or the data run out. Example: 5 objects, 20 entries and start 18 give objects 0
        /// and 1 the indices 18 and 19, while objects 2 to 4 stay hidden at -1.
        /// </summary>
        public void BegginningIdxSetting(List<object> dataList, int startDataIdx)
        {
            if (dataList == null || dataList.Count == 0)
                return;

            if (_rollingObjList == null)
                return;

            // Keeps ObjDoRolling and Reposition inert until the offsets below have been rebuilt.
            StartLoad();
            
            for (int i = 0; i < _rollingObjList.Count; i++)
            {
                _rollingObjList[i]._idx = -1;
                _rollingObjList[i]._obj.SetActive(false);
            }

            for (int i = 0; i < dataList.Count; i++)
            {
                if (_rollingObjList.Count <= i)
                    break;

                int idx = startDataIdx + i;
                if (dataList.Count <= idx)
                    break;

                if (_rollingObjList[i] != null && _rollingObjList[i]._obj != null)
                {
                    _rollingObjList[i]._obj.SetActive(true);

                    RollingObjDataSetting(_rollingObjList[i], ref dataList, idx);
                }
            }

            // Offsets are rebuilt in ascending order, which also sorts both lists by idx and sets
            // _currentDir to UP.
            InitOffsetList();
            OffsetDataSettingAcen();
            EndLoad();
        }

        #endregion

        // 데이터 삭제
        public void Remove(object data)
        {
            // Clears the item whose GameObject is data, along with its extension windows. The
            // object keeps its idx and active state. A value that is not a GameObject matches
            // nothing.
            for(int i = 0; i < _rollingObjList.Count; i++)
            {
                GameObject itemObject = _rollingObjList[i]._obj;
                if(itemObject == null)
                    continue;

                if(itemObject != (data as GameObject))
                    continue;

                InfinityGridItem gridItem = itemObject.GetComponent<InfinityGridItem>();
                if(gridItem == null)
                    continue;

                gridItem.OnClear();
                gridItem.ReleaseExtensionWindow();
                gridItem.CloaseAllExtWnds();
            }
        }

        /// <summary>
        /// Clears every object that currently holds a data index from index to index + count - 1; a
        /// count of zero or less clears nothing. Indices and active states stay as they are.
        /// </summary>
        public void RemoveRange(int index, int count)
        {
            for(int i = index, nCount = index + count; i < nCount; i++)
            {
                for(int j = 0; j < _rollingObjList.Count; j++)
                {
                    if(_rollingObjList[j]._idx == i)
                    {
                        GameObject itemObject = _rollingObjList[j]._obj;
                        if(itemObject == null)
                            continue;

                        InfinityGridItem gridItem = itemObject.GetComponent<InfinityGridItem>();
                        if(gridItem == null)
                            continue;

                        gridItem.OnClear();
                        gridItem.ReleaseExtensionWindow();
                        gridItem.CloaseAllExtWnds();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the lowest idx held by any object, active or hidden; -1 without a list and 0
        /// when nothing is active. The search starts from _TotalDataCount, so if every idx is -1
        /// while some object is active, that count comes back, for example 50 for 50 entries.
        /// </summary>
        public int GetCurrentStartDataIdx()
        {
            if (_rollingObjList == null)
                return -1;

            if (ActiveRollingObjCount() <= 0)
                return 0;

            int nStartIdx = _owner._dataManager._TotalDataCount;
            for (int i = 0; i < _rollingObjList.Count; i++)
            {
                if (_rollingObjList[i]._idx < 0)
                    continue;

                if (nStartIdx < _rollingObjList[i]._idx)
                    continue;

                nStartIdx = _rollingObjList[i]._idx;
            }

            return nStartIdx;
        }

        // _idx 초기화 (-1로 값 설정)
        public void IdxInit()
        {
            // Marks every object that has a GameObject as holding no data, without hiding it.
            // ActiveFalseDataIdxExceedObj then hides the active ones left at -1.
            if (_rollingObjList == null)
                return;

            for (int i = 0; i < _rollingObjList.Count; i++)
            {
                if (_rollingObjList[i]._obj == null)
                    continue;

                _rollingObjList[i]._idx = -1;
            }
        }

        // Rolling Object의 Active True인 개수 체크
        public int ActiveRollingObjCount()
        {
            // Counts objects whose own active flag is set. activeSelf ignores parents, so a hidden
            // parent does not lower the count.
            if (_rollingObjList == null)
                return 0;

            int nActiveCount = 0;

            for (int i = 0; i < _rollingObjList.Count; i++)
            {
                if (_rollingObjList[i]._obj == null)
                    continue;

                if (_rollingObjList[i]._obj.activeSelf == false)
                    continue;

                ++nActiveCount;
            }

            return nActiveCount;
        }

        // idx가 -1 이면서 Active True인 Obj를 Active False로 비활성화 처리
        public void ActiveFalseDataIdxExceedObj()
        {
            // Hides every active object whose idx is below zero, such as those left over when the
            // data has fewer entries than there are objects.
            if (_rollingObjList == null)
                return;

            for (int i = 0; i < _rollingObjList.Count; i++)
            {
                if (_rollingObjList[i]._obj == null)
                    continue;

                if (_rollingObjList[i]._obj.activeSelf == false)
                    continue;

                if (_rollingObjList[i]._idx >= 0)
                    continue;

                _rollingObjList[i]._obj.SetActive(false);
            }
        }

        /// <summary>
        /// True only when the object holding the last data index exists and lies wholly inside the
        /// panel's clip area. A nonzero constrain offset means the panel would have to move to fit
        /// that object's bounds. Returns false while no object is bound to the last entry.
        /// </summary>
        public bool LastDataIsShown()
        {
            // 맨 마지막 데이터 idx를 갖고 있는 오브젝트 탐색
            RollingObject lastObjData = GetLastDataObj();
            if (lastObjData == null)
                return false;
            // 최대한 정확한 테스트를 위해 영역 구하는 건 Panel 본인이 아닌 NGUI Math 사용
            // 디버깅해보니 본인 껀 정확하지 않았다.

            Bounds decisiveBounds = NGUIMath.CalculateRelativeWidgetBounds(_panel.cachedTransform, lastObjData._obj.transform);

            Vector3 constrainOffset = _panel.CalculateConstrainOffset(decisiveBounds.min, decisiveBounds.max);

            return 0 < constrainOffset.sqrMagnitude ? false : true;
        }

        // 생성 Obj 위치 재조정
        public void UpdateOffset()
        {
            // Up Direction
            if (_currentDir == SCROLL_DIR.UP)
                OffsetDataSettingAcen();
            // Down Direction
            else
                OffsetDataSettingDesc();
        }

        /// <summary>
        /// Restores the panel position and clip offset captured in the constructor, returning the
        /// view to where it started.
        /// </summary>
        public void InitPanel()
        {
            this._panel.transform.localPosition = this._initPanelPos;
            _panel.clipOffset = _initClipOffset;
        }

        /// <summary>
        /// Moves every object, hidden ones included, to the local origin; Reposition is what
        /// spreads them out again.
        /// </summary>
        public void InitRollingOjbectPosition()
        {
            for (int i = 0; i < _rollingObjList.Count; i++)
            {
                _rollingObjList[i]._obj.transform.localPosition = Vector3.zero;
            }
        }

        #endregion

        #region Private

        // 개별 object 데이터를 갱신하기 위해 Send Message 사용
        private void RollingObjDataSetting(RollingObject rollingObj, ref List<object> dataList, int idx)
        {
            // Binds one object to dataList[idx]. _idx is set first, then SetGridData is sent to
            // every component on the object with (idx, data) as a two-element array, and no
            // receiver is required. An idx at or past the end of the list leaves the object
            // unchanged.
            if (rollingObj == null)
                return;

            if (rollingObj._obj == null)
                return;

            if (dataList == null || dataList.Count <= idx)
                return;

            object[] objSendMessageParam = new object[2];
            objSendMessageParam[0] = idx;
            objSendMessageParam[1] = dataList[idx];

            rollingObj._idx = idx;
            rollingObj._obj.SendMessage(this._dataSettingFunctionName, objSendMessageParam, SendMessageOptions.DontRequireReceiver);
        }
        // 마지막 idx를 갖는 Rolling object의 마지막 idx를 추출
        private int GetCurrentLastDataIdx()
        {
            // Returns the highest idx among active objects, or -1 when none is active. Every
            // object must have a GameObject, since activeSelf is read without a check.
            if (_rollingObjList == null)
                return -1;

            int nLastIdx = -1;
            for(int i = 0; i < _rollingObjList.Count; i++)
            {
                if(_rollingObjList[i]._obj.activeSelf == false)
                    continue;

                if(_rollingObjList[i]._idx < nLastIdx)
                    continue;

                nLastIdx = _rollingObjList[i]._idx;
            }

            return nLastIdx;
        }
        // Rolling Object List를 idx 기준 오름차순으로 정렬
        private void AscendingSort()
        {
            // Sorts both lists by their own index fields so that offset units stay with the
            // objects whose idx they copied. List.Sort is not stable, so equal keys, such as
            // several -1 entries, have no fixed relative order.
            if (_rollingObjList == null)
                return;

            _rollingObjList.Sort(delegate (RollingObject first, RollingObject second)
            {
                return first._idx.CompareTo(second._idx);
            });

            _offsetList.Sort(delegate (OffsetUnit first, OffsetUnit second)
            {
                return first.index.CompareTo(second.index);
            });
        }
        // Rolling Object List를 idx 기준 내림차순으로 정렬
        private void DescendingSort()
        {
            // Descending counterpart, applied to both lists as well.
            if (_rollingObjList == null)
                return;

            _rollingObjList.Sort(delegate (RollingObject first, RollingObject second)
            {
                return second._idx.CompareTo(first._idx);
            });

            _offsetList.Sort(delegate (OffsetUnit first, OffsetUnit second)
            {
                return second.index.CompareTo(first.index);
            });
        }

        // 마지막 idx를 갖는 Rolling Object class 반환
        private RollingObject GetLastDataObj()
        {
            // Looks for the object, active or not, that holds _TotalDataCount - 1. Returns null
            // when there is no data or that entry is not bound.
            int nLastIdx = _owner._dataManager._TotalDataCount - 1;
            if (nLastIdx < 0)
                return null;

            for (int i = 0; i < _rollingObjList.Count; i++)
            {
                if (_rollingObjList[i]._idx != nLastIdx)
                    continue;

                return _rollingObjList[i];
            }

            return null;
        }

        public void DebugLogDeprecated()
        {
        }

        /// <summary>
        /// Resets the scale of each active object to one; it runs from the centering callback.
        /// </summary>
        void Reposition_InitScale()
        {
            RollingObject ExcludeObj = null;

            for(int i = 0; i < _rollingObjList.Count; i++)
            {
                ExcludeObj = _rollingObjList[i];
                if(ExcludeObj == null)
                    continue;

                GameObject itemObject = ExcludeObj._obj;
                if(itemObject == null)
                    continue;

                if(itemObject.activeSelf == false)
                    continue;
                
                ExcludeObj._obj.transform.localScale = Vector3.one;
            }
        }

        #region -callback-
        /// <summary>
        /// Registered with the owner in the constructor; the centered object itself is not used.
        /// </summary>
        private void _onCenterCallback(GameObject centeredObject)
        {
            Reposition_InitScale();
        }
        #endregion
        #region -Offset-
        /// <summary>
        /// Descending offset pass: sorts both lists with DOWN, then walks from the last position
        /// (lowest idx) to the first. The last position starts at half its own Offset. Each other
        /// unit takes the unit after it, plus half its own Offset when its idx is above 0, plus
        /// half the neighbour's Offset when that neighbour's idx is 0 or more. Example with idx 2,
        /// 1, 0 and Offset y 20, 10, 40: positions 2, 1 and 0 get 20, 45 and 60.
        /// </summary>
        private void OffsetDataSettingDesc()
        {
            SortObjListByDirection(SCROLL_DIR.DOWN);

            for (int i = _rollingObjList.Count - 1; i > -1; i--)
            {
                // Each unit is reset first, so an object without an InfinityGridItem keeps an
                // offset of zero and an index of -1.
                _offsetList[i].offset = Vector2.zero;
                _offsetList[i].index = -1;

                InfinityGridItem infinityGridItem = _rollingObjList[i]._obj.GetComponent<InfinityGridItem>();
                if (infinityGridItem == null)
                    continue;

                _offsetList[i].index = _rollingObjList[i]._idx;

                if (i == _rollingObjList.Count - 1)
                {
                    if (_rollingObjList[i]._idx >= 0)
                    {
                        _offsetList[i].offset = infinityGridItem.Offset * 0.5f;   
                    }
                    else
                    {
                        _offsetList[i].offset = Vector2.zero;
                    }
                }
                else
                {
                    var prevInfinityGridItem = _rollingObjList[i + 1]._obj.GetComponent<InfinityGridItem>();
                    // When the neighbour has no InfinityGridItem, this unit stays at zero instead
                    // of carrying the running total.
                    if ((bool)prevInfinityGridItem)
                    {
                        Vector2 prevOffset = _rollingObjList[i + 1]._idx >= 0 ? prevInfinityGridItem.Offset : Vector2.zero;

                        if (_rollingObjList[i]._idx > 0)
                        {
                            _offsetList[i].offset = _offsetList[i + 1].offset + (infinityGridItem.Offset * 0.5f) + (prevOffset * 0.5f);
                        }
                        else
                        {
                            _offsetList[i].offset = _offsetList[i + 1].offset + (prevOffset * 0.5f);   
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Ascending pass: sorts with UP and walks forward. When every idx is 0 or more, unit i
        /// holds the full Offsets of all earlier objects plus half its own. With Offset y 40, 10
        /// and 20, the units get 20, 45 and 60. Objects with idx -1 sort first and add nothing, and
        /// the first bound object after them starts from zero without its own half.
        /// </summary>
        private void OffsetDataSettingAcen()
        {
            SortObjListByDirection(SCROLL_DIR.UP);

            for(int i = 0; i < _rollingObjList.Count; i++)
            {
                _offsetList[i].offset = Vector2.zero;
                _offsetList[i].index = -1;

                InfinityGridItem infinityGridItem = _rollingObjList[i]._obj.GetComponent<InfinityGridItem>();
                if(infinityGridItem == null)
                    continue;

                _offsetList[i].index = _rollingObjList[i]._idx;

                if (i == 0)
                {
                    if (_rollingObjList[i]._idx >= 0)
                    {
                        _offsetList[i].offset = infinityGridItem.Offset * 0.5f;
                    }
                    else
                    {
                        _offsetList[i].offset = Vector2.zero; 
                    }
                }
                else
                {
                    var prevInfinityGridItem = _rollingObjList[i - 1]._obj.GetComponent<InfinityGridItem>();
                    if ((bool)prevInfinityGridItem)
                    {
                        Vector2 prevOffset = _rollingObjList[i - 1]._idx >= 0 ? prevInfinityGridItem.Offset : Vector2.zero;
                    
                        if (_rollingObjList[i - 1]._idx >= 0)
                        {
                            _offsetList[i].offset = (_offsetList[i - 1].offset + (infinityGridItem.Offset * 0.5f)) + (prevOffset * 0.5f);
                        }
                        else
                        {
                            _offsetList[i].offset = _offsetList[i - 1].offset + (prevOffset * 0.5f);   
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Creates one empty unit per rolling object. Both offset passes index _offsetList by the
        /// same positions as _rollingObjList, so this must rerun whenever that list is replaced or
        /// changes size.
        /// </summary>
        private void InitOffsetList()
        {
            _offsetList.Clear();
            for(int i = 0; i < _rollingObjList.Count; i++)
                _offsetList.Add(new OffsetUnit());
        }

        /// <summary>
        /// StartLoad and EndLoad bracket BegginningIdxSetting.
        /// </summary>
        private void StartLoad()
        {
            _onLoad = true;
        }
        private void EndLoad()
        {
            _onLoad = false;
        }

        /// <summary>
        /// Returns the accumulated offset at this list position, which after a sort belongs to the
        /// object at the same position. Any index outside the list gives zero.
        /// </summary>
        public Vector2 GetAccumOffset(int index)
        {
            if (index >= 0 && index < _offsetList.Count)
                return _offsetList[index].offset;

            return Vector2.zero;
        }
        /// <summary>
        /// Sums Offset over objects whose idx is above 0, active or hidden; idx 0 and unbound
        /// objects add nothing. Example: idx 0, 1 and 2 with Offset y 40, 10 and 20 give 30.
        /// </summary>
        public Vector2 GetTotalOffset()
        {
            Vector2 vecTotalOffset = Vector2.zero;

            for(int i = 0; i < _rollingObjList.Count; i++)
            {
                if(_rollingObjList[i]._idx <= 0)
                    continue;
                
                InfinityGridItem infinityGridItem = _rollingObjList[i]._obj.GetComponent<InfinityGridItem>();
                if(infinityGridItem != null)
                    vecTotalOffset += infinityGridItem.Offset;
            }

            return vecTotalOffset;
        }
        #endregion
    }
}
