/*
 * Reads and writes a five-field table: a cannon cell (two shorts), a long TargetShipGroup and a
 * target start cell (two more shorts). A reader is bound with GetRootAs, and each property falls
 * back to 0 when its slot is absent. A writer calls CreateGS_FIELD_CANNON_LAUNCH_REQ, or Start,
 * the five Add methods and End, and then Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_FIELD_CANNON_LAUNCH_REQ : Table {
  public static GS_FIELD_CANNON_LAUNCH_REQ GetRootAsGS_FIELD_CANNON_LAUNCH_REQ(ByteBuffer _bb) { return GetRootAsGS_FIELD_CANNON_LAUNCH_REQ(_bb, new GS_FIELD_CANNON_LAUNCH_REQ()); }
  public static GS_FIELD_CANNON_LAUNCH_REQ GetRootAsGS_FIELD_CANNON_LAUNCH_REQ(ByteBuffer _bb, GS_FIELD_CANNON_LAUNCH_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_CANNON_LAUNCH_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public short CannonCellX { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CannonCellY { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long TargetShipGroup { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Slot 3 sits at vtable offset 10. A start cell of 0,0 is never written by the Add methods, so
  /// it reads back as 0,0 through the absent branch.
  /// </summary>
  public short TargetStartX { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short TargetStartY { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  /// <summary>
  /// Every parameter has a default, so calling this with only the builder gives a table with no
  /// stored fields and only its vtable.
  /// </summary>
  public static Offset<GS_FIELD_CANNON_LAUNCH_REQ> CreateGS_FIELD_CANNON_LAUNCH_REQ(FlatBufferBuilder builder,
      short Cannon_CellX = 0,
      short Cannon_CellY = 0,
      long TargetShipGroup = 0,
      short TargetStartX = 0,
      short TargetStartY = 0) {
    builder.StartObject(5);
    // The long is added first so its 8-byte alignment is met before the four shorts are packed
    // after it.
    GS_FIELD_CANNON_LAUNCH_REQ.AddTargetShipGroup(builder, TargetShipGroup);
    GS_FIELD_CANNON_LAUNCH_REQ.AddTargetStartY(builder, TargetStartY);
    GS_FIELD_CANNON_LAUNCH_REQ.AddTargetStartX(builder, TargetStartX);
    GS_FIELD_CANNON_LAUNCH_REQ.AddCannonCellY(builder, Cannon_CellY);
    GS_FIELD_CANNON_LAUNCH_REQ.AddCannonCellX(builder, Cannon_CellX);
    return GS_FIELD_CANNON_LAUNCH_REQ.EndGS_FIELD_CANNON_LAUNCH_REQ(builder);
  }

  public static void StartGS_FIELD_CANNON_LAUNCH_REQ(FlatBufferBuilder builder) { builder.StartObject(5); }
  /// <summary>
  /// Slots 0 to 4 map to the reader offsets 4, 6, 8, 10 and 12; a value equal to the default 0 is
  /// omitted.
  /// </summary>
  public static void AddCannonCellX(FlatBufferBuilder builder, short CannonCellX) { builder.AddShort(0, CannonCellX, 0); }
  public static void AddCannonCellY(FlatBufferBuilder builder, short CannonCellY) { builder.AddShort(1, CannonCellY, 0); }
  public static void AddTargetShipGroup(FlatBufferBuilder builder, long TargetShipGroup) { builder.AddLong(2, TargetShipGroup, 0); }
  public static void AddTargetStartX(FlatBufferBuilder builder, short TargetStartX) { builder.AddShort(3, TargetStartX, 0); }
  public static void AddTargetStartY(FlatBufferBuilder builder, short TargetStartY) { builder.AddShort(4, TargetStartY, 0); }
  public static Offset<GS_FIELD_CANNON_LAUNCH_REQ> EndGS_FIELD_CANNON_LAUNCH_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_CANNON_LAUNCH_REQ>(o);
  }
  public static void FinishGS_FIELD_CANNON_LAUNCH_REQBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_CANNON_LAUNCH_REQ> offset) { builder.Finish(offset.Value); }
};


}
