/*
 * Drives a recycling scroll list on an NGUI scroll view, where a limited set of rolling objects is
 * reused and rebound to entries of a larger data list as the view moves. Awake builds the helpers:
 * the direction checker, memory cleaner, limit-over checker, initializer and interface. Init or
 * ForceInit then hands a copy of the data and the prefab to the Initializer. Each Update reads the
 * scroll direction, rolls a capped number of objects toward it, repositions them, and runs memory
 * cleanup once enough rolls have piled up. Insert and remove calls edit the data manager, reset
 * the initializer, then re-constrain the panel, either through RestrictWithinBounds or by placing
 * a SpringPanel at an offset computed from the content bounds and the clip region.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ScrollGrid
{
    public class InfinityGrid : UIWidgetContainer
    {
        /// <summary>
        /// Upper bound on rolling passes per Update. Awake overwrites the initial 10 with 5, so 10
        /// holds only until Awake runs.
        /// </summary>
        int _maxRollingCountPerFrame = 10;
        UIPanel _panel;
        Initializer _initializer;
        public SerializeInfo _serializeInfo;
        public DataManager _dataManager;
        public StandardObjManager _standardObjManager;
        DirChecker _dirChecker;
        MemoryCleaner _memoryCleaner;
        /// <summary>
        /// Holds the reused item objects. Each RollingObjList entry exposes its GameObject as _obj,
        /// which the loops below treat as possibly null.
        /// </summary>
        public RollingObjManager _rollingObjManager;
        public Interface _interface;

        /// <summary>
        /// Owns access to the scroll view. GetUIScrollViewEx returns null while this is null, which
        /// is the case until Awake has run.
        /// </summary>
        ScrollViewLimitOverChecker _limitOverChecker;
        /// <summary>
        /// Count of data rolls since the last successful memory clean. MemoryClean compares it
        /// against the configured threshold.
        /// </summary>
        int _rollingDataCount;
        /// <summary>
        /// Keeps Awake's setup from running twice when Init calls Awake before Unity does.
        /// </summary>
        bool _isGridInit;
        /// <summary>
        /// Assigned only in AddOnCenterCallback, so every Recenter call in this class is skipped
        /// until that method has found a UICenterOnChild on this object.
        /// </summary>
        UICenterOnChild _centerOnChild;

        /// <summary>
        /// Lays out the children once through a UIGrid configured from the serialized cell size and
        /// arrangement. The grid component, whether found or newly added, is then destroyed
        /// immediately, so only the child positions remain. Also runnable from the inspector
        /// context menu.
        /// </summary>
        [ContextMenu("Execute")]
        public virtual void Reposition()
        {
            var grid = GetGridComponent();

            SetGridComponentData(grid);

            grid.Reposition();

            DestroyImmediate(grid);
        }

        private UIGrid GetGridComponent()
        {
            var grid = GetComponent<UIGrid>();

            if (grid == null)
            {
                grid = gameObject.AddComponent<UIGrid>();
            }
            return grid;
        }

        private void SetGridComponentData(UIGrid grid)
        {
            grid.cellWidth = _serializeInfo.cellWidth;
            grid.cellHeight = _serializeInfo.cellHeight;
            // The serialized arrangement is mapped onto UIGrid's enum by name, so Enum.Parse
            // throws if no member has the same name.
            grid.arrangement = (UIGrid.Arrangement)System.Enum.Parse(typeof(UIGrid.Arrangement), _serializeInfo.arrangement.ToString());
            grid.sorting = (UIGrid.Sorting)System.Enum.Parse(typeof(UIGrid.Sorting), _serializeInfo.arrangement.ToString());
            grid.pivot = UIWidget.Pivot.Top;
        }

        //////////////////////////////////////////////////////////////////////////

        public UICenterOnChild CenterOnChild
        {
            get
            {
                return _centerOnChild;
            }
        }
        private void Awake()
        {
            if (_isGridInit)
            {
                return;
            }
            // The panel is searched for up the hierarchy. The next line dereferences it, so the
            // grid must sit under a UIPanel.
            _panel = NGUITools.FindInParents<UIPanel>(gameObject);

            // A nonzero clip offset is only logged; setup still continues.
            if (_panel.clipOffset.x != 0 || _panel.clipOffset.y != 0)
            {
                NDream.WDebug.FLogError(gameObject.name.ToString() + " Erro : clipOffset.x, y should be 0");
            }

            _dirChecker = new DirChecker(gameObject, _serializeInfo);
            _memoryCleaner = new MemoryCleaner();
            _standardObjManager = new StandardObjManager(this);

            _limitOverChecker = new ScrollViewLimitOverChecker(gameObject);

            // The initializer and interface are given this grid, so they are created after the
            // helpers they may reach through it.
            _initializer = new Initializer(this);
            _interface = Interface.Create(this);
            _maxRollingCountPerFrame = 5;
            if (_centerOnChild != null)
            {
                _centerOnChild.Recenter();
            }
            _isGridInit = true;
        }

        /// <summary>
        /// Per frame: update the limit-over checks, detect the scroll direction, roll objects in
        /// that direction, then possibly clean memory. _dirChecker is used without a null check, so
        /// this relies on Awake having run.
        /// </summary>
        void Update()
        {
            if (_limitOverChecker != null)
            {
                _limitOverChecker.Update();
            }

            _dirChecker.Update();

            RealignmentScrolledObjList();

            MemoryClean();
        }

        //////////////////////////////////////////////////////////////////////////

        public void Init(List<object> dataList, GameObject objPrefab, params Type[] pTypes)
        {
            // Lets Init work before Unity has called Awake, for example while the object is still
            // inactive.
            if (_isGridInit == false)
            {
                Awake();
            }

            // Passes a new list to the initializer, so later adds or removes on the caller's list
            // do not affect the grid.
            List<object> tTempList = new List<object>();
            tTempList.AddRange(dataList);
            _initializer.Init(tTempList, objPrefab);

            if (_centerOnChild != null)
            {
                _centerOnChild.Recenter();
            }

            GetUIScrollViewEx().RestrictWithinBounds(true);

            // Hooks snapping to the end of a drag (see OnDragFinished).
            GetUIScrollViewEx().onDragFinished += OnDragFinished;

            _isGridInit = true;
        }

        public void ForceInit(List<object> dataList, GameObject objPrefab, params Type[] pTypes)
        {

            List<object> tTempList = new List<object>();
            tTempList.AddRange(dataList);
            _initializer.ForceInit(tTempList, objPrefab);

            if (_centerOnChild != null)
            {
                _centerOnChild.Recenter();
            }
            GetUIScrollViewEx().RestrictWithinBounds(true); 
            GetUIScrollViewEx().onDragFinished += OnDragFinished;
            _isGridInit = true;
        }

        public void CenterOnTarget(int dataIdx)
        {
            if (_initializer._Initialized == false)
            {
                return;
            }

            // An index at or past the data count is ignored.
            if (_dataManager == null || _dataManager._TotalDataCount <= dataIdx)
            {
                return;
            }

            // When centering is active, the move ends in SpringPanelOnFinished, which re-centers
            // on the nearest child.
            if (_centerOnChild != null && _centerOnChild.enabled == true)
            {
                MovePanelSetter.MoveToTarget(this, dataIdx, true, true, SpringPanelOnFinished);
            }
            else
            {
                MovePanelSetter.MoveToTarget(this, dataIdx, true, false, null);
            }
        }

        public void MoveOnTarget(int dataIdx, bool centerOn = false)
        {
            // Moves the panel first, then rebinds the rolling objects as after an add and
            // repositions them. The items therefore match the new offset within this same call,
            // and the bounds are recomputed last.
            MovePanelSetter.MoveToTarget(this, dataIdx, centerOn);
            _initializer.RealignmentRollingObj(RESET_SORT.ADD_DATA);
            _rollingObjManager.Reposition(_serializeInfo, _dataManager, false);
            GetUIScrollViewEx().ReCalcBounds();
        }

        public void JumpOnTarget(int dataIdx, bool centerOn = true, bool centerOnChild = true)
        {
            MovePanelSetter.JumpOnTarget(this, dataIdx, centerOn, centerOnChild, SpringPanelOnFinished);

            _initializer.RealignmentRollingObj(RESET_SORT.ADD_DATA);
            _rollingObjManager.Reposition(_serializeInfo, _dataManager, false);
        }

        public void SpringTarget(int dataIdx, SpringPanel.OnFinished onfinished = null)
        {
            // The target y is cellHeight times the index, while x and z are kept from this
            // transform. For example, cellHeight 100 and index 3 give y = 300. The spring runs on
            // the parent GameObject.
            Vector3 targetPos = Vector3.zero;
            targetPos = this.transform.localPosition;
            targetPos.y = _serializeInfo.cellHeight * dataIdx;
            SpringPanel.Begin(this.transform.parent.gameObject, targetPos, GetUIScrollViewEx().SnapStrength).onFinished = onfinished;
        }

        public void SpringTarget(Vector3 targetPos, SpringPanel.OnFinished onfinished = null)
        {
            SpringPanel.Begin(this.transform.parent.gameObject, targetPos, GetUIScrollViewEx().SnapStrength).onFinished = onfinished;
        }

        public void MoveToTarget(Vector3 targetPos, SpringPanel.OnFinished onfinished = null)
        {
            // Places the panel at the target at once through SetDirectPostion and leaves the
            // spring disabled, so no animation plays. onFinished is only stored for a later spring
            // run.
            var SpringPanelObj = GetUIPanel().GetComponent<SpringPanel>();
            if (SpringPanelObj == null)
            {
                SpringPanelObj = GetUIPanel().gameObject.AddComponent<SpringPanel>();
            }
            SpringPanelObj.SetDirectPostion(targetPos);
            SpringPanelObj.target.y = targetPos.y;
            SpringPanelObj.enabled = false;

            SpringPanelObj.onFinished = onfinished;
        }

        //////////////////////////////////////////////////////////////////////////

        public void Insert(int idx, object additionalData)
        {
            // Adds one item and resets the initializer for added data. With snapping on, the panel
            // is disabled here and re-enabled by AfterInsertRange_Snap. StartCoroutine runs a
            // coroutine up to its first yield straight away, so the snap or the restriction still
            // happens before ReCalcBounds below. The coroutine path is used only on active
            // objects, because Unity cannot start coroutines on inactive ones.
            if (_initializer._Initialized == false)
            {
                return;
            }

            if (_dataManager == null || additionalData == null)
            {
                return;
            }

            _dataManager.Insert(idx, additionalData);
            _initializer.ResetAdd();
            // Marks the bounds stale before the snap code below reads _Bounds.
            GetUIScrollViewEx().InvalidateBounds();
            if (GetUIScrollViewEx().Snap == true)
            {
                _panel.enabled = false;
                if (gameObject.activeInHierarchy)
                {
                    StartCoroutine(StartSnap());
                }
                else
                {
                    AfterInsertRange_Snap();
                }
            }
            else
            {
                if (gameObject.activeInHierarchy)
                {
                    StartCoroutine(StartRestrictWithinBounds());
                }
                else
                {
                    GetUIScrollViewEx().RestrictWithinBounds(true);
                }
            }
            GetUIScrollViewEx().ReCalcBounds();
        }

        public void InsertRange(int idx, List<object> additionalDataList)
        {
            // Same flow as Insert, but for a list. A null list is ignored; an empty list is not
            // filtered here.
            if (_initializer._Initialized == false)
            {
                return;
            }

            if (_dataManager == null || additionalDataList == null)
            {
                return;
            }

            _dataManager.InsertRange(idx, additionalDataList);
            _initializer.ResetAdd();
            GetUIScrollViewEx().InvalidateBounds();
            if (GetUIScrollViewEx().Snap == true)
            {
                _panel.enabled = false;
                if (gameObject.activeInHierarchy)
                {
                    StartCoroutine(StartSnap());
                }
                else
                {
                    AfterInsertRange_Snap();
                }
            }
            else
            {
                if (gameObject.activeInHierarchy)
                {
                    StartCoroutine(StartRestrictWithinBounds());
                }
                else
                {
                    GetUIScrollViewEx().RestrictWithinBounds(true);
                }
            }
            GetUIScrollViewEx().ReCalcBounds();
        }

        public void InsertRangeImmediate(int idx, List<object> additionalDataList)
        {
            // Like InsertRange, but always applies the snap or the bounds restriction
            // synchronously, whether or not the object is active.
            if (_initializer._Initialized == false)
            {
                return;
            }

            if (_dataManager == null || additionalDataList == null)
            {
                return;
            }

            _dataManager.InsertRange(idx, additionalDataList);
            _initializer.ResetAdd();
            GetUIScrollViewEx().InvalidateBounds();
            if (GetUIScrollViewEx().Snap == true)
            {
                _panel.enabled = false;
                AfterInsertRange_Snap();
            }
            else
            {
                GetUIScrollViewEx().RestrictWithinBounds(true);
            }
            GetUIScrollViewEx().ReCalcBounds();
        }


        public void Remove(object data)
        {
            if (_initializer._Initialized == false)
            {
                return;
            }

            if (_dataManager == null)
            {
                return;
            }

            // The rolling objects are detached first, while the data manager still holds the
            // entry. Then the data is removed, the initializer resets for removal, and the view is
            // clamped back into bounds.
            _rollingObjManager.Remove(data);
            _dataManager.Remove(data);
            _initializer.ResetRemove();
            GetUIScrollViewEx().RestrictWithinBounds(true);
        }

        public void RemoveRange(int idx, int count)
        {
            if (_initializer._Initialized == false)
            {
                return;
            }

            if (_dataManager == null)
            {
                return;
            }

            // Rolling objects are updated before the data range is removed, in the same order as
            // Remove.
            _rollingObjManager.RemoveRange(idx, count);
            _dataManager.RemoveRange(idx, count);
            _initializer.ResetRemove();
            GetUIScrollViewEx().RestrictWithinBounds(true);
        }

        public void Clear()
        {
            if (_dataManager == null)
            {
                return;
            }

            // Removes every entry as the range from 0 to the current count. Because it goes
            // through RemoveRange, it does nothing before the initializer is ready.
            RemoveRange(0, _dataManager._TotalDataCount);
        }

        /// <summary>
        /// 모든 확장해서 열린 모든 윈도우를 닫도록 한다.
        /// </summary>
        public void RemoveExtenionWindowItem()
        {
            // Visits only the objects currently in the rolling list, skipping null slots and
            // objects without an InfinityGridItem.
            for (int i = 0; i < _rollingObjManager.RollingObjList.Count; ++i)
            {
                var RollingObj = _rollingObjManager.RollingObjList[i]._obj;
                if (RollingObj == null)
                {
                    continue;
                }

                var InfinityGridItem = RollingObj.GetComponent<InfinityGridItem>();
                if (InfinityGridItem)
                {
                    // The extension window is released before all extension windows are closed.
                    InfinityGridItem.ReleaseExtensionWindow();
                    InfinityGridItem.CloaseAllExtWnds();
                }
            }
        }
        //////////////////////////////////////////////////////////////////////////

        public void Refresh()
        {
            // Calls Refresh on every live item without rolling or repositioning anything.
            for (int i = 0; i < _rollingObjManager.RollingObjList.Count; ++i)
            {
                var RollingObj = _rollingObjManager.RollingObjList[i]._obj;
                if (RollingObj == null)
                {
                    continue;
                }

                var InfinityGridItem = RollingObj.GetComponent<InfinityGridItem>();
                if (InfinityGridItem != null)
                {
                    InfinityGridItem.Refresh();
                }
            }
        }

        //////////////////////////////////////////////////////////////////////////
        public void SetLimitOverCallback(ScrollViewLimitOverChecker.FrontOverCallback frontOverCallback, ScrollViewLimitOverChecker.RearOverCallback rearOverCallback)
        {
            // _limitOverChecker is created in Awake, so this must be called after Awake.
            _limitOverChecker.SetLimitOverCallback(frontOverCallback, rearOverCallback);
        }

        public SCROLL_DIR GetCurrentScrollDir()
        {
            return _dirChecker._CurrentScrollDir;
        }

        /// <summary>
        /// Returns null before Awake. Most callers in this class dereference the result directly.
        /// </summary>
        public UIScrollViewEx GetUIScrollViewEx()
        {
            if (_limitOverChecker == null)
            {
                return null;
            }

            return _limitOverChecker.GetUIScrollViewEx();
        }

        public void AddOnCenterCallback(UICenterOnChild.OnCenterCallback pOnCenterCallback)
        {
            // Looks up UICenterOnChild on this object the first time. If there is none, the
            // callback is dropped and _centerOnChild stays null.
            if (_centerOnChild == null)
            {
                _centerOnChild = GetComponent<UICenterOnChild>();
            }
            if (_centerOnChild != null)
            {
                _centerOnChild.onCenter += pOnCenterCallback;
            }
        }

        public void AddOnDragFinished(UIScrollView.OnDragNotification pOnDragNotification)
        {
            GetUIScrollViewEx().onDragFinished += pOnDragNotification;
        }

        public UIPanel GetUIPanel()
        {
            return _panel;
        }

        public void UpdateOffset()
        {
            // Applies the manager's new offset and then re-lays out the items, without the rolling
            // flag.
            _rollingObjManager.UpdateOffset();
            _rollingObjManager.Reposition(_serializeInfo, _dataManager, false);
        }
        //////////////////////////////////////////////////////////////////////////

        void RealignmentScrolledObjList()
        {
            // Does nothing on frames with no scroll direction. Otherwise it runs up to
            // _maxRollingCountPerFrame passes and stops early on a pass that rolls nothing. A long
            // fling therefore catches up over several frames instead of stalling a single one.
            if (_dirChecker._CurrentScrollDir == SCROLL_DIR.NOT)
            {
                return;
            }

            if (_rollingObjManager == null)
            {
                return;
            }

            for (int i = 0; i < _maxRollingCountPerFrame; ++i)
            {
                int RollingCount = RollingObjProcess();

                if (RollingCount == 0)
                {
                    break;
                }
            }
        }

        int RollingObjProcess()
        {
            // One pass: sort the objects by the current direction, roll them, reposition with the
            // rolling flag set, and optionally pull the grid inside the panel. Returns how many
            // items rolled; 0 tells the caller to stop.
            _rollingObjManager.SortObjListByDirection(_dirChecker._CurrentScrollDir);

            int RollingCount = ObjDoRolling();

            _rollingObjManager.Reposition(_serializeInfo, _dataManager, true);

            if (_serializeInfo.keepWithinPanel && _panel != null)
            {
                _panel.ConstrainTargetToBounds(transform, true);
            }
            return RollingCount;
        }

        int ObjDoRolling()
        {
            // _serializeInfo is passed by ref, so the manager can change or replace this field.
            int RollingCount = _rollingObjManager.ObjDoRolling(_dataManager._TotalDataList, _dirChecker._CurrentScrollDir, ref _serializeInfo);
            // Accumulates toward the memory-clean threshold.
            _rollingDataCount += RollingCount;

            return RollingCount;
        }

        void MemoryClean()
        {
            // Runs only when memory clearing is configured and enabled and the rolled count is
            // above the threshold. With a threshold of 50, a count of 50 is skipped and 51
            // triggers a try. The counter resets only when CleanPerform returns true, so a clean
            // that fails is retried on the next frame.
            if (_serializeInfo.memoryClear == null)
            {
                return;
            }

            if (_serializeInfo.memoryClear._useMemoryClear == false)
            {
                return;
            }

            if (_rollingDataCount <= _serializeInfo.memoryClear._clearMeoryRollingDataCount)
            {
                return;
            }

            bool result = _memoryCleaner.CleanPerform(_dirChecker._CurrentScrollDir, _dirChecker._PrevScrollDir);

            if (result == false)
            {
                return;
            }

            _rollingDataCount = 0;
        }

        void SpringPanelOnFinished()
        {
            if (_centerOnChild != null)
            {
                _centerOnChild.Recenter();
            }
        }

        /// <summary>
        /// Plays the TweenScale forward on the centered object, if it has one.
        /// </summary>
        void _onCenterCallback(GameObject centeredObject)
        {
            if (centeredObject == null)
            {
                return;
            }

            _tweenScale(centeredObject.GetComponent<TweenScale>());
        }

        void _tweenScale(TweenScale pTweenScale)
        {
            if (pTweenScale == null)
            {
                return;
            }
            pTweenScale.Play(true);
        }

        void OnDragFinished()
        {
            // Snaps only when the scroll view has snapping enabled.
            if (GetUIScrollViewEx().Snap == true)
            {
                SnapScrollView();
            }
        }

        /// <summary>
        /// The work happens before the first yield, so it runs during the StartCoroutine call. The
        /// yield only ends the coroutine on the next frame.
        /// </summary>
        IEnumerator StartSnap()
        {
            AfterInsertRange_Snap();

            yield return null;
        }

        IEnumerator StartRestrictWithinBounds()
        {
            // When centering is active, recentering takes the place of the plain bounds clamp.
            if (_centerOnChild != null && _centerOnChild.enabled == true)
            {
                _centerOnChild.Recenter();
            }
            else
            {
                GetUIScrollViewEx().RestrictWithinBounds(true);
            }

            yield return null;
        }

        public void SnapScrollView()
        {
            // If the content is larger than the view along the scroll axis, the usual bounds
            // restriction is used. Otherwise the content fits, and it is sprung so that its top
            // edge (vertical, via Bounds.max) or left edge (horizontal, via Bounds.min) lines up
            // with the clip region.
            if (GetUIScrollViewEx().movement == UIScrollView.Movement.Vertical)
            {
                if (GetUIScrollViewEx()._Bounds.size.y > GetUIPanel().GetViewSize().y)
                {
                    GetUIScrollViewEx().RestrictWithinBounds(false, false, true);
                }
                else
                {
                    var SpringPanelObj = GetUIPanel().GetComponent<SpringPanel>();
                    if (SpringPanelObj == null)
                    {
                        SpringPanelObj = GetUIPanel().gameObject.AddComponent<SpringPanel>();
                    }
                    var Bounds = GetUIScrollViewEx()._Bounds;
                    Vector3 constrain = CalculateMaxConstrainOffset(Bounds.max);
                    Vector3 localPos = GetUIScrollViewEx().transform.localPosition + constrain;
                    // Rounds to whole units. Only the scrolling axis of the spring target is set;
                    // the other axis keeps its previous target.
                    localPos.x = Mathf.Round(localPos.x);
                    localPos.y = Mathf.Round(localPos.y);
                    SpringPanelObj.target.y = localPos.y;
                    SpringPanelObj.strength = GetUIScrollViewEx().SnapStrength;
                    SpringPanelObj.enabled = true;
                }
            }
            else if (GetUIScrollViewEx().movement == UIScrollView.Movement.Horizontal)
            {
                if (GetUIScrollViewEx()._Bounds.size.x > GetUIPanel().GetViewSize().x)
                {
                    GetUIScrollViewEx().RestrictWithinBounds(false, true, false);
                }
                else
                {
                    var SpringPanelObj = GetUIPanel().GetComponent<SpringPanel>();
                    if (SpringPanelObj == null)
                    {
                        SpringPanelObj = GetUIPanel().gameObject.AddComponent<SpringPanel>();
                    }
                    var Bounds = GetUIScrollViewEx()._Bounds;
                    Vector3 constrain = CalculateMinConstrainOffset(Bounds.min);
                    Vector3 localPos = GetUIScrollViewEx().transform.localPosition + constrain;
                    localPos.x = Mathf.Round(localPos.x);
                    localPos.y = Mathf.Round(localPos.y);
                    SpringPanelObj.target.x = localPos.x;
                    SpringPanelObj.strength = GetUIScrollViewEx().SnapStrength;
                    SpringPanelObj.enabled = true;
                }
            }
        }

        /// <summary>
        /// Insert-time counterpart of SnapScrollView. It first re-enables the panel that the caller
        /// disabled, then aligns the content the same way. The position is set directly and the
        /// spring stays disabled, so nothing animates.
        /// </summary>
        void AfterInsertRange_Snap()
        {
            _panel.enabled = true;
            if (GetUIScrollViewEx().movement == UIScrollView.Movement.Vertical)
            {
                if (GetUIScrollViewEx()._Bounds.size.y > GetUIPanel().GetViewSize().y)
                {
                    GetUIScrollViewEx().RestrictWithinBounds(true, false, true);
                }
                else
                {
                    var SpringPanelObj = GetUIPanel().GetComponent<SpringPanel>();
                    if (SpringPanelObj == null)
                    {
                        SpringPanelObj = GetUIPanel().gameObject.AddComponent<SpringPanel>();
                    }
                    var Bounds = GetUIScrollViewEx()._Bounds;
                    Vector3 constrain = CalculateMaxConstrainOffset(Bounds.max);
                    Vector3 localPos = GetUIScrollViewEx().transform.localPosition + constrain;
                    localPos.x = Mathf.Round(localPos.x);
                    localPos.y = Mathf.Round(localPos.y);
                    // Replaces the rounded x with the panel's own x and z, so only the vertical
                    // axis moves.
                    localPos.x = _panel.transform.localPosition.x;
                    localPos.z = _panel.transform.localPosition.z;
                    SpringPanelObj.SetDirectPostion(localPos);
                    SpringPanelObj.target.y = localPos.y;
                    SpringPanelObj.enabled = false;
                }
            }
            else if (GetUIScrollViewEx().movement == UIScrollView.Movement.Horizontal)
            {
                if (GetUIScrollViewEx()._Bounds.size.x > GetUIPanel().GetViewSize().x)
                {
                    GetUIScrollViewEx().RestrictWithinBounds(true, true, false);
                }
                else
                {
                    var SpringPanelObj = GetUIPanel().GetComponent<SpringPanel>();
                    if (SpringPanelObj == null)
                    {
                        SpringPanelObj = GetUIPanel().gameObject.AddComponent<SpringPanel>();
                    }
                    var Bounds = GetUIScrollViewEx()._Bounds;
                    Vector3 constrain = CalculateMinConstrainOffset(Bounds.min);
                    Vector3 localPos = GetUIScrollViewEx().transform.localPosition + constrain;
                    localPos.x = Mathf.Round(localPos.x);
                    localPos.y = Mathf.Round(localPos.y);
                    // Replaces the rounded y with the panel's own y and z, so only the horizontal
                    // axis moves.
                    localPos.y = _panel.transform.localPosition.y;
                    localPos.z = _panel.transform.localPosition.z;
                    SpringPanelObj.SetDirectPostion(localPos);
                    SpringPanelObj.target.x = localPos.x;
                    SpringPanelObj.enabled = false;
                }
            }
        }

        /// <summary>
        /// Returns the shift that brings the content's max corner onto the clip region's max edge.
        /// finalClipRegion holds the center in x and y and the size in z and w, so the edge is
        /// center plus half the size, pulled inward by the softness when soft-border padding is on.
        /// Example: center y 0 and height 400 give an edge of 200, so content max y 260 yields an
        /// offset of -60.
        /// </summary>
        public virtual Vector3 CalculateMaxConstrainOffset(Vector2 max)
        {
            Vector4 clipRegion = _panel.finalClipRegion;
            float padding = clipRegion.z * 0.5f;
            float paddingY = clipRegion.w * 0.5f;
            Vector2 maxExtent = new Vector2(max.x, max.y);
            Vector2 maxRange = new Vector2(clipRegion.x + padding, clipRegion.y + paddingY);

            if (_panel.softBorderPadding && _panel.clipping == UIDrawCall.Clipping.SoftClip)
            {
                maxRange.x -= _panel.clipSoftness.x;
                maxRange.y -= _panel.clipSoftness.y;
            }

            Vector2 constraint = Vector2.zero;
            constraint.x -= maxExtent.x - maxRange.x;
            constraint.y -= maxExtent.y - maxRange.y;

            return constraint;
        }

        /// <summary>
        /// Mirror of the max version using the min corner, where the edge is center minus half the
        /// size, pushed inward by the softness. Example: center x 0 and width 600 give an edge of
        /// -300, so content min x -250 yields an offset of -50.
        /// </summary>
        public virtual Vector3 CalculateMinConstrainOffset(Vector2 min)
        {
            Vector4 clipRegion = _panel.finalClipRegion;
            float padding = clipRegion.z * 0.5f;
            float paddingY = clipRegion.w * 0.5f;
            Vector2 minExtent = new Vector2(min.x, min.y);
            Vector2 minRange = new Vector2(clipRegion.x - padding, clipRegion.y - paddingY);

            if (_panel.softBorderPadding && _panel.clipping == UIDrawCall.Clipping.SoftClip)
            {
                minRange.x += _panel.clipSoftness.x;
                minRange.y += _panel.clipSoftness.y;
            }

            Vector2 constraint = Vector2.zero;
            constraint.x -= minExtent.x - minRange.x;
            constraint.y -= minExtent.y - minRange.y;

            return constraint;
        }

        /// <summary>
        /// Aligns the content top with the panel top on the vertical axis only. With bImmediately
        /// it places the panel directly and leaves the spring off; otherwise it animates at
        /// SnapStrength.
        /// </summary>
        public void UpdateSnap(bool bImmediately = false)
        {
            var SpringPanelObj = GetUIPanel().GetComponent<SpringPanel>();
            if (SpringPanelObj == null)
            {
                SpringPanelObj = GetUIPanel().gameObject.AddComponent<SpringPanel>();
            }

            if (bImmediately == true)
            {
                var Bounds = GetUIScrollViewEx()._Bounds;
                Vector3 constrain = CalculateMaxConstrainOffset(Bounds.max);
                Vector3 localPos = GetUIScrollViewEx().transform.localPosition + constrain;
                localPos.x = Mathf.Round(localPos.x);
                localPos.y = Mathf.Round(localPos.y);
                localPos.x = _panel.transform.localPosition.x;
                localPos.z = _panel.transform.localPosition.z;
                SpringPanelObj.SetDirectPostion(localPos);
                SpringPanelObj.target.y = localPos.y;
                SpringPanelObj.enabled = false;
            }
            else
            {
                var Bounds = GetUIScrollViewEx()._Bounds;
                Vector3 constrain = CalculateMaxConstrainOffset(Bounds.max);
                Vector3 localPos = GetUIScrollViewEx().transform.localPosition + constrain;
                localPos.x = Mathf.Round(localPos.x);
                localPos.y = Mathf.Round(localPos.y);
                SpringPanelObj.target.y = localPos.y;
                SpringPanelObj.strength = GetUIScrollViewEx().SnapStrength;
                SpringPanelObj.enabled = true;
            }
        }

        /// <summary>
        /// Springs to the top-aligned position shifted by PosY, with x forced to 0. For example, a
        /// rounded aligned y of 120 and PosY 40 give a target y of 160. The found or added
        /// SpringPanel is used only to reach its GameObject for SpringPanel.Begin.
        /// </summary>
        public void ForcePanelPos(float PosY)
        {
            var SpringPanelObj = GetUIPanel().GetComponent<SpringPanel>();
            if(SpringPanelObj == null)
                SpringPanelObj =  GetUIPanel().gameObject.AddComponent<SpringPanel>();

            var Bounds = GetUIScrollViewEx()._Bounds;
            Vector3 constrain = CalculateMaxConstrainOffset(Bounds.max);
            Vector3 localPos = GetUIScrollViewEx().transform.localPosition + constrain;
            localPos.x = 0;
            localPos.y = Mathf.Round(localPos.y) + PosY;
            SpringPanel.Begin(SpringPanelObj.transform.gameObject, localPos, GetUIScrollViewEx().SnapStrength);
        }
    }
}
