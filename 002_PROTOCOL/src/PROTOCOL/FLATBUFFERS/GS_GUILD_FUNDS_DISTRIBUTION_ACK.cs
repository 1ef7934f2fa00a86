// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Reads and writes a reply table of three 4-byte ints, Funds, Result and ServerTime, at ids 0 to 2
/// and vtable slots 4, 6 and 8. Absent fields read as 0. Because zero values are not written by
/// default, a Result of 0 and a missing Result look the same to a reader.
/// </summary>
public sealed class GS_GUILD_FUNDS_DISTRIBUTION_ACK : Table {
  public static GS_GUILD_FUNDS_DISTRIBUTION_ACK GetRootAsGS_GUILD_FUNDS_DISTRIBUTION_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_FUNDS_DISTRIBUTION_ACK(_bb, new GS_GUILD_FUNDS_DISTRIBUTION_ACK()); }
  public static GS_GUILD_FUNDS_DISTRIBUTION_ACK GetRootAsGS_GUILD_FUNDS_DISTRIBUTION_ACK(ByteBuffer _bb, GS_GUILD_FUNDS_DISTRIBUTION_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_FUNDS_DISTRIBUTION_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Funds is an int here, unlike the long Funds in GS_GUILD_DETAILINFO_ACK, so values above
  /// 2,147,483,647 cannot be carried in this message.
  /// </summary>
  public int Funds { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Result { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ServerTime { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_GUILD_FUNDS_DISTRIBUTION_ACK> CreateGS_GUILD_FUNDS_DISTRIBUTION_ACK(FlatBufferBuilder builder,
      int Funds = 0,
      int Result = 0,
      int ServerTime = 0) {
    // All three fields are ints, so adding them in reverse id order gives the same padding as any
    // other order.
    builder.StartObject(3);
    GS_GUILD_FUNDS_DISTRIBUTION_ACK.AddServerTime(builder, ServerTime);
    GS_GUILD_FUNDS_DISTRIBUTION_ACK.AddResult(builder, Result);
    GS_GUILD_FUNDS_DISTRIBUTION_ACK.AddFunds(builder, Funds);
    return GS_GUILD_FUNDS_DISTRIBUTION_ACK.EndGS_GUILD_FUNDS_DISTRIBUTION_ACK(builder);
  }

  public static void StartGS_GUILD_FUNDS_DISTRIBUTION_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddFunds(FlatBufferBuilder builder, int Funds) { builder.AddInt(0, Funds, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(1, Result, 0); }
  public static void AddServerTime(FlatBufferBuilder builder, int ServerTime) { builder.AddInt(2, ServerTime, 0); }
  public static Offset<GS_GUILD_FUNDS_DISTRIBUTION_ACK> EndGS_GUILD_FUNDS_DISTRIBUTION_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_FUNDS_DISTRIBUTION_ACK>(o);
  }
  /// <summary>
  /// Must run before the bytes are read with GetRootAsGS_GUILD_FUNDS_DISTRIBUTION_ACK, which starts
  /// from the root offset written here.
  /// </summary>
  public static void FinishGS_GUILD_FUNDS_DISTRIBUTION_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_FUNDS_DISTRIBUTION_ACK> offset) { builder.Finish(offset.Value); }
};


}
