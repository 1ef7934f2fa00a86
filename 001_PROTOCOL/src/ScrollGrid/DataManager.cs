/*
 * Wraps a caller's list of row data for the infinite grid. Inserts and removals are
 * bounds-checked; an index out of range is logged through WDebug and the change is dropped.
 * GetAccumOffset adds up the per-item offsets of InfinityGridItemInfo entries over an index span.
 * Initializer builds one of these on every Init, and its reset code reads _TotalDataList back from
 * it.
 */
using System.Collections.Generic;
using UnityEngine;
using NDream;

namespace ScrollGrid
{
    public class DataManager
    {
        // baseData 의 참조값이 넘어온 것이기 때문에 baseData를 수정할경우 dataManager의 데이터도 변경된다.
        private List<object> _dataList;

        public int _TotalDataCount
        {
            get { return _dataList.Count; }
            private set { }
        }
        public List<object> _TotalDataList
        {
            get { return _dataList; }
            private set { }
        }

        public DataManager(List<object> dataList)
        {
            _dataList = dataList;
        }

        public void Insert(int index, object data)
        {
            if (data == null)
                return;

            // An index equal to Count is accepted and appends. With 5 items, index 5 inserts at
            // the end, while index 6 is logged and ignored.
            if (_dataList.Count < index)
            {
                WDebug.FLogError("Index is Error. Data Count : " + _dataList.Count + ", Idx : " + index);
                return;
            }

            _dataList.Insert(index, data);
        }
        public void InsertRange(int index, List<object> dataList)
        {
            if (dataList == null || dataList.Count == 0)
                return;

            if (_dataList.Count < index)
            {
                WDebug.FLogError("Index is Error. Data Count : " + _dataList.Count + ", Idx : " + index);
                return;
            }
            _dataList.InsertRange(index, dataList);
        }
        public void Remove(object data)
        {
            if (_dataList == null || _dataList.Count == 0)
                return;

            _dataList.Remove(data);
        }
        public void RemoveRange(int index, int count)
        {
            if (_dataList == null || _dataList.Count == 0)
                return;

            // index + count - 1 is the last slot to remove. With 10 items, index 8 and count 2
            // pass (9 < 10), but count 3 fails (10).
            if (_dataList.Count <= index + count - 1)
            {
                WDebug.FLogError("Index is Error. Data idx Exceed : " + _dataList.Count + ", Idx : " + index + ", count : " + count);
                return;
            }
            _dataList.RemoveRange(index, count);
        }

        /// <summary>
        /// Sums Offset from startIndex through lastIndex inclusive: the loop stops one short and
        /// the last entry is added after it. Entries that are not InfinityGridItemInfo add nothing.
        /// Offsets (0,10), (0,20), (0,30) with indices 0 and 2 give (0,60). Any startIndex &gt;=
        /// lastIndex gives zero.
        /// </summary>
        public Vector2 GetAccumOffset(int startIndex, int lastIndex)
        {
            Vector2 accumValue = Vector2.zero;
            if (startIndex >= lastIndex)
                return accumValue;

            if (_dataList == null || _dataList.Count == 0)
                return accumValue;

            for (int i = startIndex; i < lastIndex; i++)
            {
                InfinityGridItemInfo info = _dataList[i] as InfinityGridItemInfo;

                if (info == null)
                    continue;

                accumValue += info.Offset;
            }
            InfinityGridItemInfo lastInfo = _dataList[lastIndex] as InfinityGridItemInfo;
            if (lastInfo != null)
                accumValue += lastInfo.Offset;

            return accumValue;
        }
    }
}
