/*
 * Builds and rebuilds an InfinityGrid's runtime parts, writing them straight into the owner's
 * fields. Init and ForceInit wrap the data list in a DataManager, set the prefab, create the
 * standard object and the pooled rolling objects, and hand the pool to a new RollingObjManager.
 * They then lay the pool out and move the grid to its first position. The reset methods keep the
 * pool instead: they pick a start data index, lay out, roll the pool one step toward the change,
 * lay out again and re-anchor the grid.
 */
using System.Collections.Generic;
using UnityEngine;
using NDream;

namespace ScrollGrid
{
    public class Initializer
    {
        private InfinityGrid _owner;
        private bool _initialized;

        public bool _Initialized { get { return _initialized; } private set { } }

        public Initializer(InfinityGrid owner)
        {
            _owner = owner;
        }
        /// <summary>
        /// Only the first call does work. ForceInit repeats the same steps without checking the
        /// flag.
        /// </summary>
        public void Init(List<object> dataList, GameObject objPrefab)
        {
            if (_initialized == true)
                return;

            _initialized = true;

            _owner._dataManager = new DataManager(dataList);
            _owner._serializeInfo.rollingObjPrefab = objPrefab;

            if (_owner._standardObjManager != null)
                _owner._standardObjManager.Create();

            // Pool size comes from the panel's clip size, so the prefab and serialize info must be
            // set before this call.
            List<RollingObject> rollingObjList = RollingObjCreator.Create(_owner, _owner._serializeInfo);

            _owner._rollingObjManager = new RollingObjManager(_owner);
            _owner._rollingObjManager.Init(rollingObjList, ref dataList);

            _owner._rollingObjManager.Reposition(_owner._serializeInfo, _owner._dataManager, true);

            GridAdjustFirstPosition();
        }

        public void ForceInit(List<object> dataList, GameObject objPrefab)
        {
            _initialized = true;

            _owner._dataManager = new DataManager(dataList);
            _owner._serializeInfo.rollingObjPrefab = objPrefab;            

            if (_owner._standardObjManager != null)
                _owner._standardObjManager.Create();

            List<RollingObject> rollingObjList = RollingObjCreator.Create(_owner, _owner._serializeInfo);

            _owner._rollingObjManager = new RollingObjManager(_owner);
            _owner._rollingObjManager.Init(rollingObjList, ref dataList);

            _owner._rollingObjManager.Reposition(_owner._serializeInfo, _owner._dataManager, true);

            GridAdjustFirstPosition();
        }
        public void ResetAdd()
        {
            if (_owner._standardObjManager != null)
                _owner._standardObjManager.RefreshStandardObj();
            // Reposition runs both before and after RealignmentRollingObj, so the roll starts from
            // a laid-out pool and its reordering is placed too.
            int resultIndex = _owner._rollingObjManager.GetCurrentStartDataIdx();
            _owner._rollingObjManager.BegginningIdxSetting(_owner._dataManager._TotalDataList, resultIndex);
            _owner._rollingObjManager.Reposition(_owner._serializeInfo, _owner._dataManager, true);
            RealignmentRollingObj(RESET_SORT.ADD_DATA);
            _owner._rollingObjManager.Reposition(_owner._serializeInfo, _owner._dataManager, true);
            GridAdjustFirstPosition();

        }
        public void ResetAdd(int index, List<object> insertList)
        {
            _owner._standardObjManager.RefreshStandardObj();
            int resultIndex = _owner._rollingObjManager.GetCurrentStartDataIdx();
            // Seeds the starting indices from the inserted list rather than the full data list;
            // the layout calls still read the full list through the data manager.
            _owner._rollingObjManager.BegginningIdxSetting(insertList, resultIndex);
            _owner._rollingObjManager.Reposition(_owner._serializeInfo, _owner._dataManager, true);
            RealignmentRollingObj(RESET_SORT.ADD_DATA);
            _owner._rollingObjManager.Reposition(_owner._serializeInfo, _owner._dataManager, true);
            GridAdjustFirstPosition();
        }

        public void ResetRemove()
        {
            if (_owner == null)
                return;

            if (_owner._standardObjManager != null)
                _owner._standardObjManager.RefreshStandardObj();
            // The start index is computed before IdxInit and InitPanel, so it reflects the index
            // and panel position from before the reset.
            int resultIndex = CalculateStartIdx();
            _owner._rollingObjManager.IdxInit();
            _owner._rollingObjManager.InitPanel();
            _owner._rollingObjManager.InitRollingOjbectPosition();
            _owner._rollingObjManager.BegginningIdxSetting(_owner._dataManager._TotalDataList, resultIndex);
            _owner._rollingObjManager.Reposition(_owner._serializeInfo, _owner._dataManager, true);
            RealignmentRollingObj(RESET_SORT.REMOVE_dATA);
            _owner._rollingObjManager.Reposition(_owner._serializeInfo, _owner._dataManager, true);
            _owner._rollingObjManager.ActiveFalseDataIdxExceedObj();

            GridAdjustFirstPosition();
        }

