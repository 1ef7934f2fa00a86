/*
 * Reads and builds a FlatBuffers table that carries a single vector of CraftEquipmentSlotData
 * entries. Reading goes through GetRootAsCraftEquipmentSlotDatas, then the length property and the
 * per-index getter, which rebinds a CraftEquipmentSlotData to each element. Building writes the
 * slot tables, then their offset vector, then this one-field table, and finally finishes the
 * buffer.
 */
namespace Datas
{

using global::System;
using global::FlatBuffers;

public sealed class CraftEquipmentSlotDatas : Table {
  public CraftEquipmentSlotDatas() {}
  public static CraftEquipmentSlotDatas GetRootAsCraftEquipmentSlotDatas(ByteBuffer _bb) { return GetRootAsCraftEquipmentSlotDatas(_bb, new CraftEquipmentSlotDatas()); }
  public static CraftEquipmentSlotDatas GetRootAsCraftEquipmentSlotDatas(ByteBuffer _bb, CraftEquipmentSlotDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CraftEquipmentSlotDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }
  public CraftEquipmentSlotData GetCraftEquipmentSlots(int j) { return GetCraftEquipmentSlots(new CraftEquipmentSlotData(), j); }
  /// <summary>
  /// Passing the same obj on every call avoids allocating a new accessor per element. The returned
  /// instance is that obj, now pointing at element j.
  /// </summary>
  public CraftEquipmentSlotData GetCraftEquipmentSlots(CraftEquipmentSlotData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int CraftEquipmentSlotsLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<CraftEquipmentSlotDatas> CreateCraftEquipmentSlotDatas(FlatBufferBuilder builder,
      VectorOffset craftEquipmentSlotsOffset = default(VectorOffset)) {
    builder.StartObject(1);
    CraftEquipmentSlotDatas.AddCraftEquipmentSlots(builder, craftEquipmentSlotsOffset);
    return CraftEquipmentSlotDatas.EndCraftEquipmentSlotDatas(builder);
  }

  public static void StartCraftEquipmentSlotDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddCraftEquipmentSlots(FlatBufferBuilder builder, VectorOffset craftEquipmentSlotsOffset) { builder.AddOffset(0, craftEquipmentSlotsOffset.Value, 0); }
  /// <summary>
  /// StartVector(4, n, 4) reserves n entries of 4 bytes each, 4-aligned. With 3 offsets, data[2] is
  /// written first and data[0] last, so index 0 reads back as data[0].
  /// </summary>
  public static VectorOffset CreateCraftEquipmentSlotsVector(FlatBufferBuilder builder, Offset<CraftEquipmentSlotData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this call the caller adds the numElems offsets itself, in reverse order, and closes with
  /// EndVector.
  /// </summary>
  public static void StartCraftEquipmentSlotsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<CraftEquipmentSlotDatas> EndCraftEquipmentSlotDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CraftEquipmentSlotDatas>(o);
  }
  public static void FinishCraftEquipmentSlotDatasBuffer(FlatBufferBuilder builder, Offset<CraftEquipmentSlotDatas> offset) { builder.Finish(offset.Value); }
}


}
