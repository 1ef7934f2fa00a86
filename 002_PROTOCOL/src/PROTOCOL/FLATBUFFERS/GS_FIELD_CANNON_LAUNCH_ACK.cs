/*
 * Reads and writes a four-field table with an int Result, two short cell coordinates and a long
 * TargetShipGroup. Readers bind with GetRootAs, and each property reads its slot or 0 when the
 * slot is absent. Writers call CreateGS_FIELD_CANNON_LAUNCH_ACK, or Start, the Add methods and
 * End, and then Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_FIELD_CANNON_LAUNCH_ACK : Table {
  public static GS_FIELD_CANNON_LAUNCH_ACK GetRootAsGS_FIELD_CANNON_LAUNCH_ACK(ByteBuffer _bb) { return GetRootAsGS_FIELD_CANNON_LAUNCH_ACK(_bb, new GS_FIELD_CANNON_LAUNCH_ACK()); }
  public static GS_FIELD_CANNON_LAUNCH_ACK GetRootAsGS_FIELD_CANNON_LAUNCH_ACK(ByteBuffer _bb, GS_FIELD_CANNON_LAUNCH_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_CANNON_LAUNCH_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 1, at vtable offset 6, holds a 2-byte value read with GetShort; where it lands does not
  /// depend on the order the fields were added.
  /// </summary>
  public short CannonCellX { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CannonCellY { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long TargetShipGroup { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  /// <summary>
  /// The parameters Cannon_CellX and Cannon_CellY feed AddCannonCellX and AddCannonCellY, so
  /// named-argument callers must use the underscored spelling.
  /// </summary>
  public static Offset<GS_FIELD_CANNON_LAUNCH_ACK> CreateGS_FIELD_CANNON_LAUNCH_ACK(FlatBufferBuilder builder,
      int Result = 0,
      short Cannon_CellX = 0,
      short Cannon_CellY = 0,
      long TargetShipGroup = 0) {
    builder.StartObject(4);
    // The long goes in first, then the int, then the shorts, so each larger value is aligned
    // before smaller ones follow.
    GS_FIELD_CANNON_LAUNCH_ACK.AddTargetShipGroup(builder, TargetShipGroup);
    GS_FIELD_CANNON_LAUNCH_ACK.AddResult(builder, Result);
    GS_FIELD_CANNON_LAUNCH_ACK.AddCannonCellY(builder, Cannon_CellY);
    GS_FIELD_CANNON_LAUNCH_ACK.AddCannonCellX(builder, Cannon_CellX);
    return GS_FIELD_CANNON_LAUNCH_ACK.EndGS_FIELD_CANNON_LAUNCH_ACK(builder);
  }

  public static void StartGS_FIELD_CANNON_LAUNCH_ACK(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddCannonCellX(FlatBufferBuilder builder, short CannonCellX) { builder.AddShort(1, CannonCellX, 0); }
  public static void AddCannonCellY(FlatBufferBuilder builder, short CannonCellY) { builder.AddShort(2, CannonCellY, 0); }
  /// <summary>
  /// The slot ids run 0 to 3 and match the reader offsets 4, 6, 8 and 10; a zero value is skipped
  /// by the default of 0.
  /// </summary>
  public static void AddTargetShipGroup(FlatBufferBuilder builder, long TargetShipGroup) { builder.AddLong(3, TargetShipGroup, 0); }
  public static Offset<GS_FIELD_CANNON_LAUNCH_ACK> EndGS_FIELD_CANNON_LAUNCH_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_CANNON_LAUNCH_ACK>(o);
  }
  public static void FinishGS_FIELD_CANNON_LAUNCH_ACKBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_CANNON_LAUNCH_ACK> offset) { builder.Finish(offset.Value); }
};


}
