/*
 * Reads and builds a two-field FlatBuffers table holding a long ShipGroupID and an int
 * TutorialKind. GetRootAs finds the root table, and each property reads its vtable slot, returning
 * 0 when the slot is absent. Writers use Create, or Start, AddShipGroupID, AddTutorialKind and
 * End, and then Finish the buffer.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_TUTORIAL_WORK_FIELD_COMPLETE_REQ : Table {
  public static GS_TUTORIAL_WORK_FIELD_COMPLETE_REQ GetRootAsGS_TUTORIAL_WORK_FIELD_COMPLETE_REQ(ByteBuffer _bb) { return GetRootAsGS_TUTORIAL_WORK_FIELD_COMPLETE_REQ(_bb, new GS_TUTORIAL_WORK_FIELD_COMPLETE_REQ()); }
  public static GS_TUTORIAL_WORK_FIELD_COMPLETE_REQ GetRootAsGS_TUTORIAL_WORK_FIELD_COMPLETE_REQ(ByteBuffer _bb, GS_TUTORIAL_WORK_FIELD_COMPLETE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TUTORIAL_WORK_FIELD_COMPLETE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// The 8-byte value in slot 4 is read at the table position plus the slot's stored offset.
  /// </summary>
  public long ShipGroupID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  /// <summary>
  /// Slot 6 is field index 1 (4 + 2 × 1), matching the 1 passed to AddInt in AddTutorialKind.
  /// </summary>
  public int TutorialKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_TUTORIAL_WORK_FIELD_COMPLETE_REQ> CreateGS_TUTORIAL_WORK_FIELD_COMPLETE_REQ(FlatBufferBuilder builder,
      long ShipGroupID = 0,
      int TutorialKind = 0) {
    // Two slots are opened, for field indexes 0 and 1. The long is then added before the int to
    // keep alignment padding down.
    builder.StartObject(2);
    GS_TUTORIAL_WORK_FIELD_COMPLETE_REQ.AddShipGroupID(builder, ShipGroupID);
    GS_TUTORIAL_WORK_FIELD_COMPLETE_REQ.AddTutorialKind(builder, TutorialKind);
    return GS_TUTORIAL_WORK_FIELD_COMPLETE_REQ.EndGS_TUTORIAL_WORK_FIELD_COMPLETE_REQ(builder);
  }

  public static void StartGS_TUTORIAL_WORK_FIELD_COMPLETE_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  /// <summary>
  /// When ShipGroupID is 0 nothing is written, and the reader's default of 0L reproduces the same
  /// value.
  /// </summary>
  public static void AddShipGroupID(FlatBufferBuilder builder, long ShipGroupID) { builder.AddLong(0, ShipGroupID, 0); }
  public static void AddTutorialKind(FlatBufferBuilder builder, int TutorialKind) { builder.AddInt(1, TutorialKind, 0); }
  public static Offset<GS_TUTORIAL_WORK_FIELD_COMPLETE_REQ> EndGS_TUTORIAL_WORK_FIELD_COMPLETE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TUTORIAL_WORK_FIELD_COMPLETE_REQ>(o);
  }
  public static void FinishGS_TUTORIAL_WORK_FIELD_COMPLETE_REQBuffer(FlatBufferBuilder builder, Offset<GS_TUTORIAL_WORK_FIELD_COMPLETE_REQ> offset) { builder.Finish(offset.Value); }
};


}
