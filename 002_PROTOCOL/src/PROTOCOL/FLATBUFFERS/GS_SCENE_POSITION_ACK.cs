/*
 * Holds a single 32-bit Result in slot 0 of a FlatBuffers table. It is read through Result and
 * written with CreateGS_SCENE_POSITION_ACK or with Start, AddResult and End.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class GS_SCENE_POSITION_ACK : Table {
  public static GS_SCENE_POSITION_ACK GetRootAsGS_SCENE_POSITION_ACK(ByteBuffer _bb) { return GetRootAsGS_SCENE_POSITION_ACK(_bb, new GS_SCENE_POSITION_ACK()); }
  public static GS_SCENE_POSITION_ACK GetRootAsGS_SCENE_POSITION_ACK(ByteBuffer _bb, GS_SCENE_POSITION_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SCENE_POSITION_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable entries sit at 4 + 2 × slot, so entry 4 is slot 0. An absent entry makes Result 0,
  /// which matches what a sender writing 0 produces.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_SCENE_POSITION_ACK> CreateGS_SCENE_POSITION_ACK(FlatBufferBuilder builder,
      int Result = 0) {
    builder.StartObject(1);
    GS_SCENE_POSITION_ACK.AddResult(builder, Result);
    return GS_SCENE_POSITION_ACK.EndGS_SCENE_POSITION_ACK(builder);
  }

  public static void StartGS_SCENE_POSITION_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static Offset<GS_SCENE_POSITION_ACK> EndGS_SCENE_POSITION_ACK(FlatBufferBuilder builder) {
    // EndObject writes the vtable for the fields added since StartObject and returns the table's
    // offset. Finish or a parent table needs that offset.
    int o = builder.EndObject();
    return new Offset<GS_SCENE_POSITION_ACK>(o);
  }
  public static void FinishGS_SCENE_POSITION_ACKBuffer(FlatBufferBuilder builder, Offset<GS_SCENE_POSITION_ACK> offset) { builder.Finish(offset.Value); }
};


}
