using System.Collections.Generic;

/// <summary>
/// The workshop's last confirmed choice (slots, material grade, equipment type and the materials
/// in each slot), kept so the workshop can open with it again.
/// </summary>
public class EquipMaterialStoredData
{
    public class StoredMaterialInfo
    {
        public int _kind;
        public int _count;
    }

    public int _slotCount;
    public int _materialGrade;
    public int _equipType;

    StoredMaterialInfo[] _materials;

    public bool IsStored
    {
        get { return _materials != null; }
    }

    public void SetStoredMaterialData(short slotCount, int grade, int equipType, List<int> kinds, List<int> counts)
    {
        _slotCount = slotCount;
        _materialGrade = grade;
        _equipType = equipType;
        int size = kinds != null ? kinds.Count : 0;
        _materials = new StoredMaterialInfo[size];
        for (int i = 0; i < size; ++i)
            _materials[i] = new StoredMaterialInfo { _kind = kinds[i], _count = counts != null && i < counts.Count ? counts[i] : 0 };
    }

    public StoredMaterialInfo[] GetStoredMaterialData()
    {
        return _materials;
    }

    public void Reset()
    {
        _slotCount = 0;
        _materialGrade = 0;
        _equipType = 0;
        _materials = null;
    }
}
