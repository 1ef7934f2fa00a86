// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A request carrying two 16-bit coordinates, FoBuildX at slot 0 and FoBuildY at slot 1. Each reads
/// 0 when the writer gave 0 or left the field out.
/// </summary>
public sealed class GS_FIELD_RESOURCE_REMAIN_COUNT_REQ : Table {
  public static GS_FIELD_RESOURCE_REMAIN_COUNT_REQ GetRootAsGS_FIELD_RESOURCE_REMAIN_COUNT_REQ(ByteBuffer _bb) { return GetRootAsGS_FIELD_RESOURCE_REMAIN_COUNT_REQ(_bb, new GS_FIELD_RESOURCE_REMAIN_COUNT_REQ()); }
  public static GS_FIELD_RESOURCE_REMAIN_COUNT_REQ GetRootAsGS_FIELD_RESOURCE_REMAIN_COUNT_REQ(ByteBuffer _bb, GS_FIELD_RESOURCE_REMAIN_COUNT_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_RESOURCE_REMAIN_COUNT_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public short FoBuildX { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short FoBuildY { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GS_FIELD_RESOURCE_REMAIN_COUNT_REQ> CreateGS_FIELD_RESOURCE_REMAIN_COUNT_REQ(FlatBufferBuilder builder,
      short FoBuildX = 0,
      short FoBuildY = 0) {
    // FoBuildY (index 1) is added before FoBuildX (index 0), in the same descending-index order
    // used by the other tables here.
    builder.StartObject(2);
    GS_FIELD_RESOURCE_REMAIN_COUNT_REQ.AddFoBuildY(builder, FoBuildY);
    GS_FIELD_RESOURCE_REMAIN_COUNT_REQ.AddFoBuildX(builder, FoBuildX);
    return GS_FIELD_RESOURCE_REMAIN_COUNT_REQ.EndGS_FIELD_RESOURCE_REMAIN_COUNT_REQ(builder);
  }

  public static void StartGS_FIELD_RESOURCE_REMAIN_COUNT_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddFoBuildX(FlatBufferBuilder builder, short FoBuildX) { builder.AddShort(0, FoBuildX, 0); }
  public static void AddFoBuildY(FlatBufferBuilder builder, short FoBuildY) { builder.AddShort(1, FoBuildY, 0); }
  /// <summary>
  /// The offset returned here is what builder.Finish takes to make this request the buffer's root.
  /// </summary>
  public static Offset<GS_FIELD_RESOURCE_REMAIN_COUNT_REQ> EndGS_FIELD_RESOURCE_REMAIN_COUNT_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_RESOURCE_REMAIN_COUNT_REQ>(o);
  }
};


}
