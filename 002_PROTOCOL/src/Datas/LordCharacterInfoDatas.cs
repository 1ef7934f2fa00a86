/*
 * Encodes and decodes a FlatBuffers table whose one field is a vector of LordCharacterInfoData
 * table references; it can be the root of its own buffer. Reading starts at
 * GetRootAsLordCharacterInfoDatas and walks elements by index up to LordCharacterInfosLength.
 * Building requires that the element tables and their vector already exist before StartObject(1)
 * opens this table.
 */
namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class LordCharacterInfoDatas : Table {
  public static LordCharacterInfoDatas GetRootAsLordCharacterInfoDatas(ByteBuffer _bb) { return GetRootAsLordCharacterInfoDatas(_bb, new LordCharacterInfoDatas()); }
  public static LordCharacterInfoDatas GetRootAsLordCharacterInfoDatas(ByteBuffer _bb, LordCharacterInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public LordCharacterInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public LordCharacterInfoData GetLordCharacterInfos(int j) { return GetLordCharacterInfos(new LordCharacterInfoData(), j); }
  /// <summary>
  /// When the field is present, __vector gives the start of the element data. Entry j sits at j * 4
  /// bytes from that start and holds a relative offset, which __indirect turns into the child
  /// table's position.
  /// </summary>
  public LordCharacterInfoData GetLordCharacterInfos(LordCharacterInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int LordCharacterInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<LordCharacterInfoDatas> CreateLordCharacterInfoDatas(FlatBufferBuilder builder,
      VectorOffset lordCharacterInfosOffset = default(VectorOffset)) {
    // The argument 1 is the field count, which sizes the vtable for the single slot that
    // AddLordCharacterInfos fills.
    builder.StartObject(1);
    LordCharacterInfoDatas.AddLordCharacterInfos(builder, lordCharacterInfosOffset);
    return LordCharacterInfoDatas.EndLordCharacterInfoDatas(builder);
  }

  public static void StartLordCharacterInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddLordCharacterInfos(FlatBufferBuilder builder, VectorOffset lordCharacterInfosOffset) { builder.AddOffset(0, lordCharacterInfosOffset.Value, 0); }
  /// <summary>
  /// Iterating from data.Length - 1 down to 0 counters the builder's back-to-front writing, so read
  /// order matches array order. An empty array yields a valid zero-length vector.
  /// </summary>
  public static VectorOffset CreateLordCharacterInfosVector(FlatBufferBuilder builder, Offset<LordCharacterInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartLordCharacterInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<LordCharacterInfoDatas> EndLordCharacterInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<LordCharacterInfoDatas>(o);
  }
  /// <summary>
  /// Records the root offset at the buffer start, and GetRootAsLordCharacterInfoDatas adds it to
  /// the position to find the table.
  /// </summary>
  public static void FinishLordCharacterInfoDatasBuffer(FlatBufferBuilder builder, Offset<LordCharacterInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
