/*
 * Places two marker widgets under an InfinityGrid. One is named "StandardStart" and marks where
 * the data starts; the other, "StandardLast", marks the line that holds the last data item. Each
 * marker is a UIWidget sized to one cell. The last marker is positioned relative to the start
 * marker, so the start marker is always created first. Markers exist only if the data count was
 * above zero when Create ran. Before that, or otherwise, both position getters return
 * Vector3.zero.
 */
using UnityEngine;

namespace ScrollGrid
{
	public class StandardObjManager
	{
        private InfinityGrid _owner;

        private GameObject _startObj;
        private GameObject _lastObj;

		private string _startObjName = string.Empty;
		private string _lastObjName = string.Empty;

        public StandardObjManager(InfinityGrid owner)
		{
            this._startObjName = "StandardStart";
            this._lastObjName = "StandardLast";
            this._owner = owner;
        }

        public void Create()
        {
            this.CreateStandardObj();
        }

        public Vector3 GetStartPosition()
        {
			if (null == this._startObj)
			{
				return Vector3.zero;
			}

            return this._startObj.transform.localPosition;
        }

        public Vector3 GetLastPosition()
        {
			if (null == this._lastObj)
			{
				return Vector3.zero;
			}

            return this._lastObj.transform.localPosition;
        }

        /// <summary>
        /// Only moves markers that already exist. If Create ran with no data, calling this later
        /// does not create them.
        /// </summary>
        public void RefreshStandardObj()
        {
            this.StartObjPositionSettingByDataCount(this._startObj);
            this.LastObjPositionSettingByDataCount(this._lastObj);
        }

        private void CreateStandardObj()
        {
            this._startObj = this.CreateStandardStartObj();
            this._lastObj = this.CreateStandradLastObj();
        }

        private GameObject CreateStandardStartObj()
        {
			if (this._owner._dataManager._TotalDataCount <= 0)
			{
				return null;
			}

            GameObject startObj = NGUITools.AddChild(this._owner.gameObject, false);
            this.StartObjPositionSettingByDataCount(startObj);
            startObj.name = this._startObjName;
            UIWidget widget = startObj.AddComponent<UIWidget>();
            widget.SetDimensions((int)this._owner._serializeInfo.cellWidth, (int)this._owner._serializeInfo.cellHeight);

            return startObj;
        }

        private void StartObjPositionSettingByDataCount(GameObject standardStartObj)
		{
			if (null == standardStartObj)
			{
				return;
			}

            // The count here is fixed at 0, so the integer division gives 0 and the start marker
            // sits at the origin for both arrangements.
            int totalDataCount = 0;

            if (Arrangement.Vertical == this._owner._serializeInfo.arrangement)
            {
                standardStartObj.transform.localPosition = new Vector3(0.0f, this._owner._serializeInfo.cellHeight * (totalDataCount / this._owner._serializeInfo.maxPerLine), 0.0f);
            }
            else if (Arrangement.Horizontal == this._owner._serializeInfo.arrangement)
            {
                standardStartObj.transform.localPosition = new Vector3(-this._owner._serializeInfo.cellWidth * (totalDataCount / this._owner._serializeInfo.maxPerLine), 0.0f, 0.0f);
            }
        }

        private GameObject CreateStandradLastObj()
        {
			if (this._owner._dataManager._TotalDataCount <= 0)
			{
				return null;
			}

            GameObject lastObj = NGUITools.AddChild(this._owner.gameObject, false);
            this.LastObjPositionSettingByDataCount(lastObj);
            lastObj.name = this._lastObjName;
            UIWidget widget = lastObj.AddComponent<UIWidget>();
            widget.SetDimensions((int)this._owner._serializeInfo.cellWidth, (int)this._owner._serializeInfo.cellHeight);

            return lastObj;
        }

        private void LastObjPositionSettingByDataCount(GameObject standardLastObj)
		{
			if (null == standardLastObj)
			{
				return;
			}

            // Uses the index of the last item, clamped at 0. Integer division then gives its line
            // number.
            int totalDataCount = this._owner._dataManager._TotalDataCount - 1;
            totalDataCount = Mathf.Max(0, totalDataCount);

            int numberLineNumber = (int)Mathf.Floor((totalDataCount / this._owner._serializeInfo.maxPerLine));

            if (Arrangement.Vertical == this._owner._serializeInfo.arrangement)
            {
                standardLastObj.transform.localPosition = new Vector3(0.0f, this._startObj.transform.localPosition.y - (this._owner._serializeInfo.cellHeight * numberLineNumber), 0.0f);
            }
            else if (Arrangement.Horizontal == this._owner._serializeInfo.arrangement)
            {
                standardLastObj.transform.localPosition = new Vector3(this._startObj.transform.localPosition.x + (this._owner._serializeInfo.cellWidth * numberLineNumber), 0.0f, 0.0f);
            }
        }
    }
}
