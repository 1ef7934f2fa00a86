/*
 * Carries two 16-bit cell coordinates, CellX in slot 0 and CellY in slot 1. A reader gets them
 * through GetRootAs and the properties, each of which returns 0 when its field is missing. A
 * writer uses Create, or Start, AddCellX, AddCellY and End, and then Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_FIELD_ASSAULT_RETREAT_REQ : Table {
  public static GS_FIELD_ASSAULT_RETREAT_REQ GetRootAsGS_FIELD_ASSAULT_RETREAT_REQ(ByteBuffer _bb) { return GetRootAsGS_FIELD_ASSAULT_RETREAT_REQ(_bb, new GS_FIELD_ASSAULT_RETREAT_REQ()); }
  public static GS_FIELD_ASSAULT_RETREAT_REQ GetRootAsGS_FIELD_ASSAULT_RETREAT_REQ(ByteBuffer _bb, GS_FIELD_ASSAULT_RETREAT_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_ASSAULT_RETREAT_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// The value is a signed short, so it holds -32768 through 32767. A coordinate of 0 is never
  /// written by the builder but still reads back as 0.
  /// </summary>
  public short CellX { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CellY { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GS_FIELD_ASSAULT_RETREAT_REQ> CreateGS_FIELD_ASSAULT_RETREAT_REQ(FlatBufferBuilder builder,
      short Cell_X = 0,
      short Cell_Y = 0) {
    // CellY is added first here. Both fields are the same size and each Add call passes its slot
    // index, so the order does not change which property returns which value.
    builder.StartObject(2);
    GS_FIELD_ASSAULT_RETREAT_REQ.AddCellY(builder, Cell_Y);
    GS_FIELD_ASSAULT_RETREAT_REQ.AddCellX(builder, Cell_X);
    return GS_FIELD_ASSAULT_RETREAT_REQ.EndGS_FIELD_ASSAULT_RETREAT_REQ(builder);
  }

  public static void StartGS_FIELD_ASSAULT_RETREAT_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(0, CellX, 0); }
  public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(1, CellY, 0); }
  public static Offset<GS_FIELD_ASSAULT_RETREAT_REQ> EndGS_FIELD_ASSAULT_RETREAT_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_ASSAULT_RETREAT_REQ>(o);
  }
  public static void FinishGS_FIELD_ASSAULT_RETREAT_REQBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_ASSAULT_RETREAT_REQ> offset) { builder.Finish(offset.Value); }
};


}
