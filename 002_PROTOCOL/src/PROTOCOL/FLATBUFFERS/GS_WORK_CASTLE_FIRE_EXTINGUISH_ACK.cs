/*
 * Reads and writes a FlatBuffers table with a single int field, Result. Senders build it with
 * Create, or with Start, AddResult and End, and then call Finish. Receivers call GetRootAs on the
 * finished bytes and read Result, which returns 0 when the field was never written.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class GS_WORK_CASTLE_FIRE_EXTINGUISH_ACK : Table {
  public static GS_WORK_CASTLE_FIRE_EXTINGUISH_ACK GetRootAsGS_WORK_CASTLE_FIRE_EXTINGUISH_ACK(ByteBuffer _bb) { return GetRootAsGS_WORK_CASTLE_FIRE_EXTINGUISH_ACK(_bb, new GS_WORK_CASTLE_FIRE_EXTINGUISH_ACK()); }
  /// <summary>
  /// The int at the buffer's current Position is a relative offset to the root table, and adding
  /// Position gives the table's absolute start; for example, Position 0 holding 12 puts the table
  /// at byte 12. Passing an existing obj reuses it instead of allocating a new one.
  /// </summary>
  public static GS_WORK_CASTLE_FIRE_EXTINGUISH_ACK GetRootAsGS_WORK_CASTLE_FIRE_EXTINGUISH_ACK(ByteBuffer _bb, GS_WORK_CASTLE_FIRE_EXTINGUISH_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_WORK_CASTLE_FIRE_EXTINGUISH_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_WORK_CASTLE_FIRE_EXTINGUISH_ACK> CreateGS_WORK_CASTLE_FIRE_EXTINGUISH_ACK(FlatBufferBuilder builder,
      int Result = 0) {
    builder.StartObject(1);
    GS_WORK_CASTLE_FIRE_EXTINGUISH_ACK.AddResult(builder, Result);
    return GS_WORK_CASTLE_FIRE_EXTINGUISH_ACK.EndGS_WORK_CASTLE_FIRE_EXTINGUISH_ACK(builder);
  }

  public static void StartGS_WORK_CASTLE_FIRE_EXTINGUISH_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// Slot 0 maps to vtable offset 4, which is what the Result getter reads. Because a Result of 0
  /// equals the default, it is left out of the buffer and reads back as 0 through the absent-field
  /// path.
  /// </summary>
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static Offset<GS_WORK_CASTLE_FIRE_EXTINGUISH_ACK> EndGS_WORK_CASTLE_FIRE_EXTINGUISH_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_WORK_CASTLE_FIRE_EXTINGUISH_ACK>(o);
  }
  public static void FinishGS_WORK_CASTLE_FIRE_EXTINGUISH_ACKBuffer(FlatBufferBuilder builder, Offset<GS_WORK_CASTLE_FIRE_EXTINGUISH_ACK> offset) { builder.Finish(offset.Value); }
};


}
