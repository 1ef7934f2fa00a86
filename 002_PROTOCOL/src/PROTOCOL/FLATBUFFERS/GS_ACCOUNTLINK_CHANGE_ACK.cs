/*
 * Reads and writes a FlatBuffers table with one int field, Result. Reading starts with GetRoot,
 * which binds the wrapper to the buffer. Writing follows Start, AddResult, End and Finish, or
 * calls Create for the first three steps in one go.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_ACCOUNTLINK_CHANGE_ACK : Table {
  public GS_ACCOUNTLINK_CHANGE_ACK() {}
  public static GS_ACCOUNTLINK_CHANGE_ACK GetRootAsGS_ACCOUNTLINK_CHANGE_ACK(ByteBuffer _bb) { return GetRootAsGS_ACCOUNTLINK_CHANGE_ACK(_bb, new GS_ACCOUNTLINK_CHANGE_ACK()); }
  /// <summary>
  /// The int at the buffer's Position is a relative offset to the table, so adding Position gives
  /// its absolute start; for example, Position 8 with a stored 16 puts the table at 24.
  /// </summary>
  public static GS_ACCOUNTLINK_CHANGE_ACK GetRootAsGS_ACCOUNTLINK_CHANGE_ACK(ByteBuffer _bb, GS_ACCOUNTLINK_CHANGE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_ACCOUNTLINK_CHANGE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 4 is field 0; an absent field yields 0.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_ACCOUNTLINK_CHANGE_ACK> CreateGS_ACCOUNTLINK_CHANGE_ACK(FlatBufferBuilder builder,
      int Result = 0) {
    builder.StartObject(1);
    GS_ACCOUNTLINK_CHANGE_ACK.AddResult(builder, Result);
    return GS_ACCOUNTLINK_CHANGE_ACK.EndGS_ACCOUNTLINK_CHANGE_ACK(builder);
  }

  public static void StartGS_ACCOUNTLINK_CHANGE_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// A Result equal to the default 0 is not written unless the builder forces defaults, yet it
  /// still reads back as 0.
  /// </summary>
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static Offset<GS_ACCOUNTLINK_CHANGE_ACK> EndGS_ACCOUNTLINK_CHANGE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_ACCOUNTLINK_CHANGE_ACK>(o);
  }
  public static void FinishGS_ACCOUNTLINK_CHANGE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_ACCOUNTLINK_CHANGE_ACK> offset) { builder.Finish(offset.Value); }
};


}
