// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Reads and builds a table whose only field, slot 0, is a vector of TreasureCollectionInfoData
/// tables.
/// </summary>
public sealed class TreasureCollectionInfoDatas : Table {
  public static TreasureCollectionInfoDatas GetRootAsTreasureCollectionInfoDatas(ByteBuffer _bb) { return GetRootAsTreasureCollectionInfoDatas(_bb, new TreasureCollectionInfoDatas()); }
  /// <summary>
  /// The int at the buffer's position is the distance from there to the root table.
  /// </summary>
  public static TreasureCollectionInfoDatas GetRootAsTreasureCollectionInfoDatas(ByteBuffer _bb, TreasureCollectionInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public TreasureCollectionInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __offset(4) finds field 0 in the vtable; 0 means the field was never written and reads as an
  /// empty vector.
  /// </summary>
  public int TreasureCollectionInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public TreasureCollectionInfoData GetTreasureCollectionInfos(int j) { return GetTreasureCollectionInfos(new TreasureCollectionInfoData(), j); }
  /// <summary>
  /// Each element is a 4-byte offset resolved by __indirect. obj is bound to that table and
  /// returned, and null comes back when the field is absent.
  /// </summary>
  public TreasureCollectionInfoData GetTreasureCollectionInfos(TreasureCollectionInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<TreasureCollectionInfoDatas> CreateTreasureCollectionInfoDatas(FlatBufferBuilder builder,
      VectorOffset treasureCollectionInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    TreasureCollectionInfoDatas.AddTreasureCollectionInfos(builder, treasureCollectionInfosOffset);
    return TreasureCollectionInfoDatas.EndTreasureCollectionInfoDatas(builder);
  }

  public static void StartTreasureCollectionInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// Default 0 matches the default VectorOffset, so an unset vector writes nothing.
  /// </summary>
  public static void AddTreasureCollectionInfos(FlatBufferBuilder builder, VectorOffset treasureCollectionInfosOffset) { builder.AddOffset(0, treasureCollectionInfosOffset.Value, 0); }
  /// <summary>
  /// The builder fills back to front, so adding in reverse keeps data[0] first.
  /// </summary>
  public static VectorOffset CreateTreasureCollectionInfosVector(FlatBufferBuilder builder, Offset<TreasureCollectionInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartTreasureCollectionInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<TreasureCollectionInfoDatas> EndTreasureCollectionInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<TreasureCollectionInfoDatas>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAs reads back.
  /// </summary>
  public static void FinishTreasureCollectionInfoDatasBuffer(FlatBufferBuilder builder, Offset<TreasureCollectionInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
