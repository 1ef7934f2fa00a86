// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_WORK_MASTER_BUFF_SUPPORT_COMPLETE_NFY : Table {
  public static GS_WORK_MASTER_BUFF_SUPPORT_COMPLETE_NFY GetRootAsGS_WORK_MASTER_BUFF_SUPPORT_COMPLETE_NFY(ByteBuffer _bb) { return GetRootAsGS_WORK_MASTER_BUFF_SUPPORT_COMPLETE_NFY(_bb, new GS_WORK_MASTER_BUFF_SUPPORT_COMPLETE_NFY()); }
  public static GS_WORK_MASTER_BUFF_SUPPORT_COMPLETE_NFY GetRootAsGS_WORK_MASTER_BUFF_SUPPORT_COMPLETE_NFY(ByteBuffer _bb, GS_WORK_MASTER_BUFF_SUPPORT_COMPLETE_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_WORK_MASTER_BUFF_SUPPORT_COMPLETE_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Master allocates a new MASTER accessor on each read, while GetMaster(obj) reuses a given one.
  /// The field is in slot 0 (vtable offset 4), followed through __indirect, and returns null when
  /// absent.
  /// </summary>
  public MASTER Master { get { return GetMaster(new MASTER()); } }
  public MASTER GetMaster(MASTER obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  /// <summary>
  /// Result is an int in slot 1 (vtable offset 6), and reads as 0 when absent.
  /// </summary>
  public int Result { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_WORK_MASTER_BUFF_SUPPORT_COMPLETE_NFY> CreateGS_WORK_MASTER_BUFF_SUPPORT_COMPLETE_NFY(FlatBufferBuilder builder,
      Offset<MASTER> MasterOffset = default(Offset<MASTER>),
      int Result = 0) {
    // The MASTER table must be ended before StartObject, because the builder cannot build one
    // object inside another. Both fields are 4 bytes, so adding Result first does not change
    // padding.
    builder.StartObject(2);
    GS_WORK_MASTER_BUFF_SUPPORT_COMPLETE_NFY.AddResult(builder, Result);
    GS_WORK_MASTER_BUFF_SUPPORT_COMPLETE_NFY.AddMaster(builder, MasterOffset);
    return GS_WORK_MASTER_BUFF_SUPPORT_COMPLETE_NFY.EndGS_WORK_MASTER_BUFF_SUPPORT_COMPLETE_NFY(builder);
  }

  public static void StartGS_WORK_MASTER_BUFF_SUPPORT_COMPLETE_NFY(FlatBufferBuilder builder) { builder.StartObject(2); }
  /// <summary>
  /// An Offset&lt;MASTER&gt; with Value 0 equals the default and is skipped, so Master reads back
  /// as null.
  /// </summary>
  public static void AddMaster(FlatBufferBuilder builder, Offset<MASTER> MasterOffset) { builder.AddOffset(0, MasterOffset.Value, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(1, Result, 0); }
  public static Offset<GS_WORK_MASTER_BUFF_SUPPORT_COMPLETE_NFY> EndGS_WORK_MASTER_BUFF_SUPPORT_COMPLETE_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_WORK_MASTER_BUFF_SUPPORT_COMPLETE_NFY>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsGS_WORK_MASTER_BUFF_SUPPORT_COMPLETE_NFY follows from the
  /// buffer's Position.
  /// </summary>
  public static void FinishGS_WORK_MASTER_BUFF_SUPPORT_COMPLETE_NFYBuffer(FlatBufferBuilder builder, Offset<GS_WORK_MASTER_BUFF_SUPPORT_COMPLETE_NFY> offset) { builder.Finish(offset.Value); }
};


}
