using System.Collections.Generic;

/// <summary>
/// Written from its callers: the equipment recipe last confirmed in the workshop (equipment type,
/// material grade, slot count and the material kinds and counts per slot), kept so the workshop
/// can offer it again the next time it opens. Reset forgets it.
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

	private StoredMaterialInfo[] _materials;

	public bool IsStored
	{
		get { return _materials != null; }
	}

	/// <summary>Stores one material per slot; kinds and counts go by the same index.</summary>
	public void SetStoredMaterialData(int slotCount, int grade, int equipType, List<int> kinds, List<int> counts)
	{
		_slotCount = slotCount;
		_materialGrade = grade;
		_equipType = equipType;

		int size = kinds == null ? 0 : kinds.Count;
		_materials = new StoredMaterialInfo[size];
		for (int i = 0; i < size; ++i)
		{
			_materials[i] = new StoredMaterialInfo();
			_materials[i]._kind = kinds[i];
			_materials[i]._count = (counts != null && i < counts.Count) ? counts[i] : 0;
		}
	}

	/// <summary>The stored materials by slot, or null when nothing is stored.</summary>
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
