/*
 * Reads and writes a one-field FlatBuffers table holding a 64-bit Version in slot 0. Readers get
 * the table through GetRootAsGS_RT_PATCH_VERSION_NFY; writers use CreateGS_RT_PATCH_VERSION_NFY
 * followed by FinishGS_RT_PATCH_VERSION_NFYBuffer.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class GS_RT_PATCH_VERSION_NFY : Table {
  public static GS_RT_PATCH_VERSION_NFY GetRootAsGS_RT_PATCH_VERSION_NFY(ByteBuffer _bb) { return GetRootAsGS_RT_PATCH_VERSION_NFY(_bb, new GS_RT_PATCH_VERSION_NFY()); }
  public static GS_RT_PATCH_VERSION_NFY GetRootAsGS_RT_PATCH_VERSION_NFY(ByteBuffer _bb, GS_RT_PATCH_VERSION_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_RT_PATCH_VERSION_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable entry 4 is slot 0. __offset returns 0 when the sender left the field out, and the
  /// getter then yields 0.
  /// </summary>
  public long Version { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_RT_PATCH_VERSION_NFY> CreateGS_RT_PATCH_VERSION_NFY(FlatBufferBuilder builder,
      long Version = 0) {
    builder.StartObject(1);
    GS_RT_PATCH_VERSION_NFY.AddVersion(builder, Version);
    return GS_RT_PATCH_VERSION_NFY.EndGS_RT_PATCH_VERSION_NFY(builder);
  }

  public static void StartGS_RT_PATCH_VERSION_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// AddLong skips the write when Version equals the default 0, unless the builder is set to force
  /// defaults.
  /// </summary>
  public static void AddVersion(FlatBufferBuilder builder, long Version) { builder.AddLong(0, Version, 0); }
  public static Offset<GS_RT_PATCH_VERSION_NFY> EndGS_RT_PATCH_VERSION_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_RT_PATCH_VERSION_NFY>(o);
  }
  public static void FinishGS_RT_PATCH_VERSION_NFYBuffer(FlatBufferBuilder builder, Offset<GS_RT_PATCH_VERSION_NFY> offset) { builder.Finish(offset.Value); }
};


}
