/*
 * Reads and builds a FlatBuffers table with two 16-bit cell coordinates, CellX in slot 0 and CellY
 * in slot 1. A reader wraps a received buffer with GetRootAs and reads the properties. A writer
 * calls Create, or Start, the Add methods and End, and then Finish to write the root offset.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_FLEET_SUPPORT_TROOP_GET_REQ : Table {
  public static GS_FLEET_SUPPORT_TROOP_GET_REQ GetRootAsGS_FLEET_SUPPORT_TROOP_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_FLEET_SUPPORT_TROOP_GET_REQ(_bb, new GS_FLEET_SUPPORT_TROOP_GET_REQ()); }
  public static GS_FLEET_SUPPORT_TROOP_GET_REQ GetRootAsGS_FLEET_SUPPORT_TROOP_GET_REQ(ByteBuffer _bb, GS_FLEET_SUPPORT_TROOP_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FLEET_SUPPORT_TROOP_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable offsets 4 and 6 are slots 0 and 1. When a slot is absent, __offset returns 0 and the
  /// property reads 0.
  /// </summary>
  public short CellX { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CellY { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GS_FLEET_SUPPORT_TROOP_GET_REQ> CreateGS_FLEET_SUPPORT_TROOP_GET_REQ(FlatBufferBuilder builder,
      short CellX = 0,
      short CellY = 0) {
    builder.StartObject(2);
    AddCellY(builder, CellY);
    AddCellX(builder, CellX);
    return EndGS_FLEET_SUPPORT_TROOP_GET_REQ(builder);
  }

  public static void StartGS_FLEET_SUPPORT_TROOP_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  /// <summary>
  /// AddShort skips a value equal to the default 0, so a zero coordinate takes no space and still
  /// reads back as 0.
  /// </summary>
  public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(0, CellX, 0); }
  public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(1, CellY, 0); }
  public static Offset<GS_FLEET_SUPPORT_TROOP_GET_REQ> EndGS_FLEET_SUPPORT_TROOP_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FLEET_SUPPORT_TROOP_GET_REQ>(o);
  }
  public static void FinishGS_FLEET_SUPPORT_TROOP_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_FLEET_SUPPORT_TROOP_GET_REQ> offset) { builder.Finish(offset.Value); }
};

}
