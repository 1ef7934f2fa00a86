// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Reads and writes a two-field reply table: an int Result at id 0 and a long TUserID at id 1.
/// Either field reads as 0 when the writer passed 0 or left it out.
/// </summary>
public sealed class GS_GUILD_INVITE_ACK : Table {
  public static GS_GUILD_INVITE_ACK GetRootAsGS_GUILD_INVITE_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_INVITE_ACK(_bb, new GS_GUILD_INVITE_ACK()); }
  public static GS_GUILD_INVITE_ACK GetRootAsGS_GUILD_INVITE_ACK(ByteBuffer _bb, GS_GUILD_INVITE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_INVITE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long TUserID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_GUILD_INVITE_ACK> CreateGS_GUILD_INVITE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long TUserID = 0) {
    builder.StartObject(2);
    // The 8-byte long goes in before the 4-byte int so it needs no padding to stay aligned; the
    // field ids come from the Add methods, not from this order.
    GS_GUILD_INVITE_ACK.AddTUserID(builder, TUserID);
    GS_GUILD_INVITE_ACK.AddResult(builder, Result);
    return GS_GUILD_INVITE_ACK.EndGS_GUILD_INVITE_ACK(builder);
  }

  public static void StartGS_GUILD_INVITE_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddTUserID(FlatBufferBuilder builder, long TUserID) { builder.AddLong(1, TUserID, 0); }
  public static Offset<GS_GUILD_INVITE_ACK> EndGS_GUILD_INVITE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_INVITE_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsGS_GUILD_INVITE_ACK reads at the buffer's Position.
  /// </summary>
  public static void FinishGS_GUILD_INVITE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_INVITE_ACK> offset) { builder.Finish(offset.Value); }
};


}
