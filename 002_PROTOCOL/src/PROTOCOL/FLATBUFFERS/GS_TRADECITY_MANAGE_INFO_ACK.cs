/*
 * Reads and writes one FlatBuffers table with eight fields: two 8-byte numbers, two 4-byte ints,
 * three child tables and one vector of child tables. GetRootAs turns a finished buffer into a
 * view. Its getters look each field up through the vtable and return zero or null when the field
 * is absent. To write, build the child tables and the vector first. Then run Start, the Add calls
 * and End on the same builder, and call Finish to store the root offset that GetRootAs later
 * reads.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_TRADECITY_MANAGE_INFO_ACK : Table {
  public static GS_TRADECITY_MANAGE_INFO_ACK GetRootAsGS_TRADECITY_MANAGE_INFO_ACK(ByteBuffer _bb) { return GetRootAsGS_TRADECITY_MANAGE_INFO_ACK(_bb, new GS_TRADECITY_MANAGE_INFO_ACK()); }
  /// <summary>
  /// Reads the 4-byte root offset stored at the buffer's current position and adds that position,
  /// so with Position 0 and a stored value of 12 the table starts at byte 12. The obj overload lets
  /// a caller reuse one instance instead of allocating a new one.
  /// </summary>
  public static GS_TRADECITY_MANAGE_INFO_ACK GetRootAsGS_TRADECITY_MANAGE_INFO_ACK(ByteBuffer _bb, GS_TRADECITY_MANAGE_INFO_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TRADECITY_MANAGE_INFO_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Each getter passes its vtable slot, 4 + 2 * field index, to __offset, which returns 0 when the
  /// field was not written. Result is field 0 at slot 4, so a message built with Result 0 reads
  /// back 0 either way.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long CityKind { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public GUILD Guild { get { return GetGuild(new GUILD()); } }
  /// <summary>
  /// A child table is stored as a relative offset, so __indirect follows it to the child's start,
  /// and the returned GUILD reads from this same buffer.
  /// </summary>
  public GUILD GetGuild(GUILD obj) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public TRADECITY TradeCity { get { return GetTradeCity(new TRADECITY()); } }
  public TRADECITY GetTradeCity(TRADECITY obj) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public ITEM_TRADING_HISTORY GetItemTradingHistory(int j) { return GetItemTradingHistory(new ITEM_TRADING_HISTORY(), j); }
  /// <summary>
  /// The vector holds 4-byte offsets, so element j sits at the data start plus j * 4 and is
  /// followed with __indirect. j is expected to lie between 0 and ItemTradingHistoryLength - 1.
  /// </summary>
  public ITEM_TRADING_HISTORY GetItemTradingHistory(ITEM_TRADING_HISTORY obj, int j) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ItemTradingHistoryLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  public TRADE_CITY_LOG TradeCityLog { get { return GetTradeCityLog(new TRADE_CITY_LOG()); } }
  public TRADE_CITY_LOG GetTradeCityLog(TRADE_CITY_LOG obj) { int o = __offset(14); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public long GuildBattlePower { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int GuildMemberNum { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_TRADECITY_MANAGE_INFO_ACK> CreateGS_TRADECITY_MANAGE_INFO_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long CityKind = 0,
      Offset<GUILD> GuildOffset = default(Offset<GUILD>),
      Offset<TRADECITY> TradeCityOffset = default(Offset<TRADECITY>),
      VectorOffset ItemTradingHistoryOffset = default(VectorOffset),
      Offset<TRADE_CITY_LOG> TradeCityLogOffset = default(Offset<TRADE_CITY_LOG>),
      long GuildBattlePower = 0,
      int GuildMemberNum = 0) {
    // Both 8-byte fields are added first and the 4-byte ones after, so the builder needs less
    // alignment padding. The offsets passed in must already exist, because the builder does not
    // allow one table to be started while another is open.
    builder.StartObject(8);
    GS_TRADECITY_MANAGE_INFO_ACK.AddGuildBattlePower(builder, GuildBattlePower);
    GS_TRADECITY_MANAGE_INFO_ACK.AddCityKind(builder, CityKind);
    GS_TRADECITY_MANAGE_INFO_ACK.AddGuildMemberNum(builder, GuildMemberNum);
    GS_TRADECITY_MANAGE_INFO_ACK.AddTradeCityLog(builder, TradeCityLogOffset);
    GS_TRADECITY_MANAGE_INFO_ACK.AddItemTradingHistory(builder, ItemTradingHistoryOffset);
    GS_TRADECITY_MANAGE_INFO_ACK.AddTradeCity(builder, TradeCityOffset);
    GS_TRADECITY_MANAGE_INFO_ACK.AddGuild(builder, GuildOffset);
    GS_TRADECITY_MANAGE_INFO_ACK.AddResult(builder, Result);
    return GS_TRADECITY_MANAGE_INFO_ACK.EndGS_TRADECITY_MANAGE_INFO_ACK(builder);
  }

  public static void StartGS_TRADECITY_MANAGE_INFO_ACK(FlatBufferBuilder builder) { builder.StartObject(8); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddCityKind(FlatBufferBuilder builder, long CityKind) { builder.AddLong(1, CityKind, 0); }
  public static void AddGuild(FlatBufferBuilder builder, Offset<GUILD> GuildOffset) { builder.AddOffset(2, GuildOffset.Value, 0); }
  public static void AddTradeCity(FlatBufferBuilder builder, Offset<TRADECITY> TradeCityOffset) { builder.AddOffset(3, TradeCityOffset.Value, 0); }
  public static void AddItemTradingHistory(FlatBufferBuilder builder, VectorOffset ItemTradingHistoryOffset) { builder.AddOffset(4, ItemTradingHistoryOffset.Value, 0); }
  /// <summary>
  /// The builder writes from the end of the buffer toward the front, so adding offsets from last to
  /// first keeps the array order. For [a, b, c] it adds c, b, a, and readers see a, b, c.
  /// </summary>
  public static VectorOffset CreateItemTradingHistoryVector(FlatBufferBuilder builder, Offset<ITEM_TRADING_HISTORY>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartItemTradingHistoryVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddTradeCityLog(FlatBufferBuilder builder, Offset<TRADE_CITY_LOG> TradeCityLogOffset) { builder.AddOffset(5, TradeCityLogOffset.Value, 0); }
  public static void AddGuildBattlePower(FlatBufferBuilder builder, long GuildBattlePower) { builder.AddLong(6, GuildBattlePower, 0); }
  public static void AddGuildMemberNum(FlatBufferBuilder builder, int GuildMemberNum) { builder.AddInt(7, GuildMemberNum, 0); }
  public static Offset<GS_TRADECITY_MANAGE_INFO_ACK> EndGS_TRADECITY_MANAGE_INFO_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TRADECITY_MANAGE_INFO_ACK>(o);
  }
  public static void FinishGS_TRADECITY_MANAGE_INFO_ACKBuffer(FlatBufferBuilder builder, Offset<GS_TRADECITY_MANAGE_INFO_ACK> offset) { builder.Finish(offset.Value); }
}


}
