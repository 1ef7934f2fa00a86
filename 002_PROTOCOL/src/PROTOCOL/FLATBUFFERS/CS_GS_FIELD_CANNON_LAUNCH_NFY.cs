/*
 * Carries an int StoryID, a pair of short cell coordinates and a long TargetShipGroup as a
 * four-field FlatBuffers table. A receiver wraps the bytes with
 * GetRootAsCS_GS_FIELD_CANNON_LAUNCH_NFY and reads the properties, each 0 when its field is
 * absent. A sender builds the table with CreateCS_GS_FIELD_CANNON_LAUNCH_NFY or Start, Add and
 * End, then calls FinishCS_GS_FIELD_CANNON_LAUNCH_NFYBuffer so a reader can locate the root.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class CS_GS_FIELD_CANNON_LAUNCH_NFY : Table {
  public static CS_GS_FIELD_CANNON_LAUNCH_NFY GetRootAsCS_GS_FIELD_CANNON_LAUNCH_NFY(ByteBuffer _bb) { return GetRootAsCS_GS_FIELD_CANNON_LAUNCH_NFY(_bb, new CS_GS_FIELD_CANNON_LAUNCH_NFY()); }
  public static CS_GS_FIELD_CANNON_LAUNCH_NFY GetRootAsCS_GS_FIELD_CANNON_LAUNCH_NFY(ByteBuffer _bb, CS_GS_FIELD_CANNON_LAUNCH_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CS_GS_FIELD_CANNON_LAUNCH_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int StoryID { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The cell coordinates are 16-bit, so only values from -32768 to 32767 fit. Slots 1 and 2 sit at
  /// vtable entries 6 and 8.
  /// </summary>
  public short CannonCellX { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CannonCellY { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long TargetShipGroup { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<CS_GS_FIELD_CANNON_LAUNCH_NFY> CreateCS_GS_FIELD_CANNON_LAUNCH_NFY(FlatBufferBuilder builder,
      int StoryID = 0,
      short Cannon_CellX = 0,
      short Cannon_CellY = 0,
      long TargetShipGroup = 0) {
    builder.StartObject(4);
    // The long goes first, then the int, then both shorts, so each value stays aligned with little
    // padding. Cannon_CellX and Cannon_CellY feed slots 1 and 2.
    CS_GS_FIELD_CANNON_LAUNCH_NFY.AddTargetShipGroup(builder, TargetShipGroup);
    CS_GS_FIELD_CANNON_LAUNCH_NFY.AddStoryID(builder, StoryID);
    CS_GS_FIELD_CANNON_LAUNCH_NFY.AddCannonCellY(builder, Cannon_CellY);
    CS_GS_FIELD_CANNON_LAUNCH_NFY.AddCannonCellX(builder, Cannon_CellX);
    return CS_GS_FIELD_CANNON_LAUNCH_NFY.EndCS_GS_FIELD_CANNON_LAUNCH_NFY(builder);
  }

  public static void StartCS_GS_FIELD_CANNON_LAUNCH_NFY(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddStoryID(FlatBufferBuilder builder, int StoryID) { builder.AddInt(0, StoryID, 0); }
  public static void AddCannonCellX(FlatBufferBuilder builder, short CannonCellX) { builder.AddShort(1, CannonCellX, 0); }
  public static void AddCannonCellY(FlatBufferBuilder builder, short CannonCellY) { builder.AddShort(2, CannonCellY, 0); }
  public static void AddTargetShipGroup(FlatBufferBuilder builder, long TargetShipGroup) { builder.AddLong(3, TargetShipGroup, 0); }
  public static Offset<CS_GS_FIELD_CANNON_LAUNCH_NFY> EndCS_GS_FIELD_CANNON_LAUNCH_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CS_GS_FIELD_CANNON_LAUNCH_NFY>(o);
  }
  /// <summary>
  /// Finish writes offset.Value as the root that GetRootAsCS_GS_FIELD_CANNON_LAUNCH_NFY later reads
  /// at the buffer position. The offset must come from EndCS_GS_FIELD_CANNON_LAUNCH_NFY on this
  /// same builder.
  /// </summary>
  public static void FinishCS_GS_FIELD_CANNON_LAUNCH_NFYBuffer(FlatBufferBuilder builder, Offset<CS_GS_FIELD_CANNON_LAUNCH_NFY> offset) { builder.Finish(offset.Value); }
};


}
