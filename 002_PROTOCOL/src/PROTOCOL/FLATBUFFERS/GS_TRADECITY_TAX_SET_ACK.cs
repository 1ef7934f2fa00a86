// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds four slots: int CityKind (0), int vectors Tax (1) and TradeItemKind (2), and long
/// StartTime (3). In GS_TRADECITY_TAX_SET_REQ, Tax and TradeItemKind sit in the opposite slots, so
/// each type's own helpers must be used.
/// </summary>
public sealed class GS_TRADECITY_TAX_SET_ACK : Table {
  public static GS_TRADECITY_TAX_SET_ACK GetRootAsGS_TRADECITY_TAX_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_TRADECITY_TAX_SET_ACK(_bb, new GS_TRADECITY_TAX_SET_ACK()); }
  /// <summary>
  /// The table start is the int at Position plus Position. The buffer must start at a finished
  /// root.
  /// </summary>
  public static GS_TRADECITY_TAX_SET_ACK GetRootAsGS_TRADECITY_TAX_SET_ACK(ByteBuffer _bb, GS_TRADECITY_TAX_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TRADECITY_TAX_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 0 is at vtable offset 4, and an absent field reads as 0.
  /// </summary>
  public int CityKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TaxLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Each element is 4 bytes, so GetTax(3) reads 12 bytes past the vector start. Nothing here ties
  /// TaxLength to TradeItemKindLength, so readers that pair the two by index must check both
  /// lengths.
  /// </summary>
  public int GetTax(int j) { int o = __offset(6); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetTaxBytes() { return __vector_as_arraysegment(6); }
  public int TradeItemKindLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Slot 2 is at vtable offset 8, with the same 4-byte element stride as Tax.
  /// </summary>
  public int GetTradeItemKind(int j) { int o = __offset(8); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetTradeItemKindBytes() { return __vector_as_arraysegment(8); }
  /// <summary>
  /// StartTime is a long in slot 3, at vtable offset 10. This differs from the int StartTime in
  /// GS_TRADECITY_STATENOTICE_ALARM_ACK.
  /// </summary>
  public long StartTime { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  /// <summary>
  /// Both int vectors must be created before this call, because the builder cannot nest a vector
  /// inside an open table.
  /// </summary>
  public static Offset<GS_TRADECITY_TAX_SET_ACK> CreateGS_TRADECITY_TAX_SET_ACK(FlatBufferBuilder builder,
      int CityKind = 0,
      VectorOffset TaxOffset = default(VectorOffset),
      VectorOffset TradeItemKindOffset = default(VectorOffset),
      long StartTime = 0) {
    // The 8-byte long is added first, then the 4-byte offsets and the int. Largest-first ordering
    // avoids padding between fields.
    builder.StartObject(4);
    GS_TRADECITY_TAX_SET_ACK.AddStartTime(builder, StartTime);
    GS_TRADECITY_TAX_SET_ACK.AddTradeItemKind(builder, TradeItemKindOffset);
    GS_TRADECITY_TAX_SET_ACK.AddTax(builder, TaxOffset);
    GS_TRADECITY_TAX_SET_ACK.AddCityKind(builder, CityKind);
    return GS_TRADECITY_TAX_SET_ACK.EndGS_TRADECITY_TAX_SET_ACK(builder);
  }

  public static void StartGS_TRADECITY_TAX_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(4); }
  /// <summary>
  /// CityKind is written at slot 0. A value of 0 is left out and still reads back as 0.
  /// </summary>
  public static void AddCityKind(FlatBufferBuilder builder, int CityKind) { builder.AddInt(0, CityKind, 0); }
  public static void AddTax(FlatBufferBuilder builder, VectorOffset TaxOffset) { builder.AddOffset(1, TaxOffset.Value, 0); }
  public static void AddTradeItemKind(FlatBufferBuilder builder, VectorOffset TradeItemKindOffset) { builder.AddOffset(2, TradeItemKindOffset.Value, 0); }
  public static void AddStartTime(FlatBufferBuilder builder, long StartTime) { builder.AddLong(3, StartTime, 0); }
  /// <summary>
  /// Pushes the elements from last to first, so data[0] lands at index 0. An empty array still
  /// creates a zero-length vector.
  /// </summary>
  public static VectorOffset CreateTaxVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  /// <summary>
  /// After this call, add numElems ints in reverse order, then call builder.EndVector.
  /// </summary>
  public static void StartTaxVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateTradeItemKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartTradeItemKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Closes the four-slot table and returns its position for Finish.
  /// </summary>
  public static Offset<GS_TRADECITY_TAX_SET_ACK> EndGS_TRADECITY_TAX_SET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TRADECITY_TAX_SET_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset once the table is complete. It must be the last step on the builder.
  /// </summary>
  public static void FinishGS_TRADECITY_TAX_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_TRADECITY_TAX_SET_ACK> offset) { builder.Finish(offset.Value); }
};


}
