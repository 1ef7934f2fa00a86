// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds the list of TradecityInfoData tables in a one-slot root whose field is a vector of 4-byte
/// offsets. Unlike the other list wrappers here, it also offers FinishTradecityInfoDatasBuffer.
/// That call writes the root offset needed to read the buffer back with
/// GetRootAsTradecityInfoDatas. The write order is element tables, CreateTradecityInfosVector,
/// CreateTradecityInfoDatas, then Finish.
/// </summary>
public sealed class TradecityInfoDatas : Table {
  public static TradecityInfoDatas GetRootAsTradecityInfoDatas(ByteBuffer _bb) { return GetRootAsTradecityInfoDatas(_bb, new TradecityInfoDatas()); }
  public static TradecityInfoDatas GetRootAsTradecityInfoDatas(ByteBuffer _bb, TradecityInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public TradecityInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// 0 when the vector slot is absent.
  /// </summary>
  public int TradecityInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public TradecityInfoData GetTradecityInfos(int j) { return GetTradecityInfos(new TradecityInfoData(), j); }
  /// <summary>
  /// Index 4 reads at vector start + 16, then __indirect resolves the stored relative offset. j is
  /// not bounds-checked. Null for an absent vector.
  /// </summary>
  public TradecityInfoData GetTradecityInfos(TradecityInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  /// <summary>
  /// The default offset of 0 is skipped, leaving an empty list.
  /// </summary>
  public static Offset<TradecityInfoDatas> CreateTradecityInfoDatas(FlatBufferBuilder builder,
      VectorOffset tradecityInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    TradecityInfoDatas.AddTradecityInfos(builder, tradecityInfosOffset);
    return TradecityInfoDatas.EndTradecityInfoDatas(builder);
  }

  public static void StartTradecityInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddTradecityInfos(FlatBufferBuilder builder, VectorOffset tradecityInfosOffset) { builder.AddOffset(0, tradecityInfosOffset.Value, 0); }
  /// <summary>
  /// Added from the last index down because the builder prepends, so data[0] reads as index 0.
  /// </summary>
  public static VectorOffset CreateTradecityInfosVector(FlatBufferBuilder builder, Offset<TradecityInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// Requires numElems offsets added in reverse, followed by builder.EndVector.
  /// </summary>
  public static void StartTradecityInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<TradecityInfoDatas> EndTradecityInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<TradecityInfoDatas>(o);
  }
  /// <summary>
  /// Call after EndTradecityInfoDatas. It stores the root offset at the buffer's start, the value
  /// the GetRootAs methods add to Position.
  /// </summary>
  public static void FinishTradecityInfoDatasBuffer(FlatBufferBuilder builder, Offset<TradecityInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
