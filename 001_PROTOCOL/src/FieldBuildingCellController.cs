/*
 * Lays out a square of pooled FieldBuildingCell objects around a target. It also snaps extra
 * target objects to the target's integer cell every frame. Cells come from and return to
 * RecycleManager under the same kind ID.
 */
using UnityEngine;
using Recycler;
using System.Collections.Generic;

public class FieldBuildingCellController : MonoBehaviour
{
  public Transform target;
    public Transform[] targetObject;
  List<GameObject> _activeCells = new List<GameObject>();

  public void SetCellSize(Transform target, Transform[] targetObject , int size , int regionHalfSize , bool inregion)
  {
    {
      // Clearing only drops the tracking list. Cells from an earlier call are returned to the pool
      // only if ReleaseToPool runs before this.
      _activeCells.Clear();
      this.target = target;
        this.targetObject = targetObject;
      // Creates size×size cells; for example, size 3 gives 9 cells with offsets 0 to 2 on each
      // axis.
      for (int i = 0; i < size; i++)
      {
        for (int j = 0; j < size; j++)
        {
          CreateBuildingCell(i, j, regionHalfSize , inregion);
        }
      }
    }
  }

  public void ReleaseToPool()
  {
    // Must match the kind ID used in CreateBuildingCell, or the instances would be released under
    // a different kind.
    int buildingKindID = KindId.GetKindValue(RecycleType.BUILDING, 1501);
    for (int i = 0; i < _activeCells.Count; i++)
    {
      RecycleManager.Instance.ReleaseInstance(buildingKindID, _activeCells[i]);
    }

    _activeCells.Clear();
  }

  void CreateBuildingCell(int x, int y, int regionHalfSize , bool inregion)
  {
    int buildingKindID = KindId.GetKindValue(RecycleType.BUILDING, 1501);  //건물타입 에디터의 가중치 1501 건물의 종류만큼 Load

    GameObject cellObject = RecycleManager.Instance.AcquireInstance(buildingKindID);

    cellObject.transform.parent = target.transform;
    cellObject.GetComponent<FieldBuildingCell>().Init(target, x, y, regionHalfSize , inregion);

    cellObject.SetActive(true);
    _activeCells.Add(cellObject);
  }

  /// <summary>
  /// Uses the same ceiling as the cells, so the value matches the cell the target occupies.
  /// </summary>
  public int GetCellX()
  {
    return Mathf.CeilToInt(target.position.x);
  }

  public int GetCellY()
  {
    return Mathf.CeilToInt(target.position.z);
  }

    public void LateUpdate() {
        // Unlike the cells, these objects get no half-unit offset; they sit on the integer corner.
        if (targetObject != null) {
            var pos = target.position;
            pos.x = Mathf.CeilToInt(pos.x);
            pos.z = Mathf.CeilToInt(pos.z);
            for (int i = 0; i < targetObject.Length; i++) {
                targetObject[i].transform.position = pos;
            }
        }
    }

}
