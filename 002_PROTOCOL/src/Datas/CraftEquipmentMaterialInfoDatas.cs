/*
 * Gives typed access to a FlatBuffers table whose single field is a list of
 * CraftEquipmentMaterialInfoData tables, along with the static helpers that build one. A reader
 * binds the object with GetRootAsCraftEquipmentMaterialInfoDatas and then asks for
 * CraftEquipmentMaterialInfosLength and for items by index. A writer builds each element table and
 * packs their offsets with CreateCraftEquipmentMaterialInfosVector. It then creates this table and
 * calls FinishCraftEquipmentMaterialInfoDatasBuffer so the root offset is written.
 */
namespace Datas
{

using global::System;
using global::FlatBuffers;

public sealed class CraftEquipmentMaterialInfoDatas : Table {
  public CraftEquipmentMaterialInfoDatas() {}
  public static CraftEquipmentMaterialInfoDatas GetRootAsCraftEquipmentMaterialInfoDatas(ByteBuffer _bb) { return GetRootAsCraftEquipmentMaterialInfoDatas(_bb, new CraftEquipmentMaterialInfoDatas()); }
  public static CraftEquipmentMaterialInfoDatas GetRootAsCraftEquipmentMaterialInfoDatas(ByteBuffer _bb, CraftEquipmentMaterialInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CraftEquipmentMaterialInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }
  public CraftEquipmentMaterialInfoData GetCraftEquipmentMaterialInfos(int j) { return GetCraftEquipmentMaterialInfos(new CraftEquipmentMaterialInfoData(), j); }
  /// <summary>
  /// Each vector slot holds a 4-byte offset relative to itself. Item j is found at the vector's
  /// data start plus j*4 and dereferenced with __indirect, and the passed object is then rebound to
  /// it.
  /// </summary>
  public CraftEquipmentMaterialInfoData GetCraftEquipmentMaterialInfos(CraftEquipmentMaterialInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// A missing field reads as an empty list, length 0, rather than failing.
  /// </summary>
  public int CraftEquipmentMaterialInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<CraftEquipmentMaterialInfoDatas> CreateCraftEquipmentMaterialInfoDatas(FlatBufferBuilder builder,
      VectorOffset craftEquipmentMaterialInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    // The offset goes into field slot 0, which the reader looks up at vtable offset 4 (4 + 2*0).
    CraftEquipmentMaterialInfoDatas.AddCraftEquipmentMaterialInfos(builder, craftEquipmentMaterialInfosOffset);
    return CraftEquipmentMaterialInfoDatas.EndCraftEquipmentMaterialInfoDatas(builder);
  }

  public static void StartCraftEquipmentMaterialInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddCraftEquipmentMaterialInfos(FlatBufferBuilder builder, VectorOffset craftEquipmentMaterialInfosOffset) { builder.AddOffset(0, craftEquipmentMaterialInfosOffset.Value, 0); }
  public static VectorOffset CreateCraftEquipmentMaterialInfosVector(FlatBufferBuilder builder, Offset<CraftEquipmentMaterialInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartCraftEquipmentMaterialInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<CraftEquipmentMaterialInfoDatas> EndCraftEquipmentMaterialInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CraftEquipmentMaterialInfoDatas>(o);
  }
  public static void FinishCraftEquipmentMaterialInfoDatasBuffer(FlatBufferBuilder builder, Offset<CraftEquipmentMaterialInfoDatas> offset) { builder.Finish(offset.Value); }
}


}
