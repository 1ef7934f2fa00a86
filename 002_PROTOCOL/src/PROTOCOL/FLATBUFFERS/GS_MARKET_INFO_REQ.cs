/*
 * Holds a market product-info refresh request, with the user ID as a long in slot 0 and the market
 * type as an int in slot 1. Writers use Create, or the Start, Add and End sequence, and then
 * Finish. Readers use GetRootAs and the two getters.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// // Market(Payment)
/// //
/// // 계열별 마켓(결제) 사이트 상품 정보 갱신 요청
public sealed class GS_MARKET_INFO_REQ : Table {
  public static GS_MARKET_INFO_REQ GetRootAsGS_MARKET_INFO_REQ(ByteBuffer _bb) { return GetRootAsGS_MARKET_INFO_REQ(_bb, new GS_MARKET_INFO_REQ()); }
  public static GS_MARKET_INFO_REQ GetRootAsGS_MARKET_INFO_REQ(ByteBuffer _bb, GS_MARKET_INFO_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MARKET_INFO_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Any int is stored as given, and an absent slot reads as 0.
  /// </summary>
  public int MarketType { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_MARKET_INFO_REQ> CreateGS_MARKET_INFO_REQ(FlatBufferBuilder builder,
      long UserID = 0,
      int MarketType = 0) {
    builder.StartObject(2);
    // The 8-byte long goes in before the 4-byte int, so the int does not force padding ahead of
    // the long.
    GS_MARKET_INFO_REQ.AddUserID(builder, UserID);
    GS_MARKET_INFO_REQ.AddMarketType(builder, MarketType);
    return GS_MARKET_INFO_REQ.EndGS_MARKET_INFO_REQ(builder);
  }

  public static void StartGS_MARKET_INFO_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static void AddMarketType(FlatBufferBuilder builder, int MarketType) { builder.AddInt(1, MarketType, 0); }
  public static Offset<GS_MARKET_INFO_REQ> EndGS_MARKET_INFO_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MARKET_INFO_REQ>(o);
  }
  public static void FinishGS_MARKET_INFO_REQBuffer(FlatBufferBuilder builder, Offset<GS_MARKET_INFO_REQ> offset) { builder.Finish(offset.Value); }
};


}
