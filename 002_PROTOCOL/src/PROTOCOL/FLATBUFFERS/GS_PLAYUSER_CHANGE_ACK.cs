/*
 * Reads and writes a reply table with one integer Result field. It is read through GetRootAs and
 * Result, and built with Create, or Start, AddResult and End, followed by Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class GS_PLAYUSER_CHANGE_ACK : Table
{
  public static GS_PLAYUSER_CHANGE_ACK GetRootAsGS_PLAYUSER_CHANGE_ACK(ByteBuffer _bb) { return GetRootAsGS_PLAYUSER_CHANGE_ACK(_bb, new GS_PLAYUSER_CHANGE_ACK()); }
  public static GS_PLAYUSER_CHANGE_ACK GetRootAsGS_PLAYUSER_CHANGE_ACK(ByteBuffer _bb, GS_PLAYUSER_CHANGE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PLAYUSER_CHANGE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Field index 0 lives at vtable slot 4, and an absent field returns the default 0.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_PLAYUSER_CHANGE_ACK> CreateGS_PLAYUSER_CHANGE_ACK(FlatBufferBuilder builder,
      int Result = 0) {
    // StartObject(1) reserves a vtable for one field only, so adding a field index of 1 or higher
    // would go past it.
    builder.StartObject(1);
    GS_PLAYUSER_CHANGE_ACK.AddResult(builder, Result);
    return GS_PLAYUSER_CHANGE_ACK.EndGS_PLAYUSER_CHANGE_ACK(builder);
  }

  public static void StartGS_PLAYUSER_CHANGE_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// A Result of 0 is not written unless the builder forces defaults.
  /// </summary>
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static Offset<GS_PLAYUSER_CHANGE_ACK> EndGS_PLAYUSER_CHANGE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PLAYUSER_CHANGE_ACK>(o);
  }
  public static void FinishGS_PLAYUSER_CHANGE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_PLAYUSER_CHANGE_ACK> offset) { builder.Finish(offset.Value); }
};


}
