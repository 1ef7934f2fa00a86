// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Root table of the trade item file: its single field, slot 0, is a vector of offsets to
/// TradeitemInfoData rows.
/// </summary>
public sealed class TradeitemInfoDatas : Table {
  public static TradeitemInfoDatas GetRootAsTradeitemInfoDatas(ByteBuffer _bb) { return GetRootAsTradeitemInfoDatas(_bb, new TradeitemInfoDatas()); }
  /// <summary>
  /// Reads the 4-byte root offset stored at the buffer's current position and adds that position to
  /// it to find the table.
  /// </summary>
  public static TradeitemInfoDatas GetRootAsTradeitemInfoDatas(ByteBuffer _bb, TradeitemInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public TradeitemInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Field slot 0 sits at vtable offset 4; __offset gives 0 when the field is absent, which reads
  /// as an empty list.
  /// </summary>
  public int TradeitemInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public TradeitemInfoData GetTradeitemInfos(int j) { return GetTradeitemInfos(new TradeitemInfoData(), j); }
  /// <summary>
  /// Each element is a 4-byte offset, so row j is found at the vector start plus j*4 and followed
  /// through __indirect; j is not checked against TradeitemInfosLength. Passing obj reuses one row
  /// object instead of allocating a new one.
  /// </summary>
  public TradeitemInfoData GetTradeitemInfos(TradeitemInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<TradeitemInfoDatas> CreateTradeitemInfoDatas(FlatBufferBuilder builder,
      VectorOffset tradeitemInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    TradeitemInfoDatas.AddTradeitemInfos(builder, tradeitemInfosOffset);
    return TradeitemInfoDatas.EndTradeitemInfoDatas(builder);
  }

  public static void StartTradeitemInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddTradeitemInfos(FlatBufferBuilder builder, VectorOffset tradeitemInfosOffset) { builder.AddOffset(0, tradeitemInfosOffset.Value, 0); }
  /// <summary>
  /// The builder writes back to front, so elements are added last first, which leaves data[0] at
  /// index 0; build this vector before StartTradeitemInfoDatas opens the table.
  /// </summary>
  public static VectorOffset CreateTradeitemInfosVector(FlatBufferBuilder builder, Offset<TradeitemInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartTradeitemInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<TradeitemInfoDatas> EndTradeitemInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<TradeitemInfoDatas>(o);
  }
  public static void FinishTradeitemInfoDatasBuffer(FlatBufferBuilder builder, Offset<TradeitemInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
