/*
 * Keeps the owning grid for a loading indicator placed just before the grid's first cell, which
 * CreateStartLoadingUI clones from a prefab as a child of the grid.
 */
using UnityEngine;

namespace ScrollGrid
{
    /// <summary>
    /// infinitygrid 에서만 사용되는 로딩 uI 매니저
    /// </summary>
    public class LoadingUIManager
    {
        private InfinityGrid _owner;
        private string _startLoadingUIName = string.Empty;

        public LoadingUIManager(InfinityGrid owner)
        {
            _owner = owner;
        }

        public void Init(GameObject loadingUIPrefab)
        {
        }

        private GameObject CreateStartLoadingUI(GameObject prefab)
        {
            GameObject loadingUI = NGUITools.AddChild(_owner.gameObject, prefab);
            loadingUI.name = _startLoadingUIName;

            // One cell before the start: a cell height up for vertical grids, a cell width left
            // for horizontal ones. Any other arrangement leaves the clone where AddChild put it.
            if (_owner._serializeInfo.arrangement == Arrangement.Vertical)
            {
                loadingUI.transform.localPosition = new Vector3(0, _owner._serializeInfo.cellHeight, 0);
            }
            else if (_owner._serializeInfo.arrangement == Arrangement.Horizontal)
            {
                loadingUI.transform.localPosition = new Vector3(-_owner._serializeInfo.cellWidth, 0, 0);
            }

            return loadingUI;
        }
    }
}
