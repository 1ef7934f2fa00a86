/*
 * Wraps a FlatBuffers table whose only field, slot 0, is a vector of offsets to TRADING_HISTORY
 * tables, so a reader can walk the list and a writer can assemble it. Each TRADING_HISTORY must be
 * finished with its own Create or End call before CreateTradingHistoryVector collects their
 * offsets, and that vector must exist before this table is started.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class ITEM_TRADING_HISTORY : Table {
  public ITEM_TRADING_HISTORY() { }
  public static ITEM_TRADING_HISTORY GetRootAsITEM_TRADING_HISTORY(ByteBuffer _bb) { return GetRootAsITEM_TRADING_HISTORY(_bb, new ITEM_TRADING_HISTORY()); }
  public static ITEM_TRADING_HISTORY GetRootAsITEM_TRADING_HISTORY(ByteBuffer _bb, ITEM_TRADING_HISTORY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ITEM_TRADING_HISTORY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Allocates a new child reader on every call; pass an instance to the other overload to reuse it
  /// while looping.
  /// </summary>
  public PROTOCOL.FLATBUFFERS.TRADING_HISTORY GetTradingHistory(int j) { return GetTradingHistory(new PROTOCOL.FLATBUFFERS.TRADING_HISTORY(), j); }
  /// <summary>
  /// Each element is a 4-byte relative offset, so element j sits at the vector data plus j * 4 (j =
  /// 2 reads at data + 8), and __indirect follows it to the child table. j is not checked against
  /// TradingHistoryLength, and an absent vector returns null.
  /// </summary>
  public PROTOCOL.FLATBUFFERS.TRADING_HISTORY GetTradingHistory(PROTOCOL.FLATBUFFERS.TRADING_HISTORY obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int TradingHistoryLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<ITEM_TRADING_HISTORY> CreateITEM_TRADING_HISTORY(FlatBufferBuilder builder,
      VectorOffset TradingHistoryOffset = default(VectorOffset)) {
    builder.StartObject(1);
    ITEM_TRADING_HISTORY.AddTradingHistory(builder, TradingHistoryOffset);
    return ITEM_TRADING_HISTORY.EndITEM_TRADING_HISTORY(builder);
  }

  public static void StartITEM_TRADING_HISTORY(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddTradingHistory(FlatBufferBuilder builder, VectorOffset TradingHistoryOffset) { builder.AddOffset(0, TradingHistoryOffset.Value, 0); }
  /// <summary>
  /// Offsets are added in reverse because the builder writes backward, so data[0] ends up as
  /// element 0; element size and alignment are both 4 bytes.
  /// </summary>
  public static VectorOffset CreateTradingHistoryVector(FlatBufferBuilder builder, Offset<PROTOCOL.FLATBUFFERS.TRADING_HISTORY>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartTradingHistoryVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<ITEM_TRADING_HISTORY> EndITEM_TRADING_HISTORY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ITEM_TRADING_HISTORY>(o);
  }
}


}
