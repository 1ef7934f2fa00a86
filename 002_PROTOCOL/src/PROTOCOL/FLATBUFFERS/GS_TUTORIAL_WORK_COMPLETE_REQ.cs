/*
 * Reads and builds a two-field FlatBuffers table holding a long WorkID and an int TutorialKind.
 * Readers call GetRootAs and then the properties. Writers call Create, or call Start, the two Add
 * methods and End, then Finish. Fields that equal 0 are not stored and read back as 0.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_TUTORIAL_WORK_COMPLETE_REQ : Table {
  public static GS_TUTORIAL_WORK_COMPLETE_REQ GetRootAsGS_TUTORIAL_WORK_COMPLETE_REQ(ByteBuffer _bb) { return GetRootAsGS_TUTORIAL_WORK_COMPLETE_REQ(_bb, new GS_TUTORIAL_WORK_COMPLETE_REQ()); }
  public static GS_TUTORIAL_WORK_COMPLETE_REQ GetRootAsGS_TUTORIAL_WORK_COMPLETE_REQ(ByteBuffer _bb, GS_TUTORIAL_WORK_COMPLETE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TUTORIAL_WORK_COMPLETE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// The value is read as 8 bytes at slot 4, field index 0, and the getter returns 0L when the slot
  /// is absent.
  /// </summary>
  public long WorkID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  public int TutorialKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_TUTORIAL_WORK_COMPLETE_REQ> CreateGS_TUTORIAL_WORK_COMPLETE_REQ(FlatBufferBuilder builder,
      long WorkID = 0,
      int TutorialKind = 0) {
    builder.StartObject(2);
    // The 8-byte field is added before the 4-byte one so the long is aligned first and less
    // padding is needed.
    GS_TUTORIAL_WORK_COMPLETE_REQ.AddWorkID(builder, WorkID);
    GS_TUTORIAL_WORK_COMPLETE_REQ.AddTutorialKind(builder, TutorialKind);
    return GS_TUTORIAL_WORK_COMPLETE_REQ.EndGS_TUTORIAL_WORK_COMPLETE_REQ(builder);
  }

  public static void StartGS_TUTORIAL_WORK_COMPLETE_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  /// <summary>
  /// AddLong skips the write when WorkID is 0, unless ForceDefaults is set on the builder.
  /// </summary>
  public static void AddWorkID(FlatBufferBuilder builder, long WorkID) { builder.AddLong(0, WorkID, 0); }
  public static void AddTutorialKind(FlatBufferBuilder builder, int TutorialKind) { builder.AddInt(1, TutorialKind, 0); }
  public static Offset<GS_TUTORIAL_WORK_COMPLETE_REQ> EndGS_TUTORIAL_WORK_COMPLETE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    // EndObject writes the vtable and returns the table's offset. That offset is then wrapped so
    // it can be passed to Finish or stored in a parent table.
    return new Offset<GS_TUTORIAL_WORK_COMPLETE_REQ>(o);
  }
  public static void FinishGS_TUTORIAL_WORK_COMPLETE_REQBuffer(FlatBufferBuilder builder, Offset<GS_TUTORIAL_WORK_COMPLETE_REQ> offset) { builder.Finish(offset.Value); }
};


}
