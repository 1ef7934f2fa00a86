/*
 * Holds the reply to a market product-info refresh request: one int Result in slot 0, read through
 * GetRootAs and the Result getter.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// // Market(Payment)
/// //
/// // 계열별 마켓(결제) 사이트 상품 정보 갱신 응답
public sealed class GS_MARKET_INFO_ACK : Table {
  public static GS_MARKET_INFO_ACK GetRootAsGS_MARKET_INFO_ACK(ByteBuffer _bb) { return GetRootAsGS_MARKET_INFO_ACK(_bb, new GS_MARKET_INFO_ACK()); }
  public static GS_MARKET_INFO_ACK GetRootAsGS_MARKET_INFO_ACK(ByteBuffer _bb, GS_MARKET_INFO_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MARKET_INFO_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_MARKET_INFO_ACK> CreateGS_MARKET_INFO_ACK(FlatBufferBuilder builder,
      int Result = 0) {
    builder.StartObject(1);
    // A Result of 0 matches the default and is left out of the buffer. The getter returns 0 for a
    // missing slot, so the value still reads back as 0.
    GS_MARKET_INFO_ACK.AddResult(builder, Result);
    return GS_MARKET_INFO_ACK.EndGS_MARKET_INFO_ACK(builder);
  }

  public static void StartGS_MARKET_INFO_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static Offset<GS_MARKET_INFO_ACK> EndGS_MARKET_INFO_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MARKET_INFO_ACK>(o);
  }
  /// <summary>
  /// Must run after End and before the bytes are sent. Without it, GetRootAs has no root offset to
  /// read.
  /// </summary>
  public static void FinishGS_MARKET_INFO_ACKBuffer(FlatBufferBuilder builder, Offset<GS_MARKET_INFO_ACK> offset) { builder.Finish(offset.Value); }
};


}
