/*
 * Holds one 64-bit UID in slot 0 of a FlatBuffers table. CreateGS_ROLLING_MESSAGE_REQ builds it in
 * one call, and FinishGS_ROLLING_MESSAGE_REQBuffer then writes the root offset that
 * GetRootAsGS_ROLLING_MESSAGE_REQ reads back.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class GS_ROLLING_MESSAGE_REQ : Table {
  public static GS_ROLLING_MESSAGE_REQ GetRootAsGS_ROLLING_MESSAGE_REQ(ByteBuffer _bb) { return GetRootAsGS_ROLLING_MESSAGE_REQ(_bb, new GS_ROLLING_MESSAGE_REQ()); }
  public static GS_ROLLING_MESSAGE_REQ GetRootAsGS_ROLLING_MESSAGE_REQ(ByteBuffer _bb, GS_ROLLING_MESSAGE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_ROLLING_MESSAGE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// A missing field reads as 0, and AddUID passes 0 as the default. A UID of 0 is therefore
  /// normally left out of the buffer, yet it still reads back as 0.
  /// </summary>
  public long UID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_ROLLING_MESSAGE_REQ> CreateGS_ROLLING_MESSAGE_REQ(FlatBufferBuilder builder,
      long UID = 0) {
    builder.StartObject(1);
    GS_ROLLING_MESSAGE_REQ.AddUID(builder, UID);
    return GS_ROLLING_MESSAGE_REQ.EndGS_ROLLING_MESSAGE_REQ(builder);
  }

  public static void StartGS_ROLLING_MESSAGE_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(0, UID, 0); }
  public static Offset<GS_ROLLING_MESSAGE_REQ> EndGS_ROLLING_MESSAGE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_ROLLING_MESSAGE_REQ>(o);
  }
  public static void FinishGS_ROLLING_MESSAGE_REQBuffer(FlatBufferBuilder builder, Offset<GS_ROLLING_MESSAGE_REQ> offset) { builder.Finish(offset.Value); }
};


}
