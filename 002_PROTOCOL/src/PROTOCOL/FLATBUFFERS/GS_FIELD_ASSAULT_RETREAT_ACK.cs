/*
 * Carries one int, Result, in slot 0. A reader gets it through GetRootAs and then the Result
 * property. A writer uses Create, or Start, AddResult and End, and then calls Finish to record the
 * root offset.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_FIELD_ASSAULT_RETREAT_ACK : Table {
  public static GS_FIELD_ASSAULT_RETREAT_ACK GetRootAsGS_FIELD_ASSAULT_RETREAT_ACK(ByteBuffer _bb) { return GetRootAsGS_FIELD_ASSAULT_RETREAT_ACK(_bb, new GS_FIELD_ASSAULT_RETREAT_ACK()); }
  public static GS_FIELD_ASSAULT_RETREAT_ACK GetRootAsGS_FIELD_ASSAULT_RETREAT_ACK(ByteBuffer _bb, GS_FIELD_ASSAULT_RETREAT_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_ASSAULT_RETREAT_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// A Result of 0 is indistinguishable from an absent field, because the builder skips values
  /// equal to the default.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_FIELD_ASSAULT_RETREAT_ACK> CreateGS_FIELD_ASSAULT_RETREAT_ACK(FlatBufferBuilder builder,
      int Result = 0) {
    builder.StartObject(1);
    GS_FIELD_ASSAULT_RETREAT_ACK.AddResult(builder, Result);
    return GS_FIELD_ASSAULT_RETREAT_ACK.EndGS_FIELD_ASSAULT_RETREAT_ACK(builder);
  }

  public static void StartGS_FIELD_ASSAULT_RETREAT_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// Must be called between Start and End of this table, since the builder attaches the field to
  /// the object that is currently open.
  /// </summary>
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static Offset<GS_FIELD_ASSAULT_RETREAT_ACK> EndGS_FIELD_ASSAULT_RETREAT_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_ASSAULT_RETREAT_ACK>(o);
  }
  public static void FinishGS_FIELD_ASSAULT_RETREAT_ACKBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_ASSAULT_RETREAT_ACK> offset) { builder.Finish(offset.Value); }
};


}