        /// <summary>
        /// With view height 600 and cell height 100, y becomes 250, half a cell below half the view
        /// height. With view width 800 and cell width 200, x becomes -300. Without a parent UIPanel
        /// nothing moves.
        /// </summary>
        private void GridAdjustFirstPosition()
        {
            UIPanel panel = _owner.GetComponentInParent<UIPanel>();
            if (panel == null)
                return;

            if (_owner._serializeInfo.arrangement == Arrangement.Vertical)
            {
                _owner.transform.localPosition =
                    new Vector3(_owner.transform.localPosition.x,
                    (panel.GetViewSize().y - _owner._serializeInfo.cellHeight) * 0.5f, 
                    _owner.transform.localPosition.z);
            }
            else if (_owner._serializeInfo.arrangement == Arrangement.Horizontal)
            {
                _owner.transform.localPosition =
                    new Vector3(-(panel.GetViewSize().x / 2f) + _owner._serializeInfo.cellWidth / 2f,
                    _owner.transform.localPosition.y, _owner.transform.localPosition.z);
            }
        }

        //head insert,remove
        public void RealignmentRollingObj(RESET_SORT resetSort)
        {
            SerializeInfo info = _owner._serializeInfo;
            // Adds roll toward the start (LEFT or TOP), removes roll toward the end (RIGHT or
            // BOT), and any other value passes NOT.
            SCROLL_DIR moveDir = SCROLL_DIR.NOT;

            //add
            if (resetSort == RESET_SORT.ADD_DATA)
            {
                moveDir = info.arrangement == Arrangement.Horizontal ? SCROLL_DIR.LEFT : SCROLL_DIR.TOP;
            }
            //remove
            else if (resetSort == RESET_SORT.REMOVE_dATA)
            {
                moveDir = info.arrangement == Arrangement.Horizontal ? SCROLL_DIR.RIGHT : SCROLL_DIR.BOT;
            }

            _owner._rollingObjManager.ObjDoRolling(_owner._dataManager._TotalDataList, moveDir, ref info);
            _owner._rollingObjManager.SortObjListByDirection(moveDir);
        }

        
        /// <summary>
        /// Line count along the scroll axis is rounded up, then multiplied by maxPerLine. For
        /// example, clip height 1090 with cell 120 gives ceil(9.08) = 10 lines, or 20 items at 2
        /// per line.
        /// </summary>
        private int FullObjectCountInPanel()
        {
            UIPanel panel = NGUITools.FindInParents<UIPanel>(_owner.gameObject);

            //현재 패널에서 보여질수 있는 라인수.
            int allowShowLineCount = (_owner._serializeInfo.arrangement == Arrangement.Vertical) ? (int)Mathf.Ceil((panel.baseClipRegion.w) / (_owner._serializeInfo.cellHeight))
                                                                        : (int)Mathf.Ceil((panel.baseClipRegion.z) / (_owner._serializeInfo.cellWidth));

            return allowShowLineCount * _owner._serializeInfo.maxPerLine;
        }

        /// <summary>
        /// True when LimitPosition would move the panel's current position, meaning the panel sits
        /// outside its allowed range. A missing owner or parent panel counts as not exceeded.
        /// </summary>
        private bool ExeedLimit()
        {
            if (_owner == null)
                return false;

            UIPanel panel = _owner.transform.GetComponentInParent<UIPanel>();
            if (panel == null)
                return false;

            return !MovePanelSetter.LimitPosition(_owner._serializeInfo.arrangement,
                _owner, panel.transform.localPosition).Equals(panel.transform.localPosition);
        }


        /// <summary>
        /// 그리드 스크롤 리셋시 시작위치 인덱스 계산.
        /// 보여지는 데이터가 추가된 경우, 마지막 데이터까지 이동한 상태에서 seletive+reset 사용시 현재위치로 리셋하는것 막기.
        /// 시작 데이터 위치 결정.
        /// </summary>
        /// <returns></returns>
        private int CalculateStartIdx()
        {
            int resultIndex = _owner._rollingObjManager.GetCurrentStartDataIdx();

            if (ExeedLimit())
            {
                //add&remove, 현재 데이터 인덱서가 현재 그리드 내에 JustAllowObject 갯수만큼의 값보다 높을경우,
                //리무브시 데이터 갯수보다 현재 인덱스가 더 높아 딜레마 빠지는것 방지용 ,그리고 이동제한처리.
                resultIndex = Mathf.Max(0, _owner._dataManager._TotalDataCount - 1 - _owner._rollingObjManager.ActiveRollingObjCount());
            }

            // Example with 50 items, 30 active rolling objects and 20 visible. From a clamped-out
            // position the index becomes 50-1-30 = 19. The tail check leaves it (39 < 50), and
            // since 19 < 20 it drops to 0. From start 35 without exceeding, 50 <= 55 pulls it to
            // 29, which stays.
            if (_owner._dataManager._TotalDataCount <= resultIndex + FullObjectCountInPanel())
            {
                //보여지는 갯수가 동적객체의 갯수보다 많을 경우(가장 끝에는 공백이 있을 수 있으므로 계산, 제한이 필요할시 아래 if 주석처리)
                resultIndex = Mathf.Max(0, _owner._dataManager._TotalDataCount - 1 - FullObjectCountInPanel());
            }

            //보여지는 갯수 보다 계산된 인덱스값이 작으면 처음 인덱스 값 반환(*패널의 막대가 생길때)
            if (resultIndex < FullObjectCountInPanel())
            {
                resultIndex = 0;
            }

            return resultIndex;
        }
    }
}
