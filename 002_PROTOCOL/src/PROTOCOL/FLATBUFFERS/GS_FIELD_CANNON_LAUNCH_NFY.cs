/*
 * Reads and writes a three-field table with two short cell coordinates and a long TargetShipGroup,
 * the ACK's fields without Result. Slot ids here start at 0 for CannonCellX. Reading goes through
 * GetRootAs and the properties. Writing goes through CreateGS_FIELD_CANNON_LAUNCH_NFY, or Start,
 * Add and End, then Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_FIELD_CANNON_LAUNCH_NFY : Table {
  public static GS_FIELD_CANNON_LAUNCH_NFY GetRootAsGS_FIELD_CANNON_LAUNCH_NFY(ByteBuffer _bb) { return GetRootAsGS_FIELD_CANNON_LAUNCH_NFY(_bb, new GS_FIELD_CANNON_LAUNCH_NFY()); }
  public static GS_FIELD_CANNON_LAUNCH_NFY GetRootAsGS_FIELD_CANNON_LAUNCH_NFY(ByteBuffer _bb, GS_FIELD_CANNON_LAUNCH_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_CANNON_LAUNCH_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public short CannonCellX { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CannonCellY { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// Slot 2 sits at vtable offset 8 (4 + 2 * 2). In the ACK the same field is slot 3 at offset 10,
  /// so a buffer of one type cannot be read through the other class.
  /// </summary>
  public long TargetShipGroup { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_FIELD_CANNON_LAUNCH_NFY> CreateGS_FIELD_CANNON_LAUNCH_NFY(FlatBufferBuilder builder,
      short Cannon_CellX = 0,
      short Cannon_CellY = 0,
      long TargetShipGroup = 0) {
    // StartObject(3) reserves slots 0 to 2, which the Add methods below use.
    builder.StartObject(3);
    // The long goes in before the two shorts to keep 8-byte alignment padding small.
    GS_FIELD_CANNON_LAUNCH_NFY.AddTargetShipGroup(builder, TargetShipGroup);
    GS_FIELD_CANNON_LAUNCH_NFY.AddCannonCellY(builder, Cannon_CellY);
    GS_FIELD_CANNON_LAUNCH_NFY.AddCannonCellX(builder, Cannon_CellX);
    return GS_FIELD_CANNON_LAUNCH_NFY.EndGS_FIELD_CANNON_LAUNCH_NFY(builder);
  }

  public static void StartGS_FIELD_CANNON_LAUNCH_NFY(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddCannonCellX(FlatBufferBuilder builder, short CannonCellX) { builder.AddShort(0, CannonCellX, 0); }
  public static void AddCannonCellY(FlatBufferBuilder builder, short CannonCellY) { builder.AddShort(1, CannonCellY, 0); }
  public static void AddTargetShipGroup(FlatBufferBuilder builder, long TargetShipGroup) { builder.AddLong(2, TargetShipGroup, 0); }
  public static Offset<GS_FIELD_CANNON_LAUNCH_NFY> EndGS_FIELD_CANNON_LAUNCH_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_CANNON_LAUNCH_NFY>(o);
  }
  public static void FinishGS_FIELD_CANNON_LAUNCH_NFYBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_CANNON_LAUNCH_NFY> offset) { builder.Finish(offset.Value); }
};


}
