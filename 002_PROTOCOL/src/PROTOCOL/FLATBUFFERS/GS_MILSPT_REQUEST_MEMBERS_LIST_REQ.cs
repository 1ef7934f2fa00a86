/*
 * Wraps a FlatBuffers request table whose single slot holds a long GuildID. Decoding finds the
 * root table through the offset at the buffer's Position and reads GuildID when it is accessed.
 * Encoding uses Create, or uses Start, AddGuildID, End and Finish on one builder.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_MILSPT_REQUEST_MEMBERS_LIST_REQ : Table {
  public static GS_MILSPT_REQUEST_MEMBERS_LIST_REQ GetRootAsGS_MILSPT_REQUEST_MEMBERS_LIST_REQ(ByteBuffer _bb) { return GetRootAsGS_MILSPT_REQUEST_MEMBERS_LIST_REQ(_bb, new GS_MILSPT_REQUEST_MEMBERS_LIST_REQ()); }
  public static GS_MILSPT_REQUEST_MEMBERS_LIST_REQ GetRootAsGS_MILSPT_REQUEST_MEMBERS_LIST_REQ(ByteBuffer _bb, GS_MILSPT_REQUEST_MEMBERS_LIST_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MILSPT_REQUEST_MEMBERS_LIST_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// AddLong skips a GuildID of 0 unless the builder forces defaults, so the receiver cannot tell a
  /// zero from an omitted field.
  /// </summary>
  public long GuildID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_MILSPT_REQUEST_MEMBERS_LIST_REQ> CreateGS_MILSPT_REQUEST_MEMBERS_LIST_REQ(FlatBufferBuilder builder,
      long GuildID = 0) {
    builder.StartObject(1);
    GS_MILSPT_REQUEST_MEMBERS_LIST_REQ.AddGuildID(builder, GuildID);
    return GS_MILSPT_REQUEST_MEMBERS_LIST_REQ.EndGS_MILSPT_REQUEST_MEMBERS_LIST_REQ(builder);
  }

  public static void StartGS_MILSPT_REQUEST_MEMBERS_LIST_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(0, GuildID, 0); }
  public static Offset<GS_MILSPT_REQUEST_MEMBERS_LIST_REQ> EndGS_MILSPT_REQUEST_MEMBERS_LIST_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MILSPT_REQUEST_MEMBERS_LIST_REQ>(o);
  }
  /// <summary>
  /// Finish writes the root offset that GetRootAs later reads. Call it once, after End.
  /// </summary>
  public static void FinishGS_MILSPT_REQUEST_MEMBERS_LIST_REQBuffer(FlatBufferBuilder builder, Offset<GS_MILSPT_REQUEST_MEMBERS_LIST_REQ> offset) { builder.Finish(offset.Value); }
};

}
