// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A four-slot table: a long ShipGroupID (0), the short StartPositionX (1) and StartPositionY (2),
/// and a vector of GOAL_SAIL_INFO tables (3). Fields of different widths mean that the order of the
/// Add calls affects padding.
/// </summary>
public sealed class GS_SHIPGROUP_SAIL_TIME_REQ : Table {
  public static GS_SHIPGROUP_SAIL_TIME_REQ GetRootAsGS_SHIPGROUP_SAIL_TIME_REQ(ByteBuffer _bb) { return GetRootAsGS_SHIPGROUP_SAIL_TIME_REQ(_bb, new GS_SHIPGROUP_SAIL_TIME_REQ()); }
  /// <summary>
  /// Adds the 4-byte root offset found at Position to Position to find the table, and reuses obj.
  /// </summary>
  public static GS_SHIPGROUP_SAIL_TIME_REQ GetRootAsGS_SHIPGROUP_SAIL_TIME_REQ(ByteBuffer _bb, GS_SHIPGROUP_SAIL_TIME_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHIPGROUP_SAIL_TIME_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Reads 8 bytes at the field position, or returns 0 when vtable entry 4 is missing.
  /// </summary>
  public long ShipGroupID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Shorts take 2 bytes. Entries 6 and 8 hold slots 1 and 2, and a missing or skipped 0 reads back
  /// as 0.
  /// </summary>
  public short StartPositionX { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short StartPositionY { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int GoalInfoLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public GOAL_SAIL_INFO GetGoalInfo(int j) { return GetGoalInfo(new GOAL_SAIL_INFO(), j); }
  /// <summary>
  /// j must be in 0..GoalInfoLength-1 and is not checked. Each element is a 4-byte offset followed
  /// to a GOAL_SAIL_INFO table, and the method returns null if slot 3 is absent.
  /// </summary>
  public GOAL_SAIL_INFO GetGoalInfo(GOAL_SAIL_INFO obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  /// <summary>
  /// Adds fields from widest to narrowest: the 8-byte long, then the 4-byte vector offset, then the
  /// two 2-byte shorts. This keeps the alignment padding that the builder inserts small. The slot
  /// numbers come from the Add methods, not from this order. The GoalInfo vector must already be
  /// built.
  /// </summary>
  public static Offset<GS_SHIPGROUP_SAIL_TIME_REQ> CreateGS_SHIPGROUP_SAIL_TIME_REQ(FlatBufferBuilder builder,
      long ShipGroupID = 0,
      short StartPositionX = 0,
      short StartPositionY = 0,
      VectorOffset GoalInfoOffset = default(VectorOffset)) {
    builder.StartObject(4);
    GS_SHIPGROUP_SAIL_TIME_REQ.AddShipGroupID(builder, ShipGroupID);
    GS_SHIPGROUP_SAIL_TIME_REQ.AddGoalInfo(builder, GoalInfoOffset);
    GS_SHIPGROUP_SAIL_TIME_REQ.AddStartPositionY(builder, StartPositionY);
    GS_SHIPGROUP_SAIL_TIME_REQ.AddStartPositionX(builder, StartPositionX);
    return GS_SHIPGROUP_SAIL_TIME_REQ.EndGS_SHIPGROUP_SAIL_TIME_REQ(builder);
  }

  public static void StartGS_SHIPGROUP_SAIL_TIME_REQ(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddShipGroupID(FlatBufferBuilder builder, long ShipGroupID) { builder.AddLong(0, ShipGroupID, 0); }
  public static void AddStartPositionX(FlatBufferBuilder builder, short StartPositionX) { builder.AddShort(1, StartPositionX, 0); }
  public static void AddStartPositionY(FlatBufferBuilder builder, short StartPositionY) { builder.AddShort(2, StartPositionY, 0); }
  public static void AddGoalInfo(FlatBufferBuilder builder, VectorOffset GoalInfoOffset) { builder.AddOffset(3, GoalInfoOffset.Value, 0); }
  /// <summary>
  /// Adds in reverse because the builder grows toward the front, so data[0] becomes element 0.
  /// </summary>
  public static VectorOffset CreateGoalInfoVector(FlatBufferBuilder builder, Offset<GOAL_SAIL_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// The caller must follow this with numElems reverse-order AddOffset calls and then
  /// builder.EndVector.
  /// </summary>
  public static void StartGoalInfoVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// EndObject writes the vtable and returns the table's offset. The offset can be stored in a
  /// parent table or passed to builder.Finish.
  /// </summary>
  public static Offset<GS_SHIPGROUP_SAIL_TIME_REQ> EndGS_SHIPGROUP_SAIL_TIME_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SHIPGROUP_SAIL_TIME_REQ>(o);
  }
};


}
