/*
 * Each frame, snaps this cell mesh to a grid cell offset from the target and colors it by what the
 * world field map reports for that cell. Start builds one per-vertex color array for each state.
 * Init, called by the controller, supplies the target, the cell offset, the region half-size and
 * whether the cell must be inside the player's guild region.
 */
using UnityEngine;

public class FieldBuildingCell : MonoBehaviour
{
  private enum _FieldCellStataus
  {
    /// <summary>
    /// eNone is only the starting value, so the first ChangeColor call always applies a color.
    /// </summary>
    eNone,
    eWater,
    eNonWater,
    eInRegion,
  }

  public Transform target;
  float _localOffsetX = 0;
  float _localOffsetY = 0;
  int   _regionSize = 0;
  bool  _inRegion = false;

  MeshFilter _cachedMeshFilter;

  // status=0은 아무것도 적용하지 말자.
  _FieldCellStataus _status = _FieldCellStataus.eNone;
  Color[] _arrWaterColor;
  Color[] _arrRegionColor;
  Color[] _arrNonWaterColor;

  Color _waterColor = new Color32(171, 119, 0, 255);
  Color _regionColor = new Color32(0, 152, 203, 255);
  Color _nonWaterColor = new Color32(171, 0, 0, 255);

  /// <summary>
  /// The half-unit offset puts the mesh at the center of the ceiled cell.
  /// </summary>
  float _offset = 0.5f;

  PathFind.Point _CellPos = new PathFind.Point(-1, -1);

  void Start()
  {
    _cachedMeshFilter = GetComponent<MeshFilter>();
   
    // The arrays match the mesh's vertex count because that is the length mesh.colors requires.
    _arrWaterColor = new Color[_cachedMeshFilter.mesh.vertexCount];
    _arrRegionColor = new Color[_cachedMeshFilter.mesh.vertexCount];
    _arrNonWaterColor = new Color[_cachedMeshFilter.mesh.vertexCount];
      
    FillColor(_arrWaterColor, _waterColor);
    FillColor(_arrRegionColor, _regionColor);
    FillColor(_arrNonWaterColor, _nonWaterColor);
  }

  public void Init(Transform target, float localOffsetX, float localOffsetY , int regionHalfSize , bool inregion)
  {
    this.target = target;
    _localOffsetX = localOffsetX;
    _localOffsetY = localOffsetY;
    _regionSize = regionHalfSize;
    _inRegion = inregion;
  }

  void FillColor(Color[] arr, Color col)
  {
    for (int i=0; i<arr.Length; i++)
      arr[i] = col;
  }

  void LateUpdate()
  {
    if (target == null)
      return;

    Vector3 targetPos = target.position;
    // With a target x of 3.2 and an offset of 1, Ceil(4.2) is 5, so the cell sits at 5.5.
    targetPos.x = Mathf.CeilToInt(targetPos.x + _localOffsetX) + _offset;
    targetPos.z = Mathf.CeilToInt(targetPos.z + _localOffsetY) + _offset;
    this.transform.position = targetPos;

    _CellPos.Set(targetPos);
    bool movable = FieldMapManager.Get(GameLogic.Field.FieldType.World).IsMovableZone(targetPos, 1);
    bool regionMovable = FieldMapManager.Get(GameLogic.Field.FieldType.World).IsRegionBuildableZone(targetPos, 1, _regionSize);
    bool inRegion = FieldMapManager.Get(GameLogic.Field.FieldType.World).InRegionMyGuildCompleteZone(targetPos, 1);

    // Priority order: an unmovable cell is red; so is one that fails the region-buildable check
    // when the region size is above 0, and one outside the guild region when the cell must be
    // inside it. Otherwise a cell in the region gets the region color, and any other cell gets the
    // water color.
    if (movable == false)
    {
      ChangeColor(_FieldCellStataus.eNonWater);
    }
    else if (_regionSize > 0 && regionMovable == false)
    {
      ChangeColor(_FieldCellStataus.eNonWater);
    }
    else if (_inRegion && inRegion == false)
    {
      ChangeColor(_FieldCellStataus.eNonWater);
    }
    else if (inRegion)
    {
      ChangeColor(_FieldCellStataus.eInRegion);
    }
    else
    {
      ChangeColor(_FieldCellStataus.eWater);
    }
  }

  void ChangeColor(_FieldCellStataus status)
  {
    // Mesh colors and layers are written only when the state changes, not on every frame.
    if (_status != status)
    {
      _status = status;

      if (_status == _FieldCellStataus.eNonWater)
      {
        _cachedMeshFilter.transform.SetLayersRecursively("C3");
        _cachedMeshFilter.mesh.colors = _arrNonWaterColor;
      }
      else if (_status == _FieldCellStataus.eInRegion)
      {
        _cachedMeshFilter.transform.SetLayersRecursively("C2");
        _cachedMeshFilter.mesh.colors = _arrRegionColor;
      }
      else
      {
        _cachedMeshFilter.transform.SetLayersRecursively("C2");
        _cachedMeshFilter.mesh.colors = _arrWaterColor;
      }
    }
  }
}
