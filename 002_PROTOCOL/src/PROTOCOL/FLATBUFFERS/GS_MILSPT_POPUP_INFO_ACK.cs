/*
 * Reads and writes a FlatBuffers table with two scalar fields: an int Result in slot 0 and a long
 * SailingTime in slot 1. Readers wrap a received ByteBuffer through GetRootAs and read each field
 * from the buffer when it is accessed. Writers call Create, or call Start, the Add methods, End,
 * and then Finish to mark the root.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_MILSPT_POPUP_INFO_ACK : Table {
  public static GS_MILSPT_POPUP_INFO_ACK GetRootAsGS_MILSPT_POPUP_INFO_ACK(ByteBuffer _bb) { return GetRootAsGS_MILSPT_POPUP_INFO_ACK(_bb, new GS_MILSPT_POPUP_INFO_ACK()); }
  /// <summary>
  /// The root offset is stored as an int at the buffer's current Position and is relative to that
  /// Position. For example, if Position is 0 and the int there is 12, the table begins at byte 12.
  /// </summary>
  public static GS_MILSPT_POPUP_INFO_ACK GetRootAsGS_MILSPT_POPUP_INFO_ACK(ByteBuffer _bb, GS_MILSPT_POPUP_INFO_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MILSPT_POPUP_INFO_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __offset returns 0 when the vtable has no entry for the slot, so an absent field and a written
  /// zero both read as 0.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long SailingTime { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_MILSPT_POPUP_INFO_ACK> CreateGS_MILSPT_POPUP_INFO_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long sailingTime = 0) {
    builder.StartObject(2);
    GS_MILSPT_POPUP_INFO_ACK.AddSailingTime(builder, sailingTime);
    GS_MILSPT_POPUP_INFO_ACK.AddResult(builder, Result);
    return GS_MILSPT_POPUP_INFO_ACK.EndGS_MILSPT_POPUP_INFO_ACK(builder);
  }

  public static void StartGS_MILSPT_POPUP_INFO_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddSailingTime(FlatBufferBuilder builder, long sailingTime) { builder.AddLong(1, sailingTime, 0); }
  public static Offset<GS_MILSPT_POPUP_INFO_ACK> EndGS_MILSPT_POPUP_INFO_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MILSPT_POPUP_INFO_ACK>(o);
  }
  public static void FinishGS_MILSPT_POPUP_INFO_ACKBuffer(FlatBufferBuilder builder, Offset<GS_MILSPT_POPUP_INFO_ACK> offset) { builder.Finish(offset.Value); }
};

}
