/*
 * Wraps a FlatBuffers table whose only field is a 64-bit Version in slot 0. It is built with
 * CreateGS_RT_PATCH_FILE_REQ, or with the Start, AddVersion and End sequence, and then finished.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class GS_RT_PATCH_FILE_REQ : Table {
  public static GS_RT_PATCH_FILE_REQ GetRootAsGS_RT_PATCH_FILE_REQ(ByteBuffer _bb) { return GetRootAsGS_RT_PATCH_FILE_REQ(_bb, new GS_RT_PATCH_FILE_REQ()); }
  public static GS_RT_PATCH_FILE_REQ GetRootAsGS_RT_PATCH_FILE_REQ(ByteBuffer _bb, GS_RT_PATCH_FILE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_RT_PATCH_FILE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Returns 0 when the field is absent. Because AddVersion uses 0 as its default, a Version of 0
  /// is normally not stored and reads back the same way.
  /// </summary>
  public long Version { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_RT_PATCH_FILE_REQ> CreateGS_RT_PATCH_FILE_REQ(FlatBufferBuilder builder,
      long Version = 0) {
    builder.StartObject(1);
    GS_RT_PATCH_FILE_REQ.AddVersion(builder, Version);
    return GS_RT_PATCH_FILE_REQ.EndGS_RT_PATCH_FILE_REQ(builder);
  }

  public static void StartGS_RT_PATCH_FILE_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddVersion(FlatBufferBuilder builder, long Version) { builder.AddLong(0, Version, 0); }
  public static Offset<GS_RT_PATCH_FILE_REQ> EndGS_RT_PATCH_FILE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_RT_PATCH_FILE_REQ>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsGS_RT_PATCH_FILE_REQ expects to find at the buffer's
  /// position.
  /// </summary>
  public static void FinishGS_RT_PATCH_FILE_REQBuffer(FlatBufferBuilder builder, Offset<GS_RT_PATCH_FILE_REQ> offset) { builder.Finish(offset.Value); }
};


}
