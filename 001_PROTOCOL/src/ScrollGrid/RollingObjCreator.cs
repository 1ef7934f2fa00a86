using System.Collections.Generic;
using UnityEngine;
using NDream;

namespace ScrollGrid
{
    /// <summary>
    /// Builds the row pool as inactive clones of the prefab under the grid, each with index -1.
    /// </summary>
    public class RollingObjCreator
    {
        private InfinityGrid _owner;
        private SerializeInfo _scrollInfo;

        private RollingObjCreator(InfinityGrid owner, SerializeInfo scrollInfo)
        {
            _owner = owner;
            _scrollInfo = scrollInfo;
        }

        public static List<RollingObject> Create(InfinityGrid owner, SerializeInfo scrollInfo)
        {
            RollingObjCreator creator = new RollingObjCreator(owner, scrollInfo);

            return creator.CreateRollingObjList();
        }

        private List<RollingObject> CreateRollingObjList()
        {
            List<RollingObject> createResult = new List<RollingObject>();

            int createObjCount = CalculateCreateRollingObjCount();

            for (int i = 0; i < createObjCount; i++)
            {
                createResult.Add(CreateRollingObject(i));
            }
            _scrollInfo.rollingObjPrefab.SetActive(false);
            return createResult;
        }

        /// <summary>
        /// Pool size is the visible cells plus four spare lines. 11 lines at 2 per line gives 22,
        /// plus 8, for 30.
        /// </summary>
        private int CalculateCreateRollingObjCount()
        {
            int marginObjCount = _scrollInfo.maxPerLine * 4; //해당 수치는 보이지 않는 부위에 생성되는 롤링 객체의 갯수 결정
            return FullObjectCountInPanel() + marginObjCount;
        }

        private int CalculateCreateRollingObjCount(Vector2 pItemSize)
        {
            int marginObjCount = _scrollInfo.maxPerLine * 4; //해당 수치는 보이지 않는 부위에 생성되는 롤링 객체의 갯수 결정
            return FullObjectCountInPanel(pItemSize.x, pItemSize.y) + marginObjCount;
        }

        private RollingObject CreateRollingObject(int iIDX)
        {
            // A missing prefab still yields an entry, with a null object, so the pool keeps its
            // computed size.
            if (_scrollInfo.rollingObjPrefab == null)
            {
                WDebug.FLogError(" ListGrid Rolling Obj Is NULL ");
                return new RollingObject(null, -1);
            }

            GameObject newObj = NGUITools.AddChild(_owner.gameObject, _scrollInfo.rollingObjPrefab);
            newObj.transform.localScale = Vector3.one;
            // The slot number in the name tells clones apart in the hierarchy.
            newObj.name = string.Format("{0}_{1}", _scrollInfo.rollingObjPrefab.name, iIDX);
            newObj.SetActive(false);

            return new RollingObject(newObj, -1);
        }

        private RollingObject CreateRollingObject(int i_index, GameObject i_obj, string i_name)
        {
            GameObject newObj = NGUITools.AddChild(_owner.gameObject, i_obj);
            newObj.transform.localScale = Vector3.one;
            newObj.name = string.Format("{0}_{1}", i_obj.name, i_index);
            newObj.SetActive(false);

            return new RollingObject(newObj, i_index);
        }


        /// <summary>
        /// Vertical adds one cellHeight before dividing, so a line cut at the edge is counted.
        /// (1090 + 120) / 120 = 10.08 rounds up to 11 lines. Horizontal adds nothing.
        /// </summary>
        private int FullObjectCountInPanel()
        {
            UIPanel panel = NGUITools.FindInParents<UIPanel>(_owner.gameObject);

            //현재 패널에서 보여질수 있는 라인수.
            //상단/하단에 객체 숨겨지는것 방지 용 1객체 높이가 아니라, 한줄이 아니라 1객체 높이로 나누어줌.
            //쉽게 설명하면, 현재 패널의 높이가 1090 이고, 객체 1개 높이가 120 이면. 
            //1090 <- 이 값이 보이는 화면의 높이, 원래 이값을 120으로 나누면 9.08 소숫점 무시하면, 화면에 보이는 객체의 라인 수는 9개임.
            //근데 여기에 화면밖에 1줄이 더 있으므로 120 으로 나누지 않고, (1090 + 120) / 120 하면 10.08이 나옴. 
            //이를 넉넉히 12로 잡으면 충분히 현재 보이는 화면에 대한 객체의 라인수를 확보할 수 있음.

            //현재 패널에서 보여질수 있는 라인수.
            int allowShowLineCount = (_scrollInfo.arrangement == Arrangement.Vertical) ? (int)Mathf.Ceil((panel.baseClipRegion.w + _scrollInfo.cellHeight) / (_scrollInfo.cellHeight))
                                                                                        : (int)Mathf.Ceil((panel.baseClipRegion.z) / (_scrollInfo.cellWidth));
            return allowShowLineCount * _owner._serializeInfo.maxPerLine;
        }

        /// <summary>
        /// Same count from a given cell size, with no extra line.
        /// </summary>
        private int FullObjectCountInPanel(float cellWidth, float cellHeight)
        {
            UIPanel panel = NGUITools.FindInParents<UIPanel>(_owner.gameObject);

            //현재 패널에서 보여질수 있는 라인수.
            int allowShowLineCount = (_scrollInfo.arrangement == Arrangement.Vertical) ? (int)Mathf.Ceil((panel.baseClipRegion.w) / (cellHeight))
                                                                                      : (int)Mathf.Ceil((panel.baseClipRegion.z) / (cellWidth));
            return allowShowLineCount * _owner._serializeInfo.maxPerLine;
        }

    }
}
