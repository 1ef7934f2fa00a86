// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A table with no fields, so a reader can root it but can read no values from it.
/// </summary>
public sealed class GS_WORK_POWCAMP_COMPLETE_ACK : Table {
  public static GS_WORK_POWCAMP_COMPLETE_ACK GetRootAsGS_WORK_POWCAMP_COMPLETE_ACK(ByteBuffer _bb) { return GetRootAsGS_WORK_POWCAMP_COMPLETE_ACK(_bb, new GS_WORK_POWCAMP_COMPLETE_ACK()); }
  public static GS_WORK_POWCAMP_COMPLETE_ACK GetRootAsGS_WORK_POWCAMP_COMPLETE_ACK(ByteBuffer _bb, GS_WORK_POWCAMP_COMPLETE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_WORK_POWCAMP_COMPLETE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  public static Offset<GS_WORK_POWCAMP_COMPLETE_ACK> CreateGS_WORK_POWCAMP_COMPLETE_ACK(FlatBufferBuilder builder) {
    // StartObject(0) followed directly by End writes a vtable with no slot entries.
    builder.StartObject(0);
    return GS_WORK_POWCAMP_COMPLETE_ACK.EndGS_WORK_POWCAMP_COMPLETE_ACK(builder);
  }

  public static void StartGS_WORK_POWCAMP_COMPLETE_ACK(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<GS_WORK_POWCAMP_COMPLETE_ACK> EndGS_WORK_POWCAMP_COMPLETE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_WORK_POWCAMP_COMPLETE_ACK>(o);
  }
  /// <summary>
  /// Makes the empty table the buffer root, so GetRootAsGS_WORK_POWCAMP_COMPLETE_ACK has a table to
  /// point at.
  /// </summary>
  public static void FinishGS_WORK_POWCAMP_COMPLETE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_WORK_POWCAMP_COMPLETE_ACK> offset) { builder.Finish(offset.Value); }
};


}
