// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds three slots: int CurTradeCityKind (0), then int vectors TradeItemKind (1) and Tax (2).
/// </summary>
public sealed class GS_TRADECITY_TAX_SET_REQ : Table {
  public static GS_TRADECITY_TAX_SET_REQ GetRootAsGS_TRADECITY_TAX_SET_REQ(ByteBuffer _bb) { return GetRootAsGS_TRADECITY_TAX_SET_REQ(_bb, new GS_TRADECITY_TAX_SET_REQ()); }
  /// <summary>
  /// The table start is the int at Position plus Position. Passing obj reuses an existing wrapper.
  /// </summary>
  public static GS_TRADECITY_TAX_SET_REQ GetRootAsGS_TRADECITY_TAX_SET_REQ(ByteBuffer _bb, GS_TRADECITY_TAX_SET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TRADECITY_TAX_SET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 0 is at vtable offset 4, and it reads 0 when absent.
  /// </summary>
  public int CurTradeCityKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// TradeItemKind is slot 1, at vtable offset 6. This is where the ACK type keeps Tax.
  /// </summary>
  public int TradeItemKindLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Reads the 4-byte element at the vector start plus j*4. Keep j below TradeItemKindLength.
  /// </summary>
  public int GetTradeItemKind(int j) { int o = __offset(6); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetTradeItemKindBytes() { return __vector_as_arraysegment(6); }
  /// <summary>
  /// Tax is slot 2, at vtable offset 8. Its length is separate from TradeItemKindLength.
  /// </summary>
  public int TaxLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// The element stride is 4, so GetTax(1) reads 4 bytes past the vector start.
  /// </summary>
  public int GetTax(int j) { int o = __offset(8); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetTaxBytes() { return __vector_as_arraysegment(8); }

  /// <summary>
  /// Build both vectors first. A default offset leaves that vector out, and it then reads back with
  /// length 0.
  /// </summary>
  public static Offset<GS_TRADECITY_TAX_SET_REQ> CreateGS_TRADECITY_TAX_SET_REQ(FlatBufferBuilder builder,
      int CurTradeCityKind = 0,
      VectorOffset TradeItemKindOffset = default(VectorOffset),
      VectorOffset TaxOffset = default(VectorOffset)) {
    // The offsets are added in reverse slot order, then the int. All are 4 bytes, so no padding is
    // added between them.
    builder.StartObject(3);
    GS_TRADECITY_TAX_SET_REQ.AddTax(builder, TaxOffset);
    GS_TRADECITY_TAX_SET_REQ.AddTradeItemKind(builder, TradeItemKindOffset);
    GS_TRADECITY_TAX_SET_REQ.AddCurTradeCityKind(builder, CurTradeCityKind);
    return GS_TRADECITY_TAX_SET_REQ.EndGS_TRADECITY_TAX_SET_REQ(builder);
  }

  public static void StartGS_TRADECITY_TAX_SET_REQ(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddCurTradeCityKind(FlatBufferBuilder builder, int CurTradeCityKind) { builder.AddInt(0, CurTradeCityKind, 0); }
  public static void AddTradeItemKind(FlatBufferBuilder builder, VectorOffset TradeItemKindOffset) { builder.AddOffset(1, TradeItemKindOffset.Value, 0); }
  public static void AddTax(FlatBufferBuilder builder, VectorOffset TaxOffset) { builder.AddOffset(2, TaxOffset.Value, 0); }
  /// <summary>
  /// The loop runs in reverse because the builder fills from the end, which keeps data[0] at index
  /// 0.
  /// </summary>
  public static VectorOffset CreateTradeItemKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  /// <summary>
  /// The caller then adds numElems ints in reverse order and calls builder.EndVector.
  /// </summary>
  public static void StartTradeItemKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateTaxVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartTaxVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Closes the table and returns its position for a parent table or Finish.
  /// </summary>
  public static Offset<GS_TRADECITY_TAX_SET_REQ> EndGS_TRADECITY_TAX_SET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TRADECITY_TAX_SET_REQ>(o);
  }
};


}
