/*
 * Wraps an int Result and a nested GS_EQUIPMENT_STATE_UPDATE_ACK table in a two-slot FlatBuffers
 * table. A writer first builds the inner table with its Create or End method in the same builder.
 * It then passes that offset to CreateGS_EQUIPMENT_STATE_UPDATE_NFY or AddData and finishes with
 * FinishGS_EQUIPMENT_STATE_UPDATE_NFYBuffer. A reader gets the table from GetRootAs and the inner
 * one from Data or GetData.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::FlatBuffers;

public sealed class GS_EQUIPMENT_STATE_UPDATE_NFY : Table {
  public static GS_EQUIPMENT_STATE_UPDATE_NFY GetRootAsGS_EQUIPMENT_STATE_UPDATE_NFY(ByteBuffer _bb) { return GetRootAsGS_EQUIPMENT_STATE_UPDATE_NFY(_bb, new GS_EQUIPMENT_STATE_UPDATE_NFY()); }
  public static GS_EQUIPMENT_STATE_UPDATE_NFY GetRootAsGS_EQUIPMENT_STATE_UPDATE_NFY(ByteBuffer _bb, GS_EQUIPMENT_STATE_UPDATE_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EQUIPMENT_STATE_UPDATE_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public GS_EQUIPMENT_STATE_UPDATE_ACK Data { get { return GetData(new GS_EQUIPMENT_STATE_UPDATE_ACK()); } }
  /// <summary>
  /// Slot 1 holds a relative offset, and __indirect follows it to the inner table. Null comes back
  /// when DataOffset was left at its default and so was not written.
  /// </summary>
  public GS_EQUIPMENT_STATE_UPDATE_ACK GetData(GS_EQUIPMENT_STATE_UPDATE_ACK obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_EQUIPMENT_STATE_UPDATE_NFY> CreateGS_EQUIPMENT_STATE_UPDATE_NFY(FlatBufferBuilder builder,
      int Result = 0,
      Offset<GS_EQUIPMENT_STATE_UPDATE_ACK> DataOffset = default(Offset<GS_EQUIPMENT_STATE_UPDATE_ACK>)) {
    // The inner table must already be complete, since the builder cannot start this object while
    // another is open.
    builder.StartObject(2);
    GS_EQUIPMENT_STATE_UPDATE_NFY.AddData(builder, DataOffset);
    GS_EQUIPMENT_STATE_UPDATE_NFY.AddResult(builder, Result);
    return GS_EQUIPMENT_STATE_UPDATE_NFY.EndGS_EQUIPMENT_STATE_UPDATE_NFY(builder);
  }

  public static void StartGS_EQUIPMENT_STATE_UPDATE_NFY(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddData(FlatBufferBuilder builder, Offset<GS_EQUIPMENT_STATE_UPDATE_ACK> DataOffset) { builder.AddOffset(1, DataOffset.Value, 0); }
  public static Offset<GS_EQUIPMENT_STATE_UPDATE_NFY> EndGS_EQUIPMENT_STATE_UPDATE_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EQUIPMENT_STATE_UPDATE_NFY>(o);
  }
  public static void FinishGS_EQUIPMENT_STATE_UPDATE_NFYBuffer(FlatBufferBuilder builder, Offset<GS_EQUIPMENT_STATE_UPDATE_NFY> offset) { builder.Finish(offset.Value); }
};


}
