// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_WORK_HOSPITAL_SET_ACK : Table {
  public static GS_WORK_HOSPITAL_SET_ACK GetRootAsGS_WORK_HOSPITAL_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_WORK_HOSPITAL_SET_ACK(_bb, new GS_WORK_HOSPITAL_SET_ACK()); }
  public static GS_WORK_HOSPITAL_SET_ACK GetRootAsGS_WORK_HOSPITAL_SET_ACK(ByteBuffer _bb, GS_WORK_HOSPITAL_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_WORK_HOSPITAL_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 0 (vtable offset 4) points to a nested GS_COMMAND_HOSPITAL_TREATMENT_TYPE_ACK table in
  /// the same buffer. The result is null when absent, and each read allocates a fresh accessor.
  /// </summary>
  public GS_COMMAND_HOSPITAL_TREATMENT_TYPE_ACK Data { get { int o = __offset(4); return o != 0 ? new GS_COMMAND_HOSPITAL_TREATMENT_TYPE_ACK().__init(__indirect(o + bb_pos), bb) : null; } }

  public static Offset<GS_WORK_HOSPITAL_SET_ACK> CreateGS_WORK_HOSPITAL_SET_ACK(FlatBufferBuilder builder,
      Offset<GS_COMMAND_HOSPITAL_TREATMENT_TYPE_ACK> DataOffset = default(Offset<GS_COMMAND_HOSPITAL_TREATMENT_TYPE_ACK>)) {
    // The nested GS_COMMAND_HOSPITAL_TREATMENT_TYPE_ACK must be finished with its own End call
    // before this object starts. Leaving DataOffset at its default omits the field.
    builder.StartObject(1);
    GS_WORK_HOSPITAL_SET_ACK.AddData(builder, DataOffset);
    return GS_WORK_HOSPITAL_SET_ACK.EndGS_WORK_HOSPITAL_SET_ACK(builder);
  }

  public static void StartGS_WORK_HOSPITAL_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddData(FlatBufferBuilder builder, Offset<GS_COMMAND_HOSPITAL_TREATMENT_TYPE_ACK> DataOffset) { builder.AddOffset(0, DataOffset.Value, 0); }
  public static Offset<GS_WORK_HOSPITAL_SET_ACK> EndGS_WORK_HOSPITAL_SET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_WORK_HOSPITAL_SET_ACK>(o);
  }
  /// <summary>
  /// Makes the table the buffer root for GetRootAsGS_WORK_HOSPITAL_SET_ACK.
  /// </summary>
  public static void FinishGS_WORK_HOSPITAL_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_WORK_HOSPITAL_SET_ACK> offset) { builder.Finish(offset.Value); }
};


}
