/*
 * Wraps a FlatBuffers table whose only field, slot 0, is a vector of CLIENT_AUTO_REPAIR_DATA
 * tables. To write, build the element tables first and collect their offsets into a vector with
 * CreateAutoRepairDatasVector. Then pass that vector offset to CreateCLIENT_AUTO_REPAIR_DATAS.
 * Reading goes through AutoRepairDatasLength and GetAutoRepairDatas.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class CLIENT_AUTO_REPAIR_DATAS : Table {
  public static CLIENT_AUTO_REPAIR_DATAS GetRootAsCLIENT_AUTO_REPAIR_DATAS(ByteBuffer _bb) { return GetRootAsCLIENT_AUTO_REPAIR_DATAS(_bb, new CLIENT_AUTO_REPAIR_DATAS()); }
  public static CLIENT_AUTO_REPAIR_DATAS GetRootAsCLIENT_AUTO_REPAIR_DATAS(ByteBuffer _bb, CLIENT_AUTO_REPAIR_DATAS obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CLIENT_AUTO_REPAIR_DATAS __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public CLIENT_AUTO_REPAIR_DATA GetAutoRepairDatas(int j) { return GetAutoRepairDatas(new CLIENT_AUTO_REPAIR_DATA(), j); }
  /// <summary>
  /// Element j is a 4-byte relative offset lying j * 4 bytes past the vector start, and __indirect
  /// follows it to the table. j should be below AutoRepairDatasLength. Null comes back only when
  /// the vector field is absent.
  /// </summary>
  public CLIENT_AUTO_REPAIR_DATA GetAutoRepairDatas(CLIENT_AUTO_REPAIR_DATA obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int AutoRepairDatasLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<CLIENT_AUTO_REPAIR_DATAS> CreateCLIENT_AUTO_REPAIR_DATAS(FlatBufferBuilder builder,
      VectorOffset AutoRepairDatasOffset = default(VectorOffset)) {
    builder.StartObject(1);
    CLIENT_AUTO_REPAIR_DATAS.AddAutoRepairDatas(builder, AutoRepairDatasOffset);
    return CLIENT_AUTO_REPAIR_DATAS.EndCLIENT_AUTO_REPAIR_DATAS(builder);
  }

  public static void StartCLIENT_AUTO_REPAIR_DATAS(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddAutoRepairDatas(FlatBufferBuilder builder, VectorOffset AutoRepairDatasOffset) { builder.AddOffset(0, AutoRepairDatasOffset.Value, 0); }
  /// <summary>
  /// Offsets are pushed from the last element to the first because the builder writes backward, so
  /// data[0] reads back as index 0. An empty array gives a length-0 vector.
  /// </summary>
  public static VectorOffset CreateAutoRepairDatasVector(FlatBufferBuilder builder, Offset<CLIENT_AUTO_REPAIR_DATA>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartAutoRepairDatasVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<CLIENT_AUTO_REPAIR_DATAS> EndCLIENT_AUTO_REPAIR_DATAS(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CLIENT_AUTO_REPAIR_DATAS>(o);
  }
};


}
