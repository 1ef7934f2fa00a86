/*
 * Wraps a FlatBuffers table whose single field is a vector of CraftEquipmentAppearanceInfoData
 * tables, and is used both to read that table and to build it. Reading starts from
 * GetRootAsCraftEquipmentAppearanceInfoDatas, which sets bb and bb_pos. After that, the indexed
 * getter and the length property find the vector through the table's vtable. Building must write
 * the child tables and their offset vector first. Only then come StartObject, adding the vector,
 * ending the table and finishing the buffer, because the builder can only point back at data it
 * has already written.
 */
namespace Datas
{

using global::System;
using global::FlatBuffers;

public sealed class CraftEquipmentAppearanceInfoDatas : Table {
  public CraftEquipmentAppearanceInfoDatas() {}
  public static CraftEquipmentAppearanceInfoDatas GetRootAsCraftEquipmentAppearanceInfoDatas(ByteBuffer _bb) { return GetRootAsCraftEquipmentAppearanceInfoDatas(_bb, new CraftEquipmentAppearanceInfoDatas()); }
  /// <summary>
  /// The 4 bytes at Position hold a root offset relative to Position, so a buffer at Position 0
  /// whose first int is 12 yields a table at byte 12.
  /// </summary>
  public static CraftEquipmentAppearanceInfoDatas GetRootAsCraftEquipmentAppearanceInfoDatas(ByteBuffer _bb, CraftEquipmentAppearanceInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CraftEquipmentAppearanceInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }
  public CraftEquipmentAppearanceInfoData GetCraftEquipmentAppearanceInfos(int j) { return GetCraftEquipmentAppearanceInfos(new CraftEquipmentAppearanceInfoData(), j); }
  /// <summary>
  /// A zero vtable entry means the vector was never written, so null is returned. j is not
  /// range-checked against CraftEquipmentAppearanceInfosLength.
  /// </summary>
  public CraftEquipmentAppearanceInfoData GetCraftEquipmentAppearanceInfos(CraftEquipmentAppearanceInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int CraftEquipmentAppearanceInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<CraftEquipmentAppearanceInfoDatas> CreateCraftEquipmentAppearanceInfoDatas(FlatBufferBuilder builder,
      VectorOffset craftEquipmentAppearanceInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    CraftEquipmentAppearanceInfoDatas.AddCraftEquipmentAppearanceInfos(builder, craftEquipmentAppearanceInfosOffset);
    return CraftEquipmentAppearanceInfoDatas.EndCraftEquipmentAppearanceInfoDatas(builder);
  }

  public static void StartCraftEquipmentAppearanceInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddCraftEquipmentAppearanceInfos(FlatBufferBuilder builder, VectorOffset craftEquipmentAppearanceInfosOffset) { builder.AddOffset(0, craftEquipmentAppearanceInfosOffset.Value, 0); }
  /// <summary>
  /// Offsets are pushed last to first because the builder fills its buffer backwards.
  /// </summary>
  public static VectorOffset CreateCraftEquipmentAppearanceInfosVector(FlatBufferBuilder builder, Offset<CraftEquipmentAppearanceInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartCraftEquipmentAppearanceInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<CraftEquipmentAppearanceInfoDatas> EndCraftEquipmentAppearanceInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CraftEquipmentAppearanceInfoDatas>(o);
  }
  public static void FinishCraftEquipmentAppearanceInfoDatasBuffer(FlatBufferBuilder builder, Offset<CraftEquipmentAppearanceInfoDatas> offset) { builder.Finish(offset.Value); }
}


}
