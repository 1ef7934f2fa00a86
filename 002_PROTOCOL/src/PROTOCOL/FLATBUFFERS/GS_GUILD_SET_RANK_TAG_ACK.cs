// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Table with no fields: the message carries nothing except the fact that it is present.
/// </summary>
public sealed class GS_GUILD_SET_RANK_TAG_ACK : Table {
  public static GS_GUILD_SET_RANK_TAG_ACK GetRootAsGS_GUILD_SET_RANK_TAG_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_SET_RANK_TAG_ACK(_bb, new GS_GUILD_SET_RANK_TAG_ACK()); }
  /// <summary>
  /// Resolves the root the same way as the other tables: the offset stored at Position, added to
  /// Position.
  /// </summary>
  public static GS_GUILD_SET_RANK_TAG_ACK GetRootAsGS_GUILD_SET_RANK_TAG_ACK(ByteBuffer _bb, GS_GUILD_SET_RANK_TAG_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_SET_RANK_TAG_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  /// <summary>
  /// Opens and closes an object with zero slots, so only an empty vtable and the table header are
  /// written.
  /// </summary>
  public static Offset<GS_GUILD_SET_RANK_TAG_ACK> CreateGS_GUILD_SET_RANK_TAG_ACK(FlatBufferBuilder builder) {
    builder.StartObject(0);
    return GS_GUILD_SET_RANK_TAG_ACK.EndGS_GUILD_SET_RANK_TAG_ACK(builder);
  }

  public static void StartGS_GUILD_SET_RANK_TAG_ACK(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<GS_GUILD_SET_RANK_TAG_ACK> EndGS_GUILD_SET_RANK_TAG_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_SET_RANK_TAG_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset so that GetRootAsGS_GUILD_SET_RANK_TAG_ACK can later find the table at
  /// the buffer's Position. Call it once, after the table has been ended.
  /// </summary>
  public static void FinishGS_GUILD_SET_RANK_TAG_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_SET_RANK_TAG_ACK> offset) { builder.Finish(offset.Value); }
};


}
